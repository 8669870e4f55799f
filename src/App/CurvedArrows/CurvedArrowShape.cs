/*
 * Draws a shape from fixed geometry tables scaled to the shape's area. Paint reads up to three
 * adjustment values from the shape context, filling in defaults for missing ones, and hands them
 * to a PathBuilder together with fixed tables of guide formulas, placements, bounds records and
 * three path programs. The builder turns these tables into GraphicsPath parts fitted to a
 * rectangle made from the shape's Left and Top and the context's bounds. Each part is then filled
 * and outlined on GraphicsCanvas with anti-aliasing. Last, the base class draws the style text and
 * the earlier smoothing mode is put back.
 */
using System.Drawing;
using System.Windows.Forms;

namespace App.CurvedArrows
{
    /// <summary>
    /// Keeps no fields of its own; all of its drawing happens inside Paint, which rebuilds every
    /// table on each call.
    /// </summary>
    internal class CurvedArrowShape : EngineCore.ShapeBase
    {
        /// <summary>
        /// Adds nothing to construction: the context, position and style go unchanged to the base
        /// constructor.
        /// </summary>
        internal CurvedArrowShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// Works in a fixed order: resolve the adjustment values, build the tables and the builder,
        /// turn them into paths for the current rectangle, then fill and outline each path and draw
        /// the text.
        /// </summary>
        internal override void Paint()
        {
            // When this check returns true, nothing is drawn and no adjustment values are read.
            if (Resources2.FeatureFlags.iew(12556)) return;
            // All three start at zero, but every branch below assigns all three, so the zero start
            // never reaches the parameters.
            long adj1 = 0L;
            long adj2 = 0L;
            long adj3 = 0L;
            // A null adjustment collection and an empty one lead to the same defaults: 25000,
            // 50000 and 25000.
            if (ShapeContext.AdjustmentValues != null)
            {
                if (ShapeContext.AdjustmentValues.Values.Count > 0)
                {
                    // Once at least one value is present, the first one is always read from the
                    // list with no fallback, and only missing trailing values use defaults. For
                    // example, Values = [30000, 60000] gives 30000, 60000 and 25000.
                    // Convert.ToInt64 rounds fractional numbers to the nearest whole number, with
                    // ties going to the even one. It throws on values it cannot convert or that
                    // fall outside the long range.
                    adj1 = System.Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                    adj2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? System.Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 50000L;
                    adj3 = ShapeContext.AdjustmentValues.Values.Count > 2 ? System.Convert.ToInt64(ShapeContext.AdjustmentValues.Values[2]) : 25000L;
                }
                else
                {
                    // The same defaults appear in the null branch and in the per-index fallbacks
                    // above, so a changed default has to be made in all three places.
                    adj1 = 25000L;
                    adj2 = 50000L;
                    adj3 = 25000L;
                }
            }
            else
            {
                adj1 = 25000L;
                adj2 = 50000L;
                adj3 = 25000L;
            }
            // The three adjustment values go into the builder in this order, each under its own
            // key, so their positions here decide which key each one is paired with.
            NamedValues.NamedParameter[] parameters = new NamedValues.NamedParameter[]
            {
                new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(263056), adj1),
                new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(263068), adj2),
                new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(263080), adj3)
            };
            // Each guide pairs a key with a rule kind and three operands. The operands mix encoded
            // long values with small literal constants. Only the last five entries pass true as
            // the final argument.
            ItemTemplates.ItemTemplate[] guides = new ItemTemplates.ItemTemplate[]
            {
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263092), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, 50000L, -27273042329603L, -27273042329604L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263110), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316902L, -27273042329612L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263118), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316901L, -27273042329613L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263126), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604L, -27273042329614L, 100000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263134), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604L, -27273042329613L, 100000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263142), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329615L, -27273042329616L, 4L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263150), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329652L, 0L, -27273042329617L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263158), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329618L, 2L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263166), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329619L, -27273042329619L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263174), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329615L, -27273042329615L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263182), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329620L, 0L, -27273042329621L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263192), j483CcucB0cdNM0uXjs.RuleKind.Sqrt, -27273042329622L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263202), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329623L, -27273042329602L, -27273042329619L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263212), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, 100000L, -27273042329624L, -27273042329604L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263230), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316903L, -27273042329625L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263238), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604L, -27273042329626L, 100000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263246), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329618L, -27273042329615L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263254), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602L, -27273042329602L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263262), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329627L, -27273042329627L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263270), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329629L, 0L, -27273042329630L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263278), j483CcucB0cdNM0uXjs.RuleKind.Sqrt, -27273042329631L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263286), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329632L, -27273042329618L, -27273042329602L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263294), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329618L, -27273042329633L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263302), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329628L, -27273042329633L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263310), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329616L, 0L, -27273042329615L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263318), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329636L, 1L, 2L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263326), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329634L, 0L, -27273042329637L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263334), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329635L, -27273042329637L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263342), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329616L, 1L, 2L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263352), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329611L, 0L, -27273042329640L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263360), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329608L, -27273042329627L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263368), j483CcucB0cdNM0uXjs.RuleKind.ArcTan, -27273042329627L, -27273042329633L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263382), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 0L, 0L, -27273042329643L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263398), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329608L, -27273042329624L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263406), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329618L, -27273042329628L, 2L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263414), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329615L, 1L, 2L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263424), j483CcucB0cdNM0uXjs.RuleKind.ArcTan, -27273042329624L, -27273042329647L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263438), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329648L, 0L, -27273042329643L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263454), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329643L, -27273042329648L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263470), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 0L, 0L, -27273042329648L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263486), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603L, 1L, 2L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263496), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601L, 1L, 2L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263506), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601L, 1L, 3L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263516), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601L, 1L, 4L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263526), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601L, 3L, 4L, true)
            };
            // Five placements are listed. The first four pass a non-zero third value, and the last
            // passes 0.
            Placements.WeightedPoint[] placements = new Placements.WeightedPoint[]
            {
                new Placements.WeightedPoint(-27273042329608L, -27273042329647L, -27273042329653L),
                new Placements.WeightedPoint(-27273042329642L, -27273042329638L, -27273042329653L),
                new Placements.WeightedPoint(-27273042329608L, -27273042329641L, -27273042329654L),
                new Placements.WeightedPoint(-27273042329642L, -27273042329639L, -27273042329655L),
                new Placements.WeightedPoint(-27273042329610L, -27273042329646L, 0L)
            };
            // Each record takes a flag, two triples of values and two trailing values.
            // long.MaxValue fills the first triple in the first two records and the second triple
            // in the third. In each record the other triple holds a value, then 0, then another
            // value.
            Bounds.BoundsRecord[] boundsRecords = new Bounds.BoundsRecord[]
            {
                new Bounds.BoundsRecord(false, 9223372036854775807L, 9223372036854775807L, 9223372036854775807L, 27273042316901L, 0L, -27273042329613L, -27273042329642L, -27273042329634L),
                new Bounds.BoundsRecord(false, 9223372036854775807L, 9223372036854775807L, 9223372036854775807L, 27273042316902L, 0L, -27273042329612L, -27273042329610L, -27273042329638L),
                new Bounds.BoundsRecord(false, 27273042316903L, 0L, -27273042329625L, 9223372036854775807L, 9223372036854775807L, 9223372036854775807L, -27273042329642L, -27273042329611L)
            };
            // The three programs differ in fill kind: Norm, DarkenLess and None.
            PathOutline.PathProgram[] paths = new PathOutline.PathProgram[3];
            // Each value array here is laid out with two values for each MoveTo and LineTo, four
            // for each ArcTo and none for Close. That gives 2 + 2 + 2 + 4 + 4 + 2 = 16 values for
            // this program. Adding or removing a command means adding or removing its share of
            // values in the same place.
            paths[0] = new PathOutline.PathProgram(new PathCommands.PathPointType[]
            {
                PathCommands.PathPointType.MoveTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.Close
            }, new long[]
            {
                -27273042329608L,
                -27273042329641L,
                -27273042329642L,
                -27273042329638L,
                -27273042329642L,
                -27273042329634L,
                -27273042329602L,
                -27273042329618L,
                -27273042329643L,
                -27273042329649L,
                -27273042329602L,
                -27273042329618L,
                -27273042329651L,
                -27273042329650L,
                -27273042329642L,
                -27273042329639L
            }, 0L, 0L, PathFillModes.PathFillKind.Norm, false, false);
            // With the same layout, MoveTo, ArcTo, LineTo and ArcTo take 2 + 4 + 2 + 4 = 12
            // values. The Close adds none.
            paths[1] = new PathOutline.PathProgram(new PathCommands.PathPointType[]
            {
                PathCommands.PathPointType.MoveTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.Close
            }, new long[]
            {
                -27273042329610L,
                -27273042329628L,
                -27273042329602L,
                -27273042329618L,
                0L,
                -5400000L,
                -27273042329608L,
                -27273042329609L,
                -27273042329602L,
                -27273042329618L,
                -27273042329656L,
                -27273042329655L
            }, 0L, 0L, PathFillModes.PathFillKind.DarkenLess, false, false);
            // This is the only program with fill kind None and with true as its first flag. Its
            // first twelve values repeat the previous program's values with its Close left out.
            // Its last ten values repeat the first ten values of the first program, with that
            // program's MoveTo here taken as a LineTo. The total is 30 values. The values are
            // copied as literals, so an edit to a point in either of the other programs does not
            // carry over here unless it is made here too.
            paths[2] = new PathOutline.PathProgram(new PathCommands.PathPointType[]
            {
                PathCommands.PathPointType.MoveTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.ArcTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.LineTo,
                PathCommands.PathPointType.ArcTo
            }, new long[]
            {
                -27273042329610L,
                -27273042329628L,
                -27273042329602L,
                -27273042329618L,
                0L,
                -5400000L,
                -27273042329608L,
                -27273042329609L,
                -27273042329602L,
                -27273042329618L,
                -27273042329656L,
                -27273042329655L,
                -27273042329610L,
                -27273042329628L,
                -27273042329602L,
                -27273042329618L,
                0L,
                -27273042329643L,
                -27273042329642L,
                -27273042329639L,
                -27273042329608L,
                -27273042329641L,
                -27273042329642L,
                -27273042329638L,
                -27273042329642L,
                -27273042329634L,
                -27273042329602L,
                -27273042329618L,
                -27273042329643L,
                -27273042329649L
            }, 0L, 0L, PathFillModes.PathFillKind.None, true, false);
            // The builder gets every table built above, plus two points made from encoded values.
            Glyphs.PathBuilder builder = new Glyphs.PathBuilder(parameters, guides, placements, boundsRecords, paths, new Coordinates.LongPoint(-27273042329608L, -27273042329609L), new Coordinates.LongPoint(-27273042329610L, -27273042329611L));
            // The source mode is set before BuildPaths runs, because that call is what turns the
            // tables into paths.
            builder.SetSource(PathStyle.RenderMode.Default);
            // The drawing rectangle takes its origin from this shape's stored position and its
            // size from the context's area. Both the width and the height are read from GetBounds.
            float x = Left;
            float y = Top;
            RectangleF area = ShapeContext.GetBounds();
            float width = area.Width;
            RectangleF area2 = ShapeContext.GetBounds();
            RectangleF rect = new RectangleF(x, y, width, area2.Height);
            // The current smoothing mode is saved here so it can be put back once the shape and
            // its text have been drawn with AntiAlias.
            System.Drawing.Drawing2D.SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
            // A single pen is built from the line format before the loop and is reused for every
            // part.
            Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
            // The rectangle's four values pass through unchanged. The builder decides how many
            // parts come back.
            System.Drawing.Drawing2D.GraphicsPath[] parts = builder.BuildPaths(rect.X, rect.Y, rect.Width, rect.Height);
            int count = parts.Length;
            // When no parts are returned, nothing is filled, outlined or labelled.
            if (count >= 1)
            {
                for (int i = 0; i < count; i++)
                {
                    // The fill style is checked again for each part, so a hidden fill skips
                    // filling while outlines can still be drawn.
                    if (!ShapeContext.GetFillStyle().Hidden)
                    {
                        // A new brush is built for each part from the fill style and that part's
                        // own path.
                        Brush fill = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), parts[i]);
                        GraphicsCanvas.FillPath(fill, parts[i]);
                    }
                    // Each part is filled before it is outlined, so its outline lies on top of its
                    // own fill. Parts are painted in array order, so a later part's fill can cover
                    // an earlier part's outline.
                    if (!ShapeContext.GetLineFormat().HasNoLine())
                    {
                        GraphicsCanvas.DrawPath(pen, parts[i]);
                    }
                }
                // The text is drawn once, after all parts, while AntiAlias is still set.
                base.DrawStyleText();
                // The smoothing mode saved before drawing is put back only after the text has been
                // drawn.
                GraphicsCanvas.SetSmoothingMode(smoothingMode);
            }
        }
    }
}
