using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Charts;
using App.CellFormatting;
using ChartManualLayouts;
using Charting.Formatting;
using ChartRefreshModes;
using SheetLoadContexts;
using SheetImportRegistry;

namespace ChartXmlReading
{
	internal partial class ChartXmlReader
	{
		/// <summary>
		/// The collections start empty and are filled while the chart groups, axes and series are
		/// parsed.
		/// </summary>
		internal ChartXmlReader(WorksheetRegistry registry, SheetContext context, Aspose.Cells.Charts.Chart chart, Hashtable table)
		{
			Runtime3.Bootstrap.Initialize();
			this.axisGroupMap = new Hashtable();
			this.axisEntries = new ArrayList();
			this.parsedSeries = new ArrayList();
			this.Workbook = registry;
			this.LoadOptions = context;
			this.chart = chart;
			this.worksheets = this.Workbook.InnerWorkbook.Worksheets;
			this.lookupTable = table;
		}

		/// <summary>
		/// Remaps legend entries from their parse order to the final series indexes, then numbers
		/// every trend line across all series in series order, starting at 0. For example, three
		/// series holding 2, 0 and 1 trend lines get indexes 0, 1 and 2, and the chart count
		/// becomes 3.
		/// </summary>
		private void AssignTrendLineIndices()
		{
			if (Resources2.FeatureFlags.IsSet(24528))
			{
				int num = 0;
				int count = this.chart.NSeries.Count;
				Aspose.Cells.Charts.LegendEntryCollection legendEntries = this.chart.Legend.GetLegendEntries();
				if (legendEntries != null)
				{
					foreach (Aspose.Cells.Charts.LegendEntry legendEntry in legendEntries)
					{
						// Entries whose series index falls outside the series collection are left
						// as they are, so parsedSeries is only indexed within range.
						if (legendEntry.GetSeriesIndex() >= 0 && legendEntry.GetSeriesIndex() < count)
						{
							Aspose.Cells.Charts.Series series = (Aspose.Cells.Charts.Series)this.parsedSeries[legendEntry.GetSeriesIndex()];
							legendEntry.SetSeriesIndex(series.GetIndex());
						}
					}
				}
				for (int i = 0; i < count; i++)
				{
					Aspose.Cells.Charts.Series series2 = this.chart.NSeries[i];
					if (series2.GetTrendLinesOrNull() != null)
					{
						for (int j = 0; j < series2.TrendLines.Count; j++)
						{
							series2.TrendLines[j].SetIndex(num++);
						}
					}
				}
				this.chart.TrendLineCount = num;
			}
		}

		[Attributes.MarkerAttribute(true)]
		internal void ReadChartFill(XmlTextReader reader)
		{
			this.ReadHeaderAttributes(reader);
			if (reader.IsEmptyElement)
			{
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.LocalName == Resources2.FeatureFlags.GetString(691178))
				{
					ChartTextFormat textFormat = this.ReadRichTextBody(reader);
					if (textFormat.Format != null)
					{
						this.chart.ChartArea.SetFontIndex(EnumConverters.CreateFontIndex(textFormat.Format, this.worksheets));
						this.chart.ExtraData.ChartAreaTextFormat = textFormat.Format;
					}
				}
				else
				{
					reader.Skip();
				}
			}
		}

		/// <summary>
		/// Reads the chart space element: the chart itself, corner shape, chart area fill, external
		/// data link, style, pivot source, alternate content and extension list.
		/// </summary>
		internal void ReadChartElement(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(24532))
			{
				return;
			}
			// The chart is put into loading mode before any property is set from the file.
			this.chart.SetRefreshMode(ChartRefreshMode.Loading);
			this.ReadHeaderAttributes(reader);
			if (reader.IsEmptyElement)
			{
				return;
			}
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.LocalName == Resources2.FeatureFlags.GetString(691190))
				{
					if (reader.IsEmptyElement)
					{
						// A chart element with no children cannot describe a chart, so loading
						// fails with invalid data rather than leaving an empty chart.
						throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(691616));
					}
					this.ReadChartCore(reader);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691204))
				{
					string text = this.ReadValueAttribute(reader);
					if (text != null && text == Resources2.FeatureFlags.GetString(691236))
					{
						this.chart.IsRectangularCornered = false;
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691242) && !reader.IsEmptyElement)
				{
					this.ReadShapeProperties2(reader, this.chart.ChartArea.ShapeProperties);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691254))
				{
					this.chart.ExtraData.ExternalDataRelationshipId = reader.GetAttribute(Resources2.FeatureFlags.GetString(691278), Resources2.FeatureFlags.GetString(691286));
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691424))
				{
					string value = this.ReadValueAttribute(reader);
					if (value != null)
					{
						int num = EnumConverters.ParseInt(value);
						// Only built-in styles 1 to 48 are applied; any other value leaves the
						// chart style untouched.
						if (num >= 1 && num <= 48)
						{
							this.ApplyDarkStyle(num);
						}
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691438) && !reader.IsEmptyElement)
				{
					this.ReadPivotSource(reader);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691464))
				{
					this.chart.ExtraData.AlternateContentXml = reader.ReadOuterXml();
					XmlTextReader xmlTextReader = XmlReaderFactoryHost.XmlReaderFactory.CreateFragmentReader(this.chart.ExtraData.AlternateContentXml, XmlNodeType.Element, null);
					xmlTextReader.Read();
					xmlTextReader.MoveToContent();
					if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.LocalName == Resources2.FeatureFlags.GetString(691500))
					{
						xmlTextReader.Read();
						xmlTextReader.MoveToContent();
						if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.LocalName == Resources2.FeatureFlags.GetString(691536))
						{
							// The alternate-content block is kept whole so it can be written back
							// unchanged; it is reparsed here only to look for a style value three
							// elements deep.
							xmlTextReader.Read();
							xmlTextReader.MoveToContent();
							if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.LocalName == Resources2.FeatureFlags.GetString(691552))
							{
								// Skip passes over the first choice element so the walk continues
								// at its sibling.
								xmlTextReader.Skip();
								xmlTextReader.Read();
								xmlTextReader.MoveToContent();
								if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.LocalName == Resources2.FeatureFlags.GetString(691566))
								{
									xmlTextReader.Read();
									xmlTextReader.MoveToContent();
									if (xmlTextReader.NodeType == XmlNodeType.Element && xmlTextReader.LocalName == Resources2.FeatureFlags.GetString(691586))
									{
										string text2 = this.ReadValueAttribute(xmlTextReader);
										if (text2 != null)
										{
											int num2 = EnumConverters.ParseInt(text2);
											if (num2 >= 1 && num2 <= 48)
											{
												this.ApplyDarkStyle(num2);
												// A usable style was found inside the alternate
												// content, so the raw block is dropped and the chart
												// style takes its place.
												this.chart.ExtraData.AlternateContentXml = null;
											}
										}
									}
								}
							}
						}
					}
					xmlTextReader.Close();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(691600))
				{
					this.chart.ExtraData.ExtensionListXml = reader.ReadOuterXml();
				}
				else
				{
					reader.Skip();
				}
			}
			// Runs after the whole element has been read, so every series and legend entry is
			// present before renumbering.
			this.AssignTrendLineIndices();
		}

		private void ApplyDarkStyle(int style)
		{
			this.chart.SetStyle(style);
			switch (style)
			{
			// Styles 41 to 48 get a black chart area with white text; lower styles only set the
			// style number.
			case 41:
			case 42:
			case 43:
			case 44:
			case 45:
			case 46:
			case 47:
			case 48:
				this.chart.ChartArea.Font.Color = Color.White;
				this.chart.ChartArea.Area.Formatting = FormattingType.Custom;
				this.chart.ChartArea.Area.ForegroundColor = Color.Black;
				return;
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPivotSource(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(24536))
			{
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element)
					{
						reader.Skip();
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691662))
					{
						string text = reader.ReadElementString();
						if (text != null && text.Length > 0)
						{
							text = text.Trim();
							// The text has been trimmed, so this looks at its first non-space
							// character; trimmed text that is empty is not guarded here.
							if (text[0] == '[')
							{
								int num = text.IndexOf(']');
								if (num != -1)
								{
									if (text.Length > num + 1)
									{
										text = text.Substring(num + 1);
									}
									else
									{
										text = null;
									}
								}
							}
							if (text != null && text.Length > 0)
							{
								this.chart.PivotSource = text;
							}
						}
					}
					else
					{
						reader.Skip();
					}
				}
				reader.ReadEndElement();
			}
		}

		/// <summary>
		/// Reads the chart element's children, then applies defaults for anything the file left
		/// out.
		/// </summary>
		internal void ReadChartCore(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(24540))
			{
				return;
			}
			// Starts false so that a missing visible-cells element means all cells are plotted; an
			// element with no value sets it true.
			this.chart.PlotVisibleCells = false;
			// Stays true until a legend element is read; when no legend is found the legend is
			// hidden after the loop.
			bool flag = true;
			reader.Read();
			bool autoTitleDeleted = false;
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				// Names are compared by reference, which assumes the namespace string and the
				// reader's URI come from the same name table.
				if (reader.NodeType == XmlNodeType.Element && object.ReferenceEquals(reader.NamespaceURI, this.chartNamespaceUri))
				{
					if (reader.LocalName == Resources2.FeatureFlags.GetString(691674))
					{
						// Set once a title or auto-title element is seen; without either, the
						// auto title is made visible at the end.
						autoTitleDeleted = true;
						if (!reader.IsEmptyElement)
						{
							this.ReadTitle(reader, this.chart.Title, true);
						}
						else
						{
							reader.Skip();
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691688))
					{
						string value = this.ReadValueAttribute(reader);
						this.chart.Title.SetAutoTitleVisible(value != Resources2.FeatureFlags.GetString(691724));
						autoTitleDeleted = true;
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691730) && !reader.IsEmptyElement)
					{
						this.ReadChartSeries(reader);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691750) && !reader.IsEmptyElement)
					{
						this.Read3DView(reader);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691766) && !reader.IsEmptyElement)
					{
						this.ReadShapeProperties(reader, this.chart.GetFloor().GetShapeProperties());
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691780) && !reader.IsEmptyElement)
					{
						this.ReadShapeProperties(reader, this.chart.GetSideWall().GetShapeProperties());
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691800) && !reader.IsEmptyElement)
					{
						this.ReadShapeProperties(reader, this.chart.GetBackWall().GetShapeProperties());
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691820) && !reader.IsEmptyElement)
					{
						flag = false;
						this.ReadLegend(reader);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691836))
					{
						string text = this.ReadValueAttribute(reader);
						if (text != null)
						{
							this.chart.PlotVisibleCells = EnumConverters.IsTruthyFlag(text);
						}
						else
						{
							this.chart.PlotVisibleCells = true;
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691862))
					{
						string text2 = this.ReadValueAttribute(reader);
						if (text2 != null)
						{
							this.chart.PlotEmptyCellsType = EnumConverters.ParsePlotEmptyCells(text2);
						}
					}
					else
					{
						reader.Skip();
					}
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
			if (flag)
			{
				this.chart.ShowLegend = false;
			}
			// When the file sets no rotation, 3D pie charts get a rotation of 0 instead of the
			// library default.
			if (!this.rotationAngleSet)
			{
				if (this.chart.Type == ChartType.Pie3D || this.chart.Type == ChartType.Pie3DExploded)
				{
					this.chart.RotationAngle = 0;
				}
			}
			if (!autoTitleDeleted)
			{
				this.chart.Title.SetAutoTitleVisible(true);
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void Read3DView(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(24544))
			{
				// Stays true unless a height percent is read; a given height turns auto scaling
				// off.
				bool flag = true;
				reader.Read();
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element)
					{
						reader.Skip();
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691890))
					{
						string text = this.ReadValueAttribute(reader);
						if (text != null)
						{
							this.chart.Elevation = EnumConverters.ParseInt(text);
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691902))
					{
						string text2 = this.ReadValueAttribute(reader);
						if (text2 != null)
						{
							this.chart.HeightPercent = EnumConverters.ParsePercent(text2);
							flag = false;
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691922))
					{
						string text3 = this.ReadValueAttribute(reader);
						if (text3 != null)
						{
							this.chart.RotationAngle = EnumConverters.ParseInt(text3);
							this.rotationAngleSet = true;
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691934))
					{
						string text4 = this.ReadValueAttribute(reader);
						if (text4 != null)
						{
							this.chart.DepthPercent = EnumConverters.ParseInt(text4);
						}
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691962))
					{
						string value = this.ReadValueAttribute(reader);
						this.chart.RightAngleAxes = (value != Resources2.FeatureFlags.GetString(691978));
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(691984))
					{
						string text5 = this.ReadValueAttribute(reader);
						if (text5 != null)
						{
							this.chart.Perspective = EnumConverters.ParsePercent(text5);
						}
						// Any perspective element turns right-angle axes off, even one with no
						// value.
						this.chart.RightAngleAxes = false;
					}
					else
					{
						reader.Skip();
					}
				}
				reader.ReadEndElement();
				if (!flag)
				{
					this.chart.AutoScaling = false;
				}
			}
		}

		/// <summary>
		/// Reads legend layout, position, entries, fill, text format and overlay; an overlay value
		/// that does not match the expected string turns overlay off.
		/// </summary>
		private void ReadLegend(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(24548))
			{
				return;
			}
			Aspose.Cells.Charts.Legend legend = this.chart.Legend;
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(692010) && !reader.IsEmptyElement)
				{
					ChartShapeLink shapeLink = this.ReadTrendLine(reader);
					if (shapeLink != null)
					{
						shapeLink.ApplyLegendLayout(this.chart, legend);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(692026))
				{
					string value = this.ReadValueAttribute(reader);
					if (value != null)
					{
						legend.SetPosition(EnumConverters.ParseLegendPosition(value));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(692048) && !reader.IsEmptyElement)
				{
					this.ReadLegendEntry(reader, legend);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(692074) && !reader.IsEmptyElement)
				{
					this.ReadShapeProperties2(reader, legend.ShapeProperties);
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(692086) && !reader.IsEmptyElement)
				{
					ChartTextFormat textFormat = this.ReadRichTextBody(reader);
					if (textFormat.Format != null)
					{
						textFormat.ApplyChartFormat(this.chart, false);
						legend.SetFontIndex(EnumConverters.CreateFontIndex(textFormat.Format, this.worksheets));
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(692098))
				{
					string overlayValue = this.ReadValueAttribute(reader);
					if (overlayValue == Resources2.FeatureFlags.GetString(692116))
					{
						legend.SetOverlay(true);
					}
					else
					{
						legend.SetOverlay(false);
					}
				}
				else
				{
					reader.Skip();
				}
			}
			reader.ReadEndElement();
		}

		/// <summary>
		/// Dispatches each chart group and axis in the plot area to its reader. Empty elements are
		/// skipped before any name is checked.
		/// </summary>
		private void ReadChartSeries(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsSet(24552))
			{
				reader.Read();
				// The series axis starts hidden and becomes visible only if a series axis element
				// is present.
				this.chart.SeriesAxis.IsVisible = false;
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element || reader.IsEmptyElement)
					{
						reader.Skip();
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(692122))
					{
						ChartShapeLink shapeLink = this.ReadTrendLine(reader);
						if (shapeLink != null)
						{
							shapeLink.ApplyPlotAreaLayout(this.chart);
						}
					}
					else if (reader.LocalName != Resources2.FeatureFlags.GetString(692138) && reader.LocalName != Resources2.FeatureFlags.GetString(692158))
					{
						if (reader.LocalName != Resources2.FeatureFlags.GetString(692182) && reader.LocalName != Resources2.FeatureFlags.GetString(692204))
						{
							if (reader.LocalName != Resources2.FeatureFlags.GetString(692230) && reader.LocalName != Resources2.FeatureFlags.GetString(692250))
							{
								if (reader.LocalName == Resources2.FeatureFlags.GetString(692274))
								{
									this.ReadPieOfPieChart(reader);
								}
								else if (reader.LocalName != Resources2.FeatureFlags.GetString(692298) && reader.LocalName != Resources2.FeatureFlags.GetString(692320))
								{
									if (reader.LocalName == Resources2.FeatureFlags.GetString(692346))
									{
										this.ReadScatterLinesWithMarkersChart(reader);
									}
									else if (reader.LocalName == Resources2.FeatureFlags.GetString(692374))
									{
										this.ReadDoughnutChart(reader);
									}
									else if (reader.LocalName == Resources2.FeatureFlags.GetString(692404))
									{
										this.ReadScatterChart(reader);
									}
									else if (reader.LocalName == Resources2.FeatureFlags.GetString(692428))
									{
										this.ReadBubbleChart(reader);
									}
									else if (reader.LocalName == Resources2.FeatureFlags.GetString(692454))
									{
										this.ReadLineChart(reader);
									}
									else if (reader.LocalName != Resources2.FeatureFlags.GetString(692478) && reader.LocalName != Resources2.FeatureFlags.GetString(692506))
									{
										if (reader.LocalName == Resources2.FeatureFlags.GetString(692538))
										{
											this.ReadAxis(reader, Resources2.FeatureFlags.GetString(692554));
										}
										else if (reader.LocalName == Resources2.FeatureFlags.GetString(692570))
										{
											this.ReadAxis(reader, Resources2.FeatureFlags.GetString(692584));
										}
										else if (reader.LocalName == Resources2.FeatureFlags.GetString(692598))
										{
											this.ReadAxis(reader, Resources2.FeatureFlags.GetString(692612));
										}
										else if (reader.LocalName == Resources2.FeatureFlags.GetString(692626))
										{
											this.chart.SeriesAxis.IsVisible = true;
											this.ReadAxis(reader, Resources2.FeatureFlags.GetString(692640));
										}
										else if (reader.LocalName == Resources2.FeatureFlags.GetString(692654) && !reader.IsEmptyElement)
										{
											this.ReadShapeProperties2(reader, this.chart.PlotArea.ShapeProperties);
										}
										else if (reader.LocalName == Resources2.FeatureFlags.GetString(692666))
										{
											this.chart.ShowDataTable = true;
											Aspose.Cells.Charts.ChartDataTable chartDataTable = this.chart.ChartDataTable;
											this.ReadDataTable(reader, chartDataTable);
										}
										else
										{
											reader.Skip();
										}
									}
									else
									{
										// The grouped names share a reader, and the substring
										// check tells the two variants apart.
										bool bHasMajorGrid = reader.LocalName.IndexOf(Resources2.FeatureFlags.GetString(692682)) != -1;
										this.ReadSurfaceChart(reader, bHasMajorGrid);
									}
								}
								else
								{
									bool bHasMinorGrid = reader.LocalName.IndexOf(Resources2.FeatureFlags.GetString(692690)) != -1;
									this.ReadAreaChart(reader, bHasMinorGrid);
								}
							}
							else
							{
								bool bHasMinorGrid = reader.LocalName.IndexOf(Resources2.FeatureFlags.GetString(692698)) != -1;
								this.ReadPieChart(reader, bHasMinorGrid);
							}
						}
						else
						{
							bool bHasMinorGrid = reader.LocalName.IndexOf(Resources2.FeatureFlags.GetString(692706)) != -1;
							this.ReadLineChart(reader, bHasMinorGrid);
						}
					}
					else
					{
						bool bHasMinorGrid = reader.LocalName.IndexOf(Resources2.FeatureFlags.GetString(692714)) != -1;
						this.ReadBarChart(reader, bHasMinorGrid);
					}
				}
				reader.ReadEndElement();
				// Percent-stacked axes are scaled only when at least one axis entry was collected.
				if (this.axisEntries.Count > 0)
				{
					this.ScalePercentStackedAxes();
				}
			}
		}

		private SheetContext LoadOptions;

		private WorksheetRegistry Workbook;

		private Aspose.Cells.WorksheetCollection worksheets;

		private Aspose.Cells.Charts.Chart chart;

		private Hashtable axisGroupMap;

		private ArrayList axisEntries;

		private Hashtable lookupTable;

		private ArrayList parsedSeries;

		private string chartNamespaceUri;

		private string cachedText;

		private bool rotationAngleSet;
	}
}
