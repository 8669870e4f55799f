/*
 * Holds the formatting read for one chart text element (frame, font color, label position, number
 * format, bit flags and the series or point it targets) and copies it onto the chart object it
 * belongs to: a legend entry, legend, data table, title, axis title, display-unit label or data
 * labels. Most of the Apply methods go through ApplyToFrame for font, layout, background, area and
 * border, then add their target's own text, rotation and field settings. For data labels, the
 * SeriesPointRef picks a series, point or trendline from the entries list. Series-wide settings
 * are then pushed down to point labels that have no explicit reference of their own. Each method
 * first checks a feature flag, and some run only when it is set while others return when it is
 * set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Charts;
using ChartCache;
using App.Charts.Placement;
using ChartSheetBinding;
namespace ChartTitleFormatting
{
	/// <summary>
	/// Extends Title so that the inherited text, area, border, font index, position and size
	/// properties serve as the staging values copied onto other chart parts.
	/// </summary>
	internal class  ChartTitleFormatter : Aspose.Cells.Charts.Title
	{
		/// <summary>
		/// Created on first use by GetFrameFormat; stays null until then, and ApplyToFrame passes
		/// whatever it holds, null included.
		/// </summary>
		private  FrameFormat frameFormat;

		/// <summary>
		/// Only applied when isDefaultPosition is false, which SetLabelPosition arranges.
		/// </summary>
		private  Aspose.Cells.Charts.LabelPositionType labelPosition;

		/// <summary>
		/// A non-empty format string takes precedence over numberFormatIndex when the number format
		/// is not linked to the source.
		/// </summary>
		private  string numberFormat;

		private  int numberFormatIndex;

		private  bool skipFormatting;

		/// <summary>
		/// Created on first use by GetSeriesPointRef; PeekSeriesPointRef returns it without
		/// creating it, so callers can tell whether one was ever set.
		/// </summary>
		private  SeriesPointRef seriesPointRef;

		/// <summary>
		/// Written to a target's font only when it differs from the color of the font this
		/// element's font index resolves to.
		/// </summary>
		private  Color fontColor;
		private  WorksheetCollection worksheets;
		
		internal bool isDefaultPosition;

		internal bool showLegendKey;

		internal bool linkNumberFormat;

		internal bool rotationSuppressed;

		/// <summary>
		/// Bit mask read throughout: 64 hides or deletes the text, 16 sets auto text, and 4, 4096,
		/// 8192 and 16384 drive value, percentage, bubble-size and category (or series-name)
		/// visibility.
		/// </summary>
		internal ushort showFlags;

		/// <summary>
		/// Only tested for null; a non-null value turns on auto-scaled fonts in the targets.
		/// </summary>
		internal  ChartPlacement  linkedFormat;

		/// <summary>
		/// Together with a non-zero X or Y, forces auto-left and auto-top off in ApplyToFrame
		/// unless the caller keeps auto position.
		/// </summary>
		internal bool isManualLayout;

		internal bool showBorder;

		internal byte[] pictureBytes;

		internal byte[] alternatePictureBytes;
				
		/// <summary>
		/// Starts with a default position and a linked number format, so labels keep their own
		/// position and source format until a setter changes them.
		/// </summary>
		internal  ChartTitleFormatter(WorksheetCollection worksheetCollection, Chart chart) : base(chart)
		{
			Runtime3.Bootstrap.Initialize();
			isDefaultPosition=true;
			linkNumberFormat=true;
			worksheets=worksheetCollection;	
		}

		internal bool GetSkipFormatting()
		{
			return skipFormatting;
		}

		internal void SetSkipFormatting(bool value)
		{
			skipFormatting=value;
		}

		internal  FrameFormat GetFrameFormat()
		{
			if (frameFormat==null)
			{
				frameFormat=new FrameFormat();
			}
			return frameFormat;
		}

		internal void SetFontColor(Color color)
		{
			fontColor=color;
		}

		internal  SeriesPointRef GetSeriesPointRef()
		{
			if (seriesPointRef==null)
			{
				seriesPointRef=new SeriesPointRef();
			}
			return seriesPointRef;
		}

		/// <summary>
		/// Unlike GetSeriesPointRef, this can return null.
		/// </summary>
		internal  SeriesPointRef PeekSeriesPointRef()
		{
			return seriesPointRef;
		}

		internal void SetNumberFormatIndex(int index)
		{
			numberFormatIndex=index;
		}

		internal void SetNumberFormat(string format)
		{
			numberFormat=format;
		}

		/// <summary>
		/// Clearing isDefaultPosition here is what makes the Apply methods push the position onto
		/// their targets.
		/// </summary>
		internal void SetLabelPosition(LabelPositionType position)
		{
			isDefaultPosition=false;
			labelPosition=position;
		}

		/// <summary>
		/// Font indexes above 4 are shifted down by one before the font table lookup. For example,
		/// index 6 reads entry 5, while index 3 reads entry 3.
		/// </summary>
		internal bool IsFontColorUnchanged()
		{
			Aspose.Cells.Font font = (Aspose.Cells.Font)worksheets.GetFonts()[GetFontIndex()>4?GetFontIndex()-1:GetFontIndex()];
			return ChartBinder.IsSameColor(font,fontColor);
		}
		
		/// <summary>
		/// The font is applied only when a font index has been set (not -1); the background mode is
		/// always copied.
		/// </summary>
		internal void ApplyToLegendEntry(LegendEntry entry)
		{
			if (GetFontIndex()!=-1)
			{
				entry.SetFontIndex(GetFontIndex());
				entry.SetAutoScaleFont(linkedFormat!=null);
                if (!IsFontColorUnchanged()) entry.Font.Color = fontColor;
			}
			entry.BackgroundMode = BackgroundMode;
		}
		
		/// <summary>
		/// keepLayout skips all position and size copying. keepAutoPosition stops a manual layout
		/// or a non-zero X/Y from turning auto-left and auto-top off.
		/// </summary>
		internal void ApplyToFrame(ChartFrame frame, bool keepLayout, bool keepAutoPosition)
		{
			if (Resources2.FeatureFlags.IsSet(22736))
			{
				return;
			}
			frame.SetFrameFormat(frameFormat);
			if (GetFontIndex()!=-1)
			{
				frame.SetFontIndex(GetFontIndex());
                frame.SetAutoScaleFont((linkedFormat != null), linkedFormat);
                if (!IsFontColorUnchanged()) frame.Font.Color = fontColor;
            }
            if (!keepLayout)
            {
                // A Custom frame takes the layout only when both X and Y are above -2000; frames
                // of any other kind always take it.
                if ((frame.GetFrameKind() == FrameKind.FrameType.Custom && GetX() > -2000 && GetY() > -2000) || frame.GetFrameKind() != FrameKind.FrameType.Custom)
                {
                    frame.SetX(GetX());
                    frame.SetY(GetY());
                    frame.SetWidth(GetWidth());
                    frame.SetHeight(GetHeight());
                    frame.SetAutoLeft(IsAutoLeft());
                    frame.SetAutoTop(IsAutoTop());
                    frame.SetAutoSize(IsAutoSize());
                    if (!keepAutoPosition)
                    {
                        // For example, X = 0, Y = 120 with isManualLayout false still counts as
                        // manual, so both auto flags are cleared after the IsAuto values copied
                        // just above.
                        if ((isManualLayout || GetX() != 0 || GetY() != 0))
                        {
                            frame.SetAutoLeft(false);
                            frame.SetAutoTop(false);
                        }
                    }
                }
            }
			frame.BackgroundMode = BackgroundMode;
			// With automatic formatting, the target keeps its own area, border and shadow, and its
			// automatic-format flag is not written.
			if (IsAutomaticFormat())
			{
				return ;
			}
			frame.Area.CopyFrom(Area);
			frame.Border.CopyFrom(Border);
			frame.Shadow = Shadow;
			frame.SetAutomaticFormat(IsAutomaticFormat());
		}
		/// <summary>
		/// Legends always keep their auto position. Picture data is assigned only when present, so
		/// null bytes leave the legend's existing pictures untouched.
		/// </summary>
		internal void ApplyToLegend(Legend legend, bool keepLayout)
		{
			ApplyToFrame(legend, keepLayout, true);
			if (alternatePictureBytes!=null)
			{
				legend.AlternatePictureData = alternatePictureBytes;
			}
			if (pictureBytes!=null)
			{
				legend.PictureData = pictureBytes;
			}
		}
		
		/// <summary>
		/// The background mode is copied only when formatting is not automatic, which differs from
		/// ApplyToLegendEntry and ApplyToFrame.
		/// </summary>
		internal void ApplyToDataTable(ChartDataTable table)
		{
			if (GetFontIndex()!=-1)
			{
                table.SetFontIndex(GetFontIndex());
                table.SetAutoScaleFont(linkedFormat != null);
                if (!IsFontColorUnchanged()) table.Font.Color = fontColor;
            }
            if (IsAutomaticFormat()) return;
			table.Border.CopyFrom(Border);
			table.BackgroundMode = BackgroundMode;
		}
		/// <summary>
		/// Border and area are first reset to automatic and visible so ApplyToFrame starts from
		/// that state. When showBorder is false, both are hidden again at the end.
		/// </summary>
		internal void ApplyToTitle(Title title)
		{
			if (Resources2.FeatureFlags.IsSet(22740))
			{
				title.TextSettings = TextSettings;
				title.Border.IsVisible = true;
				title.Border.IsAuto = true;
				title.Area.Formatting = Aspose.Cells.Charts.FormattingType.Automatic;
				ApplyToFrame(title, false, false);
				// Runs after ApplyToFrame, so the frame format ends up set here even when
				// ApplyToFrame returned early on its own flag.
				title.SetFrameFormat(frameFormat);
				title.SetAutoSize(true);
				// Bit 64 clears the title text instead of writing Text; the linked and auto-text
				// settings are then left as they were.
				if ((showFlags & 64) != 0)
				{
					title.SetTextInternal(null);
				}
				else
				{
					title.SetTextInternal(Text);
					title.SetTextLinked(false);
					title.SetAutoText((showFlags & 16) != 0);
				}
				title.TextDirection = TextDirection;
				title.TextHorizontalAlignment = TextHorizontalAlignment;
				title.TextVerticalAlignment = TextVerticalAlignment;
				if (!rotationSuppressed)
				{
					title.RotationAngle = RotationAngle;
				}
				if (GetLinkedSource()!=null)
				{
					title.SetLinkedSource(GetLinkedSource());
				}
				if (!showBorder)
				{
					title.Border.IsVisible = false;
					title.Area.Formatting = Aspose.Cells.Charts.FormattingType.None;
				}
			}
		}
		
		/// <summary>
		/// Bit 64 hides the axis's display-unit label, but the label's text and formatting are
		/// still written. The entries argument is not read.
		/// </summary>
		internal void ApplyToDisplayUnitLabel(Axis axis, DisplayUnitLabel label, ArrayList entries)
		{
			ApplyToFrame(label, false, false);
			label.Text = Text;
			if ((showFlags & 64) != 0)
			{
				axis.SetShowDisplayUnitLabel(false);
			}
			label.TextSettings = TextSettings;
			label.TextDirection = TextDirection;
			label.TextHorizontalAlignment = TextHorizontalAlignment;
			label.TextVerticalAlignment = TextVerticalAlignment;
			if (!rotationSuppressed)
			{
				label.RotationAngle = RotationAngle;
			}
		}
		
		/// <summary>
		/// LinkKind picks the axis: on the secondary pass 2 is the value axis and 3 the category
		/// axis, and any other value applies nothing. On the primary pass 7 is the series axis as
		/// well.
		/// </summary>
		internal void ApplyToAxisTitle(Chart chart, bool isSecondary)
		{
			if (Resources2.FeatureFlags.IsSet(22744))
			{
				return ;
			}
			if (isSecondary)
			{
				switch (GetSeriesPointRef().LinkKind)
				{
                    default: return;
                    case 2:
                        ApplyToTitle(chart.SecondValueAxis.Title);
                        return;
                    case 3:
                        ApplyToTitle(chart.SecondCategoryAxis.Title);
                        return;
				}
			}
			switch (GetSeriesPointRef().LinkKind)
			{
                    case 7:
                        ApplyToTitle(chart.SeriesAxis.Title);
                        return;
                    case 2:
                        ApplyToTitle(chart.ValueAxis.Title);
                        return;
                    case 3:
                        ApplyToTitle(chart.CategoryAxis.Title);
                        return;
			}
		}				
		/// <summary>
		/// SeriesIndex selects an entry from entries. Kind 0 is a series (65535 as PointIndex means
		/// the whole series, otherwise one point) and Kind 1 a trendline; any other kind returns
		/// with nothing changed.
		/// </summary>
		internal void ApplyToDataLabels(Chart chart, ArrayList entries, ArrayList pointRefs)
		{
			if (Resources2.FeatureFlags.IsSet(22748))
			{
				ChartType chartType_ = chart.Type;
				bool flag_ = false;
				DataLabels dataLabels_ = null;
				int num = -1;
				// An index past the end of entries returns before anything is written.
				if (GetSeriesPointRef().SeriesIndex>=entries.Count)
				{
					return ;
				}
				LegendEntryData entry_ = (LegendEntryData)entries[GetSeriesPointRef().SeriesIndex];
				if (entry_!=null)
				{
					if (entry_.Kind==0)
					{
						Series series_ = (Series)entry_.Tag;
						chartType_ = series_.Type;
						// flag_ marks a series target, which is the only case where the
						// stacked-chart position rule below applies.
						flag_ = true;
						if (GetSeriesPointRef().PointIndex==65535)
						{
							// Set only for series-wide labels, so that only those are pushed down
							// to the individual points at the end.
							num = GetSeriesPointRef().SeriesIndex;
							dataLabels_ = series_.DataLabels;
						}
						else
						{
							ChartPoint chartPoint_ = series_.Points.GetPointByIndex(GetSeriesPointRef().PointIndex);
							dataLabels_ = chartPoint_.DataLabels;
						}
					}
					else
					{
						if (entry_.Kind==1)
						{
							Trendline trendline_ = (Trendline)entry_.Tag;
							dataLabels_ = trendline_.DataLabels;
						}
						else
						{
							return ;
						}
					}
					dataLabels_.PictureData = pictureBytes;
					ApplyToFrame(dataLabels_, false, false);
					dataLabels_.SetText(LinkedText);
					dataLabels_.TextSettings = TextSettings;
					dataLabels_.IsAutoText = ((showFlags & 16) != 0);
					dataLabels_.IsDeleted = ((showFlags & 64) != 0);
					dataLabels_.SetLinkedSource(GetLinkedSource());
					dataLabels_.TextDirection = TextDirection;
					dataLabels_.TextHorizontalAlignment = TextHorizontalAlignment;
					dataLabels_.TextVerticalAlignment = TextVerticalAlignment;
					if (!rotationSuppressed)
					{
						dataLabels_.RotationAngle = RotationAngle;
					}
					if (!isDefaultPosition)
					{
						bool flag2_ = false;
						if (labelPosition!=Aspose.Cells.Charts.LabelPositionType.Moved)
						{
							if (flag_)
							{
								Aspose.Cells.Charts.LabelPositionType labelPositionType_ = labelPosition;
								// Stacked bar and column series get Center instead of OutsideEnd;
								// every other chart type and position is applied unchanged through
								// flag2_ staying false.
								if (labelPositionType_ == Aspose.Cells.Charts.LabelPositionType.OutsideEnd)
								{
									switch (chartType_)
									{
                                    case ChartType.BarStacked:
                                    case ChartType.Bar100PercentStacked:
                                    case ChartType.ColumnStacked:
                                    case ChartType.Column100PercentStacked:
                                        dataLabels_.SetPosition(Aspose.Cells.Charts.LabelPositionType.Center);
                                        flag2_ = true;
                                        break;
                                    }
								}
							}
						}
						if (!flag2_)
						{
							dataLabels_.SetPosition(labelPosition);
						}
					}
					dataLabels_.NumberFormatLinked = linkNumberFormat;
					if (!linkNumberFormat)
					{
						if (numberFormat!=null&&numberFormat!="")
						{
							dataLabels_.SetNumberFormat(numberFormat);
						}
						else
						{
							dataLabels_.SetNumberIndex(numberFormatIndex);
						}
					}
					dataLabels_.SetShowLegendKey(showLegendKey);
					// Explicit label flags take precedence over showFlags: bits 1, 2, 4, 8 and 16
					// map to series name, category, value, percentage and bubble size. A zero byte
					// falls back to showFlags instead.
					if (GetSeriesPointRef().HasLabelFlags)
					{
						byte flags = GetSeriesPointRef().LabelFlags;
						if (flags==0)
						{
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Value, (showFlags & 4) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Percentage, (showFlags & 4096) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.BubbleSize, (showFlags & 8192) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.CategoryName, (showFlags & 16384) != 0);
						}
						else
						{
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.SeriesName, (flags & 1) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.CategoryName, (flags & 2) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Value, (flags & 4) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Percentage, (flags & 8) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.BubbleSize, (flags & 16) != 0);
						}
						if (GetSeriesPointRef().Separator!=null)
						{
							// Only the first separator character is examined; a character outside
							// the five listed leaves the separator unchanged. An empty string
							// would throw here.
							char c_ = GetSeriesPointRef().Separator[0];
							switch (c_)
							{
                                case ' ':
                                    dataLabels_.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Space;
                                    break;
                                case '\n':
                                    dataLabels_.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.NewLine;
                                    break;
                                case ';':
                                    dataLabels_.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Semicolon;
                                    break;
                                case ',':
                                    dataLabels_.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Comma;
                                    break;
                                case '.':
                                    dataLabels_.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Period;
                                    break;
							}
						}
					}
					else
					{
						if (dataLabels_.HasShowSettings)
						{
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Value, (showFlags & 4) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Percentage, (showFlags & 4096) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.BubbleSize, (showFlags & 8192) != 0);
							// For area charts, bit 16384 shows the series name and the category
							// name is forced off; for other types it drives the category name.
							if (Aspose.Cells.Charts.ChartCollection.IsAreaType(chartType_))
							{
								dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.SeriesName, (showFlags & 16384) != 0);
								dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.CategoryName, false);
							}
							else
							{
								dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.CategoryName, (showFlags & 16384) != 0);
							}
						}
						else
						{
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Value, (showFlags & 4) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.Percentage, (showFlags & 4096) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.BubbleSize, (showFlags & 8192) != 0);
							dataLabels_.SetFieldVisible(LabelFlagKind.DataLabelField.CategoryName, (showFlags & 16384) != 0);
						}
					}
				}
				if (num!=-1)
				{
					PropagateToPointLabels(dataLabels_, num, pointRefs);
				}
			}
		}
		/// <summary>
		/// The same flow as ApplyToDataLabels, but for a DataLabels instance the caller already
		/// has. It uses Text rather than LinkedText and has no stacked-chart position adjustment.
		/// Passing -1 as seriesIndex skips propagation to points.
		/// </summary>
		internal void ApplyToSeriesDataLabels(DataLabels labels, int seriesIndex, ArrayList pointRefs)
		{
			if (Resources2.FeatureFlags.IsSet(22752))
			{
				return ;
			}
			ApplyToFrame(labels, false, false);
			labels.SetText(Text);
			labels.IsAutoText = ((showFlags & 16) != 0);
			labels.TextDirection = TextDirection;
			labels.TextHorizontalAlignment = TextHorizontalAlignment;
			labels.TextVerticalAlignment = TextVerticalAlignment;
			if (!rotationSuppressed)
			{
				labels.RotationAngle = RotationAngle;
			}
			if (!isDefaultPosition)
			{
				labels.SetPosition(labelPosition);
			}
			labels.NumberFormatLinked = linkNumberFormat;
			if (!linkNumberFormat)
			{
				if (numberFormat!=null&&numberFormat!="")
				{
					labels.NumberFormat = numberFormat;
				}
				else
				{
					labels.SetNumberIndex(numberFormatIndex);
				}
			}
			labels.ShowLegendKey = showLegendKey;
			if (GetSeriesPointRef().HasLabelFlags)
			{
				byte flags = GetSeriesPointRef().LabelFlags;
				labels.ShowSeriesName = ((flags & 1) != 0);
				labels.ShowCategoryName = ((flags & 2) != 0);
				labels.ShowValue = ((flags & 4) != 0);
				labels.ShowPercentage = ((flags & 8) != 0);
				labels.ShowBubbleSize = ((flags & 16) != 0);
				if (GetSeriesPointRef().Separator!=null)
				{
					char c_ = GetSeriesPointRef().Separator[0];
					switch (c_)
					{
                        case ' ':
                            labels.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Space;
                            break;
                        case '\n':
                            labels.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.NewLine;
                            break;
                        case ';':
                            labels.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Semicolon;
                            break;
                        case ',':
                            labels.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Comma;
                            break;
                        case '.':
                            labels.Separator = Aspose.Cells.Charts.DataLablesSeparatorType.Period;
                            break;
					}
				}
			}
			else
			{
				// Without explicit flags, showFlags is applied only when the labels already carry
				// show settings; otherwise their visibility is left alone.
				if (labels.HasShowSettings)
				{
					labels.ShowValue = ((showFlags & 4) != 0);
					labels.ShowPercentage = ((showFlags & 4096) != 0);
					labels.ShowBubbleSize = ((showFlags & 8192) != 0);
					labels.ShowCategoryName = ((showFlags & 16384) != 0);
				}
			}
			if (seriesIndex!=-1)
			{
				PropagateToPointLabels(labels, seriesIndex, pointRefs);
			}
		}
		/// <summary>
		/// The source's parent is cast to Series, so the source must be series-level labels. A
		/// series without a points collection returns at once.
		/// </summary>
		internal void PropagateToPointLabels(DataLabels source, int seriesIndex, ArrayList pointRefs)
		{
			if (Resources2.FeatureFlags.IsSet(22756))
			{
				Series series_ = (Series)source.GetParent();
				if (series_.GetPointsOrNull()==null)
				{
					return ;
				}
				ArrayList arrayList_ = new ArrayList();
				SeriesPointRef pointRef_ = null;
				if (pointRefs!=null)
				{
					// Collects point indexes that have their own reference for this series; 65535
					// entries stand for the series itself and are skipped.
					for (int i = pointRefs.Count-1;i>=0; i--)
					{
						pointRef_ = (SeriesPointRef)pointRefs[i];
						if (pointRef_.SeriesIndex==seriesIndex&&pointRef_.PointIndex!=65535)
						{
							arrayList_.Add(pointRef_.PointIndex);
						}
					}
				}
				// With no point-specific references, every point that already has labels receives
				// the copy. Points without labels never get any created.
				if (arrayList_.Count==0)
				{
					for (int j = 0; j<series_.Points.GetCount(); j++)
					{
						DataLabels dataLabels_ = series_.Points.GetAt(j).GetDataLabelsOrNull();
						if (dataLabels_!=null)
						{
							CopyDataLabels(source, dataLabels_);
						}
					}
				}
				else
				{
					bool flag_ = true;
					for (int j = 0; j<series_.Points.GetCount(); j++)
					{
						ChartPoint chartPoint_ = series_.Points.GetAt(j);
						DataLabels dataLabels_ = chartPoint_.GetDataLabelsOrNull();
						if (dataLabels_!=null)
						{
							flag_ = true;
							// Points listed in arrayList_ keep their own settings; only unlisted
							// points with existing labels are overwritten.
							foreach (ushort ushort_ in arrayList_)
							{
								if (ushort_ == chartPoint_.InternalIndex)
								{
									flag_ = false;
									break;
								}
							}
							if (flag_)
							{
								CopyDataLabels(source, dataLabels_);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// A point's own number-format choice is replaced by the source's: a non-empty format
		/// string first, otherwise the numeric index.
		/// </summary>
		internal void CopyDataLabels(DataLabels source, DataLabels target)
		{
			if (Resources2.FeatureFlags.IsSet(22760))
			{
				return ;
			}
			target.SetAutoScaleFont(source.AutoScaleFont, null);
			target.SetBackgroundMode(source.BackgroundMode);
			target.SetAutomaticFormat(source.IsAutomaticFormat());
			target.Border.CopyFrom(source.Border);
			target.Area.CopyFrom(source.Area);
			target.SetFontIndex(source.GetFontIndex());
			if (source.GetFontOrNull()!=null)
			{
                target.Font.CopyFrom(source.GetFontOrNull());
			}
			target.SetNumberFormatLinked(source.NumberFormatLinked);
			if (!source.NumberFormatLinked)
			{
				if (source.NumberFormat!=null&&source.NumberFormat!="")
				{
					target.SetNumberFormat(source.NumberFormat);
				}
				else
				{
					target.SetNumberIndex(source.Number);
				}
			}
			target.RotationAngle = source.RotationAngle;
			target.TextHorizontalAlignment = source.TextHorizontalAlignment;
			target.TextVerticalAlignment = source.TextVerticalAlignment;
			target.TextDirection = source.TextDirection;
			// Show settings are only ever switched on here, never off, so a point's existing
			// value, percentage or category display survives even when the source hides it.
			if (source.HasShowSettings && source.HasShowSettings)
			{
				if (source.ShowValue)
				{
					target.ShowValue = true;
				}
				if (source.ShowPercentage)
				{
					target.ShowPercentage = true;
				}
				if (source.ShowCategoryName)
				{
					target.ShowCategoryName = true;
				}
			}
		}

	}
}
