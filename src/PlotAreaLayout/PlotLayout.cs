/*
 * Lays out and then paints a projected chart. ArrangeChart starts from cwj() and carves out a
 * working bounds rectangle in stages: outer margin, chart title, legend, axis titles, data table,
 * then room for depth, value and category tick labels. It calls Chart3DLayout.LayoutSeries again
 * after most changes. DrawChart calls ArrangeChart first and then draws series, axes, titles, data
 * table and legend in a fixed order. GetCornerPoints, GetEdgePoints and GetAnchorPoint rebuild the
 * same four-point floor of the method_13 box from Rotation and Elevation and differ only in which
 * points they return. When the plot area is laid out manually and IsInnerMode is set, most stages
 * grow bounds instead of shrinking it, and the two rectangles are swapped near the end.
 */
namespace PlotAreaLayout
{
	/// <summary>
	/// Has only static members, so the layout routines share nothing but the three spacing values
	/// below.
	/// </summary>
	internal struct PlotLayout
	{
		/// <summary>
		/// Pixels trimmed from each side of cwj() to form the first bounds, and the Y at which the
		/// chart title is pinned; set to 10 in the static constructor.
		/// </summary>
		private static int OuterMargin;

		/// <summary>
		/// Gap added under the chart title when its height is taken from the top of bounds; set to
		/// 8.
		/// </summary>
		private static int TitleGap;

		/// <summary>
		/// Padding of 3 used to inset bounds before the second series layout, beside axis titles,
		/// and when the data table takes room in the raised octants.
		/// </summary>
		private static int InnerPadding;

		/// <summary>
		/// Runs only when FeatureFlags.iew(9980) is true and the method_7 collection has at least
		/// one series with a non-zero point count; otherwise it returns without touching the chart.
		/// Its result is all side effects: the plot rectangle in method_8().cxb, the title, legend
		/// and data-table rectangles, the axis scales and labels, and whatever the last
		/// LayoutSeries call set. Axis roles follow the calls below: method_9 gets the value-scale
		/// calls, method_1 the category-label calls and method_11 the depth-label calls.
		/// </summary>
		internal static void ArrangeChart(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(9980))
			{
				RenderTargets.RenderContext context = chart.GetRenderContext();
				ChartSeriesLists.ChartSeriesList seriesCollection = chart.method_7();
				if (chart.method_7().Count != 0 && ChartAreaLayout.AxisLayoutHelper.GetMaxPointCount(chart.method_7().GetDataSeries()) != 0)
				{
					// These flags are only ever set to true here; an empty primary or secondary
					// group does not clear them.
					if (chart.NSeries.GetPrimarySeries().Count > 0)
					{
						chart.method_7().HasPrimary = true;
					}
					if (chart.NSeries.GetSecondarySeries().Count > 0)
					{
						chart.method_7().HasSecondary = true;
					}
					// The primary and secondary groups each go through ComputeDataMaximum and
					// ComputeDataMinimum, and all four results are stored on the collection before
					// ValidateSeriesAxes runs.
					chart.method_7().SetPrimaryCategories(ChartAreaLayout.AxisLayoutHelper.ComputeDataMaximum(chart.method_7().GetPrimarySeries()));
					chart.method_7().SetSecondaryCategories(ChartAreaLayout.AxisLayoutHelper.ComputeDataMaximum(chart.method_7().GetSecondarySeries()));
					chart.method_7().SetPrimaryNames(ChartAreaLayout.AxisLayoutHelper.ComputeDataMinimum(chart.method_7().GetPrimarySeries()));
					chart.method_7().SetSecondaryNames(ChartAreaLayout.AxisLayoutHelper.ComputeDataMinimum(chart.method_7().GetSecondarySeries()));
					// An empty string means the setup passed. Any other text is thrown as
					// ArgumentException, which stops the layout before any rectangle is computed.
					string error = ChartAreaLayout.AxisLayoutHelper.ValidateSeriesAxes(chart);
					if (error != "")
					{
						throw new System.ArgumentException(error);
					}
					// ApplyPieDefaults hides both axes and clamps Elevation before any later step
					// reads IsVisible or Elevation, so pie charts skip all axis-title and
					// axis-label stages.
					ApplyPieDefaults(chart);
					ChartAreaLayout.AxisLayoutHelper.ScaleAxisTextSizes(chart);
					ApplyGapWidth(chart);
					AxisLayoutMath.AxisMath.wddLJiAJv(chart.method_1(), chart.method_9(), chart.method_7(), chart.method_7().GetSeries(0));
					// Both flags are computed once and passed through the whole layout.
					// PlaceAxisTitle and PositionAxisTitle invert isHorizontal for axes at the
					// maximum position.
					bool isHorizontal = ChartAreaLayout.AxisLayoutHelper.IsHorizontalBarType(chart.Type);
					bool hasDepthAxis = Chart3DRendering.Chart3DLayout.IsDepthScaledType(chart);
					// Used only by InsetLabelBounds. The cast throws InvalidCastException if the
					// first data series is not a ChartSeries.
					K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstSeries = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)chart.method_7().GetDataSeries()[0];
					// For horizontal bar types both angles are clamped to 0..44, so Rotation / 45
					// is always 0 and each octant switch below takes its case 0 path. Example:
					// Rotation 120 becomes 44, which gives octant 0.
					if (isHorizontal)
					{
						if (chart.Elevation < 0)
						{
							chart.Elevation = 0;
						}
						if (chart.Elevation > 44)
						{
							chart.Elevation = 44;
						}
						if (chart.Rotation < 0)
						{
							chart.Rotation = 0;
						}
						if (chart.Rotation > 44)
						{
							chart.Rotation = 44;
						}
					}
					// Without a depth axis, the method_11 title is blanked and the axis hidden, so
					// each later depth-axis stage (which requires IsVisible) is skipped and that
					// axis takes no room.
					if (!hasDepthAxis)
					{
						chart.method_11().GetTitle().Text = "";
						chart.method_11().IsVisible = false;
					}
					// The first bounds is cwj() inset by OuterMargin on all four sides. Example:
					// cwj (0,0,500,300) gives (10,10,480,280).
					System.Drawing.Rectangle bounds = new System.Drawing.Rectangle(OuterMargin + chart.cwj().X, OuterMargin + chart.cwj().Y, chart.cwj().Width - OuterMargin * 2, chart.cwj().Height - OuterMargin * 2);
					// The chart title is fitted to 80% of the current bounds, centred across
					// cwj().Width and pinned at Y = OuterMargin. Its height plus TitleGap is then
					// removed from the top of bounds. Example: a title 20 high moves bounds from Y
					// 10, height 280 to Y 38, height 252.
					if (chart.method_12().WpWulqm0v())
					{
						System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.8f, (float)bounds.Height * 0.8f);
						System.Drawing.Size titleSize = chart.method_12().Cf9ZKVHor(titleArea);
						chart.method_12().method_0().cxb.X = (chart.cwj().Width - titleSize.Width) / 2;
						chart.method_12().method_0().cxb.Y = OuterMargin;
						chart.method_12().method_0().cxb.Size = titleSize;
						bounds.Y += titleSize.Height + TitleGap;
						bounds.Height -= titleSize.Height + TitleGap;
					}
					// The result is stored on the legend as fVuKor3XA because DrawChart reads that
					// stored value, not a fresh one, to pick the matching legend drawing call.
					bool isVariableColor = ChartRendering.LegendLayout.IsVariableColorSeries(chart);
					chart.method_6().fVuKor3XA = isVariableColor;
					ChartAreaLayout.AxisLayoutHelper.ColorSeries(chart);
					// Pie and variable-colour charts get a legend laid out from the first data
					// series through PositionLabelArea. Other charts rebuild their legend entries
					// first and use PositionLabelBeside. Both calls receive bounds by ref, so the
					// legend's share comes out of it.
					if (chart.IsLegendShown)
					{
						if (chart.Type != ChartEnums.ChartType2.pie3D && chart.Type != ChartEnums.ChartType2.pie && !isVariableColor)
						{
							ChartAreaLayout.AxisLayoutHelper.RebuildLegendEntries(chart);
							ChartRendering.LegendLayout.PositionLabelBeside(context, chart.method_6(), ref bounds);
						}
						else
						{
							K4Ld4pbvwoO4Bpf2Sna.ChartSeries legendSeries = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)chart.method_7().GetDataSeries()[0];
							ChartRendering.LegendLayout.PositionLabelArea(context, chart.method_6(), legendSeries, ref bounds);
						}
					}
					// First series layout, on bounds after the title and legend. The box geometry
					// read by the corner helpers is taken after LayoutSeries calls like this one.
					Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
					// outerBounds keeps bounds as it was before any axis title, so PlaceAxisTitle
					// can measure the left-side room against it even after the first title has
					// moved bounds.
					System.Drawing.Rectangle outerBounds = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
					// method_1 is handled before method_9, so the method_9 title is fitted against
					// bounds already reduced by the method_1 title. Each title is placed only when
					// its WpWulqm0v check passes and the axis is visible.
					if (chart.method_1().GetTitle().WpWulqm0v() && chart.method_1().IsVisible)
					{
						PlaceAxisTitle(context, chart.method_1(), outerBounds, ref bounds, isHorizontal);
					}
					if (chart.method_9().GetTitle().WpWulqm0v() && chart.method_9().IsVisible)
					{
						PlaceAxisTitle(context, chart.method_9(), outerBounds, ref bounds, isHorizontal);
					}
					// InsetLabelBounds may change bounds by ref using the first series; the result
					// is then recorded as the plot rectangle.
					ChartLabelLayout.LabelLayoutHelper.InsetLabelBounds(chart, ref bounds, firstSeries);
					chart.method_8().cxb = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
					// For a manually laid out plot area, its own stored rectangle replaces the
					// computed bounds. Width and Height are first trimmed so that X+Width and
					// Y+Height stay at most 4000; for example X 3500, Width 800 becomes Width 500.
					// The converted rectangle is then clipped to the chart's Width and Height.
					if (!chart.method_8().IsAutoLayout())
					{
						if (chart.method_8().Width + chart.method_8().X > 4000)
						{
							chart.method_8().Width = 4000 - chart.method_8().X;
						}
						if (chart.method_8().Height + chart.method_8().Y > 4000)
						{
							chart.method_8().Height = 4000 - chart.method_8().Y;
						}
						bounds.X = chart.method_8().G9n8NNPJQ();
						bounds.Y = chart.method_8().DuNYBLqfi();
						bounds.Width = chart.method_8().VdRu2fX6h();
						bounds.Height = chart.method_8().T9psCURnb();
						if (bounds.Right > chart.Width)
						{
							bounds.Width = chart.Width - bounds.X;
						}
						if (bounds.Bottom > chart.Height)
						{
							bounds.Height = chart.Height - bounds.Y;
						}
					}
					// Stored again so cxb holds the starting rectangle for the label stages; the
					// inner-mode swap near the end reads it back.
					chart.method_8().cxb = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
					// maxValue, minValue and rangeFound are kept for the possible second
					// ApplyAxisScale call near the end.
					double maxValue;
					double minValue;
					bool rangeFound = ChartAreaLayout.AxisLayoutHelper.CalculateAxisRange(seriesCollection.GetDataSeries(), out maxValue, out minValue, chart.method_9());
					// The four auto flags of the method_9 axis are captured before the first scale
					// pass. If the labels later prove too long for the axis, they are restored to
					// exactly these values before scaling again.
					bool autoFlagA = chart.method_9().IsMajorUnitAuto();
					bool autoFlagB = chart.method_9().IsMinorUnitAuto();
					bool autoFlagC = chart.method_9().IsMaxAuto();
					bool autoFlagD = chart.method_9().IsMinAuto();
					// First scale pass for the method_9 axis and label fill for the method_1 axis,
					// both against the bounds as they stand now. The label stages below measure
					// these labels to decide how much room to take.
					ChartAreaLayout.AxisLayoutHelper.ApplyAxisScale(context, chart.method_9(), minValue, maxValue, rangeFound, chart.method_9().Values, chart.Type, bounds, isHorizontal, seriesCollection.GetSeries(0));
					ChartAreaLayout.AxisLayoutHelper.PopulateAxisLabels(context, chart.method_1(), chart.method_1().Values, bounds, chart.Type, seriesCollection, isHorizontal);
					// Depth labels, one per data series, are filled only for depth-scaled charts.
					if (hasDepthAxis)
					{
						FillDepthAxisLabels(chart);
					}
					// Unless MathHelper.Bu1BrvLAh reports true for bounds, bounds is inset by
					// InnerPadding on every side and the series are laid out again. With padding
					// 3, width and height each shrink by 6. The same Bu1BrvLAh guard gates each
					// later stage that takes room.
					if (!Utilities.MathHelper.Bu1BrvLAh(bounds))
					{
						bounds.X += InnerPadding;
						bounds.Y += InnerPadding;
						bounds.Width -= 2 * InnerPadding;
						bounds.Height -= 2 * InnerPadding;
						Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
					}
					Charting.Axes.AxisRenderer.PrepareAxisLabels(chart);
					// The depth title is placed only after the depth labels exist and the padded
					// relayout is done, and only when the title passes WpWulqm0v and the axis is
					// visible.
					if (hasDepthAxis && chart.method_11().GetTitle().WpWulqm0v() && chart.method_11().IsVisible)
					{
						PlaceDepthAxisTitle(context, chart.method_11(), ref bounds);
					}
					// titleHandled stays false throughout, so the value-label stage always
					// subtracts the method_9 title width from the left-side room.
					bool titleHandled = false;
					// Octant index used by every side-specific branch below: Rotation / 45, so
					// Rotation 100 gives 2. The corner helpers compute the same value on their
					// own.
					int octant = chart.Rotation / 45;
					// Data table, pass 1. The header size and body height are measured and stored
					// on the table (method_2, method_4), and the table's height becomes their sum.
					// Example: header 60x18 and body 54 give a table height of 72.
					if (!Utilities.MathHelper.Bu1BrvLAh(bounds) && chart.IsDataTableShown)
					{
						ChartAreaLayout.AxisLayoutHelper.BuildLegendEntries(chart);
						System.Drawing.Size headerSize = Charting.DataTables.DataTableRenderer.MeasureSeriesHeaderSize(context, chart.method_4());
						chart.method_4().method_2(headerSize);
						int bodyHeight = Charting.DataTables.DataTableRenderer.MeasureDataTableHeight(context, chart.method_4(), bounds);
						chart.method_4().method_4(bodyHeight);
						int tableHeight = headerSize.Height + bodyHeight;
						chart.method_4().Bounds.Height = tableHeight;
						GetCornerPoints(chart);
						// raised is true only for a positive elevation on a vertical chart. When
						// not raised, or in octants 1, 2, 5 and 6, the table sits under bounds:
						// its X starts after the header width, its Y is bounds.Bottom and its
						// width is bounds.Width minus the header width.
						bool raised = chart.Elevation > 0 && !isHorizontal;
						if (!raised || octant == 1 || octant == 2 || octant == 5 || octant == 6)
						{
							// In manual inner mode the table is placed under the unchanged bounds,
							// and bounds then grows by the table height. Otherwise bounds first
							// shrinks by the table height, so the table's Y becomes the new
							// bottom. Example: Y 40, height 300, table 72 give height 228 and
							// table Y 268.
							if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
							{
								chart.method_4().Bounds.X = bounds.X + headerSize.Width;
								chart.method_4().Bounds.Y = bounds.Bottom;
								chart.method_4().Bounds.Width = bounds.Width - headerSize.Width;
								bounds.Height += tableHeight;
							}
							else
							{
								bounds.Height -= tableHeight;
								chart.method_4().Bounds.X = bounds.X + headerSize.Width;
								chart.method_4().Bounds.Y = bounds.Bottom;
								chart.method_4().Bounds.Width = bounds.Width - headerSize.Width;
							}
						}
						else if (octant == 0 || octant == 3 || octant == 4 || octant == 7 || octant == 8)
						{
							if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
							{
								bounds.Height += tableHeight + InnerPadding;
								bounds.X -= headerSize.Width;
								bounds.Width += headerSize.Width;
							}
							else
							{
								bounds.Height -= tableHeight + InnerPadding;
								bounds.X += headerSize.Width;
								bounds.Width -= headerSize.Width;
							}
							chart.method_1().TickLabelPosition = Enums.TickLabelPosition.none;
							chart.method_1().MajorTickMark = TickMarkStyle.TickMarkKind.cross;
							chart.method_1().MinorTickMark = TickMarkStyle.TickMarkKind.cross;
						}
						// The series are relaid only in auto or non-inner mode. In manual inner
						// mode they keep the geometry from the last call while bounds grows around
						// them; this pattern repeats in each stage below.
						if (chart.method_8().IsAutoLayout() || !chart.IsInnerMode)
						{
							Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
						}
					}
					// pointCount splits an edge's vertical span into per-point steps for the rise
					// checks below.
					int pointCount = chart.method_7().GetMaxPointCount();
					// Depth tick labels are measured once here against the current bounds; the
					// size is reused when the depth title is positioned.
					System.Drawing.Size depthLabelSize = Charting.Axes.AxisRenderer.MeasureTickLabels(context, chart.method_11(), chart.method_11().Values, bounds);
					// The style's Offset is scaled by cwj().Height / 4000 using integer
					// arithmetic: Offset 100 on an area 400 high gives 10.
					int depthLabelOffset = chart.method_11().GetLabelStyle().Offset * chart.cwj().Height / 4000;
					// Depth-label stage. Runs only when bounds passes the Bu1BrvLAh guard and the
					// method_11 axis is visible and shows tick labels.
					if (!Utilities.MathHelper.Bu1BrvLAh(bounds) && chart.method_11().TickLabelPosition != Enums.TickLabelPosition.none && chart.method_11().IsVisible)
					{
						System.Drawing.Size depthTitleSize = new System.Drawing.Size(0, 0);
						if (chart.method_11().IsVisible)
						{
							depthTitleSize = chart.method_11().GetTitle().method_0().cxb.Size;
						}
						// Vertical charts measure against the two GetEdgePoints ends. Horizontal
						// charts use the anchor point and need only room on the left.
						if (!isHorizontal)
						{
							System.Drawing.PointF[] edgePoints = GetEdgePoints(chart);
							// lowerIndex picks the edge end with the larger Y, which is lower on
							// screen in System.Drawing coordinates.
							int lowerIndex = 0;
							if (edgePoints[0].Y < edgePoints[1].Y)
							{
								lowerIndex = 1;
							}
							// The edge's vertical span per point: a span of 60 over 6 points gives
							// 10.
							float stepHeight = (float)System.Math.Abs((edgePoints[1].Y - edgePoints[0].Y) / pointCount);
							int requiredSpace = depthLabelSize.Height + depthLabelOffset;
							// Only a positive elevation takes room for vertical depth labels; zero
							// or negative elevation leaves bounds as it is.
							if (chart.Elevation > 0)
							{
								// A flat edge needs label height plus offset below it, after the
								// depth title's height, and any shortfall changes bounds.Height.
								// Example: Bottom 300, title 15 and edge Y 270 leave 15; a
								// requirement of 25 means a change of 10.
								if (edgePoints[0].Y == edgePoints[1].Y)
								{
									if (bounds.Bottom - depthTitleSize.Height - (int)edgePoints[0].Y < requiredSpace)
									{
										if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
										{
											bounds.Height += requiredSpace - (bounds.Bottom - depthTitleSize.Height - (int)edgePoints[0].Y);
										}
										else
										{
											bounds.Height -= requiredSpace - (bounds.Bottom - depthTitleSize.Height - (int)edgePoints[0].Y);
										}
									}
								}
								else
								{
									// Sloped edge: the labels need their rotated extent plus the
									// depth title width beside the edge midpoint. The label width
									// includes the offset only when the method_1 axis shows tick
									// labels.
									System.Drawing.Size labelExtent = depthLabelSize;
									if (chart.method_1().TickLabelPosition != Enums.TickLabelPosition.none)
									{
										labelExtent.Width += depthLabelOffset;
									}
									int requiredWidth = depthTitleSize.Width + GetRotatedExtent(chart, labelExtent);
									// Octants 3 and 7 need room left of the midpoint, octants 0, 4
									// and 8 right of it. GetEdgePoints returns a flat pair in
									// octants 1, 2, 5 and 6, so those octants never reach this
									// switch.
									switch (octant)
									{
									case 3:
									case 7:
									{
										// The midpoint X is (int)|x0 + x1| / 2 with integer
										// halving: ends at 100 and 161 give 130. Example: with
										// bounds.X 40 that leaves 90; a required width of 110
										// gives an overflow of 20, which moves the left edge right
										// by 20 in auto mode.
										if ((int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2 - bounds.X < requiredWidth)
										{
											int overflow = requiredWidth - ((int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2 - bounds.X);
											if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
											{
												bounds.X -= overflow;
												bounds.Width += overflow;
											}
											else
											{
												bounds.X += overflow;
												bounds.Width -= overflow;
											}
										}
										break;
									}
									case 0:
									case 4:
									case 8:
									{
										// Right-side room is bounds.Right minus the midpoint. In
										// auto mode only the width shrinks, so the left edge stays
										// where it is.
										if (bounds.Right - (int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2 < requiredWidth)
										{
											int overflow = requiredWidth - (bounds.Right - (int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2);
											if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
											{
												bounds.Width += overflow;
											}
											else
											{
												bounds.Width -= overflow;
											}
										}
										break;
									}
									}
									// rise = stepHeight × sin(Elevation): steps of 10 at 30
									// degrees give 5. The room between the lower end and
									// bounds.Bottom, plus rise, must reach the label height; any
									// shortfall changes the height.
									float rise = stepHeight * (float)System.Math.Sin((double)chart.Elevation * 3.141592653589793 / 180.0);
									if ((int)((float)bounds.Bottom - edgePoints[lowerIndex].Y + rise) < depthLabelSize.Height)
									{
										if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
										{
											bounds.Height += depthLabelSize.Height - (int)((float)bounds.Bottom - edgePoints[lowerIndex].Y + rise);
										}
										else
										{
											bounds.Height -= depthLabelSize.Height - (int)((float)bounds.Bottom - edgePoints[lowerIndex].Y + rise);
										}
									}
								}
							}
						}
						else
						{
							// Horizontal charts need label width plus offset left of the anchor
							// point. If the room is short, the whole required width is moved, not
							// just the shortfall.
							System.Drawing.PointF anchor = GetAnchorPoint(chart);
							int requiredSpace = depthLabelSize.Width + depthLabelOffset;
							int available = (int)(anchor.X - (float)bounds.X);
							if (available < requiredSpace)
							{
								if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
								{
									bounds.X -= requiredSpace;
									bounds.Width += requiredSpace;
								}
								else
								{
									bounds.X += requiredSpace;
									bounds.Width -= requiredSpace;
								}
							}
						}
						// This relayout passes false for isHorizontal even on horizontal charts,
						// as PlaceDepthAxisTitle also does.
						if (chart.method_8().IsAutoLayout() || !chart.IsInnerMode)
						{
							Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, false);
						}
					}
					// Value tick labels of the method_9 axis are measured with the first series.
					// The size is reused here and by PositionAxisTitle.
					System.Drawing.Size valueLabelSize = Charting.Axes.AxisRenderer.MeasureTickLabels(context, chart.method_9(), seriesCollection.GetSeries(0), isHorizontal);
					if (!Utilities.MathHelper.Bu1BrvLAh(bounds) && chart.method_9().TickLabelPosition != Enums.TickLabelPosition.none && chart.method_9().IsVisible)
					{
						// On vertical charts, the side of the box centre that the anchor point
						// falls on decides whether the value labels need room on the left or on
						// the right.
						if (!isHorizontal)
						{
							System.Drawing.PointF anchor = GetAnchorPoint(chart);
							if (anchor.X < chart.method_13().GetBoxCenterX())
							{
								// Left room is anchor X minus bounds.X, less the method_9 title
								// width. With a data table, the label width is first reduced by
								// method_4().method_1().Width. If the room is short, the full
								// label width is moved. Example: anchor 90, bounds.X 10 and title
								// 20 leave 60, so labels 70 wide shift the left edge by 70.
								int spaceLeft = (int)(anchor.X - (float)bounds.X);
								if (!titleHandled)
								{
									spaceLeft -= chart.method_9().GetTitle().method_0().cxb.Size.Width;
								}
								int labelWidth = valueLabelSize.Width;
								if (chart.IsDataTableShown)
								{
									labelWidth -= chart.method_4().method_1().Width;
								}
								if (spaceLeft < labelWidth)
								{
									if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
									{
										bounds.X -= labelWidth;
										bounds.Width += labelWidth;
									}
									else
									{
										bounds.X += labelWidth;
										bounds.Width -= labelWidth;
									}
								}
							}
							else
							{
								// Right room is bounds.Right minus anchor X. If short, the full
								// label width is taken from (or added to) the width.
								int spaceRight = (int)((float)bounds.Right - anchor.X);
								if (spaceRight < valueLabelSize.Width)
								{
									if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
									{
										bounds.Width += valueLabelSize.Width;
									}
									else
									{
										bounds.Width -= valueLabelSize.Width;
									}
								}
							}
							// With non-negative elevation, only octants 1, 2, 5 and 6 check that
							// half the label height fits below the anchor. Halving is integer, so
							// labels 15 high need 7.
							if (chart.Elevation >= 0)
							{
								switch (octant)
								{
								case 1:
								case 2:
								case 5:
								case 6:
									if (bounds.Bottom - anchor.Y < (float)(valueLabelSize.Height / 2))
									{
										if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
										{
											bounds.Height += valueLabelSize.Height / 2;
										}
										else
										{
											bounds.Height -= valueLabelSize.Height / 2;
										}
									}
									break;
								}
							}
							else
							{
								// Negative elevation: the top check compares anchor Y minus the
								// box height against bounds.Y. After it, the height always changes
								// by half the label height, whether or not Y moved.
								if (anchor.Y - chart.method_13().GetBoxHeight() - (float)bounds.Y < (float)(valueLabelSize.Height / 2))
								{
									if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
									{
										bounds.Y -= valueLabelSize.Height / 2;
									}
									else
									{
										bounds.Y += valueLabelSize.Height / 2;
									}
								}
								if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
								{
									bounds.Height += valueLabelSize.Height / 2;
								}
								else
								{
									bounds.Height -= valueLabelSize.Height / 2;
								}
							}
						}
						else
						{
							// Horizontal charts put value labels under the box. The room between
							// bounds.Bottom and the first corner's Y must hold the label height,
							// and any shortfall changes the height.
							System.Drawing.PointF[] corners = GetCornerPoints(chart);
							int labelHeight = valueLabelSize.Height;
							if (bounds.Bottom - (int)corners[0].Y < labelHeight)
							{
								if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
								{
									bounds.Height += labelHeight - (bounds.Bottom - (int)corners[0].Y);
								}
								else
								{
									bounds.Height -= labelHeight - (bounds.Bottom - (int)corners[0].Y);
								}
							}
						}
						if (chart.method_8().IsAutoLayout() || !chart.IsInnerMode)
						{
							Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
						}
					}
					// Category labels are measured with bounds passed twice along with the point
					// count. The size is reused by the checks below and by PositionAxisTitle.
					System.Drawing.Size categoryLabelSize = Charting.Axes.AxisRenderer.MeasureAxisLabels(context, chart.method_1(), bounds, bounds, pointCount, isHorizontal, seriesCollection.GetSeries(0));
					// label style method_1 plus major and minor tick lengths, rounded half up by
					// adding 0.5 and truncating: 4.2 + 5 + 2.5 = 11.7 gives 12.
					int categoryLabelOffset = (int)(chart.method_1().GetLabelStyle().method_1() + chart.method_1().GetMajorTickLength() + chart.method_1().GetMinorTickLength() + 0.5);
					// Each category level adds the same offset again, so 2 levels turn 12 into 12
					// + 24 = 36.
					if (chart.method_7().GetPrimaryCategoryLevels() != null)
					{
						categoryLabelOffset += categoryLabelOffset * chart.method_7().GetPrimaryCategoryLevels().Length;
					}
					// Category-label stage. It mirrors the depth stage but uses corners 0 and 1
					// from GetCornerPoints and the method_1 axis.
					if (!Utilities.MathHelper.Bu1BrvLAh(bounds) && chart.method_1().TickLabelPosition != Enums.TickLabelPosition.none && chart.method_1().IsVisible)
					{
						System.Drawing.Size categoryTitleSize = new System.Drawing.Size(0, 0);
						if (chart.method_1().GetTitle().WpWulqm0v())
						{
							categoryTitleSize = chart.method_1().GetTitle().method_0().cxb.Size;
						}
						if (!isHorizontal)
						{
							// Corners 0 and 1 share a Y in octants 0, 3, 4, 7 and 8. The sloped
							// branch below is reached only in octants 1, 2, 5 and 6, and only when
							// shiftY is not zero.
							System.Drawing.PointF[] corners = GetCornerPoints(chart);
							int lowerIndex = 0;
							if (corners[0].Y < corners[1].Y)
							{
								lowerIndex = 1;
							}
							float stepHeight = (float)System.Math.Abs((corners[1].Y - corners[0].Y) / pointCount);
							int requiredSpace = categoryLabelSize.Height + categoryLabelOffset;
							// Unlike the depth stage, zero elevation also runs these checks.
							if (chart.Elevation >= 0)
							{
								if (corners[0].Y == corners[1].Y)
								{
									if (bounds.Bottom - categoryTitleSize.Height - (int)corners[0].Y < requiredSpace)
									{
										if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
										{
											bounds.Height += requiredSpace - (bounds.Bottom - categoryTitleSize.Height - (int)corners[0].Y);
										}
										else
										{
											bounds.Height -= requiredSpace - (bounds.Bottom - categoryTitleSize.Height - (int)corners[0].Y);
										}
									}
								}
								else
								{
									// As in the depth stage: the offset widens the labels only
									// when the method_1 axis shows tick labels.
									System.Drawing.Size labelExtent = categoryLabelSize;
									if (chart.method_1().TickLabelPosition != Enums.TickLabelPosition.none)
									{
										labelExtent.Width += categoryLabelOffset;
									}
									int requiredWidth = categoryTitleSize.Width + GetRotatedExtent(chart, labelExtent);
									// Octants 1 and 5 need room left of the front-edge midpoint, 2
									// and 6 right of it; the arithmetic matches the depth stage.
									switch (octant)
									{
									case 1:
									case 5:
									{
										if ((int)System.Math.Abs(corners[0].X + corners[1].X) / 2 - bounds.X < requiredWidth)
										{
											int overflow = requiredWidth - ((int)System.Math.Abs(corners[0].X + corners[1].X) / 2 - bounds.X);
											if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
											{
												bounds.X -= overflow;
												bounds.Width += overflow;
											}
											else
											{
												bounds.X += overflow;
												bounds.Width -= overflow;
											}
										}
										break;
									}
									case 2:
									case 6:
									{
										if (bounds.Right - (int)System.Math.Abs(corners[0].X + corners[1].X) / 2 < requiredWidth)
										{
											int overflow = requiredWidth - (bounds.Right - (int)System.Math.Abs(corners[0].X + corners[1].X) / 2);
											if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
											{
												bounds.Width += overflow;
											}
											else
											{
												bounds.Width -= overflow;
											}
										}
										break;
									}
									}
									// Same rise test as the depth stage, applied to the category
									// label height.
									float rise = stepHeight * (float)System.Math.Sin((double)chart.Elevation * 3.141592653589793 / 180.0);
									if ((int)((float)bounds.Bottom - corners[lowerIndex].Y + rise) < categoryLabelSize.Height)
									{
										if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
										{
											bounds.Height += categoryLabelSize.Height - (int)((float)bounds.Bottom - corners[lowerIndex].Y + rise);
										}
										else
										{
											bounds.Height -= categoryLabelSize.Height - (int)((float)bounds.Bottom - corners[lowerIndex].Y + rise);
										}
									}
								}
							}
						}
						else
						{
							// Horizontal charts need category label width plus offset left of the
							// anchor. If short, the whole required width is moved.
							System.Drawing.PointF anchor = GetAnchorPoint(chart);
							int requiredSpace = categoryLabelSize.Width + categoryLabelOffset;
							int available = (int)(anchor.X - (float)bounds.X);
							if (available < requiredSpace)
							{
								if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
								{
									bounds.X -= requiredSpace;
									bounds.Width += requiredSpace;
								}
								else
								{
									bounds.X += requiredSpace;
									bounds.Width -= requiredSpace;
								}
							}
						}
						if (chart.method_8().IsAutoLayout() || !chart.IsInnerMode)
						{
							Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
						}
					}
					// Data table, pass 2. The body is measured again against the now narrower
					// bounds. If it needs more than the stored height (method_3), the stored
					// height and Bounds.Height grow by the difference. Example: stored 54 and now
					// 66 give growth 12.
					if (!Utilities.MathHelper.Bu1BrvLAh(bounds) && chart.IsDataTableShown)
					{
						int requiredHeight = Charting.DataTables.DataTableRenderer.MeasureDataTableHeight(context, chart.method_4(), bounds);
						if (requiredHeight > chart.method_4().method_3())
						{
							int growth = requiredHeight - chart.method_4().method_3();
							chart.method_4().method_4(requiredHeight);
							chart.method_4().Bounds.Height += growth;
							GetCornerPoints(chart);
							bool raised = chart.Elevation > 0 && !isHorizontal;
							// Same octant split as pass 1. Under the plot, the auto case takes the
							// growth from bounds and moves the table up by it. In the raised
							// octants, the growth plus InnerPadding comes from bounds and the
							// method_1 tick labels are switched off again.
							if (!raised || octant == 1 || octant == 2 || octant == 5 || octant == 6)
							{
								if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
								{
									chart.method_4().Bounds.Y += growth;
									bounds.Height += growth;
								}
								else
								{
									bounds.Height -= growth;
									chart.method_4().Bounds.Y -= growth;
								}
							}
							else if (octant == 0 || octant == 3 || octant == 4 || octant == 7 || octant == 8)
							{
								if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
								{
									bounds.Height += growth + InnerPadding;
								}
								else
								{
									bounds.Height -= growth + InnerPadding;
								}
								chart.method_1().TickLabelPosition = Enums.TickLabelPosition.none;
								chart.method_1().MajorTickMark = TickMarkStyle.TickMarkKind.cross;
								chart.method_1().MinorTickMark = TickMarkStyle.TickMarkKind.cross;
							}
							if (chart.method_8().IsAutoLayout() || !chart.IsInnerMode)
							{
								Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
							}
						}
					}
					// Second scale pass for the method_9 axis. labelSpan is compared with the box
					// length along that axis: width via MathHelper.T9psCURnb for horizontal
					// charts, height otherwise.
					if (chart.method_9().IsVisible)
					{
						int labelSpan = ChartAreaLayout.AxisLayoutHelper.MeasureLabelSpan(context, chart.method_9(), isHorizontal, seriesCollection.GetSeries(0), bounds);
						int axisLength = 0;
						if (isHorizontal)
						{
							axisLength = Utilities.MathHelper.T9psCURnb(chart.method_13().GetBoxWidth());
						}
						else
						{
							axisLength = Utilities.MathHelper.T9psCURnb(chart.method_13().GetBoxHeight());
						}
						// Rescales only when the major unit was automatic, there are more than
						// three labels, the labels are longer than the axis, and the axis length
						// is not zero. The labels are cleared and the saved auto flags restored
						// before scaling against the final bounds.
						if (autoFlagA && chart.method_9().Values.Count > 3 && labelSpan > axisLength && axisLength != 0)
						{
							chart.method_9().Values.Clear();
							chart.method_9().SetMajorUnitAuto(autoFlagA);
							chart.method_9().SetMinorUnitAuto(autoFlagB);
							chart.method_9().SetMaxAuto(autoFlagC);
							chart.method_9().SetMinAuto(autoFlagD);
							ChartAreaLayout.AxisLayoutHelper.ApplyAxisScale(context, chart.method_9(), minValue, maxValue, rangeFound, chart.method_9().Values, chart.method_7().GetSeries(0).method_22(), bounds, isHorizontal, chart.method_7().GetSeries(0));
						}
					}
					// Manual inner mode, non-pie charts only. The rectangle stored in cxb before
					// the label stages becomes bounds again for title positioning, and cxb
					// receives the rectangle those stages grew.
					if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode && chart.Type != ChartEnums.ChartType2.pie && chart.Type != ChartEnums.ChartType2.pie3D)
					{
						System.Drawing.Rectangle innerBounds = new System.Drawing.Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
						bounds = new System.Drawing.Rectangle(chart.method_8().cxb.X, chart.method_8().cxb.Y, chart.method_8().cxb.Width, chart.method_8().cxb.Height);
						chart.method_8().cxb = new System.Drawing.Rectangle(innerBounds.X, innerBounds.Y, innerBounds.Width, innerBounds.Height);
					}
					// Titles are positioned last, using the label sizes measured above and the
					// corner and anchor points of the final layout.
					if (chart.method_1().GetTitle().WpWulqm0v() && chart.method_1().IsVisible)
					{
						PositionAxisTitle(chart.method_1(), bounds, isHorizontal, valueLabelSize, categoryLabelSize, categoryLabelOffset);
					}
					if (chart.method_9().GetTitle().WpWulqm0v() && chart.method_9().IsVisible)
					{
						PositionAxisTitle(chart.method_9(), bounds, isHorizontal, valueLabelSize, categoryLabelSize, categoryLabelOffset);
					}
					// Depth title. On a flat edge with non-negative elevation it is centred on the
					// edge midpoint. On a sloped edge it goes left of the midpoint (octants 3, 7)
					// by its width plus the rotated label extent, or right of it (0, 4, 8) by the
					// extent, with Y at the midpoint's Y.
					if (chart.method_11().GetTitle().WpWulqm0v() && chart.method_11().IsVisible)
					{
						System.Drawing.Size labelExtent = depthLabelSize;
						if (chart.method_11().TickLabelPosition != Enums.TickLabelPosition.none)
						{
							labelExtent.Width += depthLabelOffset;
						}
						System.Drawing.PointF[] edgePoints = GetEdgePoints(chart);
						if (edgePoints[0].Y == edgePoints[1].Y)
						{
							if (chart.Elevation >= 0)
							{
								chart.method_11().GetTitle().method_0().cxb.X = (int)((edgePoints[0].X + edgePoints[1].X) / 2f - (float)(chart.method_11().GetTitle().method_0().cxb.Width / 2));
							}
						}
						else
						{
							switch (octant)
							{
							case 3:
							case 7:
								chart.method_11().GetTitle().method_0().cxb.X = (int)(System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2f - (float)chart.method_11().GetTitle().method_0().cxb.Width - (float)GetRotatedExtent(chart, labelExtent));
								break;
							case 0:
							case 4:
							case 8:
								chart.method_11().GetTitle().method_0().cxb.X = (int)(System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2f + (float)GetRotatedExtent(chart, labelExtent));
								break;
							}
							chart.method_11().GetTitle().method_0().cxb.Y = (int)(System.Math.Abs(edgePoints[0].Y + edgePoints[1].Y) / 2f);
						}
					}
					// In raised octants 0, 3, 4, 7 and 8, the data table is pinned to the leftmost
					// of the two front corners, with width equal to their horizontal distance.
					// Example: corners at X 240 and 140 give X 140 and width 100. Other cases keep
					// the placement set by the passes above.
					if (chart.IsDataTableShown && !isHorizontal)
					{
						System.Drawing.PointF[] tableCorners = GetCornerPoints(chart);
						if (chart.Elevation > 0)
						{
							switch (octant)
							{
							case 0:
							case 3:
							case 4:
							case 7:
							case 8:
							{
								int frontIndex;
								if (tableCorners[0].X >= tableCorners[1].X)
								{
									frontIndex = 1;
								}
								else
								{
									frontIndex = 0;
								}
								chart.method_4().Bounds.X = (int)tableCorners[frontIndex].X;
								chart.method_4().Bounds.Y = (int)tableCorners[frontIndex].Y;
								chart.method_4().Bounds.Width = (int)System.Math.Abs(tableCorners[1].X - tableCorners[0].X);
								break;
							}
							}
						}
					}
					return;
				}
			}
		}

		/// <summary>
		/// Returns at once when FeatureFlags.iew(9984) is true. Otherwise it calls ArrangeChart
		/// and, for a chart with at least one series with points, draws in this order: series
		/// faces, series by type, axes, axis titles, chart title, data table, legend.
		/// </summary>
		internal static void DrawChart(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(9984))
			{
				return;
			}
			ArrangeChart(chart);
			RenderTargets.RenderContext context = chart.GetRenderContext();
			// The current text rendering hint is saved so the anti-alias switches for axis labels
			// and legend can restore it.
			System.Drawing.Text.TextRenderingHint previousHint = chart.GetRenderContext().GetTextRenderingHint();
			chart.method_7();
			// Same emptiness test as ArrangeChart; for an empty chart the layout has already
			// returned early and nothing is drawn.
			if (chart.method_7().Count != 0 && ChartAreaLayout.AxisLayoutHelper.GetMaxPointCount(chart.method_7().GetDataSeries()) != 0)
			{
				bool isHorizontal = ChartAreaLayout.AxisLayoutHelper.IsHorizontalBarType(chart.Type);
				// When this plot-area test is true, the series switch is skipped and DrawAxisTitle
				// draws nothing. Axes, chart title, data table and legend are still drawn.
				bool hideSeries = chart.method_8().bUlamrWO2();
				int pointCount = chart.method_7().GetMaxPointCount();
				// The value-axis cross positions are taken along the box: one over its left edge
				// and width, the other over its top (bottom minus height) and height.
				float horizontalCross = ChartAreaLayout.AxisLayoutHelper.GetValueCrossPosition(chart.method_9(), (int)chart.method_13().GetBoxLeft(), (int)chart.method_13().GetBoxWidth(), isHorizontal);
				double crossAt = chart.method_9().CrossAt;
				float verticalCross = ChartAreaLayout.AxisLayoutHelper.GetValueCrossPosition(chart.method_9(), (int)(chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()), (int)chart.method_13().GetBoxHeight(), isHorizontal);
				ChartAreaLayout.AxisLayoutHelper.GetCategoryCrossPosition(chart.method_1(), (int)(chart.method_13().GetBoxBottom() - chart.method_13().GetBoxHeight()), (int)chart.method_13().GetBoxHeight(), isHorizontal, chart.method_7());
				ChartAreaLayout.AxisLayoutHelper.GetCategoryCrossPosition(chart.method_1(), (int)chart.method_13().GetBoxLeft(), (int)chart.method_13().GetBoxWidth(), isHorizontal, chart.method_7());
				// NcLUQ2fDH is called before cxa is read; the copy is passed to the category axis
				// drawing.
				chart.method_8().NcLUQ2fDH();
				System.Drawing.Rectangle plotRectangle = chart.method_8().cxa;
				Chart3DRendering.Chart3DLayout.DrawSeriesFaces(context, chart, isHorizontal);
				// Feeds both legend drawing calls; the cast is the same as in ArrangeChart.
				K4Ld4pbvwoO4Bpf2Sna.ChartSeries firstSeries = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)chart.method_7().GetDataSeries()[0];
				// Chart types not listed in this switch get no series drawing here.
				if (!hideSeries)
				{
					switch (chart.Type)
					{
					case ChartEnums.ChartType2.septumChart:
						AreaSeriesDrawing.SeriesDrawing.Draw3DBarSeries(context, chart, verticalCross, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.Yenghubge:
						AreaSeriesDrawing.SeriesDrawing.Draw3DStackedBars(context, chart, verticalCross, crossAt, pointCount, false);
						break;
					case ChartEnums.ChartType2.Yanglianzhu:
						AreaSeriesDrawing.SeriesDrawing.Draw3DStackedBars(context, chart, verticalCross, crossAt, pointCount, true);
						break;
					case ChartEnums.ChartType2.trendline:
						BarSeriesRendering.BarSeriesRenderer.RenderLineMarkers(context, chart, verticalCross, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.pie:
					case ChartEnums.ChartType2.pie3D:
						ChartLabelLayout.LabelLayoutHelper.RenderPieSeries(context, chart);
						break;
					case ChartEnums.ChartType2.combo_AreaClustered:
					case ChartEnums.ChartType2.combo_AreaClustered3D:
					case ChartEnums.ChartType2.combo_AreaStacked:
					case ChartEnums.ChartType2.combo_AreaStacked3D:
						BarSeriesRendering.BarSeriesRenderer.DrawClusteredBars(context, chart, verticalCross, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.combo_BarClustered:
					case ChartEnums.ChartType2.combo_BarClustered3D:
					case ChartEnums.ChartType2.combo_BarStacked:
					case ChartEnums.ChartType2.combo_BarStacked3D:
						BarSeriesRendering.BarSeriesRenderer.DrawStackedBars(context, chart, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.combo_ColumnClustered:
					case ChartEnums.ChartType2.combo_ColumnClustered3D:
					case ChartEnums.ChartType2.combo_ColumnStacked:
					case ChartEnums.ChartType2.combo_ColumnStacked3D:
						BarSeriesRendering.BarSeriesRenderer.RenderClusteredBars(context, chart, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.combo_LineMarkers:
					case ChartEnums.ChartType2.combo_LineMarkersStacked:
					case ChartEnums.ChartType2.combo_LineMarkersStacked100:
					case ChartEnums.ChartType2.combo_LineMarkersStacked1003D:
						ChartLayout.ColumnShapeBuilder.DrawClusteredShapes(context, chart, horizontalCross, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.combo_LineNoMarkers:
					case ChartEnums.ChartType2.combo_LineNoMarkersStacked:
					case ChartEnums.ChartType2.combo_LineNoMarkersStacked100:
					case ChartEnums.ChartType2.combo_LineNoMarkersStacked1003D:
						ChartLayout.ColumnShapeBuilder.DrawStackedShapes(context, chart, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.combo_PieDonut:
					case ChartEnums.ChartType2.combo_PiePie:
					case ChartEnums.ChartType2.combo_PiePie3D:
					case ChartEnums.ChartType2.combo_PieExploded:
						ChartLayout.ColumnShapeBuilder.DrawPercentStackedShapes(context, chart, crossAt, pointCount);
						break;
					case ChartEnums.ChartType2.bubble:
					case ChartEnums.ChartType2.bubble3DEffect:
					case ChartEnums.ChartType2.radar:
					case ChartEnums.ChartType2.radarMarkers:
						BarSeriesRendering.BarSeriesRenderer.RenderBars3D(context, chart, verticalCross, crossAt, pointCount);
						break;
					}
				}
				// Anti-aliased text is switched on for the axis labels only when both method_3 and
				// method_8 pass method_1().method_2(). The same test restores the saved hint
				// afterwards.
				if (chart.method_3().method_1().method_2() && chart.method_8().method_1().method_2())
				{
					chart.GetRenderContext().SetTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAlias);
				}
				// Horizontal charts draw the method_9 axis with DrawValueLabels and the method_1
				// axis with DrawCategoryLabels; vertical charts use DrawValueAxis and
				// DrawCategoryAxis.
				if (chart.method_9().IsVisible)
				{
					if (isHorizontal)
					{
						Charting.Axes.AxisRenderer.DrawValueLabels(context, chart.method_9());
					}
					else
					{
						Charting.Axes.AxisRenderer.DrawValueAxis(context, chart.method_9());
					}
				}
				if (chart.method_1().IsVisible)
				{
					if (isHorizontal)
					{
						Charting.Axes.AxisRenderer.DrawCategoryLabels(context, chart.method_1(), pointCount, plotRectangle);
					}
					else
					{
						Charting.Axes.AxisRenderer.DrawCategoryAxis(context, chart.method_1(), pointCount, plotRectangle, isHorizontal);
					}
				}
				if (chart.method_11().IsVisible)
				{
					Charting.Axes.AxisRenderer.DrawTickLabels(context, chart.method_11());
				}
				if (chart.method_3().method_1().method_2() && chart.method_8().method_1().method_2())
				{
					chart.GetRenderContext().SetTextRenderingHint(previousHint);
				}
				// Axis titles are drawn after the axes and after the text hint is restored, each
				// gated by the same title-and-visibility test used during layout.
				if (chart.method_9().GetTitle().WpWulqm0v() && chart.method_9().IsVisible)
				{
					DrawAxisTitle(chart, context, chart.method_9());
				}
				if (chart.method_1().GetTitle().WpWulqm0v() && chart.method_1().IsVisible)
				{
					DrawAxisTitle(chart, context, chart.method_1());
				}
				if (chart.method_11().GetTitle().WpWulqm0v() && chart.method_11().IsVisible)
				{
					DrawAxisTitle(chart, context, chart.method_11());
				}
				// The chart title is drawn only when its WpWulqm0v check passes, the same check
				// ArrangeChart used before sizing it.
				if (chart.method_12().WpWulqm0v())
				{
					chart.method_12().cwu();
				}
				if (chart.IsDataTableShown)
				{
					// Drawn at the Bounds rectangle set by ArrangeChart.
					Charting.DataTables.DataTableRenderer.DrawDataTable(context, chart.method_4(), chart.method_4().Bounds.X, chart.method_4().Bounds.Y, chart.method_4().Bounds.Width, isHorizontal);
				}
				// The legend drawing call is chosen by the same type test used during layout,
				// together with the fVuKor3XA value stored then. The anti-alias switch here uses
				// the legend's own method_0 formatting test.
				if (chart.IsLegendShown)
				{
					if (chart.method_3().method_1().method_2() && chart.method_6().method_0().method_1().method_2())
					{
						chart.GetRenderContext().SetTextRenderingHint(System.Drawing.Text.TextRenderingHint.AntiAlias);
					}
					if (chart.Type != ChartEnums.ChartType2.pie3D && chart.Type != ChartEnums.ChartType2.pie && !chart.method_6().fVuKor3XA)
					{
						ChartRendering.LegendLayout.DrawLegendItems(context, chart.method_6(), isHorizontal, firstSeries);
					}
					else
					{
						ChartRendering.LegendLayout.DrawAxisLabels(context, chart.method_6(), firstSeries);
					}
					if (chart.method_3().method_1().method_2() && chart.method_6().method_0().method_1().method_2())
					{
						chart.GetRenderContext().SetTextRenderingHint(previousHint);
					}
				}
				return;
			}
		}

		/// <summary>
		/// Acts only when FeatureFlags.iew(9988) is true and the chart is a pie or 3-D pie. Each
		/// series that UsesVariedColors is marked IsColorVaried. The data table and both axes are
		/// hidden, their titles emptied, and their line and gridline formatting set. Because those
		/// chart-wide settings sit inside the loop, they are repeated per series and skipped when
		/// there are no series. Elevation is then clamped into 1..90: 0 becomes 1 and 120 becomes
		/// 90.
		/// </summary>
		private static void ApplyPieDefaults(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(9988))
			{
				switch (chart.Type)
				{
				case ChartEnums.ChartType2.pie:
				case ChartEnums.ChartType2.pie3D:
					foreach (K4Ld4pbvwoO4Bpf2Sna.ChartSeries series in chart.method_7())
					{
						if (series.UsesVariedColors())
						{
							series.IsColorVaried = true;
						}
						chart.IsDataTableShown = false;
						chart.method_1().IsVisible = false;
						chart.method_1().GetTitle().Text = "";
						chart.method_9().IsVisible = false;
						chart.method_9().GetTitle().Text = "";
						chart.method_1().GetLineFormat().Formatting = ChartFormattingModes.FormattingMode.Number_Label_Values;
						chart.method_1().GetMajorGridlines().Formatting = ChartFormattingModes.FormattingMode.Number_Label_Values;
						chart.method_9().GetLineFormat().Formatting = ChartFormattingModes.FormattingMode.Number_Label_Values;
						chart.method_9().GetMajorGridlines().Formatting = ChartFormattingModes.FormattingMode.Number_Label_Values;
					}
					if (chart.Elevation < 1)
					{
						chart.Elevation = 1;
					}
					if (chart.Elevation > 90)
					{
						chart.Elevation = 90;
					}
					break;
				}
			}
		}

		/// <summary>
		/// Returns the four projected floor corners of the plot box, or null when
		/// FeatureFlags.iew(9992) is true. The floor is centred on the box's centre X and bottom Y.
		/// angle is Rotation folded so 60 becomes 30 and 100 becomes 10. shiftX = receding length ×
		/// sin(angle) and shiftY = receding length × sin(Elevation). Octants 0, 3, 4, 7 and 8 use
		/// box width as the front length and box depth as the receding length; the others swap
		/// them.
		/// </summary>
		internal static System.Drawing.PointF[] GetCornerPoints(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(9992))
			{
				return null;
			}
			System.Drawing.PointF center = new System.Drawing.PointF(chart.method_13().GetBoxCenterX(), chart.method_13().GetBoxBottom());
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int octant = chart.Rotation / 45;
			float frontLength;
			float depthLength;
			switch (octant)
			{
			case 0:
			case 3:
			case 4:
			case 7:
			case 8:
				frontLength = chart.method_13().GetBoxWidth();
				depthLength = chart.method_13().GetBoxDepth();
				break;
			default:
				frontLength = chart.method_13().GetBoxDepth();
				depthLength = chart.method_13().GetBoxWidth();
				break;
			}
			float shiftX = depthLength * (float)System.Math.Sin((double)angle * 3.141592653589793 / 180.0);
			float shiftY = depthLength * (float)System.Math.Sin((double)chart.Elevation * 3.141592653589793 / 180.0);
			System.Drawing.PointF[] points = new System.Drawing.PointF[4];
			System.Drawing.PointF[] result = new System.Drawing.PointF[4];
			// Each case builds the parallelogram and reorders it so result[0] and result[1] form
			// the edge the layout tests. Example, octant 0: centre (200,300), width 100, depth 40,
			// Rotation 30, Elevation 30 give both shifts 20 and result (140,310), (240,310),
			// (160,290), (260,290). That pair shares a Y in octants 0, 3, 4, 7 and 8 and differs
			// by shiftY in 1, 2, 5 and 6. An octant outside 0..8 yields four (0,0) points.
			switch (octant)
			{
			case 1:
				points[0].X = center.X - (frontLength + shiftX) / 2f;
				points[1].X = points[0].X + shiftX;
				points[2].X = points[1].X + frontLength;
				points[3].X = points[0].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y + shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[0];
				result[1] = points[1];
				result[2] = points[3];
				result[3] = points[2];
				break;
			case 2:
				points[1].X = center.X - (frontLength + shiftX) / 2f;
				points[0].X = points[1].X + shiftX;
				points[2].X = points[1].X + frontLength;
				points[3].X = points[0].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y + shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[3];
				result[1] = points[2];
				result[2] = points[0];
				result[3] = points[1];
				break;
			case 3:
				points[1].X = center.X - (frontLength + shiftX) / 2f;
				points[0].X = points[1].X + frontLength;
				points[2].X = points[1].X + shiftX;
				points[3].X = points[2].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y + shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[3];
				result[1] = points[2];
				result[2] = points[0];
				result[3] = points[1];
				break;
			case 4:
				points[0].X = center.X + (frontLength + shiftX) / 2f;
				points[1].X = points[0].X - frontLength;
				points[2].X = points[1].X - shiftX;
				points[3].X = points[2].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y + shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[3];
				result[1] = points[2];
				result[2] = points[0];
				result[3] = points[1];
				break;
			case 5:
				points[0].X = center.X + (frontLength + shiftX) / 2f;
				points[1].X = points[0].X - shiftX;
				points[2].X = points[1].X - frontLength;
				points[3].X = points[0].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y - shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[3];
				result[1] = points[2];
				result[2] = points[0];
				result[3] = points[1];
				break;
			case 6:
				points[1].X = center.X + (frontLength + shiftX) / 2f;
				points[0].X = points[1].X - shiftX;
				points[2].X = points[1].X - frontLength;
				points[3].X = points[0].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y - shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[0];
				result[1] = points[1];
				result[2] = points[3];
				result[3] = points[2];
				break;
			case 7:
				points[1].X = center.X + (frontLength + shiftX) / 2f;
				points[0].X = points[1].X - frontLength;
				points[2].X = points[1].X - shiftX;
				points[3].X = points[2].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y - shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[0];
				result[1] = points[1];
				result[2] = points[3];
				result[3] = points[2];
				break;
			case 0:
			case 8:
				points[0].X = center.X - (frontLength + shiftX) / 2f;
				points[1].X = points[0].X + frontLength;
				points[2].X = points[1].X + shiftX;
				points[3].X = points[0].X + shiftX;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y - shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[0];
				result[1] = points[1];
				result[2] = points[3];
				result[3] = points[2];
				break;
			}
			return result;
		}

		/// <summary>
		/// Same construction as GetCornerPoints, returning only the two ends of the depth-axis
		/// edge, or null when iew(9996) is true. The pair shares a Y in octants 1, 2, 5 and 6 and
		/// differs by shiftY in 0, 3, 4, 7 and 8, the opposite split to the corner pair. With the
		/// octant 0 example the ends are (240,310) and (260,290).
		/// </summary>
		internal static System.Drawing.PointF[] GetEdgePoints(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(9996))
			{
				return null;
			}
			System.Drawing.PointF center = new System.Drawing.PointF(chart.method_13().GetBoxCenterX(), chart.method_13().GetBoxBottom());
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int octant = chart.Rotation / 45;
			float frontLength;
			float depthLength;
			switch (octant)
			{
			case 0:
			case 3:
			case 4:
			case 7:
			case 8:
				frontLength = chart.method_13().GetBoxWidth();
				depthLength = chart.method_13().GetBoxDepth();
				break;
			default:
				frontLength = chart.method_13().GetBoxDepth();
				depthLength = chart.method_13().GetBoxWidth();
				break;
			}
			float shiftX = depthLength * (float)System.Math.Sin((double)angle * 3.141592653589793 / 180.0);
			float shiftY = depthLength * (float)System.Math.Sin((double)chart.Elevation * 3.141592653589793 / 180.0);
			System.Drawing.PointF[] points = new System.Drawing.PointF[4];
			System.Drawing.PointF[] result = new System.Drawing.PointF[2];
			switch (octant)
			{
			case 1:
				points[0].X = center.X - (frontLength + shiftX) / 2f;
				points[1].X = points[0].X + shiftX;
				points[2].X = points[1].X + frontLength;
				points[3].X = points[0].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y + shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[1];
				result[1] = points[2];
				break;
			case 2:
				points[1].X = center.X - (frontLength + shiftX) / 2f;
				points[0].X = points[1].X + shiftX;
				points[2].X = points[1].X + frontLength;
				points[3].X = points[0].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y + shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[1];
				result[1] = points[2];
				break;
			case 3:
				points[1].X = center.X - (frontLength + shiftX) / 2f;
				points[0].X = points[1].X + frontLength;
				points[2].X = points[1].X + shiftX;
				points[3].X = points[2].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y + shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[1];
				result[1] = points[2];
				break;
			case 4:
				points[0].X = center.X + (frontLength + shiftX) / 2f;
				points[1].X = points[0].X - frontLength;
				points[2].X = points[1].X - shiftX;
				points[3].X = points[2].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y + shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[0];
				result[1] = points[3];
				break;
			case 5:
				points[0].X = center.X + (frontLength + shiftX) / 2f;
				points[1].X = points[0].X - shiftX;
				points[2].X = points[1].X - frontLength;
				points[3].X = points[0].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y - shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[0];
				result[1] = points[3];
				break;
			case 6:
				points[1].X = center.X + (frontLength + shiftX) / 2f;
				points[0].X = points[1].X - shiftX;
				points[2].X = points[1].X - frontLength;
				points[3].X = points[0].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y - shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result[0] = points[0];
				result[1] = points[3];
				break;
			case 7:
				points[1].X = center.X + (frontLength + shiftX) / 2f;
				points[0].X = points[1].X - frontLength;
				points[2].X = points[1].X - shiftX;
				points[3].X = points[2].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y - shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[0];
				result[1] = points[3];
				break;
			case 0:
			case 8:
				points[0].X = center.X - (frontLength + shiftX) / 2f;
				points[1].X = points[0].X + frontLength;
				points[2].X = points[1].X + shiftX;
				points[3].X = points[0].X + shiftX;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y - shiftY;
				points[3].Y = points[2].Y;
				result[0] = points[1];
				result[1] = points[2];
				break;
			}
			return result;
		}

		/// <summary>
		/// Same construction again, returning one floor point, or the default point when iew(10000)
		/// is true or the octant is outside 0..8. The layout compares its X with the box centre to
		/// pick the left or right side and uses its Y for the value-title centring. With the octant
		/// 0 example it is (140,310).
		/// </summary>
		internal static System.Drawing.PointF GetAnchorPoint(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(10000))
			{
				return default(System.Drawing.PointF);
			}
			System.Drawing.PointF center = new System.Drawing.PointF(chart.method_13().GetBoxCenterX(), chart.method_13().GetBoxBottom());
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int octant = chart.Rotation / 45;
			float frontLength;
			float depthLength;
			switch (octant)
			{
			case 0:
			case 3:
			case 4:
			case 7:
			case 8:
				frontLength = chart.method_13().GetBoxWidth();
				depthLength = chart.method_13().GetBoxDepth();
				break;
			default:
				frontLength = chart.method_13().GetBoxDepth();
				depthLength = chart.method_13().GetBoxWidth();
				break;
			}
			float shiftX = depthLength * (float)System.Math.Sin((double)angle * 3.141592653589793 / 180.0);
			float shiftY = depthLength * (float)System.Math.Sin((double)chart.Elevation * 3.141592653589793 / 180.0);
			System.Drawing.PointF[] points = new System.Drawing.PointF[4];
			System.Drawing.PointF result = default(System.Drawing.PointF);
			switch (octant)
			{
			case 1:
				points[0].X = center.X - (frontLength + shiftX) / 2f;
				points[1].X = points[0].X + shiftX;
				points[2].X = points[1].X + frontLength;
				points[3].X = points[0].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y + shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result = points[2];
				break;
			case 2:
				points[1].X = center.X - (frontLength + shiftX) / 2f;
				points[0].X = points[1].X + shiftX;
				points[2].X = points[1].X + frontLength;
				points[3].X = points[0].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y + shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result = points[1];
				break;
			case 3:
				points[1].X = center.X - (frontLength + shiftX) / 2f;
				points[0].X = points[1].X + frontLength;
				points[2].X = points[1].X + shiftX;
				points[3].X = points[2].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y + shiftY;
				points[3].Y = points[2].Y;
				result = points[3];
				break;
			case 4:
				points[0].X = center.X + (frontLength + shiftX) / 2f;
				points[1].X = points[0].X - frontLength;
				points[2].X = points[1].X - shiftX;
				points[3].X = points[2].X + frontLength;
				points[0].Y = center.Y - shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y + shiftY;
				points[3].Y = points[2].Y;
				result = points[2];
				break;
			case 5:
				points[0].X = center.X + (frontLength + shiftX) / 2f;
				points[1].X = points[0].X - shiftX;
				points[2].X = points[1].X - frontLength;
				points[3].X = points[0].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y - shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result = points[0];
				break;
			case 6:
				points[1].X = center.X + (frontLength + shiftX) / 2f;
				points[0].X = points[1].X - shiftX;
				points[2].X = points[1].X - frontLength;
				points[3].X = points[0].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y - shiftY;
				points[2].Y = points[1].Y;
				points[3].Y = points[0].Y;
				result = points[3];
				break;
			case 7:
				points[1].X = center.X + (frontLength + shiftX) / 2f;
				points[0].X = points[1].X - frontLength;
				points[2].X = points[1].X - shiftX;
				points[3].X = points[2].X - frontLength;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y - shiftY;
				points[3].Y = points[2].Y;
				result = points[1];
				break;
			case 0:
			case 8:
				points[0].X = center.X - (frontLength + shiftX) / 2f;
				points[1].X = points[0].X + frontLength;
				points[2].X = points[1].X + shiftX;
				points[3].X = points[0].X + shiftX;
				points[0].Y = center.Y + shiftY / 2f;
				points[1].Y = points[0].Y;
				points[2].Y = points[1].Y - shiftY;
				points[3].Y = points[2].Y;
				result = points[0];
				break;
			}
			return result;
		}

		/// <summary>
		/// Draws the axis title through cwu unless method_8().bUlamrWO2() is true, the same test
		/// DrawChart uses to skip series; context is not used.
		/// </summary>
		private static void DrawAxisTitle(ChartRenderModels.ChartModel chart, RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis)
		{
			if (!chart.method_8().bUlamrWO2())
			{
				axis.GetTitle().cwu();
			}
		}

		/// <summary>
		/// Adds the side of the size facing front to the other side times sin(angle), truncated to
		/// int, with angle folded as in the corner helpers. Octants 0, 3, 4, 7 and 8 treat Width as
		/// the front side, the others Height. Example: 40x12 at Rotation 30 gives 40 + 6 = 46; at
		/// Rotation 60 it gives 12 + 20 = 32.
		/// </summary>
		private static int GetRotatedExtent(ChartRenderModels.ChartModel chart, System.Drawing.Size size)
		{
			int angle = chart.Rotation % 90;
			if (angle >= 45)
			{
				angle = 90 - angle;
			}
			int octant = chart.Rotation / 45;
			int extent;
			int depth;
			switch (octant)
			{
			case 0:
			case 3:
			case 4:
			case 7:
			case 8:
				extent = size.Width;
				depth = size.Height;
				break;
			default:
				extent = size.Height;
				depth = size.Width;
				break;
			}
			int shift = (int)((double)depth * System.Math.Sin((double)angle * 3.141592653589793 / 180.0));
			return extent + shift;
		}

		/// <summary>
		/// Sizes one axis title, takes room for it from bounds, then lays the series out again. An
		/// axis at the maximum position inverts isHorizontal, while wasHorizontal keeps the chart's
		/// own orientation. Unlike the label stages, it does not check manual inner mode, so bounds
		/// only shrinks here. Returns early when FeatureFlags.iew(10004) is true.
		/// </summary>
		private static void PlaceAxisTitle(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, System.Drawing.Rectangle outerBounds, ref System.Drawing.Rectangle bounds, bool isHorizontal)
		{
			if (Resources2.FeatureFlags.iew(10004))
			{
				return;
			}
			bool wasHorizontal = isHorizontal;
			System.Drawing.Size titleSize = System.Drawing.Size.Empty;
			ChartRenderModels.ChartModel chart = axis.GetChart();
			if (axis.GetPosition() == AxisDirection.AxisDirection.maximum)
			{
				isHorizontal = !isHorizontal;
			}
			// Side placement: the title is fitted to 80% of bounds. Left of the box centre, if the
			// room from outerBounds.X to the anchor is narrower than the title, bounds gives up
			// the title width on the left. On the right, the title is placed at bounds' right
			// edge, vertically centred, and the width shrinks by the title width.
			if (isHorizontal)
			{
				System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.8f, (float)bounds.Height * 0.8f);
				titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
				axis.GetTitle().method_0().cxb.Size = titleSize;
				System.Drawing.PointF anchor = GetAnchorPoint(chart);
				if (anchor.X < chart.method_13().GetBoxCenterX())
				{
					int spaceLeft = (int)(anchor.X - (float)outerBounds.X);
					if (spaceLeft < titleSize.Width)
					{
						bounds.X += titleSize.Width;
						bounds.Width -= titleSize.Width;
					}
				}
				else
				{
					int spaceRight = (int)((float)bounds.Right - anchor.X);
					if (spaceRight < titleSize.Width)
					{
						axis.GetTitle().method_0().cxb.X = bounds.Right - titleSize.Width;
						axis.GetTitle().method_0().cxb.Y = bounds.Y + (bounds.Height - titleSize.Height) / 2;
						bounds.Width -= titleSize.Width;
					}
				}
				Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
				return;
			}
			// Bottom placement depends on the elevation; a negative elevation sizes nothing and
			// only lays the series out again.
			System.Drawing.PointF[] corners = GetCornerPoints(chart);
			// Zero elevation: the title is fitted to 80% × 70% and placed InnerPadding above
			// bounds.Bottom, and bounds is shortened by any shortfall below the first corner.
			// Example: Bottom 300, corner Y 290, title 20: room 10 is less than 23, so the height
			// drops by 13.
			if (chart.Elevation == 0)
			{
				System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.8f, (float)bounds.Height * 0.7f);
				titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
				axis.GetTitle().method_0().cxb.Size = titleSize;
				axis.GetTitle().method_0().cxb.Y = bounds.Bottom - titleSize.Height - InnerPadding;
				int spaceBelow = bounds.Bottom - (int)corners[0].Y;
				if (spaceBelow < titleSize.Height + InnerPadding)
				{
					bounds.Height -= titleSize.Height + InnerPadding - spaceBelow;
				}
			}
			else if (chart.Elevation > 0)
			{
				if (corners[0].Y == corners[1].Y)
				{
					System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.8f, (float)bounds.Height * 0.7f);
					titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
					axis.GetTitle().method_0().cxb.Size = titleSize;
					int spaceBelow = 0;
					// On a flat front edge, the title's Y comes from bounds for horizontal chart
					// types, otherwise from outerBounds.Bottom less 4 × InnerPadding (12).
					if (wasHorizontal)
					{
						axis.GetTitle().method_0().cxb.Y = bounds.Bottom - titleSize.Height - InnerPadding;
					}
					else
					{
						axis.GetTitle().method_0().cxb.Y = outerBounds.Bottom - titleSize.Height - InnerPadding * 4;
					}
					spaceBelow = bounds.Bottom - (int)corners[0].Y;
					if (spaceBelow < titleSize.Height + InnerPadding)
					{
						bounds.Height -= titleSize.Height + InnerPadding - spaceBelow;
					}
				}
				else
				{
					// Sloped front edge: the title is fitted to 30% of bounds. Room is taken left
					// of the edge midpoint in octants 1 and 5 and right of it in 2 and 6, then
					// below the midpoint's Y including InnerPadding.
					System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.3f, (float)bounds.Height * 0.3f);
					titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
					axis.GetTitle().method_0().cxb.Size = titleSize;
					switch (chart.Rotation / 45)
					{
					case 1:
					case 5:
					{
						if ((int)System.Math.Abs(corners[0].X + corners[1].X) / 2 - bounds.X < titleSize.Width)
						{
							int overflow = titleSize.Width - ((int)System.Math.Abs(corners[0].X + corners[1].X) / 2 - bounds.X);
							bounds.X += overflow;
							bounds.Width -= overflow;
						}
						break;
					}
					case 2:
					case 6:
					{
						if (bounds.Right - (int)System.Math.Abs(corners[0].X + corners[1].X) / 2 < titleSize.Width)
						{
							int overflow = titleSize.Width - (bounds.Right - (int)System.Math.Abs(corners[0].X + corners[1].X) / 2);
							bounds.Width -= overflow;
						}
						break;
					}
					}
					if (bounds.Bottom - (int)System.Math.Abs(corners[0].Y + corners[1].Y) / 2 < titleSize.Height)
					{
						bounds.Height -= titleSize.Height + InnerPadding - (bounds.Bottom - (int)System.Math.Abs(corners[0].Y + corners[1].Y) / 2);
					}
				}
			}
			Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, isHorizontal);
		}

		/// <summary>
		/// Depth-axis counterpart of PlaceAxisTitle, built on GetEdgePoints. In manual inner mode
		/// it grows bounds instead of shrinking it and skips the relayout. Returns early when
		/// iew(10008) is true or bounds fails the Bu1BrvLAh check, and clears the title text when
		/// Elevation is negative.
		/// </summary>
		private static void PlaceDepthAxisTitle(RenderTargets.RenderContext context, ChartAxisModel.Axis2 axis, ref System.Drawing.Rectangle bounds)
		{
			if (Resources2.FeatureFlags.iew(10008))
			{
				return;
			}
			if (Utilities.MathHelper.Bu1BrvLAh(bounds))
			{
				return;
			}
			System.Drawing.Size titleSize = System.Drawing.Size.Empty;
			ChartRenderModels.ChartModel chart = axis.GetChart();
			System.Drawing.PointF[] edgePoints = GetEdgePoints(chart);
			// Zero elevation: the title is fitted to 80% × 70% and placed InnerPadding above
			// bounds.Bottom. Any shortfall below the first edge end is added to or taken from the
			// height.
			if (chart.Elevation == 0)
			{
				System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.8f, (float)bounds.Height * 0.7f);
				titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
				axis.GetTitle().method_0().cxb.Size = titleSize;
				axis.GetTitle().method_0().cxb.Y = bounds.Bottom - titleSize.Height - InnerPadding;
				if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
				{
					int spaceBelow = bounds.Bottom - (int)edgePoints[0].Y;
					if (spaceBelow < titleSize.Height + InnerPadding)
					{
						bounds.Height += titleSize.Height + InnerPadding - spaceBelow;
					}
				}
				else
				{
					int spaceBelow = bounds.Bottom - (int)edgePoints[0].Y;
					if (spaceBelow < titleSize.Height + InnerPadding)
					{
						bounds.Height -= titleSize.Height + InnerPadding - spaceBelow;
					}
				}
				if (chart.method_8().IsAutoLayout() || !chart.IsInnerMode)
				{
					Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, false);
				}
				return;
			}
			if (chart.Elevation > 0)
			{
				// Flat edge with positive elevation: same fitting and shortfall rule as the
				// zero-elevation case.
				if (edgePoints[0].Y == edgePoints[1].Y)
				{
					System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.8f, (float)bounds.Height * 0.7f);
					titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
					axis.GetTitle().method_0().cxb.Size = titleSize;
					int spaceBelow = 0;
					axis.GetTitle().method_0().cxb.Y = bounds.Bottom - titleSize.Height - InnerPadding;
					if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
					{
						spaceBelow = bounds.Bottom - (int)edgePoints[0].Y;
						if (spaceBelow < titleSize.Height + InnerPadding)
						{
							bounds.Height += titleSize.Height + InnerPadding - spaceBelow;
						}
					}
					else
					{
						spaceBelow = bounds.Bottom - (int)edgePoints[0].Y;
						if (spaceBelow < titleSize.Height + InnerPadding)
						{
							bounds.Height -= titleSize.Height + InnerPadding - spaceBelow;
						}
					}
				}
				else
				{
					// Sloped edge: the title is fitted to 30% of bounds. Room is taken left of the
					// midpoint in octants 3 and 7 and right of it in 0, 4 and 8, then below the
					// midpoint's Y.
					System.Drawing.SizeF titleArea = new System.Drawing.SizeF((float)bounds.Width * 0.3f, (float)bounds.Height * 0.3f);
					titleSize = axis.GetTitle().Cf9ZKVHor(titleArea);
					axis.GetTitle().method_0().cxb.Size = titleSize;
					switch (chart.Rotation / 45)
					{
					case 3:
					case 7:
					{
						if ((int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2 - bounds.X < titleSize.Width)
						{
							int overflow = titleSize.Width - ((int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2 - bounds.X);
							if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
							{
								bounds.X -= overflow;
								bounds.Width += overflow;
							}
							else
							{
								bounds.X += overflow;
								bounds.Width -= overflow;
							}
						}
						break;
					}
					case 0:
					case 4:
					case 8:
					{
						if (bounds.Right - (int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2 < titleSize.Width)
						{
							int overflow = titleSize.Width - (bounds.Right - (int)System.Math.Abs(edgePoints[0].X + edgePoints[1].X) / 2);
							if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
							{
								bounds.Width += overflow;
							}
							else
							{
								bounds.Width -= overflow;
							}
						}
						break;
					}
					}
					if (bounds.Bottom - (int)System.Math.Abs(edgePoints[0].Y + edgePoints[1].Y) / 2 < titleSize.Height)
					{
						if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
						{
							bounds.Height += titleSize.Height + InnerPadding - (bounds.Bottom - (int)System.Math.Abs(edgePoints[0].Y + edgePoints[1].Y) / 2);
						}
						else
						{
							bounds.Height -= titleSize.Height + InnerPadding - (bounds.Bottom - (int)System.Math.Abs(edgePoints[0].Y + edgePoints[1].Y) / 2);
						}
					}
				}
				// Manual inner mode returns without relayout; otherwise the series are laid out
				// with isHorizontal false.
				if (!chart.method_8().IsAutoLayout() && chart.IsInnerMode)
				{
					return;
				}
				Chart3DRendering.Chart3DLayout.LayoutSeries(chart, bounds, false);
				return;
			}
			else
			{
				axis.GetTitle().Text = "";
			}
		}

		/// <summary>
		/// Sets the final X and Y of an axis title once all label room is known; the size stays as
		/// PlaceAxisTitle set it. Maximum-position axes use the value label size and inverted
		/// orientation. Others use the category label size, widened by categoryLabelOffset when
		/// their tick labels show. Returns early on iew(10012).
		/// </summary>
		private static void PositionAxisTitle(ChartAxisModel.Axis2 axis, System.Drawing.Rectangle bounds, bool isHorizontal, System.Drawing.Size valueLabelSize, System.Drawing.Size categoryLabelSize, int categoryLabelOffset)
		{
			if (Resources2.FeatureFlags.iew(10012))
			{
				return;
			}
			bool horizontalTitle = isHorizontal;
			System.Drawing.Size labelSize = System.Drawing.Size.Empty;
			ChartRenderModels.ChartModel chart = axis.GetChart();
			if (axis.GetPosition() == AxisDirection.AxisDirection.maximum)
			{
				labelSize = valueLabelSize;
				horizontalTitle = !isHorizontal;
			}
			else
			{
				labelSize = categoryLabelSize;
				if (axis.TickLabelPosition != Enums.TickLabelPosition.none)
				{
					labelSize.Width += categoryLabelOffset;
				}
			}
			if (horizontalTitle)
			{
				System.Drawing.Size titleSize = axis.GetTitle().method_0().cxb.Size;
				System.Drawing.PointF anchor = GetAnchorPoint(chart);
				// Left of the box centre, X is anchor X minus the label width (when tick labels
				// show) minus the title width. Y centres the title on the box's mid-height, with
				// integer halving of the title height. Example: anchor (90,310), box height 200,
				// labels 40, title 20×50 give X 30 and Y 185.
				if (anchor.X < chart.method_13().GetBoxCenterX())
				{
					axis.GetTitle().method_0().cxb.X = ((axis.TickLabelPosition == Enums.TickLabelPosition.none) ? ((int)((float)anchor.X - (float)titleSize.Width)) : ((int)(anchor.X - (float)labelSize.Width - (float)titleSize.Width)));
					axis.GetTitle().method_0().cxb.Y = (int)(anchor.Y - chart.method_13().GetBoxHeight() / 2f - (float)(titleSize.Height / 2));
				}
				else
				{
					// On the right side the title moves only if it fits between the anchor and
					// bounds.Right; otherwise it keeps the position PlaceAxisTitle gave it.
					int spaceRight = (int)((float)bounds.Right - anchor.X);
					if (spaceRight >= titleSize.Width)
					{
						axis.GetTitle().method_0().cxb.X = ((axis.TickLabelPosition == Enums.TickLabelPosition.none) ? ((int)anchor.X) : ((int)(anchor.X + (float)labelSize.Width)));
						axis.GetTitle().method_0().cxb.Y = (int)(anchor.Y - chart.method_13().GetBoxHeight() / 2f - (float)(titleSize.Height / 2));
					}
				}
				return;
			}
			// Bottom titles on a flat front edge with non-negative elevation are centred on that
			// edge; a negative elevation leaves them unchanged. On a sloped edge, rotations 45..89
			// and 225..269 put the title left of the midpoint by its width plus the rotated label
			// extent, and other rotations put it right by the extent, with Y at the midpoint's Y.
			System.Drawing.PointF[] corners = GetCornerPoints(chart);
			if (corners[0].Y == corners[1].Y)
			{
				if (chart.Elevation >= 0)
				{
					axis.GetTitle().method_0().cxb.X = (int)((corners[0].X + corners[1].X) / 2f - (float)(axis.GetTitle().method_0().cxb.Width / 2));
					return;
				}
			}
			else
			{
				if ((chart.Rotation >= 45 && chart.Rotation < 90) || (chart.Rotation >= 225 && chart.Rotation < 270))
				{
					axis.GetTitle().method_0().cxb.X = (int)(System.Math.Abs(corners[0].X + corners[1].X) / 2f - (float)axis.GetTitle().method_0().cxb.Width - (float)GetRotatedExtent(chart, labelSize));
				}
				else
				{
					axis.GetTitle().method_0().cxb.X = (int)(System.Math.Abs(corners[0].X + corners[1].X) / 2f + (float)GetRotatedExtent(chart, labelSize));
				}
				axis.GetTitle().method_0().cxb.Y = (int)(System.Math.Abs(corners[0].Y + corners[1].Y) / 2f);
			}
		}

		/// <summary>
		/// When iew(10016) is true, appends one label per data series (from LonZKh2CN) to the
		/// method_11 Values without clearing existing entries. The scale becomes 0 to the series
		/// count, with the major unit taken from TickMarkSpacing and the minor unit half of it.
		/// Example: 3 series and spacing 1 give max 3, major 1, minor 0.5.
		/// </summary>
		private static void FillDepthAxisLabels(ChartRenderModels.ChartModel chart)
		{
			if (Resources2.FeatureFlags.iew(10016))
			{
				ChartAxisModel.Axis2 depthAxis = chart.method_11();
				System.Collections.ArrayList labels = chart.method_11().Values;
				System.Collections.IList seriesList = chart.method_7().GetDataSeries();
				for (int i = 0; i < seriesList.Count; i++)
				{
					K4Ld4pbvwoO4Bpf2Sna.ChartSeries series = (K4Ld4pbvwoO4Bpf2Sna.ChartSeries)seriesList[i];
					labels.Add(series.LonZKh2CN());
				}
				depthAxis.MinValue = 0.0;
				depthAxis.MaxValue = (double)seriesList.Count;
				depthAxis.MajorUnit = depthAxis.TickMarkSpacing;
				depthAxis.MinorUnit = depthAxis.MajorUnit / 2.0;
			}
		}

		/// <summary>
		/// The two types drawn by Draw3DStackedBars get GapWidth 20; every other type keeps its own
		/// value.
		/// </summary>
		private static void ApplyGapWidth(ChartRenderModels.ChartModel chart)
		{
			if (chart.Type == ChartEnums.ChartType2.Yenghubge || chart.Type == ChartEnums.ChartType2.Yanglianzhu)
			{
				chart.GapWidth = 20;
			}
		}

		/// <summary>
		/// Bootstrap.Initialize runs first, then the three spacing values are set; nothing else in
		/// this struct assigns them.
		/// </summary>
		static PlotLayout()
		{
			Runtime3.Bootstrap.Initialize();
			PlotLayout.OuterMargin = 10;
			PlotLayout.TitleGap = 8;
			PlotLayout.InnerPadding = 3;
		}
	}
}
