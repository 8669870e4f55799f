using System.Drawing;
using System.Drawing.Drawing2D;
namespace BlockArcs {
    /// <summary>
    /// Block arc shape drawn from a fixed path program, with a start angle adjustment and a
    /// thickness adjustment.
    /// </summary>
    internal class BlockArcShape : EngineCore.ShapeBase {
        private static readonly Point[] pathPoints;
        private static readonly ushort[] pathCommands;
        private static readonly Point[] connectionPoints;
        private static readonly App.Geometry.Guides.GeometryGuide[] guides;
        /// <summary>
        /// Default adjustments 11796480 and 5400; these stay in use while the context has no
        /// adjustments.
        /// </summary>
        private int[] adjustValues;
        internal BlockArcShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style) {
            adjustValues = new int[] {
                11796480,
                5400
            };
        }
        internal override void DrawShape() {
            int left = (int)Context.GetLeft();
            int top = (int)Context.GetTop();
            int width = (int)Context.GetWidth();
            int height = (int)Context.GetHeight();
            RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
            Surface.BeginShape();
            Surface.SetSmoothingMode(SmoothingMode.AntiAlias);
            int firstAdjust = 0;
            int secondAdjust = 0;
            // With no adjustments the array is left as it is, so values stored on an earlier draw
            // stay in effect.
            if (Context.Adjustments.Items.Count > 0) {
                switch (Context.Adjustments.Items.Count) {
                default:
                    firstAdjust = 11796480;
                    secondAdjust = 5400;
                    break;
                case 1:
                    if (((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetId() == 327) {
                        firstAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetValue());
                        secondAdjust = 5400;
                    } else if (((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetId() == 328) {
                        firstAdjust = 11796480;
                        secondAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetValue());
                    }
                    break;
                case 2:
                    // Only the id pairs 327/328, 327/329 and 328/329 are read; any other pair
                    // gives 0 and 0.
                    if (((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)Context.Adjustments.Items[1]).GetId() == 328) {
                        firstAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetValue());
                        secondAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)Context.Adjustments.Items[1]).GetValue());
                    } else if (((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)Context.Adjustments.Items[1]).GetId() == 329) {
                        firstAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetValue());
                        secondAdjust = 5400;
                    } else if (((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetId() == 328 && ((Adjustments.ShapeAdjustment)Context.Adjustments.Items[1]).GetId() == 329) {
                        firstAdjust = 11796480;
                        secondAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)Context.Adjustments.Items[0]).GetValue());
                    }
                    break;
                }
                adjustValues = new int[] {
                    firstAdjust,
                    secondAdjust
                };
            }
            App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(pathPoints, pathCommands, guides, adjustValues, null, 21600, 21600, int.MinValue, int.MinValue, connectionPoints);
            // A fill with no colour is set to white on the shared context, so later readers of
            // that fill see white as well.
            if (Context.GetFill().HasNoColor()) Context.GetFill().SetColor(Color.White);
            // Drawn as a block arc, with line colour, line width and fill colour read straight
            // from the context.
            ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind.BlockArc, left, top, width, height, Context.GetLine().GetColor(), Context.GetLine().GetWidth(), Context.GetFill().GetColor(), program);
            renderer.SetTransform(Context.GetTransform());
            renderer.Render(Surface, Context, bounds);
        }
        static BlockArcShape() {
            pathPoints = new Point[] {
                new Point(0, 0),
                new Point(21600, 21600),
                new Point(-2147483644, -2147483645),
                new Point(-2147483646, -2147483645),
                new Point(-2147483643, -2147483643),
                new Point(-2147483642, -2147483642),
                new Point(-2147483646, -2147483645),
                new Point(-2147483644, -2147483645),
                new Point(0, 0),
                new Point(21600, 21600)
            };
            pathCommands = new ushort[] {
                41988,
                42244,
                24576,
                32768
            };
            connectionPoints = new Point[] {
                new Point(10800, -2147483633),
                new Point(-2147483636, -2147483635),
                new Point(10800, -2147483632),
                new Point(-2147483634, -2147483635)
            };
            // Guides refer to one another by number from 1024 upward and to the adjustments as 327
            // and 328; a guide may only use ones listed before it.
            guides = new App.Geometry.Guides.GeometryGuide[] {
                new App.Geometry.Guides.GeometryGuide(16394, 10800, 327, 0),
                new App.Geometry.Guides.GeometryGuide(16393, 10800, 327, 0),
                new App.Geometry.Guides.GeometryGuide(8192, 1024, 10800, 0),
                new App.Geometry.Guides.GeometryGuide(8192, 1025, 10800, 0),
                new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 1026),
                new App.Geometry.Guides.GeometryGuide(32768, 10800, 0, 328),
                new App.Geometry.Guides.GeometryGuide(16384, 10800, 328, 0),
                new App.Geometry.Guides.GeometryGuide(24586, 1029, 327, 0),
                new App.Geometry.Guides.GeometryGuide(24585, 1029, 327, 0),
                new App.Geometry.Guides.GeometryGuide(24586, 1035, 327, 0),
                new App.Geometry.Guides.GeometryGuide(24585, 1035, 327, 0),
                new App.Geometry.Guides.GeometryGuide(16386, 10800, 328, 0),
                new App.Geometry.Guides.GeometryGuide(8192, 1033, 10800, 0),
                new App.Geometry.Guides.GeometryGuide(8192, 1034, 10800, 0),
                new App.Geometry.Guides.GeometryGuide(32768, 21600, 0, 1036),
                new App.Geometry.Guides.GeometryGuide(8198, 1024, 21600, 0),
                new App.Geometry.Guides.GeometryGuide(57350, 1024, 1030, 1029)
            };
        }
    }
}
