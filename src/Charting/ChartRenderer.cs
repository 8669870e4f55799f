/*
 * Draws a shape made of three built paths onto the shared graphics canvas, unless a
 * FeatureFlags.iew check returns true first. Draw reads up to three adjustment values from the
 * shape context and fills in defaults for any that are missing. It packs them with fixed template,
 * placement, bounds and path tables into a PathBuilder. The builder turns those tables into
 * GraphicsPath objects laid out in the shape's rectangle, and each path is then filled or stroked
 * according to its PathProgram entry. Smoothing is switched to anti-aliasing for the drawing and
 * restored after the shape's text is drawn.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using Styling4;
using NamedValues;
using ItemTemplates;
using Placements;
using Bounds;
using PathOutline;
using Coordinates;
using Glyphs;
using PathCommands;
using PathFillModes;
using j483CcucB0cdNM0uXjs;
using Annotations.Rendering;
using PathPointType = PathCommands.PathPointType;

namespace Charting
{
	/// <summary>
	/// A ShapeBase whose Draw override rebuilds all its tables on every call; it keeps no fields of
	/// its own, so each draw is independent of the last.
	/// </summary>
	internal class ChartRenderer : ShapeBase
	{
        /// <summary>
        /// Hands the context, the two floats and the style unchanged to ShapeBase, then calls
        /// Runtime3.Bootstrap.Initialize on every construction, not once per type.
        /// </summary>
        internal ChartRenderer(RenderTargets.RenderContext a, float b, float c, ShapeStyle e) : base(a, b, c, e)
        {
            Runtime3.Bootstrap.Initialize();
        }

        internal override void Draw()
        {
            // When this check returns true, Draw returns before touching the canvas, so the
            // smoothing mode is left alone and no text is drawn.
            if (Resources2.FeatureFlags.iew(12560))
            {
                return;
            }
            // Zero here is only a starting value; every branch below assigns all three adjustments
            // before they are used.
            long adjustment1 = 0L;
            long adjustment2 = 0L;
            long adjustment3 = 0L;
            if (ShapeContext.AdjustmentValues != null)
            {
                // A list too short to hold [1] or [2] takes the defaults for the values it lacks;
                // an empty list takes them all.
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Convert.ToInt64 rounds a double or decimal entry to the nearest whole
                    // number, with halves going to the even one, and throws if the entry cannot be
                    // converted. For example, a list holding just 30000 yields 30000, 50000 and
                    // 25000.
                    adjustment1 = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                    adjustment2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 50000L;
                    adjustment3 = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[2]) : 25000L;
                }
                else
                {
                    adjustment1 = 25000L;
                    adjustment2 = 50000L;
                    adjustment3 = 25000L;
                }
            }
            else
            {
                // A null list and an empty list give the same 25000, 50000, 25000 triple.
                adjustment1 = 25000L;
                adjustment2 = 50000L;
                adjustment3 = 25000L;
            }
            // Each adjustment is paired with a name returned by IUuZohKNx for a fixed number.
            // These three values are the only inputs from the shape context that reach the
            // builder's tables.
            NamedParameter[] parameters = new NamedParameter[]
            {
                new NamedParameter(Resources2.FeatureFlags.IUuZohKNx(263538), adjustment1),
                new NamedParameter(Resources2.FeatureFlags.IUuZohKNx(263550), adjustment2),
                new NamedParameter(Resources2.FeatureFlags.IUuZohKNx(263562), adjustment3)
            };
            // Each template pairs a name from IUuZohKNx with a RuleKind, three long operands and a
            // final flag, which only the last four entries set to true. The table is fixed: small
            // literals such as 100000, 4 and 2 sit beside large signed values, and none of it
            // depends on the shape context.
            ItemTemplate[] templates = new ItemTemplate[]
            {
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263574), RuleKind.MultiplyDivide, 50000L, -27273042329603L, -27273042329604L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263592), RuleKind.Pin, 0L, 27273042316902L, -27273042329612L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263600), RuleKind.Pin, 0L, 27273042316901L, -27273042329613L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263608), RuleKind.MultiplyDivide, -27273042329604L, -27273042329614L, 100000L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263616), RuleKind.MultiplyDivide, -27273042329604L, -27273042329613L, 100000L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263624), RuleKind.AddDivide, -27273042329615L, -27273042329616L, 4L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263632), RuleKind.AddSubtract, -27273042329653L, 0L, -27273042329617L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263640), RuleKind.MultiplyDivide, -27273042329618L, 2L, 1L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263648), RuleKind.MultiplyDivide, -27273042329619L, -27273042329619L, 1L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263656), RuleKind.MultiplyDivide, -27273042329615L, -27273042329615L, 1L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263664), RuleKind.AddSubtract, -27273042329620L, 0L, -27273042329621L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263674), RuleKind.Sqrt, -27273042329622L, 0L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263684), RuleKind.MultiplyDivide, -27273042329623L, -27273042329602L, -27273042329619L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263694), RuleKind.MultiplyDivide, 100000L, -27273042329624L, -27273042329604L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263712), RuleKind.Pin, 0L, 27273042316903L, -27273042329625L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263720), RuleKind.MultiplyDivide, -27273042329604L, -27273042329626L, 100000L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263728), RuleKind.AddSubtract, -27273042329618L, -27273042329615L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263736), RuleKind.MultiplyDivide, -27273042329602L, -27273042329602L, 1L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263744), RuleKind.MultiplyDivide, -27273042329627L, -27273042329627L, 1L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263752), RuleKind.AddSubtract, -27273042329629L, 0L, -27273042329630L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263760), RuleKind.Sqrt, -27273042329631L, 0L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263768), RuleKind.MultiplyDivide, -27273042329632L, -27273042329618L, -27273042329602L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263776), RuleKind.AddSubtract, -27273042329618L, -27273042329633L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263784), RuleKind.AddSubtract, -27273042329628L, -27273042329633L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263792), RuleKind.AddSubtract, -27273042329616L, 0L, -27273042329615L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263800), RuleKind.MultiplyDivide, -27273042329636L, 1L, 2L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263808), RuleKind.AddSubtract, -27273042329634L, 0L, -27273042329637L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263816), RuleKind.AddSubtract, -27273042329635L, -27273042329637L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263824), RuleKind.MultiplyDivide, -27273042329616L, 1L, 2L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263834), RuleKind.AddSubtract, -27273042329611L, 0L, -27273042329640L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263842), RuleKind.AddSubtract, -27273042329610L, 0L, -27273042329627L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263850), RuleKind.ArcTan2, -27273042329627L, -27273042329633L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263864), RuleKind.AddSubtract, -27273042329654L, 0L, -27273042329643L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263878), RuleKind.AddSubtract, 0L, 0L, -27273042329643L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263894), RuleKind.AddSubtract, -27273042329610L, 0L, -27273042329624L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263902), RuleKind.AddDivide, -27273042329618L, -27273042329628L, 2L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263910), RuleKind.MultiplyDivide, -27273042329615L, 1L, 2L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263920), RuleKind.ArcTan2, -27273042329624L, -27273042329648L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263934), RuleKind.AddSubtract, -27273042329649L, 0L, -27273042329655L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263950), RuleKind.AddSubtract, -27273042329655L, -27273042329649L, 0L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263966), RuleKind.AddSubtract, -27273042329654L, 0L, -27273042329649L, false),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263982), RuleKind.MultiplyDivide, -27273042329603L, 1L, 2L, true),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263992), RuleKind.MultiplyDivide, -27273042329601L, 1L, 2L, true),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(264002), RuleKind.MultiplyDivide, -27273042329601L, 1L, 4L, true),
                new ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(264012), RuleKind.MultiplyDivide, -27273042329601L, 3L, 4L, true)
            };
            // Five weighted points, each built from three longs; in the last three the third value
            // is 0.
            WeightedPoint[] placements = new WeightedPoint[]
            {
                new WeightedPoint(-27273042329608L, -27273042329647L, -27273042329654L),
                new WeightedPoint(-27273042329642L, -27273042329639L, -27273042329655L),
                new WeightedPoint(-27273042329610L, -27273042329641L, 0L),
                new WeightedPoint(-27273042329642L, -27273042329638L, 0L),
                new WeightedPoint(-27273042329610L, -27273042329648L, 0L)
            };
            // Every record passes false first. In the first two records the second, third and
            // fourth arguments are long.MaxValue, and in the third record the fifth, sixth and
            // seventh are.
            BoundsRecord[] boundsRecords = new BoundsRecord[]
            {
                new BoundsRecord(false, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316901L, 0L, -27273042329613L, -27273042329642L, -27273042329634L),
                new BoundsRecord(false, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316902L, 0L, -27273042329612L, -27273042329610L, -27273042329638L),
                new BoundsRecord(false, 27273042316903L, 0L, -27273042329625L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329642L, -27273042329611L)
            };
            // The draw loop pairs built path i with paths[i], so each entry's fill kind and stroke
            // flag govern the GraphicsPath at the same index.
            PathProgram[] paths = new PathProgram[3];
            // Each value array's length equals two for each MoveTo or LineTo plus four for each
            // ArcTo, with Close adding none: here 2 + 4 + 4×2 + 4 = 18. Fill kind Normal with a
            // false stroke flag means the loop fills this path and never strokes it.
            paths[0] = new PathProgram(new PathPointType[]
            {
                PathPointType.MoveTo,
                PathPointType.ArcTo,
                PathPointType.LineTo,
                PathPointType.LineTo,
                PathPointType.LineTo,
                PathPointType.LineTo,
                PathPointType.ArcTo,
                PathPointType.Close
            }, new long[]
            {
                -27273042329608L,
                -27273042329618L,
                -27273042329602L,
                -27273042329618L,
                -27273042329654L,
                -27273042329645L,
                -27273042329642L,
                -27273042329638L,
                -27273042329610L,
                -27273042329641L,
                -27273042329642L,
                -27273042329639L,
                -27273042329642L,
                -27273042329635L,
                -27273042329602L,
                -27273042329618L,
                -27273042329644L,
                -27273042329643L
            }, 0L, 0L, PathFillKind.Normal, false, false);
            // Two arcs follow the move, giving 2 + 4 + 4 = 10 values. Its fill kind DarkenLess is
            // not None, so it is filled, and its false stroke flag keeps it from being stroked.
            paths[1] = new PathProgram(new PathPointType[]
            {
                PathPointType.MoveTo,
                PathPointType.ArcTo,
                PathPointType.ArcTo,
                PathPointType.Close
            }, new long[]
            {
                -27273042329610L,
                -27273042329615L,
                -27273042329602L,
                -27273042329618L,
                -27273042329656L,
                -27273042329650L,
                -27273042329602L,
                -27273042329618L,
                -27273042329652L,
                -27273042329651L
            }, 0L, 0L, PathFillKind.DarkenLess, false, false);
            // The first seven commands and eighteen values repeat paths[0] exactly, and the final
            // LineTo and ArcTo reuse the point and first arc values of paths[1], for 30 values in
            // all. With no Close, fill kind None and the stroke flag true, this path is only
            // stroked, and it is drawn after the two filled paths.
            paths[2] = new PathProgram(new PathPointType[]
            {
                PathPointType.MoveTo,
                PathPointType.ArcTo,
                PathPointType.LineTo,
                PathPointType.LineTo,
                PathPointType.LineTo,
                PathPointType.LineTo,
                PathPointType.ArcTo,
                PathPointType.LineTo,
                PathPointType.ArcTo,
                PathPointType.LineTo,
                PathPointType.ArcTo
            }, new long[]
            {
                -27273042329608L,
                -27273042329618L,
                -27273042329602L,
                -27273042329618L,
                -27273042329654L,
                -27273042329645L,
                -27273042329642L,
                -27273042329638L,
                -27273042329610L,
                -27273042329641L,
                -27273042329642L,
                -27273042329639L,
                -27273042329642L,
                -27273042329635L,
                -27273042329602L,
                -27273042329618L,
                -27273042329644L,
                -27273042329643L,
                -27273042329608L,
                -27273042329618L,
                -27273042329602L,
                -27273042329618L,
                -27273042329654L,
                -27273042329655L,
                -27273042329610L,
                -27273042329615L,
                -27273042329602L,
                -27273042329618L,
                -27273042329656L,
                -27273042329650L
            }, 0L, 0L, PathFillKind.None, true, false);
            // The builder receives every table at once. Nothing in this method alters them
            // afterwards, and the rest of Draw uses the builder only through SetSource and
            // BuildPaths.
            PathBuilder builder = new PathBuilder(parameters, templates, placements, boundsRecords, paths, new LongPoint(-27273042329608L, -27273042329609L), new LongPoint(-27273042329610L, -27273042329611L));
            // This setting is applied before BuildPaths, the only call here that produces
            // geometry.
            builder.SetSource(PathStyle.RenderMode.Always);
            float x = Left;
            float y = Top;
            // Position comes from the shape's Left and Top, while size comes from the context
            // bounds. For a shape at (10, 20) with bounds of 100 by 50, the rectangle spans x 10
            // to 110 and y 20 to 70.
            RectangleF rectangleF = new RectangleF(x, y, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
            // The caller's smoothing mode is saved so it can be put back after the text is drawn,
            // which keeps anti-aliasing from carrying into later drawing on the same canvas.
            SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            // One pen is made from the line format and shared by every stroked path.
            Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // Geometry is laid out to the rectangle's own position and size, with the adjustments
            // already fixed in the builder.
            GraphicsPath[] graphicsPaths = builder.BuildPaths(rectangleF.X, rectangleF.Y, rectangleF.Width, rectangleF.Height);
            int pathCount = graphicsPaths.Length;
            // With no paths there is nothing to fill or stroke, and Draw returns before drawing
            // the text.
            if (pathCount == 0)
            {
                return;
            }
            for (int i = 0; i < pathCount; i++)
            {
                // The fill is applied before the stroke for each path, so the outline is drawn
                // over the fill. An empty fill skips the brush, and an empty line skips the pen.
                // A path whose fill kind is None is not filled, and only a path with the stroke
                // flag (its MirrorX) is stroked.
                if (!ShapeContext.GetFillStyle().Hidden && paths[i].Origin != PathFillKind.None)
                {
                    // The brush is created inside the loop because CreatePathBrush takes the
                    // current path as well as the fill style.
                    Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), graphicsPaths[i]);
                    GraphicsCanvas.FillPath(brush, graphicsPaths[i]);
                }
                if (!ShapeContext.GetLineFormat().HasNoLine() && paths[i].MirrorX)
                {
                    GraphicsCanvas.DrawPath(pen, graphicsPaths[i]);
                }
            }
            // Text goes on after all paths so it sits above them. It is drawn before the smoothing
            // mode is restored, so it is anti-aliased too.
            base.DrawStyleText();
            // Restores the mode saved before drawing; this line is reached only when at least one
            // path was built.
            GraphicsCanvas.SetSmoothingMode(smoothingMode);
        }
    }
}
