using System;
using Resources2;
using System.Drawing;
using RenderTargets;
using Styling4;
using EngineCore;
using PathPointType = PathCommands.PathPointType;
using PathFillModes;
using j483CcucB0cdNM0uXjs;
using PathStyle;

namespace App.CurvedUpArrows
{
    class CurvedUpArrowShape : ShapeBase
    {
        internal CurvedUpArrowShape(RenderContext context, float left, float top, ShapeStyle style) :
           base(context, left, top, style)
        {
        }
        internal override void PaintSeries()
        {
            // The whole shape, text included, is painted only when this flag is on; otherwise
            // nothing is drawn.
            if (FeatureFlags.IsEnabled(12564))
            {
                long adjust1 = 0L;
                long adjust2 = 0L;
                long adjust3 = 0L;
                if (ShapeContext.AdjustmentValues != null)
                {
                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                    {
                        // Index 1 or 2 is read only when present; a shorter list keeps the default
                        // for the missing ones. Each value goes through Convert.ToInt64, so a
                        // fractional value is rounded and a non-numeric one throws.
                        adjust1 = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                        adjust2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 50000L;
                        adjust3 = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[2]) : 25000L;
                    }
                    else
                    {
                        // An adjustment list that is present but empty gets the same defaults as a
                        // missing one: 25000, 50000 and 25000.
                        adjust1 = 25000L;
                        adjust2 = 50000L;
                        adjust3 = 25000L;
                    }
                }
                else
                {
                    // With no adjustment values at all, the defaults 25000, 50000 and 25000 apply,
                    // matching the empty-list case so both paths draw the same shape.
                    adjust1 = 25000L;
                    adjust2 = 50000L;
                    adjust3 = 25000L;
                }
                // The three named parameters are the inputs the builder reads; their order here
                // matches adjust1, adjust2 and adjust3.
                NamedValues.NamedParameter[] namePool = new NamedValues.NamedParameter[]
                {
                    new NamedValues.NamedParameter(FeatureFlags.GetString(264024), adjust1),
                    new NamedValues.NamedParameter(FeatureFlags.GetString(264036), adjust2),
                    new NamedValues.NamedParameter(FeatureFlags.GetString(264048), adjust3)
                };
                // Each template yields one derived value from up to three operands under its
                // RuleKind. Large negative operands point to other named values, while small
                // literals such as 100000, 2 or 4 are used as they stand. A template can only rely
                // on values that exist before it is evaluated, so reordering entries can change
                // the result.
                ItemTemplates.ItemTemplate[] liveDatas = new ItemTemplates.ItemTemplate[]
                {
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264060), RuleKind.MultiplyDivide, 50000L, -27273042329602L, -27273042329604L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264078), RuleKind.Pin, 0L, 27273042316902L, -27273042329612L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264086), RuleKind.Pin, 0L, 27273042316901L, 100000L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264094), RuleKind.MultiplyDivide, -27273042329604L, -27273042329614L, 100000L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264102), RuleKind.MultiplyDivide, -27273042329604L, -27273042329613L, 100000L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264110), RuleKind.AddDivide, -27273042329615L, -27273042329616L, 4L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264118), RuleKind.AddSubtract, -27273042329654L, 0L, -27273042329617L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264126), RuleKind.MultiplyDivide, -27273042329618L, 2L, 1L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264134), RuleKind.MultiplyDivide, -27273042329619L, -27273042329619L, 1L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264142), RuleKind.MultiplyDivide, -27273042329615L, -27273042329615L, 1L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264150), RuleKind.AddSubtract, -27273042329620L, 0L, -27273042329621L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264160), RuleKind.SquareRoot, -27273042329622L, 0L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264170), RuleKind.MultiplyDivide, -27273042329623L, -27273042329603L, -27273042329619L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264180), RuleKind.MultiplyDivide, 100000L, -27273042329624L, -27273042329604L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264198), RuleKind.Pin, 0L, 27273042316903L, -27273042329625L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264206), RuleKind.MultiplyDivide, -27273042329604L, 27273042316903L, 100000L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264214), RuleKind.AddSubtract, -27273042329618L, -27273042329615L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264222), RuleKind.MultiplyDivide, -27273042329603L, -27273042329603L, 1L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264230), RuleKind.MultiplyDivide, -27273042329627L, -27273042329627L, 1L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264238), RuleKind.AddSubtract, -27273042329629L, 0L, -27273042329630L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264246), RuleKind.SquareRoot, -27273042329631L, 0L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264254), RuleKind.MultiplyDivide, -27273042329632L, -27273042329618L, -27273042329603L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264262), RuleKind.AddSubtract, -27273042329618L, -27273042329633L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264270), RuleKind.AddSubtract, -27273042329628L, -27273042329633L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264278), RuleKind.AddSubtract, -27273042329616L, 0L, -27273042329615L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264286), RuleKind.MultiplyDivide, -27273042329636L, 1L, 2L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264294), RuleKind.AddSubtract, -27273042329634L, 0L, -27273042329637L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264302), RuleKind.AddSubtract, -27273042329635L, -27273042329637L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264310), RuleKind.MultiplyDivide, -27273042329616L, 1L, 2L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264320), RuleKind.AddSubtract, -27273042329610L, 0L, -27273042329640L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264328), RuleKind.AddSubtract, -27273042329609L, -27273042329627L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264336), RuleKind.ArcTan, -27273042329627L, -27273042329633L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264350), RuleKind.AddSubtract, 0L, 0L, -27273042329643L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264366), RuleKind.AddSubtract, -27273042329609L, -27273042329624L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264374), RuleKind.AddDivide, -27273042329618L, -27273042329628L, 2L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264382), RuleKind.MultiplyDivide, -27273042329615L, 1L, 2L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264392), RuleKind.ArcTan, -27273042329624L, -27273042329647L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264406), RuleKind.AddSubtract, -27273042329648L, 0L, -27273042329643L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264422), RuleKind.AddSubtract, 0L, 0L, -27273042329649L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264440), RuleKind.AddSubtract, -27273042329655L, 0L, -27273042329643L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264456), RuleKind.AddSubtract, -27273042329643L, -27273042329648L, 0L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264472), RuleKind.AddSubtract, -27273042329655L, 0L, -27273042329648L, false),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264488), RuleKind.MultiplyDivide, -27273042329602L, 1L, 2L, true),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264498), RuleKind.MultiplyDivide, -27273042329601L, 1L, 4L, true),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264508), RuleKind.MultiplyDivide, -27273042329601L, 3L, 4L, true),
                    new ItemTemplates.ItemTemplate(FeatureFlags.GetString(264520), RuleKind.MultiplyDivide, -27273042329601L, 1L, 2L, true)
                };
                // Each placement is a triple of value references; one uses 0 as its last operand
                // instead of a reference.
                Placements.WeightedPoint[] rules = new Placements.WeightedPoint[]
                {
                    new Placements.WeightedPoint(-27273042329641L, -27273042329609L, -27273042329656L),
                    new Placements.WeightedPoint(-27273042329638L, -27273042329642L, -27273042329656L),
                    new Placements.WeightedPoint(-27273042329647L, -27273042329609L, -27273042329656L),
                    new Placements.WeightedPoint(-27273042329646L, -27273042329611L, -27273042329655L),
                    new Placements.WeightedPoint(-27273042329639L, -27273042329642L, 0L)
                };
                // In each bounds record, long.MaxValue fills a slot that is not used. The first
                // two records set the first group of three slots and leave the second empty; the
                // third does the reverse.
                Bounds.BoundsRecord[] pools = new Bounds.BoundsRecord[]
                {
                    new Bounds.BoundsRecord(false, 27273042316901L, 0L, -27273042329613L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329635L, -27273042329642L),
                    new Bounds.BoundsRecord(false, 27273042316902L, 0L, -27273042329612L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329638L, -27273042329609L),
                    new Bounds.BoundsRecord(false, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316903L, 0L, -27273042329625L, -27273042329610L, -27273042329642L)
                };
                // There are three outlines. The first is closed and the second is closed and
                // filled, with direction Right and Down. The third is not closed and has a
                // different final flag, so it serves as an outline drawn over the other two. Path
                // order sets the painting order, so later paths draw on top.
                PathOutline.PathProgram[] trees = new PathOutline.PathProgram[]
                {
                    new PathOutline.PathProgram(new[]
                    {
                        PathPointType.MoveTo,
                        PathPointType.LineTo,
                        PathPointType.LineTo,
                        PathPointType.ArcTo,
                        PathPointType.ArcTo,
                        PathPointType.LineTo,
                        PathPointType.Close
                    }, new[]
                    {
                        -27273042329641L, -27273042329609L, -27273042329639L, -27273042329642L,
                        -27273042329635L, -27273042329642L, -27273042329618L, -27273042329603L,
                        -27273042329651L, -27273042329652L, -27273042329618L, -27273042329603L,
                        -27273042329653L, -27273042329649L, -27273042329638L, -27273042329642L
                    }, 0L, 0L, PathFillKind.Right, false, false),
                    new PathOutline.PathProgram(new[]
                    {
                        PathPointType.MoveTo,
                        PathPointType.ArcTo,
                        PathPointType.LineTo,
                        PathPointType.ArcTo,
                        PathPointType.Close
                    }, new[]
                    {
                        -27273042329618L, -27273042329611L, -27273042329618L, -27273042329603L,
                        -27273042329655L, -27273042329655L, -27273042329615L, -27273042329609L,
                        -27273042329618L, -27273042329603L, -27273042329657L, -5400000L
                    }, 0L, 0L, PathFillKind.Down,
                    false, false),
                    new PathOutline.PathProgram(new[]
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
                    },
                    new[]
                    {
                        -27273042329646L, -27273042329645L, -27273042329618L, -27273042329603L, -27273042329653L,
                        -27273042329649L, -27273042329638L, -27273042329642L, -27273042329641L, -27273042329609L,
                        -27273042329639L, -27273042329642L, -27273042329635L, -27273042329642L, -27273042329618L,
                        -27273042329603L, -27273042329651L, -27273042329643L, -27273042329618L, -27273042329611L,
                        -27273042329618L, -27273042329603L, -27273042329655L, -27273042329655L, -27273042329615L,
                        -27273042329609L, -27273042329618L, -27273042329603L, -27273042329657L, -5400000L
                    },
                    0L, 0L, PathFillKind.None,
                    true, false)
                };
                // The last two points given to the builder are built from value references, not
                // literals.
                Glyphs.PathBuilder data =
                    new Glyphs.PathBuilder(namePool, liveDatas, rules, pools, trees,
                        new Coordinates.LongPoint(-27273042329608L,
                            -27273042329609L), new Coordinates.LongPoint(-27273042329610L, -27273042329611L));
                // The render mode must be set before BuildPaths is called, because it decides how
                // the paths are produced.
                data.SetSource(RenderMode.Normal);
                float x = base.Left;
                float y = base.Top;
                // The drawing box starts at the painter's own Left and Top, but its width and
                // height come from the context bounds. Shapes are positioned by their owner but
                // sized by their context.
                RectangleF rectangleF = ShapeContext.GetBounds();
                float width = rectangleF.Width;
                rectangleF = ShapeContext.GetBounds();
                float height = rectangleF.Height;
                RectangleF rectangleF2 = new RectangleF(x, y, width, height);
                // The current smoothing mode is saved here so it can be restored after painting.
                // If the path list is empty, the early return below skips the restore, and
                // antialiasing stays on.
                System.Drawing.Drawing2D.SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
                // Antialiasing keeps the arcs and diagonal edges smooth instead of jagged.
                GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
                // The pen is created once before the loop and shared by every path.
                Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLine());
                System.Drawing.Drawing2D.GraphicsPath[] rectPathArr =
                    data.BuildPaths(rectangleF2.X, rectangleF2.Y, rectangleF2.Width, rectangleF2.Height);
                int pathCount = rectPathArr.Length;
                // When the builder returns no paths, the method returns at once: no fill, outline
                // or text is drawn, and the smoothing mode is not restored.
                if (pathCount == 0)
                    return;
                int i = 0;
                while (i < pathCount)
                {
                    // Each path is filled first and then outlined, so the stroke sits on top of
                    // the fill and is not partly covered by it.
                    if (!ShapeContext.GetFill().IsNone())
                    {
                        // The brush is made for each path, so a gradient or similar fill can fit
                        // that path's own bounds.
                        System.Drawing.Brush brush = Annotations.Rendering.AnnotationRenderer
                            .CreatePathBrush(ShapeContext.GetFill(), rectPathArr[i]);
                        GraphicsCanvas.FillPath(brush, rectPathArr[i]);
                    }
                    if (!ShapeContext.GetLine().IsNone())
                    {
                        GraphicsCanvas.DrawPath(pen, rectPathArr[i]);
                    }
                    // The checked block makes an overflow of the counter throw instead of
                    // wrapping, though pathCount cannot exceed int.MaxValue anyway.
                    checked { i++; }
                }
                // The text is painted after all the paths, so it stays visible on top of the
                // shape. The smoothing mode is restored only after this step.
                base.PaintText();
                GraphicsCanvas.SetSmoothingMode(smoothingMode);
            }
        }
    }
}
