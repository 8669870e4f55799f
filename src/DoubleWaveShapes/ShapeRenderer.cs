using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using RenderTargets;
using App.Geometry;
using App.Geometry.Guides;
using App.Geometry.Points;
using Adjustments;
using EngineCore;
using ShapeTypes;
using Styling4;

namespace DoubleWaveShapes
{
    class ShapeRenderer : ShapeBase  //doubleWave
    {
        static readonly Point[] pathPoints;
        static readonly ushort[] segments;
        static readonly GeometryGuide[] guides;
        int[] adjustValues;
        static readonly PointPair[] textRects;
        static readonly Point[] connectionPoints;

        #region 构造方法
        internal ShapeRenderer(RenderContext context, float x, float y, ShapeStyle style)
            : base(context, x, y, style)
        {
            this.adjustValues = new int[3] { 13000, 19400, 14400 };
        }
        #endregion

        internal override void Draw()
        {
            #region process
            int x = (int)this.RenderContext.GetX();
            int y = (int)this.RenderContext.GetY();
            int width = (int)this.RenderContext.GetWidth();
            int height = (int)this.RenderContext.GetHeight();
            RectangleF bounds = new RectangleF((float)x, (float)y, (float)width, (float)height);
            this.Canvas.BeginDraw();
            this.Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);

            int adj1 = 0;
            int adj2 = 0;
            int adj3 = 0;
            // Only a non-empty adjustment list replaces adjustValues; with none, the constructor
            // defaults 13000, 19400, 14400 stay in force.
            if (this.RenderContext.ShapeAdjustments.Items.Count > 0)
            {
                switch (this.RenderContext.ShapeAdjustments.Items.Count)
                {
                    case 1:
                        // A single adjustment is matched by id: 327 sets adj1, 328 sets adj2, and
                        // any other id is taken as adj3, so an unknown id still lands in the third
                        // slot.
                        if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327)
                        {
                            adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                            adj2 = 19400;
                            adj3 = 14400;
                        }
                        else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 328)
                        {
                            adj1 = 13000;
                            adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                            adj3 = 14400;
                        }
                        else
                        {
                            adj1 = 13000;
                            adj2 = 19400;
                            adj3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                        }
                        break;
                    case 2:
                        // Two adjustments must arrive in ascending id order; an unmatched pair
                        // leaves all three at zero, not at the defaults, and those zeros are then
                        // stored in adjustValues.
                        if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327
                            && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 328)
                        {
                            adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                            adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
                            adj3 = 14400;
                        }
                        else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 327
                              && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 329)
                        {
                            adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                            adj2 = 19400;
                            adj3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
                        }
                        else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetId() == 328
                              && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetId() == 329)
                        {
                            adj1 = 13000;
                            adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                            adj3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
                        }
                        break;
                    case 3:
                        // With three adjustments the ids are not checked, so the values are taken
                        // purely by position.
                        adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[0]).GetValue());
                        adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[1]).GetValue());
                        adj3 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Items[2]).GetValue());
                        break;
                    // Four or more adjustments fall back to the full set of defaults.
                    default:
                        adj1 = 13000;
                        adj2 = 19400;
                        adj3 = 14400;     //default offset
                        break;
                }
                // The array is replaced rather than edited in place, so the values from the latest
                // Draw call are the ones kept for the next one.
                this.adjustValues = new int[] { adj1, adj2, adj3 };
            }

            // The path, guides, text rectangle and connection points are written against a 21600
            // by 21600 grid; the renderer is given the adjustment values together with these
            // static tables.
            ShapeProgram program = new ShapeProgram(ShapeRenderer.pathPoints, ShapeRenderer.segments, ShapeRenderer.guides, this.adjustValues, ShapeRenderer.textRects, 21600, 21600, int.MinValue, int.MinValue, ShapeRenderer.connectionPoints);
            // Only a fill flagged as default is recoloured; the change is made on the fill held by
            // the render context, so it stays set after this call.
            if (this.RenderContext.GetFill().IsDefault()) this.RenderContext.GetFill().SetColor(Color.White);

            // Position and size were cut to whole units above, so the outline can sit slightly off
            // a fractional bounds rectangle.
            ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind._doubleWave, x, y, width, height, this.RenderContext.GetLine().GetColor(), this.RenderContext.GetLine().GetWidth(), this.RenderContext.GetFill().GetColor(), program);
            renderer.SetTransform(this.RenderContext.GetTransform());
            renderer.Render(this.Canvas, this.RenderContext, bounds);
            // BeginDraw was called on the canvas at the start; FinishDraw pairs with it and must
            // still run after rendering.
            base.FinishDraw();
            #endregion
        }

        /// <summary>
        /// The tables are shared by every instance and are built once, before first use.
        /// </summary>
        static ShapeRenderer()
        {
            // The guide, text rectangle and connection point entries are read together with these
            // path points; entry counts and order have to stay in step with segments and guides.
            ShapeRenderer.pathPoints = new Point[22]
            {
                new Point(0, 0),
                new Point(43200, -2147483643),
                new Point(21600, 0),
                new Point(-2147483635, -2147483633),
                new Point(0, -2147483642),
                new Point(43200, -2147483634),
                new Point(-2147483635, -2147483633),
                new Point(21600, -2147483642),
                new Point(21600, 0),
                new Point(0, 0),
                new Point(43200, -2147483643),
                new Point(0, -2147483639),
                new Point(-2147483646, -2147483637),
                new Point(-2147483646, -2147483631),
                new Point(21600, -2147483629),
                new Point(-2147483646, -2147483630),
                new Point(-2147483646, -2147483632),
                new Point(0, -2147483642),
                new Point(43200, -2147483634),
                new Point(-2147483646, -2147483632),
                new Point(0, -2147483640),
                new Point(0, -2147483639)
            };
            // Each entry is read against pathPoints in sequence, so inserting or removing a point
            // means changing these values too.
            ShapeRenderer.segments = new ushort[11]
            {
                41732,
                42244,
                1,
                24576,
                32770,
                41732,
                4,
                42244,
                1,
                24576,
                32768
            };
            // The first three guides read adjustment ids 327, 328 and 329, the same ids the Draw
            // switch matches, so the ids here and there have to agree. Other entries also refer to
            // earlier guides by index, so reordering this list changes the shape.
            ShapeRenderer.guides = new GeometryGuide[23]
            {
                new GeometryGuide(8192, 327, 0, 0),
                new GeometryGuide(8192, 328, 0, 0),
                new GeometryGuide(8192, 329, 0, 0),
                new GeometryGuide(32768, 21600, 0, 328),
                new GeometryGuide(32768, 21600, 0, 329),
                new GeometryGuide(24576, 327, 1027, 0),
                new GeometryGuide(57344, 328, 328, 1031),
                new GeometryGuide(8192, 327, 21600, 0),
                new GeometryGuide(24576, 1033, 1030, 0),
                new GeometryGuide(8193, 1029, 1, 2),
                new GeometryGuide(40975, 1028, 21600, 1033),
                new GeometryGuide(24576, 1034, 1033, 0),
                new GeometryGuide(24591, 1030, 1029, 21600),
                new GeometryGuide(32768, 21600, 0, 1036),
                new GeometryGuide(24576, 1029, 1030, 0),
                new GeometryGuide(8193, 1038, 1, 2),
                new GeometryGuide(24576, 1035, 1030, 0),
                new GeometryGuide(40960, 1035, 0, 1027),
                new GeometryGuide(24576, 1040, 1027, 0),
                new GeometryGuide(24576, 1039, 1033, 0),
                new GeometryGuide(8193, 327, 2, 7),
                new GeometryGuide(40960, 328, 0, 1044),
                new GeometryGuide(8193, 1030, 1, 2),
            };
            // The single text rectangle runs from 2900 to 18700 across the 21600-wide grid,
            // leaving 2900 units on each side.
            ShapeRenderer.textRects = new PointPair[1]
            {
                new PointPair(2900, -2147483628, 18700, -2147483627),
            };
            ShapeRenderer.connectionPoints = new Point[5]
            {
                new Point(0, -2147483633),
                new Point(-2147483646, -2147483630),
                new Point(21600, -2147483629),
                new Point(-2147483646, -2147483631),
                new Point(21600, -2147483626),
            };
        }
    }
}
