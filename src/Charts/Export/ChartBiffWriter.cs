/*
 * Serializes one chart's series-related content as a stream of binary records through a shared
 * little-endian writer. WriteChartBody is the entry point. It writes every series first, then
 * trendlines, then error bars, and then a plot-options record. Along the way it builds an ordered
 * list of legend entry data, one item per written series, trendline or error-bar record, and
 * returns it. Nested record groups are bracketed by writing 4147 before them and 4148 after them,
 * so every helper that opens a group must also close it before returning. WriteHiddenLabels and
 * WriteFrame are separate calls that reuse the same writer.
 */
using System;
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;

namespace Charts.Export
{
	internal class ChartBiffWriter
	{
		/// <summary>
		/// Captures the writer, workbook sheets, target sheet index and chart used by every later
		/// call. The file format is read once here and cached in fileFormat; some methods instead
		/// ask the worksheets for it again.
		/// </summary>
		internal ChartBiffWriter(BiffStreams.LittleEndianWriter recordWriter, WorksheetCollection worksheetCollection, int sheetIndex, Chart chart)
		{
			this.writer = recordWriter;
			this.worksheets = worksheetCollection;
			this.chart = chart;
			this.sheetIndex = sheetIndex;
			this.fileFormat = worksheetCollection.GetFileFormat();
		}

		/// <summary>
		/// A null area writes nothing. Otherwise the pattern-fill record is written first, and
		/// WriteFill may then add its fill records directly after it.
		/// </summary>
		private void WriteArea(Area area)
		{
			if (area == null)
			{
				return;
			}
			App.Charts.Formatting.PatternFillFormatter formatter = new App.Charts.Formatting.PatternFillFormatter(this.fileFormat, this.worksheets.GetPalette());
			formatter.SetTargetArea(area);
			formatter.Write(this.writer);
			this.WriteFill(formatter);
		}

		/// <summary>
		/// Returns the fill record it wrote, or null when neither branch applies or the formatter
		/// is null. The first branch builds the record from the area's FillFormat. The second
		/// builds it from the area itself, and only when the formatter reports that a fallback is
		/// required.
		/// </summary>
		private ChartFillRecords.FillRecord WriteFill(App.Charts.Formatting.PatternFillFormatter formatter)
		{
			ChartFillRecords.FillRecord fillRecord = null;
			if (formatter == null)
			{
				return null;
			}
			if (formatter.GetTargetArea().method_0())
			{
				FillFormat fillFormat = formatter.GetTargetArea().FillFormat;
				fillRecord = new ChartFillRecords.FillRecord();
				fillRecord.IK9Nc2m9p(fillFormat);
				fillRecord.Write(this.writer);
				PicFormatOption picFormatOption = null;
				// Only a texture-set fill yields picture options. When they exist, the texture
				// record is wrapped in its own 4147/4148 bracket immediately after the fill
				// record.
				if (fillFormat.SetType == FormatSetType.IsTextureSet)
				{
					picFormatOption = fillFormat.TextureFill.U0kurcsD3();
				}
				if (picFormatOption != null)
				{
					this.writer.WriteInt32(4147);
					new TextureFillRecords.TextureFillRecord(picFormatOption).Write(this.writer);
					this.writer.WriteInt32(4148);
				}
			}
			else if (formatter.GetFallbackRequired())
			{
				fillRecord = new ChartFillRecords.FillRecord();
				fillRecord.fak(formatter.GetTargetArea());
				fillRecord.Write(this.writer);
			}
			return fillRecord;
		}

		/// <summary>
		/// Writes nothing when there is neither a font nor an explicit index (-1). A non-null font
		/// replaces the passed index with its own.
		/// </summary>
		private void WriteFontIndex(Aspose.Cells.Font font, int fontIndex, int textLength, ArrayList runs)
		{
			if (font == null && fontIndex == -1)
			{
				return;
			}
			if (font != null)
			{
				fontIndex = font.GetIndex();
			}
			if (runs != null && runs.Count > 0)
			{
				ValueIndexRecord valueIndexRecord = new ValueIndexRecord();
				// BuildRuns returns -1 when the run data must be written out. In that case the
				// plain font index comes first, followed by the run record. Any other value is
				// used as the font index on its own, and the run record is dropped.
				int runIndex = valueIndexRecord.BuildRuns(textLength, fontIndex, runs);
				if (runIndex == -1)
				{
					new FontIndexRecord(fontIndex).Write(this.writer);
					valueIndexRecord.Write(this.writer);
					return;
				}
				new FontIndexRecord(runIndex).Write(this.writer);
				return;
			}
			else
			{
				new FontIndexRecord(fontIndex).Write(this.writer);
				return;
			}
		}

		/// <summary>
		/// The order here fixes the list positions later used as record indices. Series occupy
		/// positions 0 to N-1, sorted trendlines follow, and error-bar entries are appended last.
		/// </summary>
		internal ArrayList WriteChartBody()
		{
			ArrayList arrayList = new ArrayList();
			for (int index = 0; index < this.chart.NSeries.Count; index++)
			{
				this.WriteSeries(this.chart.NSeries[index], index);
				// Kind 0 marks a series entry. Its position equals the series index because
				// entries are added in series order.
				arrayList.Add(new ChartCache.LegendEntryData(this.chart.NSeries[index], 0));
			}
			for (int index = 0; index < this.chart.NSeries.Count; index++)
			{
				Series series = this.chart.NSeries[index];
				if (series.mQsr13mbx() != null && series.mQsr13mbx().Count > 0)
				{
					// The series count is passed as the first slot in which trendlines may be
					// placed. This keeps trendline entries after every series entry.
					this.InsertTrendlines(series, index, arrayList, this.chart.NSeries.Count);
				}
			}
			// This runs before any error-bar entry is added, so every entry from the series count
			// onward is still a trendline. WriteTrendlines casts on that assumption.
			this.WriteTrendlines(arrayList, this.chart.NSeries.Count);
			for (int index = 0; index < this.chart.NSeries.Count; index++)
			{
				Series series = this.chart.NSeries[index];
				// Both error bars of a series are passed, and either may be null. Each written
				// record appends its own legend entry.
				this.WriteErrorBars(series.bth(), index, arrayList);
				this.WriteErrorBars(series.c6LX5Eh7C(), index, arrayList);
			}
			PlotOptionsRecords.PlotOptionsRecord plotOptionsRecord = new PlotOptionsRecords.PlotOptionsRecord(this.chart);
			// The stream position is recorded before the record is written, so ReservedLong holds
			// the offset where this record starts. The record is then stored on the chart.
			plotOptionsRecord.ReservedLong = this.writer.GetPosition();
			plotOptionsRecord.Write(this.writer);
			this.chart.SetPlotOptionsRecord(plotOptionsRecord);
			return arrayList;
		}

		/// <summary>
		/// A null bar or a None display type writes nothing. Each record written passes the current
		/// list count as its entry index and then appends a kind-2 entry, so the index matches the
		/// position of the entry that follows it.
		/// </summary>
		internal void WriteErrorBars(ErrorBar errorBar, int seriesIndex, ArrayList arrayList)
		{
			if (errorBar != null)
			{
				if (errorBar.DisplayType == ErrorBarDisplayType.None)
				{
					return;
				}
				if (errorBar.Type != ErrorBarType.Custom)
				{
					// A Both bar is written as two records, first Plus and then Minus, by
					// temporarily changing the bar's display type. The type is set back to Both
					// afterwards.
					if (errorBar.DisplayType == ErrorBarDisplayType.Both)
					{
						errorBar.SetDisplayType(ErrorBarDisplayType.Plus);
						this.WriteErrorBarRecord(errorBar, this.worksheets.GetPalette(), seriesIndex, null, arrayList.Count);
						this.AddEntry(errorBar, 2, true, arrayList);
						errorBar.SetDisplayType(ErrorBarDisplayType.Minus);
						this.WriteErrorBarRecord(errorBar, this.worksheets.GetPalette(), seriesIndex, null, arrayList.Count);
						this.AddEntry(errorBar, 2, false, arrayList);
						errorBar.SetDisplayType(ErrorBarDisplayType.Both);
						return;
					}
					this.WriteErrorBarRecord(errorBar, this.worksheets.GetPalette(), seriesIndex, null, arrayList.Count);
					// A single-sided bar gets one entry, visible only when it is the Plus side.
					this.AddEntry(errorBar, 2, errorBar.DisplayType == ErrorBarDisplayType.Plus, arrayList);
					return;
				}
				else
				{
					// Custom bars write one record per side that has a value source. Zero, one or
					// two records can result, and the original display type is restored
					// afterwards.
					ErrorBarDisplayType displayType = errorBar.DisplayType;
					if (errorBar.GetPlusSource() != null)
					{
						errorBar.SetDisplayType(ErrorBarDisplayType.Plus);
						this.WriteErrorBarRecord(errorBar, this.worksheets.GetPalette(), seriesIndex, errorBar.GetPlusSource(), arrayList.Count);
						this.AddEntry(errorBar, 2, true, arrayList);
					}
					if (errorBar.GetMinusSource() != null)
					{
						errorBar.SetDisplayType(ErrorBarDisplayType.Minus);
						this.WriteErrorBarRecord(errorBar, this.worksheets.GetPalette(), seriesIndex, errorBar.GetMinusSource(), arrayList.Count);
						this.AddEntry(errorBar, 2, false, arrayList);
					}
					errorBar.SetDisplayType(displayType);
					return;
				}
			}
		}

		/// <summary>
		/// Error-bar records use FileFormatType.Default rather than the chart's cached format. The
		/// body between the outer 4147 and the final 4148 holds text records, the entry index,
		/// formatting defaults, the parent series reference and the error-bar settings.
		/// </summary>
		internal void WriteErrorBarRecord(ErrorBar errorBar, Palette.ColorPalette palette, int seriesIndex, SeriesValueSources.CellValueSource valueSource, int entryIndex)
		{
			ChartSeriesRecords.SeriesFormatRecord seriesFormatRecord = new ChartSeriesRecords.SeriesFormatRecord(FileFormatType.Default);
			seriesFormatRecord.ApplyErrorBar(errorBar);
			seriesFormatRecord.Write(this.writer);
			this.writer.WriteInt32(4147);
			for (int recordIndex = 0; recordIndex < 4; recordIndex++)
			{
				SeriesRecords.SeriesTextRecords seriesTextRecords = new SeriesRecords.SeriesTextRecords();
				// Of the four text records, only slot 1 can be replaced, and only by the custom
				// value source for that side. The other slots, and slot 1 when no source is given,
				// get a byte record for their slot number.
				if (recordIndex == 1 && valueSource != null)
				{
					seriesTextRecords.WriteSeriesValueRecord(1, valueSource, this.sheetIndex, this.writer, 0);
				}
				else
				{
					seriesTextRecords.WriteByteRecord(recordIndex);
					seriesTextRecords.Write(this.writer);
				}
			}
			ChartBinary.ChartTypeRecord chartTypeRecord = new ChartBinary.ChartTypeRecord();
			chartTypeRecord.WriteSingle(entryIndex);
			chartTypeRecord.Write(this.writer);
			this.writer.WriteInt32(4147);
			new App.Charts.Bar3DShapes.Bar3DShapeRecord().Write(this.writer);
			LineRecord lineRecord = new LineRecord(FileFormatType.Default, palette);
			// An automatic bar keeps the default line record. Only a non-automatic bar copies its
			// own line settings.
			if (!errorBar.IsAuto)
			{
				lineRecord.SetAxisLine(errorBar, false);
			}
			lineRecord.Write(this.writer);
			App.Charts.Formatting.PatternFillFormatter formatter = new App.Charts.Formatting.PatternFillFormatter(FileFormatType.Default, palette);
			formatter.Write(this.writer);
			new ChartPointRecords.PointIndexRecord().Write(this.writer);
			new MarkerRecords.MarkerFormatRecord(FileFormatType.Default, palette).Write(this.writer);
			this.writer.WriteInt32(4148);
			ChartIndexRecords.ChartIndexRecord chartIndexRecord = new ChartIndexRecords.ChartIndexRecord();
			// The parent series is written as one more than its zero-based index, so series 0 is
			// stored as 1.
			chartIndexRecord.SetIndex((ushort)(seriesIndex + 1));
			chartIndexRecord.Write(this.writer);
			ErrorBarRecords.ErrorBarRecord errorBarRecord = new ErrorBarRecords.ErrorBarRecord();
			errorBarRecord.WriteErrorBar(errorBar);
			errorBarRecord.Write(this.writer);
			this.writer.WriteInt32(4148);
		}

		/// <summary>
		/// Builds a legend entry of the given kind for the item, sets its visibility, and appends
		/// it to the end of the list.
		/// </summary>
		private void AddEntry(object item, byte kind, bool isVisible, ArrayList arrayList)
		{
			ChartCache.LegendEntryData entry = new ChartCache.LegendEntryData(item, kind);
			entry.IsVisible = isVisible;
			arrayList.Add(entry);
		}

		/// <summary>
		/// Opens the series group with 4147 after the format record. WriteSeriesBody closes this
		/// group with its final 4148, so the two must always be called together and in this order.
		/// </summary>
		private void WriteSeries(Series series, int seriesIndex)
		{
			this.WriteSeriesFormat(series);
			this.writer.WriteInt32(4147);
			new SeriesRecords.SeriesTextRecords().WriteSeriesRecords(this.chart, series, this.worksheets, this.sheetIndex, this.writer);
			this.WriteSeriesBody(series, seriesIndex, series.GetFormatIndex(), series.Type);
		}

		private void WriteSeriesFormat(Series series)
		{
			ChartSeriesRecords.SeriesFormatRecord seriesFormatRecord = new ChartSeriesRecords.SeriesFormatRecord(this.fileFormat);
			seriesFormatRecord.ApplySeries(series, series.Type);
			seriesFormatRecord.Write(this.writer);
		}

		/// <summary>
		/// For each series, writes label records for points that have their own settings or are
		/// deleted, keyed by each point's own number. It then writes series-level labels using
		/// 0xFFFF as the point number.
		/// </summary>
		internal void WriteHiddenLabels(Chart chart)
		{
			for (int seriesIndex = 0; seriesIndex < chart.NSeries.Count; seriesIndex++)
			{
				Series series = chart.NSeries[seriesIndex];
				if (series.Hl9NQ2uRp() != null)
				{
					for (int pointIndex = 0; pointIndex < series.Points.method_4(); pointIndex++)
					{
						ChartPoint chartPoint = series.Points.ubjKdYGxn(pointIndex);
						if (chartPoint.ITr9XCOyT() != null)
						{
							if (chartPoint.ITr9XCOyT().HasOwnSettings() || chartPoint.ITr9XCOyT().IsDeleted)
							{
								this.WriteDataLabels(chartPoint.ITr9XCOyT(), seriesIndex, chartPoint.rT3byXA1M);
							}
						}
					}
				}
				if (series.tw5tRgp93() != null && series.tw5tRgp93().HasOwnSettings())
				{
					this.WriteDataLabels(series.tw5tRgp93(), seriesIndex, 0xFFFF);
				}
			}
			// Trendline labels are numbered upward from the series count. The counter advances
			// once for every trendline, including ones without labels, and follows series order.
			// For example, with 3 series where series 0 has two trendlines, those trendlines use 3
			// and 4.
			int count = chart.NSeries.Count;
			for (int seriesIndex = 0; seriesIndex < chart.NSeries.Count; seriesIndex++)
			{
				Series series2 = chart.NSeries[seriesIndex];
				if (series2.mQsr13mbx() != null && series2.TrendLines.Count != 0)
				{
					for (int trendlineIndex = 0; trendlineIndex < series2.TrendLines.Count; trendlineIndex++)
					{
						Trendline trendline = series2.TrendLines[trendlineIndex];
						if (trendline.MSp9pTp4w() != null)
						{
							this.WriteDataLabels(trendline.DataLabels, count, 0xFFFF);
						}
						count++;
					}
				}
			}
		}

		/// <summary>
		/// Writes the series-level data-format record (point 0xFFFF) and its nested formatting,
		/// then the points and the group index, then the legend records. It ends by closing the
		/// group that WriteSeries opened.
		/// </summary>
		internal void WriteSeriesBody(Series series, int seriesIndex, int formatIndex, ChartType chartType)
		{
			this.WriteDataFormat(0xFFFF, seriesIndex, formatIndex, series.bte() != null && series.GetSeriesFormat().DataFormatFlag);
			this.writer.WriteInt32(4147);
			App.Charts.Bar3DShapes.Bar3DShapeRecord bar3DShapeRecord = new App.Charts.Bar3DShapes.Bar3DShapeRecord();
			if (ChartCollection.IsVolumetricType(series.Type))
			{
				bar3DShapeRecord.SetBarShape(series.Bar3DShapeType);
			}
			bar3DShapeRecord.Write(this.writer);
			// flag2 decides whether line, area and marker records must be written even when the
			// series lacks its own settings. It is true when the series format exists and is
			// unchanged, or when the series has data labels. If neither holds, it can still become
			// true through a marker, but only when the group's method_3 value exists and is
			// unchanged.
			bool flag = series.bte() != null && !series.GetSeriesFormat().IsDirty();
			bool flag2 = flag;
			flag2 = (flag2 || !(series.tw5tRgp93() == null));
			if (series.GetChartGroup().method_3() != null && !series.GetChartGroup().method_3().IsDirty() && !flag2)
			{
				flag2 = !(series.LrNM03UYB() == null);
			}
			// When forced, a missing series line falls back to the chart group's line. If that is
			// also null, a default line record is still written.
			Line line = series.nK63bnhWp();
			if (line == null)
			{
				if (flag2)
				{
					line = series.GetChartGroup().ubjKdYGxn();
				}
			}
			LineRecord lineRecord = null;
			if ((line != null) || flag2)
			{
				lineRecord = new LineRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
				if (line != null)
				{
					lineRecord.SetLine(line, seriesIndex);
				}
				lineRecord.Write(this.writer);
			}
			Area area = series.WS8uWVERy();
			if (area == null)
			{
				if (flag2)
				{
					area = series.GetChartGroup().STPOpgbUh();
				}
			}
			App.Charts.Formatting.PatternFillFormatter formatter = null;
			if ((area != null) || flag2)
			{
				formatter = new App.Charts.Formatting.PatternFillFormatter(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
				if (area != null)
				{
					formatter.SetTargetArea(area);
				}
				formatter.Write(this.writer);
			}
			// An area always implies a formatter here, because the block above creates one
			// whenever the area is non-null. Fill records are written only for a real area, not
			// for the forced default.
			if (area != null)
			{
				this.WriteFill(formatter);
			}
			if (series.GetChartGroup().bum() != null)
			{
				ChartPointRecords.PointIndexRecord pointIndexRecord = new ChartPointRecords.PointIndexRecord();
				pointIndexRecord.WriteIndex(series.GetChartGroup().bum());
				pointIndexRecord.Write(this.writer);
			}
			// The flags record is written only when at least one of smooth, shadow or 3D is set.
			if (series.Smooth || series.Has3DEffect || series.Shadow)
			{
				new RecordFlags.FlagsRecord(series.Smooth, series.Shadow, series.Has3DEffect).Write(this.writer);
			}
			Marker marker = series.LrNM03UYB();
			if (marker == null)
			{
				if (flag2)
				{
					marker = series.GetChartGroup().mqLys8gh2();
				}
			}
			if ((marker != null) || flag2)
			{
				MarkerRecords.MarkerFormatRecord markerFormatRecord = new MarkerRecords.MarkerFormatRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
				if (marker != null)
				{
					markerFormatRecord.WriteMarker(marker, seriesIndex);
				}
				markerFormatRecord.Write(this.writer);
			}
			if (series.tw5tRgp93() != null && series.tw5tRgp93().ShowsAnyField())
			{
				DataLabelRecords.DataLabelFlagsRecord dataLabelFlagsRecord = new DataLabelRecords.DataLabelFlagsRecord();
				dataLabelFlagsRecord.WriteFlags(series.tw5tRgp93(), this.worksheets.GetFileFormat());
				dataLabelFlagsRecord.Write(this.writer);
			}
			bool flag3 = false;
			// Writes a layout pair, a text font record and a group marker with object 14. flag3
			// remembers to write the matching marker with object 12 after the legend records, just
			// before the series group closes.
			if (series.bte() != null && series.bte().h1esUiFCb != null)
			{
				flag3 = true;
				LayoutRecords.ChartLayoutRecord outerLayout = new LayoutRecords.ChartLayoutRecord();
				outerLayout.WriteLayoutRectangle(12, 0, seriesIndex, 0);
				outerLayout.Write(this.writer);
				LayoutRecords.ChartLayoutRecord innerLayout = new LayoutRecords.ChartLayoutRecord();
				innerLayout.WriteLayoutRectangle(14, seriesIndex, 0xFFFF, 0);
				innerLayout.Write(this.writer);
				ChartTextFontRecords.TextFontRecord textFontRecord = new ChartTextFontRecords.TextFontRecord();
				textFontRecord.ll6NBAw98(0, series.bte().h1esUiFCb);
				textFontRecord.Write(this.writer);
				GroupMarkerRecord groupMarkerRecord = new GroupMarkerRecord();
				groupMarkerRecord.SetObject(14, 0, 0, 0);
				groupMarkerRecord.Write(this.writer);
			}
			// Closes the formatting group opened after the data-format record. The points, group
			// index and legend records that follow sit outside it but inside the series group.
			this.writer.WriteInt32(4148);
			if (series.Hl9NQ2uRp() != null && series.Hl9NQ2uRp().method_4() > 0)
			{
				this.WritePoints(series, seriesIndex, chartType);
			}
			// 2 is the byte size of the single 16-bit group index written next.
			this.writer.WriteInt16FromInt(4165);
			this.writer.WriteInt16FromInt(2);
			this.writer.WriteInt16((short)series.GetChartGroupIndex());
			if (this.chart.GetShownLegend() != null && this.chart.GetShownLegend().axgZmM4Bx() != null && this.chart.Legend.LegendEntries.Count != 0)
			{
				LegendEntryCollection legendEntries = this.chart.Legend.LegendEntries;
				// For ordinary charts, each series writes only its own legend entry, and only when
				// that entry is deleted or has a value from l6hNKvHmf. Pie, doughnut and surface
				// charts, or a chart with a single color-varied series, write every legend entry
				// once, from series 0, each with its own index.
				if (!ChartCollection.IsPieType(series.Type) && !ChartCollection.IsDoughnutType(series.Type) && !ChartCollection.IsSurfaceType(series.Type) && (this.chart.NSeries.Count != 1 || !series.IsColorVaried))
				{
					LegendEntry legendEntry = legendEntries.l6hNKvHmf(seriesIndex);
					if (legendEntry != null && (legendEntry.IsDeleted || legendEntry.l6hNKvHmf() != null))
					{
						this.WriteLegendEntry(legendEntry, 0xFFFF);
					}
				}
				else if (seriesIndex == 0)
				{
					foreach (LegendEntry legendEntry2 in legendEntries)
					{
						this.WriteLegendEntry(legendEntry2, legendEntry2.IHJmLMjxG());
					}
				}
			}
			if (flag3)
			{
				GroupMarkerRecord groupMarkerRecord2 = new GroupMarkerRecord();
				groupMarkerRecord2.SetObject(12, 0, 0, 0);
				groupMarkerRecord2.Write(this.writer);
			}
			this.writer.WriteInt32(4148);
		}

		/// <summary>
		/// A deleted entry writes only the axis record carrying the deleted flag. A visible one
		/// adds nested label formatting, a position record, a font index and an empty text record
		/// inside two brackets.
		/// </summary>
		private void WriteLegendEntry(LegendEntry legendEntry, int entryIndex)
		{
			new ChartAxisRecords.ChartAxisRecord(legendEntry.IsDeleted, entryIndex).Write(this.writer);
			if (legendEntry.IsDeleted)
			{
				return;
			}
			this.writer.WriteInt32(4147);
			LabelRecords.DataLabelsRecord dataLabelsRecord = new LabelRecords.DataLabelsRecord(this.worksheets.GetFileFormat());
			dataLabelsRecord.WriteFontColor(legendEntry.Font);
			dataLabelsRecord.ApplyBackgroundMode(legendEntry.BackgroundMode);
			dataLabelsRecord.Write(this.writer);
			this.writer.WriteInt32(4147);
			new ChartPositionRecord(false).Write(this.writer);
			this.WriteFontIndex(legendEntry.l6hNKvHmf(), legendEntry.method_1(), 0, null);
			SeriesRecords.SeriesTextRecords seriesTextRecords = new SeriesRecords.SeriesTextRecords();
			seriesTextRecords.WriteEmptyRecord();
			seriesTextRecords.Write(this.writer);
			this.writer.WriteInt32(4148);
			this.writer.WriteInt32(4148);
		}

		/// <summary>
		/// Points for which buz() returns true are skipped. Each remaining point writes its own
		/// data-format record, with the series index reused as the format number, followed by its
		/// bracketed line, area, index, marker and label flag records.
		/// </summary>
		private void WritePoints(Series series, int seriesIndex, ChartType chartType)
		{
			ChartPointCollection chartPointCollection = series.Hl9NQ2uRp();
			for (int pointIndex = 0; pointIndex < series.Hl9NQ2uRp().method_4(); pointIndex++)
			{
				ChartPoint chartPoint = chartPointCollection.ubjKdYGxn(pointIndex);
				if (!chartPoint.buz())
				{
					this.WriteDataFormat(chartPoint.rT3byXA1M, seriesIndex, seriesIndex, chartPoint.method_2().DataFormatFlag);
					this.writer.WriteInt32(4147);
					App.Charts.Bar3DShapes.Bar3DShapeRecord bar3DShapeRecord = new App.Charts.Bar3DShapes.Bar3DShapeRecord();
					bar3DShapeRecord.SetShapeForType(series.Type);
					bar3DShapeRecord.Write(this.writer);
					LineRecord lineRecord = new LineRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
					lineRecord.SetAxisLine(chartPoint.Border, false);
					lineRecord.Write(this.writer);
					this.WriteArea(chartPoint.Area);
					ChartPointRecords.PointIndexRecord pointIndexRecord = new ChartPointRecords.PointIndexRecord();
					if (chartPoint.aUx2ePxH8() != null)
					{
						pointIndexRecord.WriteIndex(chartPoint.aUx2ePxH8());
					}
					pointIndexRecord.Write(this.writer);
					MarkerRecords.MarkerFormatRecord markerFormatRecord = new MarkerRecords.MarkerFormatRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
					markerFormatRecord.WriteMarker(chartPoint.Marker, seriesIndex);
					markerFormatRecord.Write(this.writer);
					if (chartPoint.ITr9XCOyT() != null && chartPoint.ITr9XCOyT().ShowsAnyField())
					{
						DataLabelRecords.DataLabelFlagsRecord dataLabelFlagsRecord = new DataLabelRecords.DataLabelFlagsRecord();
						dataLabelFlagsRecord.WriteFlags(chartPoint.ITr9XCOyT(), this.worksheets.GetFileFormat());
						dataLabelFlagsRecord.Write(this.writer);
					}
					this.writer.WriteInt32(4148);
				}
			}
		}

		/// <summary>
		/// Inserts each trendline into the list in ascending order of method_38, searching only
		/// from firstTrendlineIndex onward. The &gt;= test places a new entry after existing equal
		/// keys. For example, with keys [2, 5], a new 5 goes at the end and a new 3 goes between
		/// them. Index stores the series and RowCount stores the position within that series'
		/// collection.
		/// </summary>
		private void InsertTrendlines(Series series, int seriesIndex, ArrayList arrayList, int firstTrendlineIndex)
		{
			TrendlineCollection trendlineCollection = series.mQsr13mbx();
			for (int trendlineIndex = 0; trendlineIndex < trendlineCollection.Count; trendlineIndex++)
			{
				Trendline trendline = trendlineCollection[trendlineIndex];
				ChartCache.LegendEntryData entry = new ChartCache.LegendEntryData(trendline, 1);
				entry.Index = seriesIndex;
				entry.RowCount = trendlineIndex;
				int position = firstTrendlineIndex;
				// Every entry from firstTrendlineIndex onward must hold a Trendline in Tag. The
				// cast throws otherwise.
				while (position < arrayList.Count && trendline.method_38() >= ((Trendline)((ChartCache.LegendEntryData)arrayList[position]).Tag).method_38())
				{
					position++;
				}
				if (position < arrayList.Count)
				{
					arrayList.Insert(position, entry);
				}
				else
				{
					arrayList.Add(entry);
				}
			}
		}

		/// <summary>
		/// Writes one record group per trendline entry, from the series count to the end of the
		/// list. The list position becomes the record's entry index, and RowCount is written beside
		/// it.
		/// </summary>
		private void WriteTrendlines(ArrayList arrayList, int seriesCount)
		{
			for (int entryIndex = seriesCount; entryIndex < arrayList.Count; entryIndex++)
			{
				ChartCache.LegendEntryData entry = (ChartCache.LegendEntryData)arrayList[entryIndex];
				Trendline trendline = (Trendline)entry.Tag;
				Series series = trendline.method_31();
				ChartSeriesRecords.SeriesFormatRecord seriesFormatRecord = new ChartSeriesRecords.SeriesFormatRecord(FileFormatType.Default);
				seriesFormatRecord.ApplyTrendline(trendline);
				seriesFormatRecord.Write(this.writer);
				this.writer.WriteInt32(4147);
				for (int recordIndex = 0; recordIndex < 4; recordIndex++)
				{
					SeriesRecords.SeriesTextRecords seriesTextRecords = new SeriesRecords.SeriesTextRecords();
					seriesTextRecords.WriteByteRecord(recordIndex);
					seriesTextRecords.Write(this.writer);
					// A non-automatic trendline name is written right after the first text record.
					if (recordIndex == 0 && !trendline.IsNameAuto)
					{
						new ChartNameRecords.NameRecord(FileFormatType.Default, trendline.Name).Write(this.writer);
					}
				}
				ChartBinary.ChartTypeRecord chartTypeRecord = new ChartBinary.ChartTypeRecord();
				chartTypeRecord.WriteRange(entryIndex, entry.RowCount);
				chartTypeRecord.Write(this.writer);
				this.writer.WriteInt32(4147);
				new App.Charts.Bar3DShapes.Bar3DShapeRecord().Write(this.writer);
				LineRecord lineRecord = new LineRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
				if (!trendline.IsAuto)
				{
					lineRecord.SetAxisLine(trendline, false);
				}
				lineRecord.Write(this.writer);
				new App.Charts.Formatting.PatternFillFormatter(this.worksheets.GetFileFormat(), this.worksheets.GetPalette()).Write(this.writer);
				new ChartPointRecords.PointIndexRecord().Write(this.writer);
				new MarkerRecords.MarkerFormatRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette()).Write(this.writer);
				this.writer.WriteInt32(4148);
				ChartIndexRecords.ChartIndexRecord chartIndexRecord = new ChartIndexRecords.ChartIndexRecord();
				// The parent series is stored as entry.Index + 1, matching how error bars refer to
				// their series.
				chartIndexRecord.SetIndex((ushort)(entry.Index + 1));
				chartIndexRecord.Write(this.writer);
				TrendlineRecords.TrendlineRecord trendlineRecord = new TrendlineRecords.TrendlineRecord();
				trendlineRecord.WriteTrendline(trendline);
				trendlineRecord.Write(this.writer);
				if (this.chart.GetShownLegend() != null && this.chart.GetShownLegend().axgZmM4Bx() != null && this.chart.Legend.LegendEntries.Count != 0)
				{
					LegendEntryCollection legendEntries = this.chart.Legend.LegendEntries;
					if (!ChartCollection.IsPieType(series.Type) && !ChartCollection.IsDoughnutType(series.Type) && !ChartCollection.IsSurfaceType(series.Type))
					{
						if (this.chart.NSeries.Count != 1 || !series.IsColorVaried)
						{
							// The legend entry for a trendline is looked up at its method_38 value
							// offset by the series count.
							LegendEntry legendEntry = legendEntries.l6hNKvHmf(trendline.method_38() + seriesCount);
							if (legendEntry != null && (legendEntry.IsDeleted || legendEntry.l6hNKvHmf() != null))
							{
								this.WriteLegendEntry(legendEntry, 0xFFFF);
							}
						}
					}
				}
				this.writer.WriteInt32(4148);
			}
		}

		/// <summary>
		/// Writes a fixed record: the 8 that follows the record number equals the byte count of the
		/// four 16-bit values after it. The last value is 1 when useGradient is set and 0
		/// otherwise.
		/// </summary>
		private void WriteDataFormat(int ptNum, int seriesNum, int formatNum, bool useGradient)
		{
			this.writer.WriteInt16FromInt(4102);
			this.writer.WriteInt16FromInt(8);
			this.writer.WriteUInt16((ushort)ptNum);
			this.writer.WriteUInt16((ushort)seriesNum);
			this.writer.WriteUInt16((ushort)formatNum);
			if (useGradient)
			{
				this.writer.WriteInt16FromInt(1);
				return;
			}
			this.writer.WriteInt16FromInt(0);
		}

		/// <summary>
		/// The seriesIndex and pointIndex arguments are written into the frame and layout records.
		/// Callers use 0xFFFF as the point index for series-level and trendline labels.
		/// </summary>
		internal void WriteDataLabels(DataLabels dataLabels, int seriesIndex, int pointIndex)
		{
			LabelRecords.DataLabelsRecord dataLabelsRecord = new LabelRecords.DataLabelsRecord(this.worksheets.GetFileFormat());
			dataLabelsRecord.ApplyDataLabelFlags(dataLabels);
			dataLabelsRecord.Write(this.writer);
			this.writer.WriteInt32(4147);
			ChartPositionRecord dataLabelFlagsRecord = new ChartPositionRecord(false);
			dataLabelFlagsRecord.SetFrame(dataLabels);
			dataLabelFlagsRecord.Write(this.writer);
			// Run data is passed only when both the run list and the label text are non-empty, and
			// the text length is used as the run span. Otherwise only the font or index is
			// written.
			if (dataLabels.GetOrCreateTextRuns() != null && dataLabels.GetOrCreateTextRuns().Count > 0 && dataLabels.VnQNNmMZI() != null && dataLabels.VnQNNmMZI().Length > 0)
			{
				this.WriteFontIndex(dataLabels.mmRuuLtZg(), dataLabels.GetFontIndex(), dataLabels.VnQNNmMZI().Length, dataLabels.GetOrCreateTextRuns());
			}
			else
			{
				this.WriteFontIndex(dataLabels.mmRuuLtZg(), dataLabels.GetFontIndex(), 0, null);
			}
			SeriesRecords.SeriesTextRecords seriesTextRecords = new SeriesRecords.SeriesTextRecords();
			seriesTextRecords.WriteDataLabelRecord(dataLabels, this.worksheets, this.worksheets.GetFileFormat(), dataLabels.niHEUkpOf);
			seriesTextRecords.Write(this.writer);
			// A literal name record is written only for non-linked labels with non-empty text.
			if (!dataLabels.HasLinkedSource() && dataLabels.VnQNNmMZI() != null && dataLabels.VnQNNmMZI() != "")
			{
				new ChartNameRecords.NameRecord(this.worksheets.GetFileFormat(), dataLabels.VnQNNmMZI()).Write(this.writer);
			}
			if (!dataLabels.UoQhKRVb4() && dataLabels.HasOwnFormat())
			{
				this.WriteFrame(dataLabels);
			}
			PlotRecords.FrameRecord frameRecord = new PlotRecords.FrameRecord();
			frameRecord.WriteCoordinates(4, seriesIndex, pointIndex);
			frameRecord.Write(this.writer);
			bool flag = dataLabels.HasSeparator();
			bool flag2 = dataLabels.t9fI369Eu != null;
			// The layout record and the closing group marker (object 2) are written whenever
			// either a separator or the stored byte block exists, so they always appear as a pair.
			if (flag || flag2)
			{
				LayoutRecords.ChartLayoutRecord layoutRecord = new LayoutRecords.ChartLayoutRecord();
				layoutRecord.WriteLayoutRectangle(2, 5, pointIndex, seriesIndex);
				layoutRecord.Write(this.writer);
			}
			if (flag)
			{
				DataLabelSeparatorRecords.DataLabelSeparatorRecord separatorRecord = new DataLabelSeparatorRecords.DataLabelSeparatorRecord();
				separatorRecord.WriteSeparator(dataLabels);
				separatorRecord.Write(this.writer);
			}
			if (flag2)
			{
				// For manually placed labels, the value is X XOR Y XOR 1. For example, X=10 and
				// Y=3 give 9, then 8. Automatically placed labels store 0.
				int checksum = 0;
				if (!dataLabels.IsAutoPlaced())
				{
					checksum = dataLabels.X ^ dataLabels.Y;
					checksum = (checksum ^ 1);
				}
				// This overwrites bytes 12 to 15 of the stored block in place. The block must
				// therefore be at least 16 bytes long, or Array.Copy throws.
				Array.Copy(BitConverter.GetBytes(checksum), 0, dataLabels.t9fI369Eu, 12, 4);
				int length = dataLabels.t9fI369Eu.Length;
				byte[] array = new byte[length + 4];
				array[0] = 157;
				array[1] = 8;
				// Only the first two bytes of the length's BitConverter output are copied. On a
				// little-endian machine these are its low 16 bits: a 20-byte block writes 0x14,
				// 0x00 and produces a 24-byte buffer.
				Array.Copy(BitConverter.GetBytes(length), 0, array, 2, 2);
				Array.Copy(dataLabels.t9fI369Eu, 0, array, 4, length);
				this.writer.WriteAllBytes(array);
			}
			if (flag || flag2)
			{
				GroupMarkerRecord groupMarkerRecord = new GroupMarkerRecord();
				groupMarkerRecord.SetObject(2, 0, 0, 0);
				groupMarkerRecord.Write(this.writer);
			}
			this.writer.WriteInt32(4148);
		}

		/// <summary>
		/// Writes a shadow record, whose byte argument is 3 or 2 depending on OcVin2ErS, followed
		/// by a bracketed group holding the border line record and the area records.
		/// </summary>
		internal void WriteFrame(ChartFrame chartFrame)
		{
			FrameRecords.FrameShadowRecord frameShadowRecord = new FrameRecords.FrameShadowRecord((byte)(chartFrame.OcVin2ErS() ? 3 : 2));
			frameShadowRecord.WriteShadow(chartFrame);
			frameShadowRecord.Write(this.writer);
			this.writer.WriteInt32(4147);
			LineRecord lineRecord = new LineRecord(this.worksheets.GetFileFormat(), this.worksheets.GetPalette());
			lineRecord.SetAxisLine(chartFrame.Border, false);
			lineRecord.Write(this.writer);
			this.WriteArea(chartFrame.Area);
			this.writer.WriteInt32(4148);
		}

		/// <summary>
		/// Shared output stream for every method. Record order in the file is exactly the order of
		/// the calls that write to it.
		/// </summary>
		private BiffStreams.LittleEndianWriter writer;

		private WorksheetCollection worksheets;

		private Chart chart;

		/// <summary>
		/// Index of the sheet that the series and error-bar text records are written against.
		/// </summary>
		private int sheetIndex;

		private FileFormatType fileFormat;
	}
}
