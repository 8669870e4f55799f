/*
 * Draws a preset outline that Glyphs.PathBuilder produces from fixed tables of formulas, points
 * and path commands, sized to the shape's bounds and driven by one adjustment value. For preset
 * type 4 the constructor first mirrors the canvas horizontally, so the later Draw output is
 * flipped. Draw fills and strokes only the second path the builder returns, then draws the style
 * text and restores smoothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Shapes.Transformed
{
    internal class MatrixRotatedShape : EngineCore.ShapeBase
    {
        internal MatrixRotatedShape(RenderTargets.RenderContext context, float offsetX,
                                     float offsetY,
                                     Styling4.ShapeStyle
                                         style) : base(context, offsetX, offsetY, style)
        {
            Runtime3.Bootstrap.Initialize();
            // Only preset type 4 changes the transform; other types leave the canvas as it is.
            if (ShapeContext.PresetType != 4)
            {
                return;
            }

            var width = -1f;
            var height = 0f;
            var dy = 0f;
            var dx = 1f;
            var rectangleF = ShapeContext.GetBounds();
            // The matrix elements are -1, 0, 0, 1 with offset (bounds width, 0), which maps x to
            // width - x and keeps y, so with width 100 the point x = 10 lands at 90. The locals
            // width, height, dy and dx hold these elements, not sizes.
            var matrix = new Matrix(width, height, dy, dx, rectangleF.Width, 0f);
            // MultiplyTransform composes with the canvas's current transform, and it runs at
            // construction time, so the mirror applies to drawing issued afterwards on that
            // canvas, including Draw.
            GraphicsCanvas.MultiplyTransform(matrix);
        }

        internal override void Draw()
        {
            // Everything below runs only when Resources2.FeatureFlags.iew(12352) returns true.
            if (Resources2.FeatureFlags.iew(12352)) {
                long pichroll             = 0;
                // pichroll is the first adjustment value, or 8333 when the list is missing or
                // empty.
                if (ShapeContext.AdjustmentValues != null)
                {
                    if (ShapeContext.AdjustmentValues.Values.Count > 0) {
                        pichroll = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                    } else {
                        pichroll = 8333;
                    }
                } else {
                    pichroll = 8333;
                }

                // The single named parameter passes pichroll to the builder under a name from
                // Resources2.FeatureFlags.IUuZohKNx.
                var colorList   = new NamedValues.NamedParameter[]
                                  {
                                      new NamedValues.NamedParameter(
                                          Resources2.FeatureFlags.IUuZohKNx(258988), pichroll)
                                  };
                // Each template pairs a name from IUuZohKNx with a RuleKind, three long operands
                // and a flag; the builder receives the whole table.
                var paths = new ItemTemplates.ItemTemplate[] {
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(258998),
                        (j483CcucB0cdNM0uXjs.RuleKind)0, 50000, -27273042329603, -27273042329604, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259014),
                        (j483CcucB0cdNM0uXjs.RuleKind)11, 0, 27273042316901, -27273042329612, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259020),
                        (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329604, -27273042329613, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259028),
                        (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329611, 0, -27273042329614, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259036),
                        (j483CcucB0cdNM0uXjs.RuleKind)7, -27273042329602, 2700000, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259046),
                        (j483CcucB0cdNM0uXjs.RuleKind)13, -27273042329614, 2700000, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259056),
                        (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329608, -27273042329616, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259064),
                        (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329614, 0, -27273042329617, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259072),
                        (j483CcucB0cdNM0uXjs.RuleKind)1, -27273042329611, -27273042329617, -27273042329614, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259080),
                        (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329601, 1, 4, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259090),
                        (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329601, 3, 4, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259102),
                        (j483CcucB0cdNM0uXjs.RuleKind)0, -27273042329601, 1, 2, true)
                };
                // Three WeightedPoint entries and one BoundsRecord, each made only from constants,
                // are passed unchanged to the builder.
                var circles = new Placements.WeightedPoint[] {
                    new Placements.WeightedPoint(-27273042329608, -27273042329609, -27273042329621),
                    new Placements.WeightedPoint(-27273042329608, -27273042329611, -27273042329622),
                    new Placements.WeightedPoint(-27273042329610, -27273042329607, -27273042329623)
                };
                var ellipses = new Bounds.BoundsRecord[] {
                    new Bounds.BoundsRecord(false, long.MaxValue, long.MaxValue, long.MaxValue,
                        27273042316901, 0, -27273042329612, -27273042329610, -27273042329614)
                };
                // Both programs share the same twelve coordinates; the first has five point types
                // ending in type 0, fill kind 1 and both flags false, while the second drops that
                // last type, uses fill kind 0 and sets both flags true.
                var groups = new PathOutline.PathProgram[] {
                    new PathOutline.PathProgram(new PathCommands.PathPointType[] { 
                        (PathCommands.PathPointType)1, (PathCommands.PathPointType)3, (PathCommands.PathPointType)2, (PathCommands.PathPointType)3, (PathCommands.PathPointType)0
                    }, new long[12] {
                        -27273042329608, -27273042329609, -27273042329602, -27273042329614, -27273042329622, -27273042329621, -27273042329610, -27273042329615, -27273042329602, -27273042329614,
                        0, -27273042329621
                    },
                        0, 0, (PathFillModes.PathFillKind)1, false, false),
                    new PathOutline.PathProgram(new PathCommands.PathPointType[] { 
                        (PathCommands.PathPointType)1, (PathCommands.PathPointType)3, (PathCommands.PathPointType)2, (PathCommands.PathPointType)3
                    }, new long[12] {
                        -27273042329608, -27273042329609, -27273042329602, -27273042329614, -27273042329622, -27273042329621, -27273042329610, -27273042329615, -27273042329602, -27273042329614,
                        0, -27273042329621
                    },
                        0, 0, (PathFillModes.PathFillKind)0, true, true)
                };
                // The builder takes all five tables plus two LongPoint values; SetSource is called
                // with mode 0 before any paths are built.
                var heli = new Glyphs.PathBuilder(colorList, paths, circles, ellipses, groups,
                    new Coordinates.LongPoint(-27273042329608, -27273042329619),
                    new Coordinates.LongPoint(-27273042329618, -27273042329620));
                heli.SetSource((PathStyle.RenderMode)0);
                var x1 = Left;
                var y1 = Top;
                var width=ShapeContext.GetBounds().Width;
                var height=ShapeContext.GetBounds().Height;
                var r = new RectangleF(x1, y1, width, height);
                var smoothingMode = GraphicsCanvas.GetSmoothingMode();
                GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
                var pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
                // BuildPaths lays the tables out over the shape's rectangle and returns an array
                // of paths.
                var sp = heli.BuildPaths(r.X, r.Y, r.Width, r.Height);
                int length = sp.Length;
                // An empty array returns at once, skipping fill, stroke and the style text.
                if (length == 0) {
                    return;
                }

                Brush   brush;
                // Brush, fill and stroke all use sp[1], the second returned path; sp[0] is not
                // drawn here.
                brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), sp[1]);
                // Filling and stroking are each skipped when their style reports it
                // hidden.
                if (!ShapeContext.GetFillStyle().Hidden) {
                    GraphicsCanvas.FillPath(brush, sp[1]);
                }

                if (!ShapeContext.GetLineFormat().HasNoLine()) {
                    GraphicsCanvas.DrawPath(pen, sp[1]);
                }

                // The style text is drawn before smoothing is restored, so it is rendered with
                // anti-aliasing.
                base.DrawStyleText();
                GraphicsCanvas.SetSmoothingMode(smoothingMode);
            }
        }
    }
}
