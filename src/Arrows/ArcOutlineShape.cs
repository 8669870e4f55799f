/*
 * Draws an arc-kind shape by feeding fixed path geometry and two adjust values into a generic
 * shape program and renderer. The static constructor builds the point, command, connection and
 * guide tables once, and all instances share them. Each DrawShape call reads the context's bounds
 * and picks the two adjust values from the context's adjustments by id. It then hands the program
 * to a ShapeRenderer along with the context's line, fill and transform.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
namespace Arrows {
    internal class ArcOutlineShape : EngineCore.ShapeBase {
        /// <summary>
        /// Coordinates in the 21600 by 21600 space that the program is built with, where 10800 is
        /// the midpoint.
        /// </summary>
        private static readonly Point[] pathPoints;
        private static readonly ushort[] pathCommands;
        private static readonly Point[] connectionPoints;
        private static readonly App.Geometry.Guides.GeometryGuide[] guides;
        /// <summary>
        /// Replaced on every DrawShape call, so the constructor values only hold until the first
        /// draw.
        /// </summary>
        private int[] adjustValues;
        internal ArcOutlineShape(RenderTargets.RenderContext context, float left, float top, Styling4.ShapeStyle style) : base(context, left, top, style) {
            adjustValues = new int[] {
                17694720,
                0
            };
        }
        internal override void DrawShape() {
            // Position and size are truncated to whole units, so a left of 12.7 becomes 12, and
            // the bounds are rebuilt from these integers.
            int left = (int)Context.GetLeft();
            int top = (int)Context.GetTop();
            int width = (int)Context.GetWidth();
            int height = (int)Context.GetHeight();
            RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
            Surface.BeginShape();
            Surface.SetSmoothingMode(SmoothingMode.AntiAlias);
            // Both stay 0 when the ids match none of the branches below, for example a single item
            // with id 329.
            int firstAdjust = 0;
            int secondAdjust = 0;
            var adjustments = Context.Adjustments.Items;
            switch (adjustments.Count) {
            // No items, or more than two, give the default pair of 17694720 and 0.
            default:
                firstAdjust = 17694720;
                secondAdjust = 0;
                break;
            // One item fills whichever value its id selects, and the other value takes its
            // default.
            case 1:
                if (((Adjustments.ShapeAdjustment)adjustments[0]).GetId() == 327) {
                    // Convert.ToInt32 rounds a fractional value to the nearest integer, with ties
                    // going to even, and throws if the value does not fit an int.
                    firstAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)adjustments[0]).GetValue());
                    secondAdjust = 0;
                } else if (((Adjustments.ShapeAdjustment)adjustments[0]).GetId() == 328) {
                    firstAdjust = 17694720;
                    secondAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)adjustments[0]).GetValue());
                }
                break;
            // Two items must appear in id order, so a pair of 328 then 327 matches nothing and
            // leaves both values 0.
            case 2:
                if (((Adjustments.ShapeAdjustment)adjustments[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)adjustments[1]).GetId() == 328) {
                    firstAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)adjustments[0]).GetValue());
                    secondAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)adjustments[1]).GetValue());
                } else if (((Adjustments.ShapeAdjustment)adjustments[0]).GetId() == 327 && ((Adjustments.ShapeAdjustment)adjustments[1]).GetId() == 329) {
                    firstAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)adjustments[0]).GetValue());
                    secondAdjust = 0;
                } else if (((Adjustments.ShapeAdjustment)adjustments[0]).GetId() == 328 && ((Adjustments.ShapeAdjustment)adjustments[1]).GetId() == 329) {
                    firstAdjust = 17694720;
                    secondAdjust = System.Convert.ToInt32(((Adjustments.ShapeAdjustment)adjustments[0]).GetValue());
                }
                break;
            }
            adjustValues = new int[] {
                firstAdjust,
                secondAdjust
            };
            // The two 21600 arguments give the program's coordinate space, which matches the
            // ranges used in the static tables.
            App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(pathPoints, pathCommands, guides, adjustValues, null, 21600, 21600, int.MinValue, int.MinValue, connectionPoints);
            ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind.Arc, left, top, width, height, Context.GetLine().GetColor(), Context.GetLine().GetWidth(), Context.GetFill().GetColor(), program);
            // Applied before Render so that the drawn shape reflects the context transform.
            renderer.SetTransform(Context.GetTransform());
            renderer.Render(Surface, Context, bounds);
        }
        /// <summary>
        /// Runs once, before the type is first used. The command and guide entries are opaque codes
        /// that pass unchanged into the program.
        /// </summary>
        static ArcOutlineShape() {
            pathPoints = new Point[] {
                new Point(0, 0),
                new Point(21600, 21600),
                new Point(int.MinValue, -2147483647),
                new Point(-2147483646, -2147483645),
                new Point(10800, 10800),
                new Point(int.MinValue, -2147483647),
                new Point(0, 0),
                new Point(21600, 21600),
                new Point(int.MinValue, -2147483647),
                new Point(-2147483646, -2147483645)
            };
            pathCommands = new ushort[] {
                42244,
                2,
                24576,
                32788,
                42244,
                32768
            };
            connectionPoints = new Point[] {
                new Point(int.MinValue, -2147483647),
                new Point(-2147483646, -2147483645),
                new Point(10800, 10800)
            };
            guides = new App.Geometry.Guides.GeometryGuide[] {
                new App.Geometry.Guides.GeometryGuide(16384, 10800, 1028, 0),
                new App.Geometry.Guides.GeometryGuide(16384, 10800, 1029, 0),
                new App.Geometry.Guides.GeometryGuide(16384, 10800, 1030, 0),
                new App.Geometry.Guides.GeometryGuide(16384, 10800, 1031, 0),
                new App.Geometry.Guides.GeometryGuide(16394, 10800, 327, 0),
                new App.Geometry.Guides.GeometryGuide(16393, 10800, 327, 0),
                new App.Geometry.Guides.GeometryGuide(16394, 10800, 328, 0),
                new App.Geometry.Guides.GeometryGuide(16393, 10800, 328, 0)
            };
        }
    }
}
