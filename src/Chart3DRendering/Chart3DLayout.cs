/*
 * Fits a 3D chart's plot box into a rectangle, then paints the box's floor, back wall and side
 * wall together with axis gridlines and an axis-crossing line. LayoutSeries must run first: it
 * writes the plot box's width, height, depth, left and bottom into the chart model, and
 * DrawSeriesFaces reads them back to build the eight projected corners of the box. Both methods
 * derive an octant from Rotation and a folded angle from Rotation and Elevation in the same way,
 * so the layout and the drawing agree on which extent runs across the screen and which recedes.
 * Pie3D and Doughnut3D charts are skipped by both methods. DrawGridLines, GetCrossOffset and
 * DrawFloorOutline are helpers called only from DrawSeriesFaces.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using RenderTargets;
using ChartGeometry;
using PlotAreaLayout;
using ChartAxisModel;
using Data2;
using Charting.Axes;
using ChartEnums;
using AxisKind;
using ChartArea = ChartRenderModels.ChartModel;

namespace Chart3DRendering
{
    /// <summary>
    /// Every member is static, so the struct holds no state of its own; all shared state lives in
    /// the chart model passed in, chiefly its plot box.
    /// </summary>
    internal struct Chart3DLayout
    {
        /// <summary>
        /// Sizes the plot box so its projected 3D outline fits inside p1, keeping the
        /// width-to-depth ratio set by the category count, series count and gap and depth
        /// percentages. With autoscaling the box takes the rectangle's aspect ratio; otherwise
        /// HeightPercent fixes the ratio of height to width. p2 makes depth follow the box height
        /// instead of its width and changes the fitting formulas to match.
        /// </summary>
        internal static void LayoutSeries(ChartArea p0,Rectangle p1,bool p2)
        {
            {
                // Pie and doughnut charts leave the plot box untouched.
                if(IsSeries(p0))
                {
                    return;
                }
    
                double a5,a6,a7;
                // The percentages become fractions; for example DepthPercent 100 gives 1.0 and
                // GapDepth 150 gives 1.5.
                a5=p0.DepthPercent/100d;
                a6=p0.GapDepth/100d;
                a7=p0.GapWidth/100d;
                int a9=0;
                int aA=p0.GetSeriesCollection().GetMaxPointCount();//最多数量
                int aB=p0.GetSeriesCollection().Count;//单个数量
                // For the types listed in IsDataTableType all series share one slot per category,
                // so they count as a single series width in the ratio below.
                if(IsDataTableType(p0.Type))
                {
                    aB=1;
                }
    
                // a9 is the number of category slots laid along the box. On a time-scale axis it
                // counts date units between the axis minimum and maximum; otherwise it comes from
                // the largest point count.
                if(p0.GetCategoryAxis().CategoryType == AxisCategoryType.TimeScale)
                {
                    if(IsSquare(p0.Type))
                    {
                        // For IsSquare types whose points sit on the category lines and with no
                        // data table shown, the slot count is not increased by one; the clamp
                        // keeps it at least 1 so the ratio a8 built from it never becomes zero,
                        // since a8 is later a divisor.
                        if(!p0.GetCategoryAxis().AxisBetweenCategories && !p0.IsDataTableShown)
                        {
                            a9=AxisRenderer.CountUnits(p0.GetCategoryAxis().BaseUnitScale,
                                (int)p0.GetCategoryAxis().MaxValue,(int)p0.GetCategoryAxis().MinValue,p0.GetDateSystem());
                            if(a9==0)
                            {
                                a9=1;
                            }
                        }
                        else
                        {
                            a9=AxisRenderer.CountUnits(p0.GetCategoryAxis().BaseUnitScale,
                                (int)p0.GetCategoryAxis().MaxValue,(int)p0.GetCategoryAxis().MinValue,p0.GetDateSystem())+1;
                        }
                    }
                    else
                    {
                        a9=AxisRenderer.CountUnits(p0.GetCategoryAxis().BaseUnitScale,
                            (int)p0.GetCategoryAxis().MaxValue,(int)p0.GetCategoryAxis().MinValue,p0.GetDateSystem())+1;
                    }
                }
                else
                {
                    if(IsSquare(p0.Type))
                    {
                        if(!p0.GetCategoryAxis().AxisBetweenCategories && !p0.IsDataTableShown)
                        {
                            // Points on the category lines need one slot fewer than points; for
                            // example 5 points give 4 slots, and a single point gives 0, which is
                            // raised to 1.
                            a9=aA-1;
                            if(a9==0)
                            {
                                a9=1;
                            }
                        }
                        else
                        {
                            a9=aA;
                        }
                    }
                    else
                    {
                        a9=aA;
                    }
                }
                double a8=0;
    
                // a8 is the width-to-depth ratio of the box. With 4 slots, 2 series and gap width
                // 150%, depth 100% and gap depth 150%, the first formula gives 4*(2+1.5)/(1+1.5*1)
                // = 5.6; the depth-scaled types instead give 4/(2*1) = 2.
                if(!IsDepthScaledType(p0))
                {
                    a8=(a9*(aB+a7))/(a5+a6*a5);
                }
                else
                {
                    a8=a9/(aB*a5);
                }
    
                double aC;
                // aC is the share of the depth that shows vertically at this elevation. aE is the
                // share that shows horizontally, using the rotation folded into 0..45 degrees:
                // rotation 70 gives 70 mod 90 = 70, which is at least 45, so it folds to 20;
                // rotation 30 stays 30.
                aC=Math.Abs(Math.Sin(p0.Elevation*Math.PI/180));
                int aF;
                aF=p0.Rotation%90;
                if(aF >=45)aF=90- aF;
                double aE=Math.Sin(aF*Math.PI/180);
                // b1 is the 45-degree octant; rotations 0..360 give 0..8, with 360 landing in 8,
                // which is treated like 0.
                int b1=p0.Rotation /45;
    
                double b3,b4,b5,b6;

                if(p0.AutoScaling)
                {
                    // a2 scales the fitted height down for the listed types and leaves it at 1 for
                    // all others.
                    float a2=1f;
                    if(p0.GetSeriesCollection().Count==1)
                    {
                        if(p0.Type== ChartType2.ClusteredColumn3D ||
                            p0.Type==ChartType2.ClusteredBar3D ||
                            p0.Type==ChartType2.ClusteredCylinder3D ||
                            p0.Type==ChartType2.ClusteredCone3D)
                        {
                            a2=0.67f;
                        }
                    }
                    // This test runs after the clustered one, so Column3D, Cylinder3D and Bar3D
                    // always get 0.65 whatever the series count.
                    if(p0.Type==ChartType2.Column3D || 
                        p0.Type==ChartType2.Cylinder3D || 
                        p0.Type==ChartType2.Bar3D )
                    {
                        a2=0.65f;
                    }
                    b3=0;
                    b4=0;
                    b5=0;
                    b6=0;
                    switch(b1)
                    {
                        // In these octants the depth runs across the screen and the width recedes.
                        // b3 solves w/a8 + w*aE = Width, the horizontal fit. b5 solves
                        // w*Height/Width + w*aC = Height, the vertical fit with the box kept at
                        // the rectangle's aspect.
                        case 1:
                        case 2:
                        case 5:
                        case 6:
                            b3=p1.Width/(1/a8 + aE);
                            b5=p1.Height*p1.Width/(p1.Width*aC + p1.Height);
                            break;
                        case 0:
                        case 3:
                        case 4:
                        case 7:
                        case 8:
                            // In these octants the width runs across and the depth recedes: b3
                            // solves w + (w/a8)*aE = Width. For example Width 600, a8 2 and aE 0.5
                            // give 600/1.25 = 480. b5 fits the height plus the projected depth
                            // aC*w/a8 into Height.
                            if(!p2)
                            {
                                b3=p1.Width/(1 + aE/a8);
                                b5=p1.Height*p1.Width/(p1.Width*aC/a8 + p1.Height);
                            }
                            else
                            {
                                // With p2 the depth follows the height, so the receding share is
                                // applied to the height-derived depth and the formulas swap their
                                // roles.
                                b3=p1.Width*p1.Width/(p1.Height*aE/a8 + p1.Width);
                                b5=p1.Width/(1 + aC/a8);
                            }
                            break;
                    }
                    // b4 and b6 are the heights that give each candidate width the rectangle's
                    // aspect ratio; taking the pair with the smaller height means both the
                    // horizontal and the vertical constraint hold.
                    b4=b3*p1.Height/p1.Width;
                    b6=b5*p1.Height/p1.Width;
                    if(b4<b6)
                    {
                        p0.GetPlotBox().SetWidth((float)b3);
                        p0.GetPlotBox().SetHeight((float)b4);
                    }
                    else
                    {
                        p0.GetPlotBox().SetWidth((float)b5);
                        p0.GetPlotBox().SetHeight((float)b6);
                    }
                    // The type factor shortens the box after fitting, so those types end up
                    // shorter than the fitted size.
                    p0.GetPlotBox().SetHeight(p0.GetPlotBox().GetHeight()*a2);
                    // Depth is width / a8, or height / a8 when p2 is set; with width 480 and a8 2
                    // the depth is 240.
                    p0.GetPlotBox().SetDepth((float)(!p2 ? p0.GetPlotBox().GetWidth() / a8 : p0.GetPlotBox().GetHeight() / a8));
                    // Centers the front face of the box in p1; the projected depth offset is not
                    // part of this centering.
                    p0.GetPlotBox().SetLeft(p1.X+(p1.Width - 
                        p0.GetPlotBox().GetWidth())/ 2 );
                    p0.GetPlotBox().SetBottom(p1.Y+p1.Height - (p1.Height - 
                        p0.GetPlotBox().GetHeight())/ 2 );
                }
                else
                {
                    // a3 ties height to width, for example HeightPercent 50 gives height = 0.5 *
                    // width before any type factor.
                    double a3=p0.HeightPercent/100d;
    
                    if(p0.GetSeriesCollection().Count==1)
                    {
                        if(p0.Type== ChartType2.ClusteredColumn3D ||
                            p0.Type==ChartType2.ClusteredBar3D ||
                            p0.Type==ChartType2.ClusteredCylinder3D ||
                            p0.Type==ChartType2.ClusteredCone3D)
                        {
                            a3*=0.67f;
                        }
                    }
                    if(p0.Type== ChartType2.Column3D ||
                        p0.Type==ChartType2.Cylinder3D ||
                        p0.Type==ChartType2.Bar3D )
                    {
                        a3*=0.65f;
                    }
                    b3=0;
                    b4=0;
                    b5=0;
                    b6=0;
                    switch(b1)
                    {
                        case 1:
                        case 2:
                        case 5:
                        case 6:
                            // Depth runs across here: b3 is the largest width fitting
                            // horizontally, and b6 the largest width whose vertical extent w*aC +
                            // w*a3 fits Height.
                            b3=p1.Width/(1/a8 + aE);
                            b6=p1.Height/(aC + a3);
                            break;
                        case 0:
                        case 3:
                        case 4:
                        case 7:
                        case 8:
                            if(!p2)
                            {
                                // Width runs across: b3 solves w + aE*w/a8 = Width, and b6 solves
                                // w*a3 + aC*w/a8 = Height.
                                b3=p1.Width/(1 + aE/a8);
                                b6=p1.Height/(a3 + aC/a8);
                            }
                            else
                            {
                                // With p2 the depth is height/a8 = w/(a3*a8), which gives the
                                // extra a3 divisor; b6 fits height + aC*height/a8 into Height and
                                // turns that height into a width by multiplying by a3.
                                b3=p1.Width/(1 + aE/a8/a3);
                                b6=p1.Height*a3/(1 + aC/a8);
                            }
                            break;
                    }
                    
                    // b4 is the height matching width b3 and b5 the height matching width b6; with
                    // p2 the ratio works the other way, so it divides.
                    if(!p2)
                    {
                        b4=b3*a3;
                        b5=b6*a3;
                    }
                    else
                    {
                        b4=b3/a3;
                        b5=b6/a3;
                    }
                    
                    // The pair with the smaller height satisfies both fits. For example b3 480 and
                    // b6 400 with a3 0.5 give heights 240 and 200, so the box becomes 400 by 200.
                    if(b4<b5)
                    {
                        p0.GetPlotBox().SetWidth((float)b3);
                        p0.GetPlotBox().SetHeight((float)b4);
                    }
                    else
                    {
                        p0.GetPlotBox().SetWidth((float)b6);
                        p0.GetPlotBox().SetHeight((float)b5);
                    }
                    p0.GetPlotBox().SetDepth((float)(!p2 ? p0.GetPlotBox().GetWidth() / a8 : p0.GetPlotBox().GetHeight() / a8));
                    p0.GetPlotBox().SetLeft(p1.X+(p1.Width - p0.GetPlotBox().GetWidth())/ 2 );
                    // Centers the front face as in the autoscaled branch, measuring the bottom
                    // from p1.Bottom.
                    p0.GetPlotBox().SetBottom(p1.Bottom - (p1.Height - p0.GetPlotBox().GetHeight())/ 2 );
                }
            }
        }
        /// <summary>
        /// True for the stacked and percent types listed here; LayoutSeries uses it to count the
        /// series as one slot width.
        /// </summary>
        private static bool IsDataTableType(ChartType2 p0)
        {
            switch(p0)
            {
                case ChartType2.StackedColumn:
                case ChartType2.PercentColumn:
                case ChartType2.StackedBar:
                case ChartType2.PercentBar:
                case ChartType2.StackedLine:
                case ChartType2.PercentLine:
                case ChartType2.StackedArea:
                case ChartType2.PercentArea:
                case ChartType2.StackedCylinder:
                case ChartType2.PercentCylinder:
                case ChartType2.StackedCone:
                case ChartType2.PercentCone:
                case ChartType2.StackedPyramid:
                case ChartType2.PercentPyramid:
                case ChartType2.StackedColumn3D:
                case ChartType2.PercentColumn3D:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// True for Column3D, Bar3D, Cylinder3D and Area3D; LayoutSeries uses it to drop the extra
        /// slot when points sit on the category lines.
        /// </summary>
        private static bool IsSquare(ChartType2 p0)
        {
            switch(p0)
            {
                case ChartType2.Column3D:
                case ChartType2.Bar3D:
                case ChartType2.Cylinder3D:
                case ChartType2.Area3D:
                    return true;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Paints the walls, floor, gridlines and axis-crossing line for the plot box that
        /// LayoutSeries computed, so it must run after that method. p2 must match the flag given to
        /// LayoutSeries, because it picks which faces serve as floor and walls.
        /// </summary>
        internal static void DrawSeriesFaces(RenderContext p0,ChartArea p1,bool p2)
        {
            {
                // Pie and doughnut charts, and hidden plot areas, draw nothing here.
                if(IsSeries(p1)||p1.GetPlotArea().IsHidden())
                {
                    return;
                }
                float a0,a1;
                a0=p1.GetPlotBox().GetCenterX();
                a1=p1.GetPlotBox().GetCenterY();
                PointF a2=new PointF(a0,a1);
                // Same fold and octant as in LayoutSeries, so the extents chosen below match the
                // ones used when the box was fitted.
                int a3=p1.Rotation % 90;
                if(a3>=45)a3=90 - a3;
                int a5=p1.Rotation/45 ;
                float a4=0;
                float a7,a8,a9;
                // a4 is the extent drawn across the screen and a7 the receding one: width and
                // depth in octants 0, 3, 4, 7 and 8, swapped otherwise.
                if(a5 == 0 || a5 ==4|| a5 ==3 || a5 ==7|| a5 ==8)
                {
                    a4=p1.GetPlotBox().GetWidth();
                    a7=p1.GetPlotBox().GetDepth();
                }
                else
                {
                    a4=p1.GetPlotBox().GetDepth();
                    a7=p1.GetPlotBox().GetWidth();
                }
                // a8 and a9 are the horizontal and vertical shifts of the receding edge. Elevation
                // is not made absolute here, so a negative elevation gives a negative a9 and flips
                // the floor's vertical order.
                a8= a7*(float)Math.Sin(a3*Math.PI/180);
                a9= a7*(float)Math.Sin(p1.Elevation*Math.PI/180);
    
                // Points 0..3 form the bottom quad of the box; points 4..7 repeat them raised by
                // the plot height.
                PointF[] aA =new PointF[8];
                // Each octant orders the four bottom points differently so the same indices keep
                // meaning the same box corners as the view turns; every case centers a span of
                // a4+a8 horizontally and a9 vertically on the box center.
                switch(a5)
                {
                    case 1:
                        aA[0].X=a2.X-(a4+a8)/ 2;
                        aA[1].X=aA[0].X + a8;
                        aA[2].X=aA[1].X + a4;
                        aA[3].X=aA[0].X + a4;
                        aA[0].Y=a2.Y-a9/ 2;
                        aA[1].Y=aA[0].Y+a9;
                        aA[2].Y=aA[1].Y;
                        aA[3].Y=aA[0].Y;
                        break;
                    case 2:
                        aA[1].X=a2.X-(a4+a8)/ 2;
                        aA[0].X=aA[1].X + a8;
                        aA[2].X=aA[1].X + a4;
                        aA[3].X=aA[0].X + a4;
                        aA[0].Y=a2.Y-a9/ 2;
                        aA[1].Y=aA[0].Y+a9;
                        aA[2].Y=aA[1].Y;
                        aA[3].Y=aA[0].Y;
                        break;
                    case 3:
                        aA[1].X=a2.X-(a4+a8)/ 2;
                        aA[0].X=aA[1].X + a4;
                        aA[2].X=aA[1].X + a8;
                        aA[3].X=aA[2].X + a4;
                        aA[0].Y=a2.Y-a9/ 2;
                        aA[1].Y=aA[0].Y;
                        aA[2].Y=aA[1].Y + a9;
                        aA[3].Y=aA[2].Y;
                        break;
                    case 4:
                        aA[0].X=a2.X+(a4+a8)/ 2;
                        aA[1].X=aA[0].X - a4;
                        aA[2].X=aA[1].X - a8;
                        aA[3].X=aA[2].X + a4;
                        aA[0].Y=a2.Y-a9/ 2;
                        aA[1].Y=aA[0].Y;
                        aA[2].Y=aA[1].Y + a9;
                        aA[3].Y=aA[2].Y;
                        break;
                    case 5:
                        aA[0].X=a2.X+(a4+a8)/ 2;
                        aA[1].X=aA[0].X - a8;
                        aA[2].X=aA[1].X - a4;
                        aA[3].X=aA[0].X - a4;
                        aA[0].Y=a2.Y+a9/ 2;
                        aA[1].Y=aA[0].Y - a9;
                        aA[2].Y=aA[1].Y;
                        aA[3].Y=aA[0].Y;
                        break;
                    case 6:
                        aA[1].X=a2.X+(a4+a8)/ 2;
                        aA[0].X=aA[1].X - a8;
                        aA[2].X=aA[1].X - a4;
                        aA[3].X=aA[0].X - a4;
                        aA[0].Y=a2.Y+a9/ 2;
                        aA[1].Y=aA[0].Y - a9;
                        aA[2].Y=aA[1].Y;
                        aA[3].Y=aA[0].Y;
                        break;
                    case 7:
                        aA[1].X=a2.X+(a4+a8)/ 2;
                        aA[0].X=aA[1].X - a4;
                        aA[2].X=aA[1].X - a8;
                        aA[3].X=aA[2].X - a4;
                        aA[0].Y=a2.Y+a9/ 2;
                        aA[1].Y=aA[0].Y;
                        aA[2].Y=aA[1].Y - a9;
                        aA[3].Y=aA[2].Y;
                        break;
                    case 8:
                    case 0:
                        // For example with center (300,200), a4 400, a8 50 and a9 60: point 0 is
                        // (75,230), point 1 is (475,230), point 2 is (525,170) and point 3 is
                        // (125,170).
                        aA[0].X=a2.X-(a4+a8)/ 2;
                        aA[1].X=aA[0].X+a4;
                        aA[2].X=aA[1].X+a8;
                        aA[3].X=aA[0].X+a8;
                        aA[0].Y=a2.Y+a9/ 2;
                        aA[1].Y=aA[0].Y;
                        aA[2].Y=aA[1].Y-a9;
                        aA[3].Y=aA[2].Y;
                        break;
                }
                aA[4].X=aA[0].X;
                aA[5].X=aA[1].X;
                aA[6].X=aA[2].X;
                aA[7].X=aA[3].X;
                // Screen Y grows downward, so subtracting the height places the top points above
                // the bottom ones.
                aA[4].Y=aA[0].Y-(float)p1.GetPlotBox().GetHeight();
                aA[5].Y=aA[1].Y-(float)p1.GetPlotBox().GetHeight();
                aA[6].Y=aA[2].Y-(float)p1.GetPlotBox().GetHeight();
                aA[7].Y=aA[3].Y-(float)p1.GetPlotBox().GetHeight();
                PointF[] aC=new PointF[6];
                float aD=0.7f;
                // With p2 the quad 0-3-7-4 is filled as the floor and the bottom quad as the back
                // wall; the floor is filled when Elevation is zero or more.
                if(p2)
                {
                    if(p1.Elevation >=0)
                    {
                        GraphicsPath aF=new GraphicsPath();
                        aF.AddPolygon(new PointF[]{aA[0],aA[3],aA[7],aA[4]});
                        p1.GetFloor().GetFill().FillPath(aF,aD);
                    }
                    GraphicsPath b0=new GraphicsPath();
                    b0.AddPolygon(new PointF[]{aA[0],aA[1],aA[2],aA[3]});
                    p1.GetBackWall().GetFill().FillPath(b0,aD);
					
                    GraphicsPath b1=new GraphicsPath();
                    b1.AddPolygon(new PointF[]{aA[2],aA[3],aA[7],aA[6]});
                    p1.GetSideWall().GetFill().FillOpaque(b1);
					
                    // aC holds three point pairs for DrawGridLines: points 0 and 1 span the axis
                    // from minimum to maximum, and points 0, 2 and 4 are the corners of the
                    // two-segment line drawn at each tick. A reversed axis swaps every pair so
                    // values run from the other end.
                    if(!p1.GetValueAxis().IsPlotOrderReversed)
                    {
                        aC[0]=aA[0];
                        aC[1]=aA[1];
                        aC[2]=aA[3];
                        aC[3]=aA[2];
                        aC[4]=aA[7];
                        aC[5]=aA[6];
                    }
                    else
                    {
                        aC[0]=aA[1];
                        aC[1]=aA[0];
                        aC[2]=aA[2];
                        aC[3]=aA[3];
                        aC[4]=aA[6];
                        aC[5]=aA[7];
                    }
                    DrawGridLines(p0,p1.GetValueAxis(),aC);
					
                    if(!p1.GetCategoryAxis().IsPlotOrderReversed)
                    {
                        aC[0]=aA[0];
                        aC[1]=aA[4];
                        aC[2]=aA[3];
                        aC[3]=aA[7];
                        aC[4]=aA[2];
                        aC[5]=aA[6];
                    }
                    else
                    {
                        aC[0]=aA[4];
                        aC[1]=aA[0];
                        aC[2]=aA[7];
                        aC[3]=aA[3];
                        aC[4]=aA[6];
                        aC[5]=aA[2];
                    }
                    DrawGridLines(p0,p1.GetCategoryAxis(),aC);
                    // Borders are drawn after the fills and gridlines so wall edges lie on top of
                    // the lines.
                    DrawFloorOutline(p0,p1,aA,p2);
					
                    p1.GetSideWall().GetBorder().DrawPath(b1);
                    p1.GetBackWall().GetBorder().DrawPath(b0);
					
                }
                else
                {
                    // Without p2 the floor is the bottom quad and is filled only when Elevation is
                    // strictly positive; no series-axis gridlines are drawn in the p2 branch, only
                    // in this one.
                    GraphicsPath b0=null;
                    GraphicsPath b1=null;
                    if(p1.Elevation >0)
                    {
                        GraphicsPath b2=new GraphicsPath();
                        b2.AddPolygon(new PointF[]{aA[0],aA[1],aA[2],aA[3]});
                        p1.GetFloor().GetFill().FillPath(b2,aD);
                    }
                    // The octant decides which vertical faces are the back and side walls, so the
                    // walls stay at the far side of the box as the view rotates.
                    if(a5 ==2 || a5 ==3 ) 
                    {
                        b1=new GraphicsPath();
                        b1.AddPolygon(new PointF[]{aA[0],aA[3],aA[7],aA[4]});
                        p1.GetBackWall().GetFill().FillPath(b1,aD);
                        b0=new GraphicsPath();
                        b0.AddPolygon(new PointF[]{aA[0],aA[1],aA[5],aA[4]});
                        p1.GetSideWall().GetFill().FillOpaque(b0);
						
                        if(!p1.GetValueAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[1];
                            aC[1]=aA[5];
                            aC[2]=aA[0];
                            aC[3]=aA[4];
                            aC[4]=aA[3];
                            aC[5]=aA[7];
                        }
                        else
                        {
                            aC[0]=aA[5];
                            aC[1]=aA[1];
                            aC[2]=aA[4];
                            aC[3]=aA[0];
                            aC[4]=aA[7];
                            aC[5]=aA[3];
                        }
                        DrawGridLines(p0,p1.GetValueAxis(),aC);
						
                        if(!p1.GetCategoryAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[3];
                            aC[1]=aA[2];
                            aC[2]=aA[0];
                            aC[3]=aA[1];
                            aC[4]=aA[4];
                            aC[5]=aA[5];
                        }
                        else
                        {
                            aC[0]=aA[2];
                            aC[1]=aA[3];
                            aC[2]=aA[1];
                            aC[3]=aA[0];
                            aC[4]=aA[5];
                            aC[5]=aA[4];
                        }
                        DrawGridLines(p0,p1.GetCategoryAxis(),aC);
						
                        // Series-axis gridlines run along the receding edge, between the walls'
                        // lower and upper corners.
                        if(!p1.GetSeriesAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[1];
                            aC[1]=aA[2];
                            aC[2]=aA[0];
                            aC[3]=aA[3];
                            aC[4]=aA[4];
                            aC[5]=aA[7];
                        }
                        else
                        {
                            aC[0]=aA[2];
                            aC[1]=aA[1];
                            aC[2]=aA[3];
                            aC[3]=aA[0];
                            aC[4]=aA[7];
                            aC[5]=aA[4];
                        }
                        DrawGridLines(p0,p1.GetSeriesAxis(),aC);
                        DrawFloorOutline(p0,p1,aA,p2);
						
                        p1.GetSideWall().GetBorder().DrawPath(b0);
                        p1.GetBackWall().GetBorder().DrawPath(b1);
						
                    }
                    else if(a5 ==4 || a5 ==5 ) 
                    {
                        b0=new GraphicsPath();
                        b0.AddPolygon(new PointF[]{aA[0],aA[1],aA[5],aA[4]});
                        p1.GetSideWall().GetFill().FillOpaque(b0);
                        b1=new GraphicsPath();
                        b1.AddPolygon(new PointF[]{aA[1],aA[2],aA[6],aA[5]});
                        p1.GetBackWall().GetFill().FillPath(b1,aD);
						
                        if(!p1.GetValueAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[0];
                            aC[1]=aA[4];
                            aC[2]=aA[1];
                            aC[3]=aA[5]; 
                            aC[4]=aA[2];
                            aC[5]=aA[6];
                        }
                        else
                        {
                            aC[0]=aA[4];
                            aC[1]=aA[0];
                            aC[2]=aA[5];
                            aC[3]=aA[1];
                            aC[4]=aA[6];
                            aC[5]=aA[2];
                        }
                        DrawGridLines(p0,p1.GetValueAxis(),aC);
						
                        if(!p1.GetCategoryAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[3];
                            aC[1]=aA[2];
                            aC[2]=aA[0];
                            aC[3]=aA[1];
                            aC[4]=aA[4];
                            aC[5]=aA[5];
                        }
                        else
                        {
                            aC[0]=aA[2];
                            aC[1]=aA[3];
                            aC[2]=aA[1];
                            aC[3]=aA[0];
                            aC[4]=aA[5];
                            aC[5]=aA[4];
                        }
                        DrawGridLines(p0,p1.GetCategoryAxis(),aC);
						
                        if(!p1.GetSeriesAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[3];
                            aC[1]=aA[0];
                            aC[2]=aA[2];
                            aC[3]=aA[1];
                            aC[4]=aA[6];
                            aC[5]=aA[5];
                        }
                        else
                        {
                            aC[0]=aA[0];
                            aC[1]=aA[3];
                            aC[2]=aA[1];
                            aC[3]=aA[2];
                            aC[4]=aA[5];
                            aC[5]=aA[6];
                        }
                        DrawGridLines(p0,p1.GetSeriesAxis(),aC);
                        DrawFloorOutline(p0,p1,aA,p2);
						
                        p1.GetSideWall().GetBorder().DrawPath(b0);
                        p1.GetBackWall().GetBorder().DrawPath(b1);
						
                    }
                    else if(a5 ==6 || a5 ==7) 
                    {
                        b1=new GraphicsPath();
                        b1.AddPolygon(new PointF[]{aA[1],aA[2],aA[6],aA[5]});
                        p1.GetBackWall().GetFill().FillPath(b1,aD);
                        b0=new GraphicsPath();
                        b0.AddPolygon(new PointF[]{aA[2],aA[3],aA[7],aA[6]});
                        p1.GetSideWall().GetFill().FillOpaque(b0);
						
                        if(!p1.GetValueAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[3];
                            aC[1]=aA[7];
                            aC[2]=aA[2];
                            aC[3]=aA[6];
                            aC[4]=aA[1];
                            aC[5]=aA[5];
                        }
                        else
                        {
                            aC[0]=aA[7];
                            aC[1]=aA[3];
                            aC[2]=aA[6];
                            aC[3]=aA[2];
                            aC[4]=aA[5];
                            aC[5]=aA[1];
                        }
                        DrawGridLines(p0,p1.GetValueAxis(),aC);
						
                        if(!p1.GetCategoryAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[0];
                            aC[1]=aA[1];
                            aC[2]=aA[3];
                            aC[3]=aA[2];
                            aC[4]=aA[7];
                            aC[5]=aA[6];
                        }
                        else
                        {
                            aC[0]=aA[1];
                            aC[1]=aA[0];
                            aC[2]=aA[2];
                            aC[3]=aA[3];
                            aC[4]=aA[6];
                            aC[5]=aA[7];
                        }
                        DrawGridLines(p0,p1.GetCategoryAxis(),aC);
						
                        if(!p1.GetSeriesAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[3];
                            aC[1]=aA[0];
                            aC[2]=aA[2];
                            aC[3]=aA[1];
                            aC[4]=aA[6];
                            aC[5]=aA[5];
                        }
                        else
                        {
                            aC[0]=aA[0];
                            aC[1]=aA[3];
                            aC[2]=aA[1];
                            aC[3]=aA[2];
                            aC[4]=aA[5];
                            aC[5]=aA[6];
                        }
                        DrawGridLines(p0,p1.GetSeriesAxis(),aC);
                        DrawFloorOutline(p0,p1,aA,p2);
						
                        p1.GetSideWall().GetBorder().DrawPath(b0);
                        p1.GetBackWall().GetBorder().DrawPath(b1);
						
                    }
                    else if(a5 ==1 || a5 ==8 || a5==0  ) 
                    {
                        b1=new GraphicsPath();
                        b1.AddPolygon(new PointF[]{aA[0],aA[3],aA[7],aA[4]});
                        p1.GetBackWall().GetFill().FillPath(b1,aD);
                        b0=new GraphicsPath();
                        b0.AddPolygon(new PointF[]{aA[2],aA[3],aA[7],aA[6]});
                        p1.GetSideWall().GetFill().FillOpaque(b0);
						
                        if(!p1.GetValueAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[0];
                            aC[1]=aA[4];
                            aC[2]=aA[3];
                            aC[3]=aA[7];
                            aC[4]=aA[2];
                            aC[5]=aA[6];
                        }
                        else
                        {
                            aC[0]=aA[4];
                            aC[1]=aA[0];
                            aC[2]=aA[7];
                            aC[3]=aA[3];
                            aC[4]=aA[6];
                            aC[5]=aA[2];
                        }
                        DrawGridLines(p0,p1.GetValueAxis(),aC);
						
                        if(!p1.GetCategoryAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[0];
                            aC[1]=aA[1];
                            aC[2]=aA[3];
                            aC[3]=aA[2];
                            aC[4]=aA[7];
                            aC[5]=aA[6];
                        }
                        else
                        {
                            aC[0]=aA[1];
                            aC[1]=aA[0];
                            aC[2]=aA[2];
                            aC[3]=aA[3];
                            aC[4]=aA[6];
                            aC[5]=aA[7];
                        }
                        DrawGridLines(p0,p1.GetCategoryAxis(),aC);
						
                        if(!p1.GetSeriesAxis().IsPlotOrderReversed)
                        {
                            aC[0]=aA[1];
                            aC[1]=aA[2];
                            aC[2]=aA[0];
                            aC[3]=aA[3];
                            aC[4]=aA[4];
                            aC[5]=aA[7];
                        }
                        else
                        {
                            aC[0]=aA[2];
                            aC[1]=aA[1];
                            aC[2]=aA[3];
                            aC[3]=aA[0];
                            aC[4]=aA[7];
                            aC[5]=aA[4];
                        }
                        DrawGridLines(p0,p1.GetSeriesAxis(),aC);
                        DrawFloorOutline(p0,p1,aA,p2);
						
                        p1.GetSideWall().GetBorder().DrawPath(b0);
                        p1.GetBackWall().GetBorder().DrawPath(b1);
						
                    }
                }
    
                // A nonzero offset means the value axis crosses away from its end, so a
                // category-axis line is drawn at that height (or at that horizontal distance with
                // p2).
                float aE;
                aE=GetCrossOffset(p1.GetValueAxis(),p2);
                if(aE!=0)
                {
                    PointF[] b2=PlotLayout.GetCornerPoints(p1);
                    // With p2 the line is vertical, spanning the plot height from corner 2; the
                    // return ends the method since nothing follows.
                    if(p2)
                    {
                        p1.GetCategoryAxis().GetLinePainter().DrawLine(b2[2].X+aE,b2[2].Y,b2[2].X+aE,b2[2].Y-p1.GetPlotBox().GetHeight());
                        return;
                    }
                    p1.GetCategoryAxis().GetLinePainter().DrawLine(b2[2].X ,b2[2].Y-aE ,b2[3].X ,b2[3].Y-aE );
                }
            }
        }
        /// <summary>
        /// Returns in pixels how far the axis CrossAt value lies from the axis minimum, or from the
        /// maximum when the plot order is reversed, scaled to the plot height, or the width when p1
        /// is set. Log axes are measured on their ToLog values. The result is truncated to int.
        /// </summary>
        private static int GetCrossOffset(Axis2 p0,bool p1)
        {
            int a2;
            ChartArea a0=p0.GetChartArea();
            double a1;
            a1=p0.CrossAt ;
            if(p0.IsLogarithmic)
            {
                a1=p0.ToLog(p0.CrossAt);
            }
            double a3=p0.MaxValue ;
            if(p0.IsLogarithmic)
            {
                a3=p0.ToLog(p0.MaxValue);
            }
            double a4=p0.MinValue ;
            if(p0.IsLogarithmic)
            {
                a4=p0.ToLog(p0.MinValue);
            }
            if(p0.IsPlotOrderReversed )
            {
                a1=a3-a1;
            }
            else
            {
                a1=a1-a4;
            }
            float a5=a0.GetPlotBox().GetHeight();
            if(p1)a5=a0.GetPlotBox().GetWidth();
            // For example min 0, max 100, CrossAt 25 and height 300 give (25/100)*300 = 75.
            a2=(int)(a1/( a3-a4)*a5);
            return a2;
        }
		
        /// <summary>
        /// Outlines the floor when Elevation is positive, using the same quad as the floor fill for
        /// the given flag (0-3-7-4 with p3, the bottom quad otherwise).
        /// </summary>
        private static void DrawFloorOutline(RenderContext p0,ChartArea p1,System.Drawing.PointF[] p2,bool p3)
        {
            if(p1.Elevation >0)
            {
                GraphicsPath b2=new GraphicsPath();
                if(p3)
                {
                    b2.AddLine(p2[0],p2[3]);
                    b2.AddLine(p2[3],p2[7]);
                    b2.AddLine(p2[7],p2[4]);
                    b2.AddLine(p2[4],p2[0]);
                }
                else
                {
                    b2.AddLine(p2[0],p2[1]);
                    b2.AddLine(p2[1],p2[2]);
                    b2.AddLine(p2[2],p2[3]);
                    b2.AddLine(p2[3],p2[0]);
                }
                p1.GetFloor().GetBorder().DrawPath(b2);
            }
        }
        /// <summary>
        /// Draws major and minor gridlines for one axis across two adjacent faces. At each tick,
        /// p2[0], p2[2] and p2[4] are moved by the same offset along the p2[0]-to-p2[1] direction
        /// and joined by two segments.
        /// </summary>
        private static void DrawGridLines(
            RenderContext p0,Axis2 p1,
            PointF[] p2)
        {
            ChartArea a3=p1.GetChartArea();
            double a5=p1.MaxValue;
            if(p1.IsLogarithmic)a5=p1.ToLog(p1.MaxValue);
            double a6=p1.MinValue;
            if(p1.IsLogarithmic)a6=p1.ToLog(p1.MinValue);
            double a7=p1.MajorUnit;
            if(p1.IsLogarithmic)a7=p1.ToLog(p1.MajorUnit);
            double a8=p1.MinorUnit;
            if(p1.IsLogarithmic)a8=p1.ToLog(p1.MinorUnit);
            double a9;
            // a9 is the axis span in steps: date units plus one for a time-scale axis in group 0,
            // otherwise max minus min.
            if(p1.GetAxisGroup()==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
            {
                a9=AxisRenderer.CountUnits(p1.BaseUnitScale,(int)a5,(int)a6,a3.GetDateSystem())+1;
            }
            else
            {
                a9=a5-a6;
            }
            // b0 and b1 are the screen offsets for one unit of axis value; for example with span
            // 100 and a 400-pixel edge each unit moves 4 pixels.
            double b0=(p2[1].X-p2[0].X)/a9;
            double b1=(p2[1].Y-p2[0].Y)/a9;
            // The positive-unit test keeps the loop from never advancing when the unit is zero or
            // negative.
            if(p1.GetMajorGridlines().IsVisible()&& a7>0)
            {
                double b2;
                if(p1.GetAxisGroup() ==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
                {
                    b2=AxisRenderer.AddUnits(p1.BaseUnitScale,p1.MajorUnitScale,(int)a7,(int)a6,a3.GetDateSystem() );
                }
                else
                {
                    // Non-time axes start majors at the minimum, so with min 0, max 100 and major
                    // 20 the lines fall at 0, 20, 40, 60, 80 and 100.
                    b2=a6 ;
                }
                PointF b3=PointHelper.Copy(p2[0]);
                PointF b4=PointHelper.Copy(p2[2]);
                PointF b5=PointHelper.Copy(p2[4]);
                while(b2<=a5)
                {
                    double b6;
                    if(p1.GetAxisGroup() ==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
                    {
                        b6=AxisRenderer.CountUnits(p1.BaseUnitScale,(int)b2,(int)a6,a3.GetDateSystem() );
                    }
                    else
                    {
                        b6=b2-a6 ;
                    }
                    // All three corners move by the same offset, so each gridline stays parallel
                    // to the face edges.
                    b3.X=p2[0].X  + (float)(b0*b6);
                    b3.Y=p2[0].Y  + (float)(b1*b6);
                    b4.X=p2[2].X  + (float)(b0*b6);
                    b4.Y=p2[2].Y  + (float)(b1*b6);
                    b5.X=p2[4].X  + (float)(b0*b6);
                    b5.Y=p2[4].Y  + (float)(b1*b6);
                    // One segment crosses each of the two faces, meeting at the shared edge
                    // through p2[2].
                    p1.GetMajorGridlines().DrawLine(b3,b4);
                    p1.GetMajorGridlines().DrawLine(b4,b5);
                    if(p1.GetAxisGroup()==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
                    {
                        b2=AxisRenderer.AddUnits(p1.BaseUnitScale,p1.MajorUnitScale,(int)a7,(int)b2,a3.GetDateSystem());
                    }
                    else
                    {
                        b2+=a7; 
                    }
                    // On time-scale axes this stops the loop once the next date passes the
                    // maximum.
                    if(p1.GetAxisGroup()==0 && p1.CategoryType ==  AxisCategoryType.TimeScale && b2 >a5)
                    {
                        break;
                    }
                }
            }
            if(p1.GetMinorGridlines().IsVisible()&& a8>0)
            {
                double b2;
                if(p1.GetAxisGroup() ==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
                {
                    b2=AxisRenderer.AddUnits(p1.BaseUnitScale,p1.MinorUnitScale,(int)a8,(int)a6,a3.GetDateSystem() );
                }
                else
                {
                    // Minor lines start one minor unit above the minimum, so none is drawn on the
                    // minimum edge; with minor 5 they fall at 5, 10 and so on up to 100.
                    b2=a6+a8 ;
                }
                PointF b3=PointHelper.Copy(p2[0]);
                PointF b4=PointHelper.Copy(p2[2]);
                PointF b5=PointHelper.Copy(p2[4]);
                while(b2<=a5)
                {
                    double b6;
                    if(p1.GetAxisGroup()==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
                    {
                        b6=AxisRenderer.CountUnits(p1.BaseUnitScale,(int)b2,(int)a6,a3.GetDateSystem() );
                    }
                    else
                    {
                        b6=b2-a6 ;
                    }
                    b3.X=p2[0].X  + (float)(b0*b6);
                    b3.Y=p2[0].Y  + (float)(b1*b6);
                    b4.X=p2[2].X  + (float)(b0*b6);
                    b4.Y=p2[2].Y  + (float)(b1*b6);
                    b5.X=p2[4].X  + (float)(b0*b6);
                    b5.Y=p2[4].Y  + (float)(b1*b6);
                    p1.GetMinorGridlines().DrawLine(b3,b4);
                    p1.GetMinorGridlines().DrawLine(b4,b5);
                    if(p1.GetAxisGroup()==0 && p1.CategoryType ==  AxisCategoryType.TimeScale)
                    {
                        b2=AxisRenderer.AddUnits(p1.BaseUnitScale,p1.MinorUnitScale,(int)a8,(int)b2,p1.GetChartArea().GetDateSystem());
                    }
                    else
                    {
                        b2+=a8;
                    }
                    if(p1.GetAxisGroup()==0 && p1.CategoryType ==  AxisCategoryType.TimeScale && b2 >a5)
                    {
                        break;
                    }
                }
            }
        }
        /// <summary>
        /// True only for Pie3D and Doughnut3D, which both public methods skip.
        /// </summary>
        private static bool IsSeries(ChartArea p0)
        {
            switch(p0.Type)
            {
                case ChartType2.Pie3D:
                case ChartType2.Doughnut3D:
                    return true;
            }
            return false;
        }
        /// <summary>
        /// True for the six types listed; LayoutSeries then uses slots / (series * depth) for the
        /// width-to-depth ratio instead of the gap-based formula.
        /// </summary>
        internal static bool IsDepthScaledType(ChartArea p0)
        {
            switch(p0.Type)
            {
                case ChartType2.Column3D:
                case ChartType2.ClusteredColumn3D:
                case ChartType2.ClusteredBar3D:
                case ChartType2.ClusteredCylinder3D:
                case ChartType2.Area3D:
                case ChartType2.ClusteredCone3D:
                    return true;
                default:
                    return false;
            }
        }
    }
}
