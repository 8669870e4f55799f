using System.Drawing;
using System.Drawing.Drawing2D;
using Aspose.Cells.Drawing;
using Styling4;

namespace ShapeDrawing
{
    /// <summary>
    /// Draws a sheet shape through the geometry of its preset: the shape's drawing style is built
    /// from the shape in the box it is drawn in, and the geometry class of its preset draws it.
    /// A geometry that gives only its outline has the outline filled and lined with the style,
    /// then the style's text drawn in the box. Text boxes and rectangles of the drawing layer are
    /// rectangles, ovals ellipses.
    /// </summary>
    internal static class PresetShapeDrawer
    {
        /// <summary>
        /// Draws the shape in the box on the context; false where no geometry of the engine draws
        /// the shape's preset. A line is drawn centred on the outline, so the outline is drawn in
        /// by half the line's width: the line of every side stays in the box.
        /// </summary>
        internal static bool Draw(RenderTargets.RenderContext c, Shape shape, RectangleF box)
        {
            ShapeStyle s = new ShapeStyle(shape, box);
            if (!s.GetLine().IsNone())
            {
                box.Inflate(-s.GetLine().GetWidth() / 2f, -s.GetLine().GetWidth() / 2f);
                s = new ShapeStyle(shape, box);
            }
            float x = box.X;
            float y = box.Y;
            AutoShapeType type = shape.AutoShapeType;
            if (shape.MsoDrawingType == MsoDrawingType.TextBox || shape.MsoDrawingType == MsoDrawingType.Rectangle)
                type = AutoShapeType.Rectangle;
            else if (shape.MsoDrawingType == MsoDrawingType.Oval)
                type = AutoShapeType.Oval;
            EngineCore.ShapeBase g;
            GraphicsPath path;
            switch (type)
            {
                case AutoShapeType.Rectangle: g = new Shapes.PlainRectangle.PlainRectangleShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.RoundedRectangle: g = new App.Shapes.Rounded.RoundedRectShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Oval: g = new Shapes.Ellipse.EllipseShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Diamond: g = new DiamondShapes.DiamondShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.IsoscelesTriangle: g = new App.Shapes.Triangle.TriangleShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.RightTriangle: g = new Shapes.RightTriangle.TriangleShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Parallelogram: g = new Shapes.Parallelogram.ParallelogramShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Trapezoid: g = new App.Shapes.AdjustableTrapezoid.TrapezoidShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.Hexagon: g = new HexagonShapes.HexagonShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Octagon: g = new Shapes.Octagon.OctagonShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Cross: g = new App.Rendering.Outlines.NotchedOutlineElement(c, x, y, s); path = g.BuildOutline(box); break;
                case AutoShapeType.Star5: g = new Shapes.FivePointStar.FivePointStarShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.RightArrow: g = new Gauges.Shapes.OutlinePolygonShape(c, x, y, s); path = g.BuildOutline(box); break;
                case AutoShapeType.LeftArrow: g = new LeftArrows.LeftArrowShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.DownArrow: g = new Drawing.DownArrows.DownArrowShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.UpArrow: g = new VerticalBlockArrows.UpArrowShape(c, x, y, s); path = g.CreateShapePath(box); break;
                case AutoShapeType.LeftRightArrow: g = new LeftRightArrows.LeftRightArrowShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.UpDownArrow: g = new UpDownArrows.UpDownArrowShape(c, x, y, s); path = g.CreateOutline(box); break;
                case AutoShapeType.QuadArrow: g = new PlusArrowShapes.PlusArrowShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.LeftRightUpArrow: g = new LeftRightUpArrows.LeftRightUpArrowShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.LeftBracket: new LeftBrackets.LeftBracketShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.RightBracket: new Shapes.Transformed.MatrixRotatedShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.LeftBrace: new App.Shapes.Brace.BraceShape(c, x, y, s).DrawShape(); return true;
                case AutoShapeType.RightBrace: new Gauges.ArcSymbols.ArcSymbol(c, x, y, s).Paint(); return true;
                case AutoShapeType.LeftUpArrow: g = new LeftUpArrows.LeftUpArrowShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.BentUpArrow: g = new ShapeGeometry.BentUpArrows.BentUpArrowShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.BentArrow: g = new Shapes.BentArrow.BentArrowShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.UTurnArrow: g = new FrameShapes.UTurnArrowShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.NotchedRightArrow: g = new Shapes.NotchedRightArrow.NotchedRightArrowShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.CurvedConnector: new Rendering.Shapes.OutlineShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.BentConnector4: new Rendering.PathOverlay(c, x, y, s).Render(); return true;
                case AutoShapeType.LineCalloutWithBorder4: new PresetShapes.PresetShape(c, x, y, s).Paint(); return true;
                case AutoShapeType.LineCalloutWithBorderAndAccentBar2: g = new Symbols.Two.TwoStrokeSymbol(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.LineCalloutWithBorderAndAccentBar3: g = new Symbols.Three.ThreeStrokeSymbol(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.LineCalloutWithBorderAndAccentBar4: g = new Symbols.Four.FourStrokeSymbol(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.DownRibbon:
                    g = new DownRibbonRenderer(c, x, y, s);
                    using (Matrix turn = new Matrix())
                    {
                        // The ribbon is drawn turned by the rotation that it sets on its style.
                        turn.RotateAt(s.GetRotation(), new PointF(x + box.Width / 2f, y + box.Height / 2f));
                        c.MultiplyTransform(turn);
                    }
                    g.Render(); return true;
                case AutoShapeType.UpRibbon: new UpRibbonRenderer(c, x, y, s).Render(); return true;
                case AutoShapeType.Chevron: g = new ShapeGeometry.Arrows.ChevronShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.StripedRightArrow: new Gauges.Bars.ArcBarShape(c, x, y, s).Render(); return true;
                case AutoShapeType.HomePlate: g = new Shapes.HomePlate.PentagonShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.RegularPentagon: g = new Shapes.Pentagon.PentagonShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Heptagon: g = new Shapes.Badges.HeptagonShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Dodecagon: g = new Shapes.Dodecagon.DodecagonShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Cube: new App.Shapes.ShadedCubeShape(c, x, y, s).PaintFrame(); return true;
                case AutoShapeType.Bevel: new Shapes.Frames.BevelFrameShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.Can: new App.Shapes.Can.CanShape(c, x, y, s).Paint(); return true;
                case AutoShapeType.Donut: g = new Shapes.Donut.DonutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.NoSymbol: new ShapeRendering.NoSymbolShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.Heart: new App.Shapes.Heart.HeartShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.Explosion1: g = new Shapes.Explosion1.Explosion1Shape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Explosion2: g = new Shapes.Explosion2.Explosion2Shape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.LightningBolt: g = new App.Shapes.LightningBolt.LightningBoltShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Moon: new App.Shapes.Moon.MoonShape(c, x, y, s).DrawShape(); return true;
                case AutoShapeType.DoubleBracket: new Shapes.DoubleBracket.DoubleBracketShape(c, x, y, s).DrawBorder(); return true;
                case AutoShapeType.DoubleBrace: new Shapes.DoubleBrace.DoubleBraceShape(c, x, y, s).DrawBorder(); return true;
                case AutoShapeType.Sun: new Shapes.Sun.SunShape(c, x, y, s).Render(); return true;
                case AutoShapeType.SmileyFace: new Shapes.SmileyFace.SmileyFaceShape(c, x, y, s).Render(); return true;
                case AutoShapeType.Star4: g = new Shapes.FourPointStar.FourPointStarShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Star6: g = new Shapes.SixPointStar.SixPointStarShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Star7: g = new Drawing.Starbursts.Seven.SevenPointStar(c, x, y, s); path = g.BuildStarPath(box); break;
                case AutoShapeType.Star8: g = new Drawing.Starbursts.Eight.EightPointStar(c, x, y, s); path = g.BuildStarPath(box); break;
                case AutoShapeType.Star10: g = new Drawing.Starbursts.Ten.TenPointStar(c, x, y, s); path = g.BuildStarPath(box); break;
                case AutoShapeType.Star12: g = new Drawing.Starbursts.Twelve.TwelvePointStar(c, x, y, s); path = g.BuildStarPath(box); break;
                case AutoShapeType.RoundDiagonalCornerRectangle: g = new CornerShapes.RoundedCornerShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.SnipDiagonalCornerRectangle: g = new DiagonalSnipCorners.SnipCornerShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Star16: g = new Drawing.Starbursts.Sixteen.SixteenPointStar(c, x, y, s); path = g.BuildStarPath(box); break;
                case AutoShapeType.Star24: g = new Drawing.Starbursts.TwentyFour.TwentyFourPointStar(c, x, y, s); path = g.BuildStarPath(box); break;
                case AutoShapeType.Star32: g = new Wedge32Shapes.Wedge32Shape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Wave: g = new WaveRenderer(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.DoubleWave: g = new DoubleWaveRenderer(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FoldedCorner: new App.Shapes.FoldedCorner.FoldedCornerShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.Frame: g = new Shapes.Frame.FrameShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.HalfFrame: g = new Shapes.Corners.CornerBracketShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.L_Shape: g = new OneSnipCorner.CornerCutShape(c, x, y, s); path = g.GetOutlinePath(box); break;
                case AutoShapeType.DiagonalStripe: g = new App.Shapes.DiagonalStripe.DiagonalStripeShape(c, x, y, s); path = g.BuildCornerPath(box); break;
                case AutoShapeType.Arc: new Shapes.Arcs.PieArcShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.Plaque: g = new Shapes.Plaque.PlaqueShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Pie: g = new Gauges.PieShapes.PieSegment(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.Chord: g = new Shapes.Chord.ChordShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.Cloud: g = new Shapes.Cloud.CloudShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.BlockArc: new BlockArcs.BlockArcShape(c, x, y, s).DrawShape(); return true;
                case AutoShapeType.CircularArrow: new CircularArrows.CircularArrowShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.CurvedUpArrow: new App.CurvedUpArrows.CurvedUpArrowShape(c, x, y, s).PaintSeries(); return true;
                case AutoShapeType.CurvedDownArrow: new CurvedDownArrows.CurvedDownArrowShape(c, x, y, s).Render(); return true;
                case AutoShapeType.CloudCallout: new Overlay.GaugePainter(c, x, y, s).Paint(); return true;
                case AutoShapeType.VerticalScroll: new BannerFrameShapes.FrameShape(c, x, y, s).PaintFills(); return true;
                case AutoShapeType.OvalCallout: new ShapeRendering.OvalCallout.OvalCalloutShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.RectangularCallout: g = new ShapeGeometry.RectangularCalloutShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.RoundedRectangularCallout: g = new App.Shapes.Callouts.WedgeCalloutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.LeftArrowCallout: g = new LeftArrowCallouts.LeftArrowCalloutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.RightArrowCallout: g = new RightArrowCallouts.RightArrowCalloutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.UpArrowCallout: g = new VerticalArrowCallouts.UpArrowCalloutShape(c, x, y, s); path = g.CreateShapePath(box); break;
                case AutoShapeType.DownArrowCallout: g = new DownArrowCallouts.DownArrowCalloutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.LeftRightArrowCallout: g = new LeftRightArrowCallouts.LeftRightArrowCalloutShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.UpDownArrowCallout: g = new UpDownArrowCallouts.UpDownArrowCalloutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.QuadArrowCallout: g = new Shapes.QuadArrowCallout.QuadArrowCalloutShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.MathPlus: g = new PlusSignShapes.PlusSignShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.MathMinus: g = new SingleBarShapes.SingleBarShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.MathMultiply: g = new MultiplySigns.MultiplySignShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.MathDivide: new DivideSigns.DivideSignShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.MathEqual: g = new DoubleBarShapes.DoubleBarShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.MathNotEqual: g = new NotEqualSigns.NotEqualSignShape(c, x, y, s); path = g.CreateShapePath(box); break;
                case AutoShapeType.FlowChartProcess: g = new App.Shapes.FlowchartProcess.ProcessShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartAlternateProcess: g = new Shapes.RoundedSquare.RoundedSquareShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartDecision: g = new Shapes.Diamond.DiamondShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartData: g = new App.Shapes.FlowchartData.FlowchartDataShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.FlowChartPredefinedProcess: new DividedRectangles.DividedRectangleRenderer(c, x, y, s).DrawContent(); return true;
                case AutoShapeType.FlowChartInternalStorage: new App.Shapes.FlowchartInternalStorage.InternalStorageShape(c, x, y, s).Paint(); return true;
                case AutoShapeType.FlowChartDocument: g = new App.Shapes.WaveDocument.WaveDocumentShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.FlowChartMultidocument: new MultidocumentRenderers.MultidocumentRenderer(c, x, y, s).DrawContent(); return true;
                case AutoShapeType.FlowChartTerminator: g = new Shapes.Stadium.StadiumShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartDisplay: g = new Shapes.Bulge.BulgeShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartManualInput: g = new App.Shapes.FlowchartManualInput.ManualInputShape(c, x, y, s); path = g.BuildPath(box); break;
                case AutoShapeType.FlowChartManualOperation: g = new ManualOperationShapes.TrapezoidShape(c, x, y, s); path = g.BuildOutline(box); break;
                case AutoShapeType.FlowChartConnector: g = new Shapes.FlowchartConnector.EllipseShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartOffpageConnector: g = new App.Shapes.Notched.NotchedShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartCard: g = new Shapes.FlowchartCard.CutCornerPentagonShape(c, x, y, s); path = g.CreateOutline(box); break;
                case AutoShapeType.FlowChartPunchedTape: g = new Shapes.PunchedTape.PunchedTapeShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartSummingJunction: new CrossedBoxShapes.CrossedBoxShape(c, x, y, s).Draw(); return true;
                case AutoShapeType.FlowChartOr: new EllipseShapes.EllipseShape(c, x, y, s).DrawContent(); return true;
                case AutoShapeType.FlowChartCollate: g = new Shapes.FlowchartCollate.CollateShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartSort: g = new Shapes.FlowchartSort.DiamondShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartExtract: g = new Shapes.Triangle.TriangleShape(c, x, y, s); path = g.BuildTrianglePath(box); break;
                case AutoShapeType.FlowChartMerge: g = new TriangleShapes.TriangleShape(c, x, y, s); path = g.BuildOutline(box); break;
                case AutoShapeType.FlowChartStoredData: g = new App.Shapes.Tab.TabShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartMagneticDisk: new Shapes.VerticalCylinder.VerticalCylinderShape(c, x, y, s).DrawBody(); return true;
                case AutoShapeType.FlowChartDirectAccessStorage: new Shapes.HorizontalCylinder.HorizontalCylinderShape(c, x, y, s).DrawBody(); return true;
                case AutoShapeType.FlowChartDelay: g = new Shapes.Tab.TabShape(c, x, y, s); path = g.CreatePath(box); break;
                case AutoShapeType.FlowChartSequentialAccessStorage: g = new Shapes.SequentialAccessStorage.SequentialAccessStorageShape(c, x, y, s); path = g.CreatePath(box); break;
                default: return false;
            }
            if (path != null)
            {
                if (!s.GetFill().IsNone())
                    c.FillPath(ChartGraphics.GraphicsHelper.CreatePathBrush(s.GetFill(), path), path);
                if (!s.GetLine().IsNone())
                    c.DrawPath(ChartGraphics.GraphicsHelper.CreateDashedPen(s.GetLine()), path);
            }
            g.CompleteRender();
            return true;
        }
    }
}
