using System.Drawing;

namespace ChartAreaLayout
{
    internal partial struct AxisLayoutHelper
    {
        private static void PlaceLabelBeside( ChartAxisModel.Axis2 a, Rectangle b, bool c )
        {
            Size s = new Size( a.GetTitle( ).method_0( ).cxb.Size.Width, a.GetTitle( ).method_0( ).cxb.Size.Height );
            ChartRenderModels.ChartModel ii = a.GetChart( );
            // For Left and Right axes the meaning of the flag is inverted, so the same flag value
            // means the same placement on either orientation.
            if ( ( a.GetPosition( ) == AxisDirection.AxisDirection.Left || a.GetPosition( ) == AxisDirection.AxisDirection.Right ) )
                c = !c;
            if ( c )
                if ( a.IsPrimary )
                    if ( b.X < s.Width + FirstValue && a.GetTitle( ).method_0( ).CanMoveHorizontally( ) )
                        a.GetTitle( ).method_0( ).cxb.X = b.X - s.Width;
                    else
                        a.GetTitle( ).method_0( ).cxb.X = b.X - s.Width;
                else
                if ( ii.cwj( ).Right - b.Right < s.Width + FirstValue && a.GetTitle( ).method_0( ).CanMoveHorizontally( ) )
                    a.GetTitle( ).method_0( ).cxb.X = ii.cwj( ).Right - s.Width - FirstValue;
                else
                    a.GetTitle( ).method_0( ).cxb.X = b.Right;
            else
                if ( a.IsPrimary )
                if ( ii.cwj( ).Bottom - b.Bottom < s.Height + FirstValue && a.GetTitle( ).method_0( ).CanMoveVertically( ) )
                    a.GetTitle( ).method_0( ).cxb.Y = ii.cwj( ).Bottom - s.Height - FirstValue;
                else
                    a.GetTitle( ).method_0( ).cxb.Y = b.Bottom;
            else if ( b.Y < s.Height + FirstValue && a.GetTitle( ).method_0( ).CanMoveVertically( ) )
                a.GetTitle( ).method_0( ).cxb.Y = FirstValue;
            else
                a.GetTitle( ).method_0( ).cxb.Y = b.Y - s.Height;
            // The title is kept inside the chart area, with negative positions moved to 0.
            if ( a.GetTitle( ).method_0( ).cxb.X < 0 )
                a.GetTitle( ).method_0( ).cxb.X = 0;
            else if ( a.GetTitle( ).method_0( ).cxb.Right > ii.Width )
                a.GetTitle( ).method_0( ).cxb.X = ii.Width - a.GetTitle( ).method_0( ).cxb.Width;
            if ( a.GetTitle( ).method_0( ).cxb.Y < 0 )
                a.GetTitle( ).method_0( ).cxb.Y = 0;
            else if ( a.GetTitle( ).method_0( ).cxb.Bottom > ii.Height )
                a.GetTitle( ).method_0( ).cxb.Y = ii.Height - a.GetTitle( ).method_0( ).cxb.Height;
        }

        private static void CenterLabelOnRect( ChartAxisModel.Axis2 a, bool b, Rectangle c )
        {
            ChartRenderModels.ChartModel ii = a.GetChart( );
            if ( ( a.GetPosition( ) == AxisDirection.AxisDirection.Left || a.GetPosition( ) == AxisDirection.AxisDirection.Right ) )
                b = !b;
            if ( b )
            {
                // The title is centred on the rectangle but never starts above its top when the
                // title is larger.
                a.GetTitle( ).method_0( ).cxb.Y
                    = c.Y + ( c.Height - a.GetTitle( ).method_0( ).cxb.Height ) / 2;
                if ( a.GetTitle( ).method_0( ).cxb.Y < c.Y )
                    a.GetTitle( ).method_0( ).cxb.Y = c.Y;
            }
            else
            {
                // The title is centred horizontally, with its left edge not before the rectangle's
                // left edge.
                a.GetTitle( ).method_0( ).cxb.X
                    = c.X + ( c.Width - a.GetTitle( ).method_0( ).cxb.Width ) / 2;
                if ( a.GetTitle( ).method_0( ).cxb.X < c.X )
                    a.GetTitle( ).method_0( ).cxb.X = c.X;
            }
        }

        private static void ApplyLabelPositions( ChartRenderModels.ChartModel a )
        {
            SetLabelAlignment( a.method_1( ) );
            SetLabelAlignment( a.method_2( ) );
            SetLabelAlignment( a.method_9( ) );
            SetLabelAlignment( a.method_10( ) );
        }

        private static void SetLabelAlignment( ChartAxisModel.Axis2 a )
        {
            // Each alignment maps to a dock, and the docks depend on the axis orientation given by
            // IsPrimary.
            if ( a.GetLabelAlignment( ) == ChartLabelAlignment.LabelAlignment.Low )
                if ( a.IsPrimary )
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Left );
                else
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Bottom );
            if ( a.GetLabelAlignment( ) == ChartLabelAlignment.LabelAlignment.High )
                if ( a.IsPrimary )
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Right );
                else
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Top );
            if ( a.GetLabelAlignment( ) == ChartLabelAlignment.LabelAlignment.Auto )
                if ( a.IsPrimary )
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Right );
                else
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Top );
            if ( a.GetLabelAlignment( ) == ChartLabelAlignment.LabelAlignment.Center )
            {
                if ( a.IsPrimary )
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Right );
                else
                    a.SetLabelDock( AxisLabelDocking.LabelDock.Top );
            }
        }

        internal static float GetValueCrossPosition( ChartAxisModel.Axis2 a
            , int b
            , int c
            , bool e )
        {
            float f = 0;
            bool g;
            // g picks the end the axis grows from. It is the parameter e flipped when the plot
            // order is reversed.
            if ( e )
                if ( a.IsPlotOrderReversed )
                    g = false;
                else
                    g = true;
            else if ( a.IsPlotOrderReversed )
                g = true;
            else
                g = false;
            // On a logarithmic axis all three values are mapped through ToLogValue first, so the ratio
            // below is taken in that space.
            double h = a.IsLogarithmic ? a.ToLogValue( a.CrossAt ) : a.CrossAt;
            double i = a.IsLogarithmic ? a.ToLogValue( a.MaxValue ) : a.MaxValue;
            double j = a.IsLogarithmic ? a.ToLogValue( a.MinValue ) : a.MinValue;
            // A Maximum crossing always pins to the top of the range. Any other crossing value is
            // clamped into Min..Max first.
            if ( a.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                h = i;
            if ( h > i )
                h = i;
            if ( h < j )
                h = j;
            // The clamped value is written back, mapped back through FromLogValue on log axes, so
            // later drawing sees the same crossing that was positioned here.
            a.CrossAt = a.IsLogarithmic ? a.FromLogValue( h ) : h;
            if ( !g )
                f = ( float ) ( b + ( i - h ) / ( i - j ) * c );
            else
                f = ( float ) ( b + ( h - j ) / ( i - j ) * c );
            return f;
        }

        internal static float GetCategoryCrossPosition( ChartAxisModel.Axis2 a
            , int b
            , int c
            , bool e
            , ChartSeriesLists.ChartSeriesList g )
        {
            // Without series there are no categories, and position 0 is returned without touching
            // CrossAt.
            if ( g.Count == 0 )
                return 0;
            float h = 0f;
            bool i;
            if ( e )
                if ( a.IsPlotOrderReversed )
                    i = false;
                else
                    i = true;
            else if ( a.IsPlotOrderReversed )
                i = true;
            else
                i = false;
            ChartRenderModels.ChartModel ii = a.GetChart( );
            if ( a.CategoryType != AxisKind.AxisCategoryType.TimeScale )
            {
                // The category count is the largest point count across the series. One extra slot
                // is added when the axis sits between categories or a data table is shown.
                int j = GetMaxPointCount( g.GetDataSeries( ) );
                int k = j;
                if ( a.AxisBetweenCategories || ii.IsDataTableShown )
                    k++;
                int l = 1;
                // At least two category slots are forced so that k - l is never zero in the
                // division below. Example: a single point gives k = 2, so categories run over
                // 1..2.
                if ( k <= 1 )
                    k = 2;
                double m = a.CrossAt;
                if ( a.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                    m = k;
                if ( m > k )
                    m = k;
                else
                if ( m < l )
                    m = l;
                // When the first series reports method_36 as true, the crossing is treated as a
                // numeric value in Min..Max rather than as a category index.
                if ( g.GetSeries( 0 ).method_36( ) )
                {
                    m = a.IsLogarithmic ? a.ToLogValue( a.CrossAt ) : a.CrossAt;
                    double n = a.IsLogarithmic ? a.ToLogValue( a.MaxValue ) : a.MaxValue;
                    double o = a.IsLogarithmic ? a.ToLogValue( a.MinValue ) : a.MinValue;
                    if ( a.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                        m = n;
                    if ( m > n )
                        m = n;
                    if ( m < o )
                        m = o;
                    a.CrossAt = a.IsLogarithmic ? a.FromLogValue( m ) : m;
                    if ( i )
                        h = ( float ) ( b + ( n - m ) / ( n - o ) * c );
                    else
                        h = ( float ) ( b + ( m - o ) / ( n - o ) * c );
                }
                else
                {
                    a.CrossAt = m;
                    // Same interpolation as the value axis, over category indexes 1..k. Example: k
                    // = 5, m = 3, b = 0, c = 400 gives 200.
                    if ( i )
                        h = ( float ) ( b + ( k - m ) / ( k - l ) * c );
                    else
                        h = ( float ) ( b + ( m - l ) / ( k - l ) * c );
                }
            }
            else
            {
                DateAxisUnits.DateAxisUnit bb = a.BaseUnitScale;
                int j = ( int ) a.MaxValue;
                int k = ( int ) a.MinValue;
                int l = 0;
                if ( !a.AxisBetweenCategories && !ii.IsDataTableShown )
                {
                    // l is the length of the axis range as returned by CountUnits. Zero is raised
                    // to 1 so the later division cannot divide by zero.
                    l = Charting.Axes.AxisRenderer.CountUnits( bb, j, k, a.GetChart( ).IsDate1904( ) );
                    if ( l == 0 )
                        l = 1;
                }
                else
                {
                    // Between categories or with a data table, the maximum is first extended by
                    // one base unit before the span is measured.
                    j = Charting.Axes.AxisRenderer.AddUnits( bb, bb, 1, j, ii.IsDate1904( ) );
                    l = Charting.Axes.AxisRenderer.CountUnits( bb, j, k, a.GetChart( ).IsDate1904( ) );
                }
                // CrossAt is converted into the axis's time units through AlignToUnit before
                // clamping to MinValue..MaxValue.
                int m = Charting.Axes.AxisRenderer.AlignToUnit( bb, ( int ) a.CrossAt, ii.IsDate1904( ) );
                if ( a.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                    m = j;
                if ( m > j )
                    m = j;
                else
                if ( m < k )
                    m = k;
                a.CrossAt = m;
                if ( i )
                    h = b + c -
                        ( float ) Charting.Axes.AxisRenderer.CountUnits( bb, m, k, a.GetChart( ).IsDate1904( ) ) / l * c;
                else
                    h = b +
                        ( float ) Charting.Axes.AxisRenderer.CountUnits( bb, m, k, a.GetChart( ).IsDate1904( ) ) / l * c;
            }
            return h;
        }

        private static void ApplyTickLabelPosition( ChartAxisModel.Axis2 a, ChartAxisModel.Axis2 b, ChartSeriesLists.ChartSeriesList c, ChartRenderModels.ChartModel e )
        {
            // Reads the first series, so a caller must supply at least one series.
            ChartEnums.ChartType2 zs = c.GetSeries( 0 ).method_22( );

            switch ( a.TickLabelPosition )
            {
                case Enums.TickLabelPosition.High:
                    // LabelSide codes the tick-label side: 0 none, 1 low side, 2 high side, 3 next
                    // to the axis. Reversed plot order swaps low and high.
                    a.LabelSide = 2;
                    if ( b.IsPlotOrderReversed )
                        a.LabelSide = 1;
                    break;
                case Enums.TickLabelPosition.Low:
                    a.LabelSide = 1;
                    if ( b.IsPlotOrderReversed )
                        a.LabelSide = 2;
                    break;
                case Enums.TickLabelPosition.NextToAxis:
                    a.LabelSide = 3;
                    // Next to the axis becomes a fixed side when the crossing axis crosses at its
                    // maximum. AutoZero instead rewrites CrossAt to 0, or to the minimum for
                    // category bottom/top axes outside bubble and scatter charts.
                    if ( b.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                        if ( !b.IsPlotOrderReversed )
                            a.LabelSide = 2;
                        else
                            a.LabelSide = 1;
                    else
                    if ( b.CrossType == AxisCrossTypes.AxisCrossType.AutoZero )
                        if ( b.GetPosition( ) == AxisDirection.AxisDirection.Bottom
                            || b.GetPosition( ) == AxisDirection.AxisDirection.Top
                            )
                            if ( zs == ChartEnums.ChartType2.Bubble
                                || zs == ChartEnums.ChartType2.Scatter
                                ) b.CrossAt = 0;
                            else
                                b.CrossAt = b.MinValue;
                        else
                        if ( b.GetPosition( ) == AxisDirection.AxisDirection.Left
                            || b.GetPosition( ) == AxisDirection.AxisDirection.Right )
                            b.CrossAt = 0;
                    // For a custom crossing that lands on the first category or at or below the
                    // minimum value, labels move to the low side (the high side when reversed), so
                    // they stay outside the plot.
                    if ( b.CrossType == AxisCrossTypes.AxisCrossType.Custom )
                    {
                        if ( b.CategoryType != AxisKind.AxisCategoryType.TimeScale
                            &&
                            ( b.GetPosition( ) == AxisDirection.AxisDirection.Bottom
                            ||
                            b.GetPosition( ) == AxisDirection.AxisDirection.Top )
                            &&
                            zs != ChartEnums.ChartType2.Bubble
                            &&
                            zs != ChartEnums.ChartType2.Scatter
                            )
                        {
                            int j = GetMaxPointCount( c.GetDataSeries( ) );
                            int k = j;
                            ChartRenderModels.ChartModel ii = e;
                            if ( b.AxisBetweenCategories || ii.IsDataTableShown )
                                k++;
                            int l = 1;
                            if ( k <= 1 )
                                k = 2;
                            double m = b.CrossAt;
                            if ( b.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                                m = k;
                            // The clamping repeats that of GetCategoryCrossPosition, so both agree
                            // on whether the crossing sits at category 1.
                            if ( m > k )
                                m = k;
                            else
                            if ( m < l )
                                m = l;
                            if ( b.IsPlotOrderReversed )
                                if ( m == l )
                                    a.LabelSide = 2;
                            if ( !b.IsPlotOrderReversed )
                                if ( m == l )
                                    a.LabelSide = 1;
                        }
                        else
                        {
                            double n = b.MinValue;
                            if ( b.CrossAt <= n )
                            {
                                if ( !b.IsPlotOrderReversed )
                                    a.LabelSide = 1;
                                else
                                    a.LabelSide = 2;
                            }
                        }
                    }
                    break;
                case Enums.TickLabelPosition.None:
                    a.LabelSide = 0;
                    break;
                default:
                    break;
            }
        }

        private static void ReserveAxisSpace( ChartRenderModels.ChartModel a
            , RenderTargets.RenderContext b
            , ChartAxisModel.Axis2 c
            , Size e
            , Size g
            , ref Rectangle i
            , bool m )
        {
            // m selects the orientation: when true, heights are reserved, and when false, widths
            // are reserved. e is the label size and g a second size added alongside it.
            if ( m )
                switch ( c.LabelSide )
                {
                    case 0:
                        //none
                        break;
                    case 1:
                        // With this condition the chart area's own fields are grown, and the
                        // rectangle at method_4 is shifted to match. Otherwise the plot rectangle
                        // i is shrunk.
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            a.FAbNXpY5md += e.Height;
                            a.FAbNXpY5md += g.Height;
                            a.method_4( ).Bounds.Y += e.Height + g.Height;
                        }
                        else
                        {
                            i.Height -= e.Height;
                            i.Height -= g.Height;
                        }
                        break;
                    case 2:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            a.QJuNtUDJdD -= e.Height;
                            a.FAbNXpY5md += e.Height;
                            a.QJuNtUDJdD -= g.Height;
                            a.FAbNXpY5md += g.Height;
                        }
                        else
                        {
                            i.Y += e.Height;
                            i.Height -= e.Height;
                            i.Y += g.Height;
                            i.Height -= g.Height;
                        }
                        break;
                    case 3:
                        {
                            if ( a.method_8( ).IsAutoLayout( ) )
                            {
                                if ( a.IsDataTableShown )
                                {
                                    // A fixed 5 pixels is reserved for the data table when labels
                                    // sit next to the axis.
                                    i.Height -= ( int ) 5;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            else
                switch ( c.LabelSide )
                {
                    case 0:
                        //none
                    break;
                    case 1:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            if ( !a.IsDataTableShown )
                            {
                                a.cwh -= e.Width;
                                a.YxsN8MsAAe += e.Width;
                                a.cwh -= g.Width;
                                a.YxsN8MsAAe += g.Width;
                            }
                            else
                            {
                                // With a data table shown, the table already occupies j.Width at
                                // this side, so only the excess of labels plus ticks beyond it is
                                // reserved.
                                Size j = a.method_4( ).method_1( );
                                if ( e.Width + g.Width > j.Width )
                                {
                                    a.cwh -= e.Width + g.Width - j.Width;
                                    a.YxsN8MsAAe += e.Width + g.Width - j.Width;
                                }
                            }
                        }
                        else
                        {
                            if ( !a.IsDataTableShown )
                            {
                                i.X += e.Width;
                                i.Width -= e.Width;
                                i.X += g.Width;
                                i.Width -= g.Width;
                            }
                            else
                            {
                                Size k = a.method_4( ).method_1( );
                                if ( e.Width + g.Width > k.Width )
                                {
                                    i.X += e.Width + g.Width - k.Width;
                                    i.Width -= e.Width + g.Width - k.Width;
                                }
                            }
                        }
                        break;
                    case 2:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            a.YxsN8MsAAe += e.Width;
                            a.YxsN8MsAAe += g.Width;
                        }
                        else
                        {
                            i.Width -= e.Width;
                            i.Width -= g.Width;
                        }
                        break;
                    case 3:
                        break;
                    default:
                        break;
                }
        }

        private static void ClampPlotAreaBounds( ChartRenderModels.ChartModel a, ref Rectangle b )
        {
            // The four margins between the plot rectangle and the area's bounds are captured
            // before any field is clamped. They are used below to restore those margins.
            int j = b.X - a.cwh;
            int k = a.cwh + a.YxsN8MsAAe - b.Right;
            int l = b.Y - a.QJuNtUDJdD;
            int m = a.QJuNtUDJdD + a.FAbNXpY5md - b.Bottom;
            // A negative left offset is cut back to 0, and the plot's left edge moves to keep its
            // original margin while its right edge stays fixed.
            if ( a.cwh < 0 )
            {
                a.cwh = 0;
                int h = b.Right;
                b.X = j;
                b.Width = h - b.X;
            }
            if ( a.YxsN8MsAAe > a.Width )
                a.YxsN8MsAAe = a.Width;
            // The right margin measured earlier is kept from the area's width, and the plot is
            // narrowed if it would run past it.
            int n = a.Width - k;
            if ( b.Right > n )
                b.Width = n - b.X;
            if ( a.QJuNtUDJdD < 0 )
            {
                a.QJuNtUDJdD = 0;
                int i = b.Bottom;
                b.Y = l;
                b.Height = i - b.Y;
            }
            if ( a.FAbNXpY5md > a.Height )
                a.FAbNXpY5md = a.Height;
            // Same rule vertically: the bottom margin is kept within the area's height.
            int o = a.Height - m;
            if ( b.Bottom > o )
                b.Height = o - b.Y;
        }

        private static void ReserveAxisSpaceWithGap( ChartRenderModels.ChartModel a
            , RenderTargets.RenderContext b
            , ChartAxisModel.Axis2 c
            , Size e
            , int g
            , ref Rectangle i
            , bool m
            , bool n )
        {
            if ( m )
                switch ( c.LabelSide )
                {
                    case 0:
                        break;
                    case 1:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            if ( !a.IsDataTableShown )
                            {
                                a.cwh -= e.Width + g;
                                a.YxsN8MsAAe += e.Width + g;
                            }
                            else
                            {
                                Size p = a.method_4( ).method_1( );
                                if ( e.Width + g > p.Width )
                                {
                                    a.cwh -= e.Width + g - p.Width;
                                    a.YxsN8MsAAe += e.Width + g - p.Width;
                                }
                            }
                        }
                        else
                        {
                            if ( !a.IsDataTableShown )
                            {
                                i.X += e.Width + g;
                                i.Width -= e.Width + g;
                            }
                            else
                            {
                                Size q = a.method_4( ).method_1( );
                                if ( e.Width + g > q.Width )
                                {
                                    i.X += e.Width + g - q.Width;
                                    i.Width -= e.Width + g - q.Width;
                                }
                            }
                        }
                        break;
                    case 2:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                            a.YxsN8MsAAe += e.Width + g;
                        else
                            i.Width -= e.Width + g;
                        break;
                    case 3:
                        {
                            // Labels next to a crossing axis reserve only what does not fit before
                            // the crossing point of the axis returned by GetCrossingAxis.
                            ShiftRectByAxisValue( Charting.Axes.AxisRenderer.GetCrossingAxis( c ), ref i, m, e, g );
                        }
                        break;
                    default:
                        break;
                }
            else
            {
                // A category axis with a data table drops its labels and tick marks and uses no
                // gap, so reserving space below has no effect.
                if ( a.IsDataTableShown && c.CategoryType != AxisKind.AxisCategoryType.TimeScale )
                {
                    c.LabelSide = 0;
                    c.MajorTickMark = TickMarkStyle.TickMarkKind.None;
                    c.MinorTickMark = TickMarkStyle.TickMarkKind.None;
                    g = 0;
                }
                switch ( c.LabelSide )
                {
                    case 0:
                        break;
                    case 1:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            a.FAbNXpY5md += e.Height + g;
                            a.method_4( ).Bounds.Y += e.Height + g;
                            break;
                        }
                        else
                        {
                            i.Height -= e.Height + g;
                            break;
                        }
                    case 2:
                        if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                        {
                            if ( a.IsDataTableShown && c.CategoryType == AxisKind.AxisCategoryType.TimeScale )
                            {
                                // For a time-scale axis with a data table, DataTableOffset is
                                // added to the reserved height on top of labels and gap.
                                a.QJuNtUDJdD -= e.Height + g;
                                a.FAbNXpY5md += e.Height + g +
                                    DataTableOffset;
                                break;
                            }
                            a.QJuNtUDJdD -= e.Height + g;
                            a.FAbNXpY5md += e.Height + g;
                            break;
                        }
                        else
                        {
                            if ( a.IsDataTableShown && c.CategoryType == AxisKind.AxisCategoryType.TimeScale )
                            {
                                i.Y += e.Height + g;
                                i.Height -= e.Height + g +
                                    DataTableOffset;
                                break;
                            }
                            i.Y += e.Height + g;
                            i.Height -= e.Height + g;
                            break;
                        }
                    case 3:
                        {
                            if ( !a.method_8( ).IsAutoLayout( ) && ( a.PlotArea.IsAutoLayout( ) || a.IsInnerMode ) )
                            {
                                if ( a.IsDataTableShown && c.CategoryType == AxisKind.AxisCategoryType.TimeScale )
                                {
                                    a.FAbNXpY5md += DataTableOffset;
                                }
                                else
                                {
                                    ShiftRectByAxisValue( Charting.Axes.AxisRenderer.GetCrossingAxis( c ), ref i, m, e, g );
                                }
                            }
                            else
                            {
                                if ( a.IsDataTableShown && c.CategoryType == AxisKind.AxisCategoryType.TimeScale )
                                {
                                    i.Height -= DataTableOffset;
                                }
                                else
                                {
                                    ShiftRectByAxisValue( Charting.Axes.AxisRenderer.GetCrossingAxis( c ), ref i, m, e, g );
                                }
                            }
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        internal static void ShiftRectByAxisValue( ChartAxisModel.Axis2 a, ref Rectangle b, bool c, Size e, int g )
        {
            Size f = PathBoundsHelpers.PathBounds.fc5uTjiGq( e );
            ChartRenderModels.ChartModel ii = a.GetChart( );
            f.Width += g;
            f.Height += g;
            float k = b.Height;
            if ( c )
            {
                k = b.Width;
            }

            double l = a.IsLogarithmic ? a.ToLogValue( a.CrossAt ) : a.CrossAt;
            double m = a.IsLogarithmic ? a.ToLogValue( a.MaxValue ) : a.MaxValue;
            double n = a.IsLogarithmic ? a.ToLogValue( a.MinValue ) : a.MinValue;
            if ( a.CrossType == AxisCrossTypes.AxisCrossType.Maximum )
                l = m;
            if ( l > m )
                l = m;
            if ( l < n )
                l = n;
            // o is the cross point's offset from the low edge of the plot, in pixels along the
            // axis. Example: CrossAt 25 on a 0..100 axis, k = 200 gives o = 50. If labels plus gap
            // need f = 80, then j1 = 30 pixels are reserved.
            float o = ( float ) ( ( l - n ) / ( m - n ) * k );
            if ( c )
            {
                // There are two passes because reserving space shrinks the plot, which moves the
                // cross point in pixels. The second pass starts again from the saved bounds b1 and
                // uses the rescaled o, so the reservation is never applied twice to b. The area
                // fields, which no pass resets, take it on the last pass only.
                int l1 = 2;
                Rectangle b1 = PathBoundsHelpers.PathBounds.
                    oUZ8CgvZ2( b );
                for ( ; l1 > 0; l1-- )
                {
                    b = new Rectangle( b1.X, b1.Y, b1.Width, b1.Height );
                    // Only the part of the label footprint that does not fit between the plot edge
                    // and the crossing point is reserved. A zero or negative shortfall leaves
                    // everything unchanged.
                    int j1 = ( int ) ( f.Width - o );
                    if ( j1 > 0 )
                        if ( ii.method_8( ).IsAutoLayout( ) )
                        {
                            if ( a.IsPlotOrderReversed )
                                b.Width -= j1;
                            else
                            {
                                b.X += j1;
                                b.Width -= j1;
                            }
                        }
                        else if ( l1 == 1 )
                            if ( a.IsPlotOrderReversed )
                            ii.YxsN8MsAAe += j1;
                        else
                        {
                            ii.cwh -= j1;
                            ii.YxsN8MsAAe += j1;
                        }
                    // Rescales o in proportion to the new width. Example: o = 50, b1.Width 200,
                    // shrunk width 170 gives o = 42.5, and the next pass then reserves 37.5 pixels
                    // (truncated to 37) instead of 30.
                    o = b.Width * o / b1.Width;
                }
            }
            else
            {
                int l1 = 2;
                Rectangle b1 = PathBoundsHelpers.PathBounds.
                    oUZ8CgvZ2( b );
                for ( ; l1 > 0; l1-- )
                {
                    b = new Rectangle( b1.X, b1.Y, b1.Width, b1.Height );
                    int j1 = ( int ) ( f.Height - o );
                    if ( j1 > 0 )
                        if ( ii.method_8( ).IsAutoLayout( ) )
                        {
                            if ( a.IsPlotOrderReversed )
                            {
                                b.Y += j1;
                                b.Height -= j1;
                            }
                            else
                                b.Height -= j1;
                        }
                        else if ( l1 == 1 )
                            if ( a.IsPlotOrderReversed )
                        {
                            ii.QJuNtUDJdD -= j1;
                            ii.FAbNXpY5md += j1;
                        }
                        else
                            ii.FAbNXpY5md += j1;
                    // Same proportional rescale as the width case, here on the vertical extent.
                    o = b.Height * o / b1.Height;
                }
            }
        }
    }
}
