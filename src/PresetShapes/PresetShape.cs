/*
 * Paints a BorderCallout3 shape from fixed geometry tables and eight adjustable values. The
 * constructor seeds those values, and Paint replaces them with any that the render context
 * supplies, matched by the ids the Guides table uses. Paint then hands the tables and values to a
 * ShapeProgram. A ShapeRenderer draws that program over the context's bounds with its line, fill
 * and rotation, and the shape's text is drawn on top.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace PresetShapes
{
    internal class PresetShape : EngineCore.ShapeBase
    {
        private static readonly Point[] PathPoints = new Point[]
        {
            new Point(0, 0),
            new Point(21600, 0),
            new Point(21600, 21600),
            new Point(0, 21600),
            new Point(0, 0),
            new Point(int.MinValue, -2147483647),
            new Point(-2147483646, -2147483645),
            new Point(-2147483644, -2147483643),
            new Point(-2147483642, -2147483641)
        };

        private static readonly ushort[] PathSegments = new ushort[]
        {
            4,
            24576,
            32768,
            3,
            43520,
            32768
        };

        private static readonly Point[] ConnectionPoints = new Point[]
        {
            new Point(10800, 0),
            new Point(0, 10800),
            new Point(10800, 21600),
            new Point(21600, 10800),
            new Point(int.MinValue, -2147483647)
        };

        private static readonly App.Geometry.Guides.GeometryGuide[] Guides = new App.Geometry.Guides.GeometryGuide[]
        {
            new App.Geometry.Guides.GeometryGuide(8192, 327, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 328, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 329, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 330, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 331, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 332, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 333, 0, 0),
            new App.Geometry.Guides.GeometryGuide(8192, 334, 0, 0)
        };

        private static readonly App.Geometry.Points.PointPair[] TextRects = new App.Geometry.Points.PointPair[]
        {
            new App.Geometry.Points.PointPair(0, 0, 21600, 21600)
        };

        /// <summary>
        /// Eight values in the order of ids 327 to 334; they persist between Paint calls and go to
        /// ShapeProgram alongside Guides.
        /// </summary>
        private int[] adjustValues;

        internal PresetShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
        {
            // The same defaults as the fallback locals in Paint.
            this.adjustValues = new int[]
            {
                23400,
                24400,
                25200,
                21600,
                25200,
                4050,
                23400,
                4050
            };
        }

        internal override void Paint()
        {
            // The bounds are truncated to whole units before use.
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF bounds = new RectangleF((float)left, (float)top, (float)width, (float)height);
            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            ArrayList items = RenderContext.ShapeAdjustments.Values;
            // Fallbacks for any id missing from a non-empty adjustment list.
            int adjust1 = 23400;
            int adjust2 = 24400;
            int adjust3 = 25200;
            int adjust4 = 21600;
            int adjust5 = 25200;
            int adjust6 = 4050;
            int adjust7 = 23400;
            int adjust8 = 4050;
            // With no adjustments the field keeps its current values, which are the constructor
            // defaults unless an earlier Paint replaced them.
            if (RenderContext.ShapeAdjustments.Values.Count > 0)
            {
                foreach (Adjustments.ShapeAdjustment adjustment in items)
                {
                    // Each id is checked on its own, so an unknown id is ignored and a repeated id
                    // keeps its last value; Convert.ToInt32 throws if a value cannot be converted.
                    if (adjustment.GetId() == 327)
                    {
                        adjust1 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 328)
                    {
                        adjust2 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 329)
                    {
                        adjust3 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 330)
                    {
                        adjust4 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 331)
                    {
                        adjust5 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 332)
                    {
                        adjust6 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 333)
                    {
                        adjust7 = Convert.ToInt32(adjustment.GetValue());
                    }
                    if (adjustment.GetId() == 334)
                    {
                        adjust8 = Convert.ToInt32(adjustment.GetValue());
                    }
                }
                // Rebuilt whenever adjustments exist, so an id present in an earlier call but
                // missing now goes back to its default.
                this.adjustValues = new int[]
                {
                    adjust1,
                    adjust2,
                    adjust3,
                    adjust4,
                    adjust5,
                    adjust6,
                    adjust7,
                    adjust8
                };
            }
            // The guide ids line up with the adjustment ids read above, so adjustValues must stay
            // in that order.
            App.Geometry.ShapeProgram program = new App.Geometry.ShapeProgram(PathPoints, PathSegments,
            Guides, this.adjustValues, TextRects, 21600, 21600, int.MinValue, int.MinValue, ConnectionPoints);
            // A colourless fill is set to white on the context itself, so the change outlasts this
            // call and is the fill colour given to the renderer.
            if (RenderContext.GetFill().IsColorless())
            {
                RenderContext.GetFill().SetFillColor(Color.White);
            }
            ShapeDrawing.ShapeRenderer renderer = new ShapeDrawing.ShapeRenderer(ShapeTypes.ShapeKind.BorderCallout3, left, top, width, height, RenderContext.GetLine().GetColor(),
            RenderContext.GetLine().GetWidth(), RenderContext.GetFill().GetFillColor(), program);
            // The rotation must be set before pgyvkqntG draws onto the canvas within the bounds.
            renderer.SetTransform(RenderContext.GetRotation());
            renderer.pgyvkqntG(Canvas, RenderContext, bounds);
            // The text is drawn after the shape so it sits on top.
            base.DrawStyleText();
        }
    }
}
