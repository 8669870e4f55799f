using System;
using Aspose.Cells;
using Aspose.Cells.Charts;
using BiffStreams;

namespace qdGn9GFuFBXAitASTfJ
{
    /// <summary>
    /// Writes the charts of a sheet as binary chart substreams.
    /// </summary>
    internal class lwjvilFZhqFbT8wG6eJ
    {
        private WorksheetCollection worksheets;
        private int sheetIndex;
        private ChartCollection charts;
        private RecordWriter2 writer;

        internal lwjvilFZhqFbT8wG6eJ(WorksheetCollection worksheets, int sheetIndex, Aspose.Cells.Charts.ChartCollection charts, BiffStreams.RecordWriter2 writer)
        {
            this.worksheets = worksheets;
            this.sheetIndex = sheetIndex;
            this.charts = charts;
            this.writer = writer;
        }

        /// <summary>
        /// Writes one chart from its BOF to its EOF record, in the layout that az.ChartBinder
        /// reads: the units and the chart's size, then inside the chart's block the plot growth,
        /// the series (as Charts.Export.ChartBiffWriter writes them), the sheet properties
        /// (visible cells only, empty cells), the axis group with the category and value axes
        /// (for charts that have axes) and the chart group with its type, 3-D view and legend.
        /// </summary>
        internal void pCbTgZQpt(Chart chart)
        {
            new BofRecords.BofRecord(SheetType.Chart, worksheets.method_23()).vmethod_0(writer);
            WriteRecord(0x1001, new byte[2]);
            byte[] position = new byte[16];
            Aspose.Cells.Drawing.ChartShape shape = chart.ChartObject;
            if (shape != null)
            {
                PutFixed(position, 8, shape.WidthPt);
                PutFixed(position, 12, shape.HeightPt);
            }
            WriteRecord(0x1002, position);
            Begin();
            byte[] growth = new byte[8];
            PutFixed(growth, 0, 1);
            PutFixed(growth, 4, 1);
            WriteRecord(0x1064, growth);
            new Charts.Export.ChartBiffWriter(writer, worksheets, sheetIndex, chart).WriteChartBody();
            byte[] properties = new byte[4];
            properties[0] = (byte)(chart.PlotVisibleCells ? 2 : 0);
            properties[2] = (byte)(chart.PlotEmptyCellsType == PlotEmptyCellsType.Zero ? 1 : chart.PlotEmptyCellsType == PlotEmptyCellsType.Interpolated ? 2 : 0);
            WriteRecord(0x1044, properties);
            WriteRecord(0x1046, BitConverter.GetBytes((ushort)1));
            WriteRecord(0x1041, new byte[18]);
            Begin();
            ChartType type = chart.Type;
            bool hasAxes = !ChartCollection.IsPieType(type) && !ChartCollection.IsDoughnutType(type);
            if (hasAxes)
            {
                WriteAxis(0, chart.CategoryAxis);
                WriteAxis(1, chart.ValueAxis);
            }
            byte[] format = new byte[20];
            WriteRecord(0x1014, format);
            Begin();
            WriteGroupType(type);
            if (Is3D(type))
            {
                byte[] view = new byte[14];
                Array.Copy(BitConverter.GetBytes((short)chart.RotationAngle), 0, view, 0, 2);
                Array.Copy(BitConverter.GetBytes((short)chart.Elevation), 0, view, 2, 2);
                Array.Copy(BitConverter.GetBytes((short)chart.Perspective), 0, view, 4, 2);
                Array.Copy(BitConverter.GetBytes((short)chart.HeightPercent), 0, view, 6, 2);
                Array.Copy(BitConverter.GetBytes((short)chart.DepthPercent), 0, view, 8, 2);
                Array.Copy(BitConverter.GetBytes((short)chart.GapDepth), 0, view, 10, 2);
                view[12] = (byte)(chart.RightAngleAxes ? 0 : 1);
                WriteRecord(0x103A, view);
            }
            if (chart.ShowLegend)
            {
                WriteLegend(chart.Legend);
            }
            End();
            End();
            End();
            WriteRecord(0x000A, new byte[0]);
        }

        private void WriteRecord(int type, byte[] data)
        {
            writer.WriteInt16FromInt(type);
            writer.WriteInt16FromInt(data.Length);
            writer.WriteAllBytes(data);
        }

        private void Begin()
        {
            WriteRecord(0x1033, new byte[0]);
        }

        private void End()
        {
            WriteRecord(0x1034, new byte[0]);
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
        /// An axis (0 category, 1 value) with its range and ticks: a category axis crossing at
        /// the first category with labels and marks at each; a value axis with its automatic or
        /// set limits and units; marks and labels as the axis has them.
        /// </summary>
        private void WriteAxis(int kind, Axis axis)
        {
            byte[] data = new byte[18];
            data[0] = (byte)kind;
            WriteRecord(0x101D, data);
            Begin();
            if (kind == 0)
            {
                byte[] range = new byte[8];
                range[0] = 1;
                range[2] = 1;
                range[4] = 1;
                range[6] = (byte)(axis.AxisBetweenCategories ? 1 : 0);
                WriteRecord(0x1020, range);
            }
            else
            {
                byte[] range = new byte[42];
                int flags = 0;
                if (axis.IsAutoMin()) flags |= 1;
                else Array.Copy(BitConverter.GetBytes(Convert.ToDouble(axis.MinValue, System.Globalization.CultureInfo.InvariantCulture)), 0, range, 0, 8);
                if (axis.IsAutoMax()) flags |= 2;
                else Array.Copy(BitConverter.GetBytes(Convert.ToDouble(axis.MaxValue, System.Globalization.CultureInfo.InvariantCulture)), 0, range, 8, 8);
                if (axis.IsAutoMajorUnit()) flags |= 4;
                else Array.Copy(BitConverter.GetBytes(axis.MajorUnit), 0, range, 16, 8);
                if (axis.IsAutoMinorUnit()) flags |= 8;
                else Array.Copy(BitConverter.GetBytes(axis.MinorUnit), 0, range, 24, 8);
                if (axis.CrossType == CrossType.Custom) Array.Copy(BitConverter.GetBytes(axis.CrossAt), 0, range, 32, 8);
                else flags |= 0x10;
                if (axis.IsLogarithmic) flags |= 0x20;
                if (axis.IsPlotOrderReversed) flags |= 0x40;
                if (axis.CrossType == CrossType.Maximum) flags |= 0x80;
                Array.Copy(BitConverter.GetBytes((ushort)flags), 0, range, 40, 2);
                WriteRecord(0x101F, range);
            }
            byte[] tick = new byte[30];
            tick[0] = ToTickMark(axis.MajorTickMark);
            tick[1] = ToTickMark(axis.MinorTickMark);
            tick[2] = (byte)(axis.TickLabelPosition == TickLabelPositionType.None ? 0 : axis.TickLabelPosition == TickLabelPositionType.Low ? 1 : axis.TickLabelPosition == TickLabelPositionType.High ? 2 : 3);
            tick[3] = 1;
            Array.Copy(BitConverter.GetBytes((ushort)0x23), 0, tick, 24, 2);
            Array.Copy(BitConverter.GetBytes((ushort)0x4D), 0, tick, 26, 2);
            WriteRecord(0x101E, tick);
            End();
        }

        private static byte ToTickMark(TickMarkType type)
        {
            switch (type)
            {
                case TickMarkType.Inside:
                    return 1;
                case TickMarkType.Outside:
                    return 2;
                case TickMarkType.Cross:
                    return 3;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// The record of the chart group's type, with the options az.ChartBinder reads back:
        /// direction and stacking of bars, stacking of lines and areas, the hole of a doughnut,
        /// bubbles, filled radars and the kind of a pie of pie.
        /// </summary>
        private void WriteGroupType(ChartType type)
        {
            bool stacked = ChartCollection.IsStackedType(type);
            bool percent = type.ToString().IndexOf("100Percent", StringComparison.Ordinal) != -1;
            if (ChartCollection.IsLineType(type) || ChartCollection.IsStockType(type))
            {
                WriteRecord(0x1018, BitConverter.GetBytes((ushort)(percent ? 3 : stacked ? 1 : 0)));
            }
            else if (ChartCollection.IsAreaType(type))
            {
                WriteRecord(0x101A, BitConverter.GetBytes((ushort)(percent ? 3 : stacked ? 1 : 0)));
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
                WriteRecord(0x1040, new byte[18]);
            }
            else if (ChartCollection.IsRadarType(type))
            {
                WriteRecord(0x103E, new byte[4]);
            }
            else if (ChartCollection.IsSurfaceType(type))
            {
                WriteRecord(0x103F, new byte[2]);
            }
            else
            {
                byte[] data = new byte[6];
                Array.Copy(BitConverter.GetBytes((ushort)(percent || stacked ? 100 : 0)), 0, data, 0, 2);
                Array.Copy(BitConverter.GetBytes((ushort)150), 0, data, 2, 2);
                string name = type.ToString();
                bool horizontal = ChartCollection.IsBarType(type) || name.StartsWith("ConicalBar") || name.StartsWith("CylindricalBar") || name.StartsWith("PyramidBar");
                Array.Copy(BitConverter.GetBytes((ushort)((horizontal ? 1 : 0) | (stacked || percent ? 2 : 0) | (percent ? 4 : 0))), 0, data, 4, 2);
                WriteRecord(0x1017, data);
            }
        }

        /// <summary>
        /// The legend: where it stands (bottom 0, corner 1, top 2, right 3, left 4), with its
        /// block and position.
        /// </summary>
        private void WriteLegend(Legend legend)
        {
            byte[] data = new byte[20];
            switch (legend.Position)
            {
                case LegendPositionType.Bottom:
                    data[16] = 0;
                    break;
                case LegendPositionType.Corner:
                    data[16] = 1;
                    break;
                case LegendPositionType.Top:
                    data[16] = 2;
                    break;
                case LegendPositionType.Left:
                    data[16] = 4;
                    break;
                default:
                    data[16] = 3;
                    break;
            }
            data[17] = 1;
            Array.Copy(BitConverter.GetBytes((ushort)0x1F), 0, data, 18, 2);
            WriteRecord(0x1015, data);
            Begin();
            byte[] position = new byte[20];
            position[0] = 5;
            position[2] = 2;
            WriteRecord(0x104F, position);
            End();
        }
    }
}
