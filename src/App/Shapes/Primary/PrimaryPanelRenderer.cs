/*
 * Draws one fixed outline shape by combining constant geometry tables with three adjustment values
 * in a ShapeProgram and handing it to a ShapeRenderer. The static constructor builds the vertex,
 * segment, anchor, guide and text-rectangle tables once, and all instances share them; only
 * adjustValues belongs to an instance. Draw reads the context's bounds and merges any stored
 * adjustments into three slots keyed by ids 327, 328 and 329, with defaults 13000, 19400 and
 * 14400. It then builds the program, swaps a colorless fill for white, applies rotation, renders
 * to the canvas and calls DrawStyleText.
 */
using System;
using System.Collections;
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

namespace App.Shapes.Primary {
    internal class PrimaryPanelRenderer : ShapeBase{
        private static readonly Point[] Vertices;
        private static readonly ushort[] Segments;
        private static readonly Point[] Anchors;
        private static readonly GeometryGuide[] Guides;
        /// <summary>
        /// Three slots in fixed order, for ids 327, 328 and 329. The field lives between calls, so
        /// when a later Draw finds no adjustments it reuses whatever the constructor or the
        /// previous Draw stored.
        /// </summary>
        private int[] adjustValues;
        private static readonly PointPair[] TextRects;
        internal PrimaryPanelRenderer(RenderContext context, float x, float y, ShapeStyle style)
          : base(context, x, y, style)
        {
            // Seeds the slots with the same defaults Draw uses, so a context that never carries
            // adjustments still yields a full three-value array.
            this.adjustValues = new int[3]{13000,19400,14400};
        }

        internal override void Draw() {
            // Each cast to int drops any fraction, so a left of 12.8 becomes 12; bounds is then
            // built from these whole numbers even though it is a RectangleF.
            int left = (int)this.RenderContext.GetLeft();
            int top = (int)this.RenderContext.GetTop();
            int width = (int)this.RenderContext.GetWidth();
            int height = (int)this.RenderContext.GetHeight();
            RectangleF bounds = new RectangleF(left, top, width, height);
            this.Canvas.GetSmoothingMode();
            // Anti-aliasing is set on the canvas before the renderer draws anything, so the
            // outline it produces is smoothed.
            this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            int first = 0;
            int second = 0;
            int third = 0;
            ArrayList adjustments = this.RenderContext.ShapeAdjustments.Values;
            // With an empty list this whole block is skipped and adjustValues keeps its earlier
            // contents.
            if (adjustments.Count > 0) {
                switch (adjustments.Count) {
                  // Four or more adjustments are all ignored and every slot takes its default.
                  default:
                    first = 13000;
                    second = 19400;
                    third = 14400;
                    break;
                  // One adjustment is routed by its id: 327 goes to the first slot, 328 to the
                  // second, and any other id, not only 329, to the third. For example, id 328 with
                  // value 20000 gives {13000, 20000, 14400}.
                  case 1:
                    if (((ShapeAdjustment) adjustments[0]).GetId() == 327) {
                      first = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                      second = 19400;
                      third = 14400;
                    } else if (((ShapeAdjustment) adjustments[0]).GetId() == 328) {
                      first = 13000;
                      second = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                      third = 14400;
                    } else {
                      first = 13000;
                      second = 19400;
                      third = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                    }
                    break;
                  // A pair is recognised only as 327 then 328, 327 then 329, or 328 then 329, in
                  // that list order; the absent id's slot keeps its default, so 327=10000 and
                  // 329=5000 give {10000, 19400, 5000}.
                  case 2:
                    if (((ShapeAdjustment) adjustments[0]).GetId() == 327 && ((ShapeAdjustment) adjustments[1]).GetId() == 328) {
                      first = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                      second = Convert.ToInt32(((ShapeAdjustment) adjustments[1]).GetValue());
                      third = 14400;
                    } else if (((ShapeAdjustment) adjustments[0]).GetId() == 327 && ((ShapeAdjustment) adjustments[1]).GetId() == 329) {
                      first = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                      second = 19400;
                      third = Convert.ToInt32(((ShapeAdjustment) adjustments[1]).GetValue());
                    } else if (((ShapeAdjustment) adjustments[0]).GetId() == 328 && ((ShapeAdjustment) adjustments[1]).GetId() == 329) {
                      first = 13000;
                      second = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                      third = Convert.ToInt32(((ShapeAdjustment) adjustments[1]).GetValue());
                    }
                    break;
                  // Three adjustments are copied by position without checking ids, so the list
                  // must already be in 327, 328, 329 order.
                  case 3:
                    first = Convert.ToInt32(((ShapeAdjustment) adjustments[0]).GetValue());
                    second = Convert.ToInt32(((ShapeAdjustment) adjustments[1]).GetValue());
                    third = Convert.ToInt32(((ShapeAdjustment) adjustments[2]).GetValue());
                    break;
                }
                // A new array replaces the old one, so any earlier reference to the previous array
                // keeps its old values.
                this.adjustValues = new int[3]{first,second,third};
            }
            // Built anew on each Draw so it picks up the current adjustValues; the static tables
            // are the same array objects on every call.
            ShapeProgram program = new ShapeProgram(
                PrimaryPanelRenderer.Vertices, PrimaryPanelRenderer.Segments,
                PrimaryPanelRenderer.Guides, this.adjustValues, PrimaryPanelRenderer.TextRects,
                21600, 21600, int.MinValue, int.MinValue, PrimaryPanelRenderer.Anchors);
            // When method_5 on GetFill reports true, method_3 is called with white before the renderer
            // reads method_2 from GetFill.
            if (this.RenderContext.GetFill().IsColorless())
                this.RenderContext.GetFill().SetFillColor(Color.White);
            ShapeRenderer renderer = new ShapeRenderer((ShapeTypes.ShapeKind) 105, (float) left, (float) top, (float) width, (float) height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetFillColor(), program);
            // The rotation is set before pgyvkqntG runs, so it is already on the renderer when the
            // renderer receives the canvas, context and bounds.
            renderer.SetTransform(this.RenderContext.GetRotation());
            renderer.pgyvkqntG(this.Canvas, this.RenderContext, bounds);
            // Called only after pgyvkqntG returns, so the style text is drawn after the shape.
            this.DrawStyleText();
        }

        /// <summary>
        /// Runs once, before the type is first used, and fills every static table that Draw later
        /// passes to ShapeProgram.
        /// </summary>
        static PrimaryPanelRenderer() {
            PrimaryPanelRenderer.Vertices = new Point[]
            {
        new Point(0, 0),
        new Point(-2147483643, 43200),
        new Point(0, 21600),
        new Point(-2147483633, -2147483635),
        new Point(-2147483642, 0),
        new Point(-2147483634, 43200),
        new Point(-2147483633, -2147483635),
        new Point(-2147483642, 21600),
        new Point(0, 21600),
        new Point(0, 0),
        new Point(-2147483643, 43200),
        new Point(-2147483639, 0),
        new Point(-2147483637, -2147483646),
        new Point(-2147483631, -2147483646),
        new Point(-2147483629, 21600),
        new Point(-2147483630, -2147483646),
        new Point(-2147483632, -2147483646),
        new Point(-2147483642, 0),
        new Point(-2147483634, 43200),
        new Point(-2147483632, -2147483646),
        new Point(-2147483640, 0),
        new Point(-2147483639, 0)
            };
            PrimaryPanelRenderer.Segments = new ushort[]
            {
        (ushort) 42244,
        (ushort) 41732,
        (ushort) 1,
        (ushort) 24576,
        (ushort) 32770,
        (ushort) 42244,
        (ushort) 4,
        (ushort) 41732,
        (ushort) 1,
        (ushort) 24576,
        (ushort) 32768
            };
            PrimaryPanelRenderer.Anchors = new Point[]
            {
        new Point(-2147483633, 0),
        new Point(-2147483626, 21600),
        new Point(-2147483631, -2147483646),
        new Point(-2147483629, 21600),
        new Point(-2147483630, -2147483646)
            };
            PrimaryPanelRenderer.Guides = new GeometryGuide[]
            {
        new GeometryGuide((ushort) 8192, (short) 327, (short) 0, (short) 0),
        new GeometryGuide((ushort) 8192, (short) 328, (short) 0, (short) 0),
        new GeometryGuide((ushort) 8192, (short) 329, (short) 0, (short) 0),
        new GeometryGuide((ushort) 32768, (short) 21600, (short) 0, (short) 328),
        new GeometryGuide((ushort) 32768, (short) 21600, (short) 0, (short) 329),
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
            PrimaryPanelRenderer.TextRects = new PointPair[]
            {
        new PointPair(-2147483628, 2900, -2147483627, 18700)
            };
        }
    }
}
