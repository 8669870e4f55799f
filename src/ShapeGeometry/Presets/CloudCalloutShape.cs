/*
 * Draws a cloud callout shape. Render reads the context's bounds and works out two adjustment
 * values from the shape's adjustment list. It then builds a ShapeProgram from static tables
 * (vertices, segment codes, guides, text rectangle, connection sites) on a 21600 by 21600 grid. A
 * ShapeRenderer draws that program onto Canvas with the context's line, fill and rotation, and the
 * base class draws the text last. The tables are filled once by the static constructor and shared
 * by every instance, while adjustValues belongs to each instance.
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
using Styling4;
using ConnectionSiteDirections;

namespace ShapeGeometry.Presets
{
    internal class CloudCalloutShape : ShapeBase
    {
        /// <summary>
        /// Shared by all instances and set once in the static constructor, like the other static
        /// tables.
        /// </summary>
        private static readonly Point[] vertices;

        private static readonly ushort[] segments;

        private static readonly Point[] connectionSites;

        private static readonly GeometryGuide[] guides;

        /// <summary>
        /// The two adjustment values passed to ShapeProgram; Render replaces them whenever the
        /// adjustment list is non-empty.
        /// </summary>
        private int[] adjustValues;

        private static readonly PointPair[] textRects;

        private static readonly Annotation[] connectionAngles;

        internal CloudCalloutShape(RenderContext context, float x, float y, ShapeStyle style) : base(context, x, y, style)
        {
            // Defaults used until Render sees an adjustment list.
            adjustValues = new int[]
            {
                15100,
                2100
            };
        }

        internal override void Render()
        {
            // Each bound is cut to an int before the drawing rectangle is built, so fractional
            // positions and sizes are dropped.
            int left = (int)RenderContext.GetLeft();
            int top = (int)RenderContext.GetTop();
            int width = (int)RenderContext.GetWidth();
            int height = (int)RenderContext.GetHeight();
            RectangleF rect = new RectangleF(left, top, width, height);

            Canvas.GetSmoothingMode();
            Canvas.SetSmoothingMode(SmoothingMode.AntiAlias);

            // If no branch below matches, both stay 0 and are stored as the adjustment values.
            int adj1 = 0;
            int adj2 = 0;
            // With no adjustments, adjustValues keeps its constructor defaults (15100, 2100). Any
            // non-empty list replaces both values.
            if (RenderContext.ShapeAdjustments.Values.Count > 0)
            {
                switch (RenderContext.ShapeAdjustments.Values.Count)
                {
                // Three or more entries ignore the list entirely and use the constructor's
                // defaults.
                default:
                    adj1 = 15100;
                    adj2 = 2100;
                    break;
                // A single entry's id picks which slot it fills, and the other slot keeps its
                // default. For example, one entry with id 328 and value 3000 gives {15100, 3000}.
                case 1:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327)
                    {
                        adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                        adj2 = 2100;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328)
                    {
                        adj1 = 15100;
                        adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                    }
                    break;
                // Pairs are matched by position, so ids given as 328 then 327 match no branch.
                // With 327 and 329 the second entry is ignored. With 328 and 329 the first entry
                // goes to adj2.
                case 2:
                    if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 328)
                    {
                        adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                        adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetValue());
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 327 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                    {
                        adj1 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                        adj2 = 2100;
                    }
                    else if (((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetId() == 328 && ((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[1]).GetId() == 329)
                    {
                        adj1 = 15100;
                        adj2 = Convert.ToInt32(((ShapeAdjustment)RenderContext.ShapeAdjustments.Values[0]).GetValue());
                    }
                    break;
                }
                // Kept on the instance, so a later Render with an empty list reuses these values
                // instead of going back to the defaults.
                adjustValues = new int[] { adj1, adj2 };
            }

            // Adds the per-instance adjustValues to the shared tables. The 21600 arguments set the
            // grid that the table coordinates are measured on.
            ShapeProgram gk12Path = new ShapeProgram(
                vertices, segments, guides, adjustValues, textRects,
                21600, 21600, int.MinValue, int.MinValue,
                connectionSites, connectionAngles);

            // A colorless fill is set to white on the context itself before its color is read for
            // the renderer, so the change lasts after this call.
            if (RenderContext.GetFill().IsColorless()) RenderContext.GetFill().SetFillColor(Color.White);

            // Line color, line width and fill color are read once here; later changes to the
            // context do not reach this renderer.
            ShapeRenderer gk12Custom = new ShapeRenderer(
                (ShapeTypes.ShapeKind)91, left, top, width, height,
                RenderContext.GetLine().GetColor(),
                RenderContext.GetLine().GetWidth(),
                RenderContext.GetFill().GetFillColor(),
                gk12Path);

            // Rotation must be set before the draw call below for it to take effect on this
            // drawing.
            gk12Custom.SetTransform(RenderContext.GetRotation());
            gk12Custom.pgyvkqntG(Canvas, RenderContext, rect);

            // Drawn after the shape so the text lies on top of it.
            base.DrawText();
        }

        /// <summary>
        /// Runs once, before any instance exists, filling the tables every instance shares.
        /// </summary>
        static CloudCalloutShape()
        {
            vertices = new Point[]
            {
                new Point(0, 21600),
                new Point(0, 12160),
                new Point(12427, -2147483647),
                new Point(int.MinValue, -2147483647),
                new Point(int.MinValue, 0),
                new Point(21600, 6079),
                new Point(int.MinValue, 12158),
                new Point(int.MinValue, -2147483646),
                new Point(12427, -2147483646),
                new Point(-2147483644, 12160),
                new Point(-2147483644, 21600)
            };
            segments = new ushort[]
            {
                1,
                43009,
                6,
                42753,
                1,
                24576,
                32768
            };
            // Four connection sites, matched in count by the four connectionAngles entries.
            connectionSites = new Point[]
            {
                new Point(int.MinValue, 0),
                new Point(int.MinValue, 12158),
                new Point(-2147483645, 21600),
                new Point(21600, 6079)
            };
            // Passed to ShapeProgram together with adjustValues.
            guides = new GeometryGuide[]
            {
                new GeometryGuide(8192, 327, 0, 0),
                new GeometryGuide(8192, 328, 0, 0),
                new GeometryGuide(32768, 12158, 0, 328),
                new GeometryGuide(32768, 6079, 0, 328),
                new GeometryGuide(8193, 1027, 2, 1),
                new GeometryGuide(32768, 21600, 0, 1030),
                new GeometryGuide(24576, 1032, 1031, 6079),
                new GeometryGuide(32768, 6079, 0, 328),
                new GeometryGuide(32768, 21600, 0, 327)
            };
            // One text rectangle, given as a pair of points.
            textRects = new PointPair[]
            {
                new PointPair(12427, -2147483647, -2147483643, -2147483646)
            };
            // One entry for each of the four connection sites, passed to ShapeProgram with them.
            connectionAngles = new Annotation[]
            {
                (Annotation)2,
                (Annotation)4,
                (Annotation)4,
                (Annotation)1
            };
        }
    }
}
