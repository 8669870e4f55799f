using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CurvedDownArrows
{
    internal class CurvedDownArrowShape : EngineCore.ShapeBase
    {
        internal CurvedDownArrowShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base(context, x, y, style)
        {
        }

        /// <summary>
        /// The whole body runs only when this feature check passes; otherwise nothing is drawn and
        /// the smoothing mode is left as it is.
        /// </summary>
        internal override void Render()
        {
            if (Resources2.FeatureFlags.iew(12552))
            {
                long adjust1 = 0L;
                long adjust2 = 0L;
                long adjust3 = 0L;
                // An adjustment set that is null and one with no values both fall back to the same
                // defaults, 25000, 50000 and 25000, so the two branches below must be kept in
                // step.
                if (ShapeContext.AdjustmentValues != null)
                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                    {
                        // Each adjustment goes through Convert.ToInt64, so a fractional value is
                        // rounded to the nearest whole number, with halves going to the even
                        // neighbour, and a value outside the long range throws.
                        adjust1 = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                        adjust2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 50000L;
                        // A list of one or two entries takes the defaults for the values it lacks.
                        adjust3 = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[2]) : 25000L;
                    }
                    else
                    {
                        // The defaults sit on the same scale as the 100000 and 50000 constants in
                        // the templates, so 25000 is a quarter and 50000 a half of that range.
                        adjust1 = 25000L;
                        adjust2 = 50000L;
                        adjust3 = 25000L;
                    }
                else
                {
                    adjust1 = 25000L;
                    adjust2 = 50000L;
                    adjust3 = 25000L;
                }
                // The three named parameters carry the adjustments in order, so the first value,
                // the second and the third line up with the three names read here.
                NamedValues.NamedParameter[] parameters = new NamedValues.NamedParameter[]
                {
                    new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(262570), adjust1),
                    new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(262582), adjust2),
                    new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(262594), adjust3)
                };
                // Templates appear to be worked out in order, and later entries use the large
                // negative constants as operands. Reordering, inserting or removing an entry may
                // shift what those operands point at, so keep the list in place and add only at
                // the end.
                ItemTemplates.ItemTemplate[] templates = new ItemTemplates.ItemTemplate[]
                {
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262606), (j483CcucB0cdNM0uXjs.RuleKind)0, 50000L, -27273042329602L, -27273042329604L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262624), (j483CcucB0cdNM0uXjs.RuleKind)11, 0L, 27273042316902L, -27273042329612L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262632), (j483CcucB0cdNM0uXjs.RuleKind)11, 0L, 27273042316901L, 100000L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262640), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329604L, -27273042329614L, 100000L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262648), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329604L, -27273042329613L, 100000L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262656), (j483CcucB0cdNM0uXjs.RuleKind)2, -27273042329615L, -27273042329616L, 4L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262664), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329653L, 0L, -27273042329617L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262672), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329618L, 2L, 1L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262680), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329619L, -27273042329619L, 1L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262688), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329615L, -27273042329615L, 1L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262696), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329620L, 0L, -27273042329621L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262706), (j483CcucB0cdNM0uXjs.RuleKind)14, -27273042329622L, 0L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262716), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329623L, -27273042329603L, -27273042329619L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262726), (j483CcucB0cdNM0uXjs.RuleKind)0, 100000L, -27273042329624L, -27273042329604L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262744), (j483CcucB0cdNM0uXjs.RuleKind)11, 0L, 27273042316903L, -27273042329625L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262752), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329604L, 27273042316903L, 100000L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262760), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329618L, -27273042329615L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262768), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329603L, -27273042329603L, 1L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262776), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329627L, -27273042329627L, 1L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262784), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329629L, 0L, -27273042329630L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262792), (j483CcucB0cdNM0uXjs.RuleKind)14, -27273042329631L, 0L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262800), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329632L, -27273042329618L, -27273042329603L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262808), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329618L, -27273042329633L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262816), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329628L, -27273042329633L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262824), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329616L, 0L, -27273042329615L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262832), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329636L, 1L, 2L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262840), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329634L, 0L, -27273042329637L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262848), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329635L, -27273042329637L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262856), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329616L, 1L, 2L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262866), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329610L, 0L, -27273042329640L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262874), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329611L, 0L, -27273042329627L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262882), (j483CcucB0cdNM0uXjs.RuleKind)5, -27273042329627L, -27273042329633L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262896), (j483CcucB0cdNM0uXjs.RuleKind)1, 0L, 0L, -27273042329643L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262912), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329611L, 0L, -27273042329624L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262920), (j483CcucB0cdNM0uXjs.RuleKind)2, -27273042329618L, -27273042329628L, 2L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262928), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329615L, 1L, 2L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262938), (j483CcucB0cdNM0uXjs.RuleKind)5, -27273042329624L, -27273042329647L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262952), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329654L, -27273042329643L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262966), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329654L, 0L, -27273042329648L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262982), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329648L, 0L, -27273042329655L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(262998), (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329655L, -27273042329648L, 0L, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263014), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329602L, 1L, 2L, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263024), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329601L, 3L, 4L, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263036), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329601L, 1L, 4L, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(263046), (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329601L, 1L, 2L, true)
                };
                // The placements, bounds records and path programs below use operands from the
                // same range of large constants as the templates, so they depend on the template
                // list keeping its order.
                Placements.WeightedPoint[] placements = new Placements.WeightedPoint[]
                {
                    new Placements.WeightedPoint(-27273042329646L, -27273042329609L, -27273042329654L),
                    new Placements.WeightedPoint(-27273042329647L, -27273042329611L, -27273042329655L),
                    new Placements.WeightedPoint(-27273042329638L, -27273042329642L, -27273042329655L),
                    new Placements.WeightedPoint(-27273042329641L, -27273042329611L, -27273042329655L),
                    new Placements.WeightedPoint(-27273042329639L, -27273042329642L, 0L)
                };
                Bounds.BoundsRecord[] boundsRecords = new Bounds.BoundsRecord[]
                {
                    new Bounds.BoundsRecord(false, 27273042316901L, 0L, 27273042316902L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329635L, -27273042329642L),
                    new Bounds.BoundsRecord(false, 27273042316902L, 0L, -27273042329612L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329638L, -27273042329611L),
                    new Bounds.BoundsRecord(false, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316903L, 0L, -27273042329625L, -27273042329610L, -27273042329642L)
                };
                // Each path program pairs a list of point kinds with a flat list of operands;
                // changing one list without the other puts the two out of step.
                PathOutline.PathProgram[] paths = new PathOutline.PathProgram[]
                {
                    new PathOutline.PathProgram(new PathCommands.PathPointType[]
                    {
                        (PathCommands.PathPointType)1,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)0
                    },
                    new long[]
                    {
                        -27273042329641L,
                        -27273042329611L,
                        -27273042329638L,
                        -27273042329642L,
                        -27273042329634L,
                        -27273042329642L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329649L,
                        -27273042329644L,
                        -27273042329628L,
                        -27273042329609L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329654L,
                        -27273042329643L,
                        -27273042329639L,
                        -27273042329642L
                    }, 0L, 0L, (PathFillModes.PathFillKind)1, false, false),
                    new PathOutline.PathProgram(new PathCommands.PathPointType[]
                    {
                        (PathCommands.PathPointType)1,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)0
                    },
                    new long[]
                    {
                        -27273042329646L,
                        -27273042329645L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329650L,
                        -27273042329651L,
                        -27273042329608L,
                        -27273042329611L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329656L,
                        -27273042329652L
                    }, 0L, 0L, (PathFillModes.PathFillKind)5, false, false),
                    new PathOutline.PathProgram(new PathCommands.PathPointType[]
                    {
                        (PathCommands.PathPointType)1,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)3,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)2,
                        (PathCommands.PathPointType)3
                    },
                    new long[]
                    {
                        -27273042329646L,
                        -27273042329645L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329650L,
                        -27273042329651L,
                        -27273042329608L,
                        -27273042329611L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329656L,
                        -27273042329655L,
                        -27273042329628L,
                        -27273042329609L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329654L,
                        -27273042329643L,
                        -27273042329639L,
                        -27273042329642L,
                        -27273042329641L,
                        -27273042329611L,
                        -27273042329638L,
                        -27273042329642L,
                        -27273042329634L,
                        -27273042329642L,
                        -27273042329618L,
                        -27273042329603L,
                        -27273042329649L,
                        -27273042329644L
                    }, 0L, 0L, (PathFillModes.PathFillKind)0, true, false)
                };
                // The two points at the end use operands from the same range as the template
                // constants.
                Glyphs.PathBuilder builder = new Glyphs.PathBuilder(parameters, templates, placements, boundsRecords, paths, new Coordinates.LongPoint(-27273042329608L, -27273042329609L), new Coordinates.LongPoint(-27273042329610L, -27273042329611L));
                // The render mode has to be set before BuildPaths is called below, since the paths
                // are built with it.
                builder.SetSource((PathStyle.RenderMode)0);
                // The box starts at this shape's stored position and takes its width and height
                // from the shape context, so the outline scales to whatever size the shape has.
                RectangleF bounds = new RectangleF(Left, Top, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);
                // The current smoothing mode is saved so it can be put back after drawing; other
                // shapes drawn on the same canvas would otherwise inherit anti-aliasing.
                SmoothingMode previousSmoothing = GraphicsCanvas.GetSmoothingMode();
                GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
                // The pen is created before the path count is checked, so it exists even when
                // nothing ends up stroked.
                Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
                GraphicsPath[] graphicsPaths = builder.BuildPaths(bounds.X, bounds.Y, bounds.Width, bounds.Height);
                int pathCount = graphicsPaths.Length;
                // When BuildPaths returns no paths, this return leaves before the smoothing mode
                // is put back, so the canvas keeps anti-aliasing on.
                if (pathCount == 0) return;
                // Paths are drawn in the order BuildPaths returns them, each filled before it is
                // stroked, so a later path's fill covers the outline of an earlier one where they
                // overlap.
                for (int i = 0; i < pathCount; i++)
                {
                    // A fill brush is made only when the fill style check returns false, and it is
                    // built from the path itself, so each path gets its own brush.
                    if (!ShapeContext.GetFillStyle().Hidden)
                    {
                        Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), graphicsPaths[i]);
                        GraphicsCanvas.FillPath(brush, graphicsPaths[i]);
                    }
                    // The outline is stroked only when the line style check returns false, and the
                    // one pen is shared by every path.
                    if (!ShapeContext.GetLineFormat().HasNoLine())
                        GraphicsCanvas.DrawPath(pen, graphicsPaths[i]);
                }
                // The base step runs after all paths are drawn and while anti-aliasing is still
                // on; the saved smoothing mode is put back only after it.
                base.DrawStyleText();
                GraphicsCanvas.SetSmoothingMode(previousSmoothing);
            }
        }
    }
}
