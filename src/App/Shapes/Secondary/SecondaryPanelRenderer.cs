/*
 * Draws a fixed outline shape from static geometry tables plus three adjustment values, passing
 * them to a ShapeRenderer as a ShapeProgram. The tables are built once in the static constructor
 * and shared by every instance, while adjustValues is the only per-instance state. Draw reads the
 * context's bounds and fills three slots from the stored adjustments, matched by ids 327, 328 and
 * 329 with defaults 13000, 19400 and 7200. It then creates the program, replaces a colorless fill
 * with white, sets rotation, renders to the canvas and finally calls DrawStyleText. When the
 * context has no adjustments, the slots from the constructor or from an earlier Draw are reused.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Adjustments;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using RenderTargets;
using ShapeDrawing;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace App.Shapes.Secondary {
    internal class SecondaryPanelRenderer : ShapeBase{
        private static readonly Point[] Anchors;
        private static readonly PointPair[] TextRects;
        /// <summary>
        /// Ordered slots for ids 327, 328 and 329. Draw replaces this array only when adjustments
        /// are present, so its contents carry over from one call to the next.
        /// </summary>
        private int[] adjustValues;
        private static readonly GeometryGuide[] Guides;
        private static readonly ushort[] Segments;
        private static readonly Point[] Vertices;
        internal SecondaryPanelRenderer(RenderContext context, float x, float y, ShapeStyle style)
          : base(context, x, y, style)
        {
            // Starts with the same three defaults Draw falls back to, so the first draw without
            // adjustments still has valid slots.
            this.adjustValues = new int[3]{13000,19400,7200};
        }

        internal override void Draw() {
            // The casts to int truncate, so a width of 99.6 becomes 99, and bounds and the
            // renderer both use the truncated values.
            int left = (int)this.RenderContext.GetLeft();
            int top = (int)this.RenderContext.GetTop();
            int width = (int)this.RenderContext.GetWidth();
            int height = (int)this.RenderContext.GetHeight();
            RectangleF bounds = new RectangleF(left, top, width, height);
            this.Canvas.GetSmoothingMode();
            this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            int first = 0;
            int second = 0;
            int third = 0;
            // The list is fetched through RenderContext.ShapeAdjustments.Values at each use, so
            // every read assumes the list stays the same throughout Draw. A count of zero skips
            // the block and leaves adjustValues untouched.
            if (this.RenderContext.ShapeAdjustments.Values.Count > 0) {
                switch (this.RenderContext.ShapeAdjustments.Values.Count) {
                  // Four or more adjustments are disregarded in favour of all three defaults.
                  default:
                    first = 13000;
                    second = 19400;
                    third = 7200;
                    break;
                  // One adjustment lands in the slot its id selects: 327 first, 328 second, and
                  // every other id third. For example, id 329 with value 9000 gives {13000, 19400,
                  // 9000}.
                  case 1:
                    if (((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetId() == 327) {
                      first = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                      second = 19400;
                      third = 7200;
                    } else if (((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetId() == 328) {
                      first = 13000;
                      second = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                      third = 7200;
                    } else {
                      first = 13000;
                      second = 19400;
                      third = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                    }
                    break;
                  // Two adjustments count only as 327 then 328, 327 then 329, or 328 then 329 in
                  // list order, and the missing id's slot gets its default; 328=18000 with
                  // 329=6000 gives {13000, 18000, 6000}.
                  case 2:
                    if (((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetId() == 328) {
                      first = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                      second = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetValue());
                      third = 7200;
                    } else if (((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetId() == 329) {
                      first = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                      second = 19400;
                      third = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetValue());
                    } else if (((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetId() == 329) {
                      first = 13000;
                      second = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                      third = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetValue());
                    }
                    break;
                  // With three adjustments the ids are not checked at all; values are taken by
                  // position, so the list order decides the slots.
                  case 3:
                    first = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[0]).GetValue());
                    second = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[1]).GetValue());
                    third = Convert.ToInt32(((ShapeAdjustment) this.RenderContext.ShapeAdjustments.Values[2]).GetValue());
                    break;
                }
                // Assigning a fresh array leaves any array held from an earlier call unchanged.
                this.adjustValues = new int[3]{first,second,third};
            }
            // A new program is created on every Draw so it reflects the current adjustValues; the
            // static arrays are the same objects on each call.
            ShapeProgram program = new ShapeProgram(
                SecondaryPanelRenderer.Vertices, SecondaryPanelRenderer.Segments,
                SecondaryPanelRenderer.Guides, this.adjustValues, SecondaryPanelRenderer.TextRects,
                21600, 21600, int.MinValue, int.MinValue, SecondaryPanelRenderer.Anchors);
            // When method_5 on GetFill reports true, method_3 is called with white before the renderer
            // reads method_2 from GetFill.
            if (this.RenderContext.GetFill().IsColorless())
                this.RenderContext.GetFill().SetFillColor(Color.White);
            // Stroke colour and width are taken from the context's line here, and position and
            // size are the truncated integers turned back into float.
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind)103, (float) left, (float) top, (float) width, (float) height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
            renderer.SetTransform(this.RenderContext.GetRotation());
            renderer.pgyvkqntG(this.Canvas, this.RenderContext, bounds);
            // Comes after pgyvkqntG, so the style text is drawn once the shape has been rendered.
            this.DrawStyleText();
        }

        /// <summary>
        /// Executes once before the type's first use, filling every static table that all instances
        /// later pass to ShapeProgram.
        /// </summary>
        static SecondaryPanelRenderer() {
            SecondaryPanelRenderer.Anchors = new Point[]
            {
        new Point(0, -2147483626),
        new Point(-2147483646, -2147483631),
        new Point(0, -2147483629),
        new Point(-2147483646, -2147483630),
        new Point(21600, -2147483633)
            };
            // The single PointPair supplied in the text-rectangle position of ShapeProgram.
            SecondaryPanelRenderer.TextRects = new PointPair[]
            {
        new PointPair(2900, -2147483628, 18700, -2147483627)
            };
            SecondaryPanelRenderer.Guides = new GeometryGuide[]
            {
        new GeometryGuide((ushort) 8192, (short) 327, (short) 0, (short) 0),
        new GeometryGuide((ushort) 8192, (short) 328, (short) 0, (short) 0),
        new GeometryGuide((ushort) 8192, (short) 329, (short) 0, (short) 0),
        new GeometryGuide((ushort) 32768, (short) 21600, (short) 0, (short) 328),
        new GeometryGuide((ushort) 8192, (short) 329, (short) 0, (short) 0),
        new GeometryGuide((ushort) 24576, (short) 327, (short) 1027, (short) 0),
        new GeometryGuide((ushort) 57344, (short) 328, (short) 328, (short) 1031),
        new GeometryGuide((ushort) 8192, (short) 327, (short) 21600, (short) 0),
        new GeometryGuide((ushort) 24576, (short) 1033, (short) 1030, (short) 0),
        new GeometryGuide((ushort) 8193, (short) 1029, (short) 1, (short) 2),
        new GeometryGuide((ushort) 40975, (short) 1028, (short) 21600, (short) 1033),
        new GeometryGuide((ushort) 24576, (short) 1034, (short) 1033, (short) 0),
        new GeometryGuide((ushort) 24591, (short) 1030, (short) 1029, (short) 21600),
        new GeometryGuide((ushort) 32768, (short) 21600, (short) 0, (short) 1036),
        new GeometryGuide((ushort) 24576, (short) 1029, (short) 1030, (short) 0),
        new GeometryGuide((ushort) 8193, (short) 1038, (short) 1, (short) 2),
        new GeometryGuide((ushort) 24576, (short) 1035, (short) 1030, (short) 0),
        new GeometryGuide((ushort) 40960, (short) 1035, (short) 0, (short) 1027),
        new GeometryGuide((ushort) 24576, (short) 1040, (short) 1027, (short) 0),
        new GeometryGuide((ushort) 24576, (short) 1039, (short) 1033, (short) 0),
        new GeometryGuide((ushort) 8193, (short) 327, (short) 2, (short) 7),
        new GeometryGuide((ushort) 40960, (short) 328, (short) 0, (short) 1044),
        new GeometryGuide((ushort) 8193, (short) 1030, (short) 1, (short) 2)
            };
            SecondaryPanelRenderer.Segments = new ushort[]
            {
        (ushort) 42244,
        (ushort) 1,
        (ushort) 41732,
        (ushort) 1,
        (ushort) 24576,
        (ushort) 32770,
        (ushort) 42244,
        (ushort) 4,
        (ushort) 41732,
        (ushort) 24576,
        (ushort) 32768
            };
            SecondaryPanelRenderer.Vertices = new Point[]
            {
        new Point(-21600, 0),
        new Point(21600, -2147483643),
        new Point(0, 0),
        new Point(21600, -2147483639),
        new Point(21600, -2147483640),
        new Point(-21600, -2147483642),
        new Point(21600, -2147483634),
        new Point(21600, -2147483640),
        new Point(0, -2147483642),
        new Point(0, 0),
        new Point(-21600, 0),
        new Point(21600, -2147483643),
        new Point(-2147483636, -2147483633),
        new Point(-2147483646, -2147483637),
        new Point(-2147483646, -2147483631),
        new Point(0, -2147483629),
        new Point(-2147483646, -2147483630),
        new Point(-2147483646, -2147483632),
        new Point(-21600, -2147483642),
        new Point(21600, -2147483634),
        new Point(-2147483646, -2147483632),
        new Point(-2147483636, -2147483633)
            };
        }
    }
}
