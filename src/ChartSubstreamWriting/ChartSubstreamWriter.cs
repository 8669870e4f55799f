using System;
using Aspose.Cells;
using Aspose.Cells.Charts;
using BiffStreams;

namespace ChartSubstreamWriting
{
    /// <summary>
    /// Writes the charts of a sheet as binary chart substreams.
    /// </summary>
    internal class ChartSubstreamWriter
    {
        private WorksheetCollection worksheets;
        private int sheetIndex;
        private ChartCollection charts;
        private LittleEndianWriter writer;

        internal ChartSubstreamWriter(WorksheetCollection worksheets, int sheetIndex, Aspose.Cells.Charts.ChartCollection charts, BiffStreams.LittleEndianWriter writer)
        {
            this.worksheets = worksheets;
            this.sheetIndex = sheetIndex;
            this.charts = charts;
            this.writer = writer;
        }

        /// <summary>
        /// Writes one chart from its BOF to its EOF record, in the layout that az.ChartBinder
        /// reads: the units and the chart's size, then inside the chart's block the font list of
        /// the display unit labels, the plot growth, the series and sheet properties (as
        /// Charts.Export.ChartBiffWriter writes them), the axis group with the category and value
        /// axes (for charts that have axes) and the chart group of the first group with its type,
        /// 3-D view, legend, up-down bars, drop lines and high-low lines.
        /// </summary>
        internal void pCbTgZQpt(Chart chart)
        {
            new BofRecords.BofRecord(SheetType.Chart, worksheets.GetFileFormat()).Write(writer);
            WriteRecord(0x1001, new byte[2]);
            byte[] position = new byte[16];
            Aspose.Cells.Drawing.ChartShape shape = chart.ChartObject;
            if (shape != null)
            {
                PutFixed(position, 8, shape.WidthPt);
                PutFixed(position, 12, shape.HeightPt);
            }
            WriteRecord(0x1002, position);
            writer.WriteInt32(4147);
            WriteFontList(chart);
            byte[] growth = new byte[8];
            PutFixed(growth, 0, 1);
            PutFixed(growth, 4, 1);
            WriteRecord(0x1064, growth);
            new Charts.Export.ChartBiffWriter(writer, worksheets, sheetIndex, chart).WriteChartBody();
            WriteRecord(0x1046, BitConverter.GetBytes((ushort)1));
            WriteRecord(0x1041, new byte[18]);
            writer.WriteInt32(4147);
            ChartType type = chart.Type;
            if (!ChartCollection.IsPieType(type) && !ChartCollection.IsDoughnutType(type))
            {
                WriteAxis(0, chart.CategoryAxis);
                WriteAxis(1, chart.ValueAxis);
            }
            Model.ChartGroup group = chart.GetChartGroups().Count > 0 ? chart.GetChartGroups().GetGroup(0) : new Model.ChartGroup(chart.GetChartGroups(), type, false);
            App.Charts.DataLabels.DataLabelRecord format = new App.Charts.DataLabels.DataLabelRecord();
            if (group.IsVaryColors())
            {
                format.EnableMarker();
            }
            format.Write(writer);
            writer.WriteInt32(4147);
            WriteGroupType(type, group);
            App.Charts.PlotArea.PlotAreaRecord link = new App.Charts.PlotArea.PlotAreaRecord();
            link.SetPlotAreaFlags();
            link.Write(writer);
            if (Is3D(type))
            {
                App.Charts.View3D.View3DRecord view = new App.Charts.View3D.View3DRecord();
                view.ApplyChart(chart);
                view.Write(writer);
            }
            if (chart.ShowLegend)
            {
                WriteLegend(chart.Legend);
            }
            for (int i = 0; group.HasUpDownBars() && i < 2; i++)
            {
                new App.Charts.GapWidth.GapWidthRecord(group.GetGapWidth()).Write(writer);
                writer.WriteInt32(4147);
                new LineRecord(worksheets.GetFileFormat(), worksheets.GetPalette()).Write(writer);
                new App.Charts.Formatting.PatternFillFormatter(worksheets.GetFileFormat(), worksheets.GetPalette()).Write(writer);
                writer.WriteInt32(4148);
            }
            if (group.HasDropLines())
            {
                WriteWithLine(new App.Charts.Bytes.ByteValueRecord(0), group.method_29().GetLine(), false);
            }
            if (group.HasHighLowLines())
            {
                WriteWithLine(new App.Charts.Bytes.ByteValueRecord(1), group.method_30().GetLine(), false);
            }
            writer.WriteInt32(4148);
            writer.WriteInt32(4148);
            writer.WriteInt32(4148);
            WriteRecord(0x000A, new byte[0]);
        }

        private void WriteRecord(int type, byte[] data)
        {
            writer.WriteInt16FromInt(type);
            writer.WriteInt16FromInt(data.Length);
            writer.WriteAllBytes(data);
        }

        // A number of points as a fixed point number (16 bits of fraction).
        private static void PutFixed(byte[] data, int offset, double value)
        {
            Array.Copy(BitConverter.GetBytes((int)(value * 65536)), 0, data, offset, 4);
        }

        private static bool Is3D(ChartType type)
        {
            switch (type)
            {
                case ChartType.Area3D:
                case ChartType.Area3DStacked:
                case ChartType.Area3D100PercentStacked:
                case ChartType.Line3D:
                case ChartType.Pie3D:
                case ChartType.Pie3DExploded:
                case ChartType.Surface3D:
                case ChartType.SurfaceWireframe3D:
                    return true;
            }
            return App.CellFormatting.EnumConverters.GetShapeFamilyName(type) != null;
        }

        /// <summary>
        /// A record followed by the line format of its line.
        /// </summary>
        private void WriteWithLine(BiffRecordBase.BiffRecord record, Aspose.Cells.Drawing.Line line, bool showAxis)
        {
            record.Write(writer);
            LineRecord format = new LineRecord(worksheets.GetFileFormat(), worksheets.GetPalette());
            format.SetAxisLine(line, showAxis);
            format.Write(writer);
        }

        /// <summary>
        /// The block of a group of future records: its start and end records carry its kind.
        /// </summary>
        private void WriteObjectBoundary(int kind, bool start)
        {
            if (start)
            {
                AxisUnitRecords.AxisUnitRecord record = new AxisUnitRecords.AxisUnitRecord();
                record.WriteUnitRecord(kind);
                record.Write(writer);
            }
            else
            {
                App.Charts.Markers.ChartIndexRecord record = new App.Charts.Markers.ChartIndexRecord();
                record.SetSeriesIndex(kind);
                record.Write(writer);
            }
        }

        /// <summary>
        /// The fonts of the display unit labels of the primary and secondary value axes that have
        /// a font of their own: their indexes, then each font with its scaling basis, wrapped.
        /// </summary>
        private void WriteFontList(Chart chart)
        {
            Axis[] axes = { chart.ValueAxis, chart.SecondValueAxis };
            int[] fonts = new int[2];
            for (int i = 0; i < 2; i++)
            {
                fonts[i] = axes[i].DisplayUnit == DisplayUnitType.None || axes[i].DisplayUnitLabel.GetFontOrNull() == null ? -1 : axes[i].DisplayUnitLabel.Font.GetIndex();
            }
            if (fonts[0] == -1 && fonts[1] == -1)
            {
                return;
            }
            App.Charts.Ranges.SeriesRangeRecord list = new App.Charts.Ranges.SeriesRangeRecord();
            list.SetRange(fonts[0], fonts[1]);
            list.Write(writer);
            WriteObjectBoundary(17, true);
            App.Charts.Writers.ChartRecordWriter wrapper = new App.Charts.Writers.ChartRecordWriter();
            for (int i = 0; i < 2; i++)
            {
                if (fonts[i] == -1)
                {
                    continue;
                }
                wrapper.WriteFont(axes[i].DisplayUnitLabel.Font, worksheets.GetFileFormat());
                wrapper.Write(writer);
                if (axes[i].DisplayUnitLabel.GetLinkedPlacement() != null)
                {
                    wrapper.WritePlacement(axes[i].DisplayUnitLabel.GetLinkedPlacement());
                    wrapper.Write(writer);
                }
            }
            WriteObjectBoundary(17, false);
        }

        /// <summary>
        /// An axis (0 category, 1 value) with its range and ticks: a category axis with its
        /// category range, its date range and its label settings; a value axis with its scale and
        /// display units; then the tick marks, the axis line and the visible grid lines.
        /// </summary>
        private void WriteAxis(byte kind, Axis axis)
        {
            new AxisRecord(kind).Write(writer);
            writer.WriteInt32(4147);
            if (kind == 0)
            {
                AxisRecords.AxisRecord range = new AxisRecords.AxisRecord();
                range.WriteAxisOptions(axis);
                range.Write(writer);
                WriteDateRange(axis);
                App.Charts.Series.SeriesFlagsRecord labels = new App.Charts.Series.SeriesFlagsRecord();
                labels.SetValueAndFlag(axis.TickLabels.Offset, !axis.HasMultiLevelLabels);
                labels.Write(writer);
            }
            else
            {
                ValueRangeRecord range = new ValueRangeRecord();
                range.SetAxis(axis);
                range.Write(writer);
                WriteDisplayUnits(axis);
            }
            TickRecord tick = new TickRecord(worksheets.GetFileFormat());
            tick.SetAxis(axis);
            tick.Write(writer);
            WriteWithLine(new AxisLineFormatRecord(0), axis.AxisLine, axis.IsVisible);
            if (axis.MajorGridLines.IsVisible)
            {
                WriteWithLine(new AxisLineFormatRecord(1), axis.MajorGridLines, false);
            }
            if (axis.MinorGridLines.IsVisible)
            {
                WriteWithLine(new AxisLineFormatRecord(2), axis.MinorGridLines, false);
            }
            writer.WriteInt32(4148);
        }

        /// <summary>
        /// The date range of a category axis: its bounds and crossing date in its base unit, its
        /// units and which of them are automatic.
        /// </summary>
        private void WriteDateRange(Axis axis)
        {
            TimeUnitConverter converter = new TimeUnitConverter();
            bool date = axis.CategoryType == CategoryType.TimeScale;
            bool date1904 = worksheets.GetSettings().Date1904;
            int flags = (axis.IsAutoMin() ? 1 : 0) | (axis.IsAutoMax() ? 2 : 0) | (axis.IsAutoMajorUnit() ? 4 : 0) | (axis.IsAutoMinorUnit() ? 8 : 0)
                | (date ? 0x10 : 0x20) | (axis.CrossType == CrossType.Custom ? 0 : 0x40) | (axis.CategoryType == CategoryType.AutomaticScale ? 0x80 : 0);
            double[] values =
            {
                axis.IsAutoMin() ? 0 : converter.ToAxisValue(axis.MinValue, date, axis.BaseUnitScale, date1904),
                axis.IsAutoMax() ? 0 : converter.ToAxisValue(axis.MaxValue, date, axis.BaseUnitScale, date1904),
                axis.MajorUnit, DateUnit(axis.MajorUnitScale), axis.MinorUnit, DateUnit(axis.MinorUnitScale), DateUnit(axis.BaseUnitScale),
                axis.CrossType == CrossType.Custom ? converter.ToAxisValue(axis.CrossAt, date, axis.BaseUnitScale, date1904) : 0,
                flags
            };
            byte[] data = new byte[18];
            for (int i = 0; i < values.Length; i++)
            {
                Array.Copy(BitConverter.GetBytes((ushort)values[i]), 0, data, i * 2, 2);
            }
            WriteRecord(0x1062, data);
        }

        // Days 0, months 1, years 2.
        private static int DateUnit(TimeUnit unit)
        {
            return unit == TimeUnit.Days ? 0 : unit == TimeUnit.Months ? 1 : 2;
        }

        /// <summary>
        /// The display units of a value axis: the unit and whether its label has a position of its
        /// own, then, in a block of future records, the label wrapped: its text, position, font,
        /// link and body.
        /// </summary>
        private void WriteDisplayUnits(Axis axis)
        {
            if (axis.DisplayUnit == DisplayUnitType.None)
            {
                return;
            }
            DisplayUnitLabel label = axis.DisplayUnitLabel;
            DisplayUnitRecords.DisplayUnitRecord units = new DisplayUnitRecords.DisplayUnitRecord();
            units.WriteDisplayUnitOptions(!label.IsAutoPlaced(), axis.DisplayUnit);
            units.Write(writer);
            WriteObjectBoundary(16, true);
            App.Charts.Writers.ChartRecordWriter wrapper = new App.Charts.Writers.ChartRecordWriter();
            wrapper.WriteAxisDisplayUnitLabel(axis, label, worksheets.GetFileFormat());
            wrapper.Write(writer);
            wrapper.WriteHeaderSize();
            wrapper.Write(writer);
            wrapper.WriteDisplayUnit(label);
            wrapper.Write(writer);
            if (wrapper.WriteFontIndex(label.GetFontOrNull(), label.GetFontIndex()))
            {
                wrapper.Write(writer);
            }
            wrapper.WriteRaw(null);
            wrapper.Write(writer);
            wrapper.WriteBlank();
            wrapper.Write(writer);
            wrapper.WriteHeaderDefault();
            wrapper.Write(writer);
            WriteObjectBoundary(16, false);
        }

        /// <summary>
        /// The record of the chart group's type, with the options az.ChartBinder reads back:
        /// direction and stacking of bars, stacking of lines and areas, the hole of a doughnut,
        /// bubbles, filled radars and the kind of a pie of pie.
        /// </summary>
        private void WriteGroupType(ChartType type, Model.ChartGroup group)
        {
            bool stacked = ChartCollection.IsStackedType(type) || type.ToString().IndexOf("100Percent", StringComparison.Ordinal) != -1;
            if (ChartCollection.IsLineType(type) || ChartCollection.IsStockType(type))
            {
                App.Charts.LineTypes.LineTypeRecord record = new App.Charts.LineTypes.LineTypeRecord();
                record.SetLineType(type);
                record.Write(writer);
            }
            else if (ChartCollection.IsAreaType(type))
            {
                App.Charts.AreaTypes.AreaTypeRecord record = new App.Charts.AreaTypes.AreaTypeRecord();
                record.SetAreaType(type);
                record.Write(writer);
            }
            else if (type == ChartType.PiePie || type == ChartType.PieBar)
            {
                byte[] data = new byte[22];
                data[0] = (byte)(type == ChartType.PieBar ? 2 : 1);
                data[1] = 1;
                Array.Copy(BitConverter.GetBytes((ushort)75), 0, data, 8, 2);
                Array.Copy(BitConverter.GetBytes((ushort)100), 0, data, 10, 2);
                WriteRecord(0x1061, data);
            }
            else if (ChartCollection.IsPieType(type) || ChartCollection.IsDoughnutType(type))
            {
                byte[] data = new byte[6];
                if (ChartCollection.IsDoughnutType(type))
                {
                    Array.Copy(BitConverter.GetBytes((ushort)50), 0, data, 2, 2);
                }
                WriteRecord(0x1019, data);
            }
            else if (ChartCollection.IsScatterType(type) || ChartCollection.IsBubbleType(type))
            {
                byte[] data = new byte[6];
                Array.Copy(BitConverter.GetBytes((ushort)100), 0, data, 0, 2);
                data[2] = 1;
                data[4] = (byte)(ChartCollection.IsBubbleType(type) ? 1 : 0);
                WriteRecord(0x101B, data);
            }
            else if (type == ChartType.RadarFilled)
            {
                new App.Charts.Flags.ChartFlagsRecord(group).Write(writer);
            }
            else if (ChartCollection.IsRadarType(type))
            {
                new App.Charts.GroupFlags.GroupFlagsRecord(group).Write(writer);
            }
            else if (ChartCollection.IsSurfaceType(type))
            {
                App.Charts.Surfaces.SurfaceTypeRecord record = new App.Charts.Surfaces.SurfaceTypeRecord();
                record.SetSurfaceType(type, group);
                record.Write(writer);
            }
            else
            {
                App.Charts.BarTypes.BarTypeRecord record = new App.Charts.BarTypes.BarTypeRecord(worksheets.GetFileFormat(), stacked ? 100 : 0, 150);
                record.SetBarType(type, group.method_22());
                record.Write(writer);
            }
        }

        /// <summary>
        /// The legend: where it stands (bottom 0, corner 1, top 2, right 3, left 4), with its
        /// block and position.
        /// </summary>
        private void WriteLegend(Legend legend)
        {
            LegendRecords.LegendRecord record = new LegendRecords.LegendRecord();
            record.WriteLegend(legend);
            record.SetPosition(new byte[] { 0, 1, 4, 3, 2 }[(int)legend.Position]);
            record.Write(writer);
            writer.WriteInt32(4147);
            ChartPositionRecord position = new ChartPositionRecord(true);
            position.SetLegend(legend);
            position.Write(writer);
            writer.WriteInt32(4148);
        }
    }
}
