/*
 * Draws a shape onto a canvas by describing its outline as data tables and having a path builder
 * turn them into GDI+ paths. The constructor may mirror the canvas horizontally, depending on the
 * preset type. DrawChart reads one adjustment value, packs it with the formula, point, bounds and
 * path tables into a PathBuilder, and builds paths sized to the shape's box. It then fills and
 * outlines each path, draws the style text, and restores the smoothing mode it switched to
 * anti-aliasing. The mirroring set up in the constructor stays on the canvas, so it also applies
 * to everything DrawChart paints.
 */
using System;

namespace Charts {
    /// <summary>
    /// A shape whose geometry is fully described by the tables built in DrawChart. The base class
    /// supplies the canvas, the context and the Left/Top position.
    /// </summary>
    internal class MoonShape : EngineCore.ShapeBase {
        internal MoonShape(RenderTargets.RenderContext pageBorder, float pageWidth, float pageHeight, Styling4.ShapeStyle renderPara)
            : base(pageBorder, pageWidth, pageHeight, renderPara) {
            // Runs before the switch reads ShapeContext.PresetType, so anything it sets up is in
            // place before the context is first read here.
            Runtime3.Bootstrap.Initialize();

            // Only preset 4 changes the canvas. Preset 1 and any other value leave the transform
            // as the base constructor set it.
            switch (ShapeContext.PresetType) {
                case 1:
                    break;

                case 4:
                    // The matrix maps x to width minus x and keeps y, which mirrors drawing left
                    // to right inside the shape's width. For example, with a width of 100, a point
                    // at x = 10 lands at x = 90.
                    GraphicsCanvas.MultiplyTransform(new System.Drawing.Drawing2D.Matrix(-1, 0, 0, 1, ShapeContext.GetBounds().Width, 0));
                    break;
            }
        }

        /// <summary>
        /// Sets anti-aliasing, builds the paths, fills and strokes them, draws the text, then
        /// restores the smoothing mode. Only the zero-path early exit skips the text and the
        /// restore.
        /// </summary>
        internal override void DrawChart() {
            // When this check returns true, nothing is drawn. The smoothing mode has not been
            // touched yet, so there is nothing to restore.
            if (Resources2.FeatureFlags.iew(12464)) return;

            long adjustValue = 0;

            // The first adjustment value drives the geometry. With a null or empty list, 50000 is
            // used. If the stored value is fractional, Convert.ToInt64 rounds it to the nearest
            // integer, with ties going to even (2.5 becomes 2). A value that cannot be converted
            // throws.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0)
                adjustValue = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
            else
                adjustValue = 50000;


            // This single named parameter is the only way adjustValue reaches the path builder.
            // Changing the shape's adjustment changes only this entry.
            NamedValues.NamedParameter[] encG = new NamedValues.NamedParameter[]{
                new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(259112), adjustValue) };


            // The formula table holds thirty-eight entries. Each has a name, a rule kind (Pin,
            // MultiplyDivide, AddSubtract, SquareRoot or ArcTan2) and three operands, which mix
            // literal numbers with the large negative values used throughout these tables. Only
            // the last four entries pass true as their final argument.
            ItemTemplates.ItemTemplate[] f2 = new ItemTemplates.ItemTemplate[]
            {
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259122), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0, 27273042316901, 87500, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259128), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604, -27273042329612, 100000, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259136), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329613, -27273042329602, -27273042329604, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259146), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329604, 0, -27273042329613, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259154), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329613, -27273042329613, -27273042329615, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259162), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604, -27273042329604, -27273042329615, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259170), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329617, 2, 1, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259178), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329618, 0, -27273042329616, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259186), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329619, 0, -27273042329613, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259194), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329620, -27273042329602, -27273042329604, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259204), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329619, 1, 2, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259212), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329622, 0, -27273042329613, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259220), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329623, -27273042329646, -27273042329604, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259230), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607, 0, -27273042329624, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259242), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607, -27273042329624, 0, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259254), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329613, 9598, 32768, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259264), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329627, -27273042329602, -27273042329604, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259276), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329604, 0, -27273042329627, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259286), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604, -27273042329604, 1, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259294), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329629, -27273042329629, 1, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259302), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329630, 0, -27273042329631, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259310), j483CcucB0cdNM0uXjs.RuleKind.SquareRoot, -27273042329632, 0, 0, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259318), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329633, -27273042329646, -27273042329604, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259328), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607, 0, -27273042329634, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259340), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607, -27273042329634, 0, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259352), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329621, 0, -27273042329614, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259364), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329637, 1, 2, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259376), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329614, -27273042329638, -27273042329602, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259388), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329639, -1, 1, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259398), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329646, -1, 1, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259408), j483CcucB0cdNM0uXjs.RuleKind.ArcTan2, -27273042329640, -27273042329641, 0, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259424), j483CcucB0cdNM0uXjs.RuleKind.ArcTan2, -27273042329640, -27273042329646, 0, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259442), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329643, 0, 21600000, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259458), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329644, 0, -27273042329642, false),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259474), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, 1, 2, true),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259484), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601, 3, 4, true),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259496), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601, 1, 2, true),
                            new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259506), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601, 1, 4, true),
            };


            // Four weighted points reuse the same large negative values as the formula table. The
            // last point has 0 as its third argument, unlike the other three.
            Placements.WeightedPoint[] klk = new Placements.WeightedPoint[]{
                            new Placements.WeightedPoint(-27273042329610, -27273042329609, -27273042329647),
                            new Placements.WeightedPoint(-27273042329608, -27273042329607, -27273042329648),
                            new Placements.WeightedPoint(-27273042329610, -27273042329611, -27273042329649),
                            new Placements.WeightedPoint(-27273042329614, -27273042329607, 0)
            };

            // There is one bounds record. Three of its arguments are long.MaxValue, while the
            // other values come from the same sets used by the formula table.
            Bounds.BoundsRecord[] dca = new Bounds.BoundsRecord[]{
                            new Bounds.BoundsRecord(false, 27273042316901, 0, 87500,long.MaxValue,long.MaxValue,long.MaxValue,-27273042329614,-27273042329607)
            };

            // The outline is a single program: one move, two arcs, then a close, reading the ten
            // values in its long array. It uses the Corner fill kind, and both trailing flags are
            // true.
            PathOutline.PathProgram[] ivkl = new PathOutline.PathProgram[]{
                            new PathOutline.PathProgram(
                                new PathCommands.PathPointType[]{
                                    PathCommands.PathPointType.MoveTo,
                                    PathCommands.PathPointType.ArcTo,
                                    PathCommands.PathPointType.ArcTo,
                                    PathCommands.PathPointType.Close
                                },
                                new long[]{
                                    -27273042329610, -27273042329611, -27273042329602, -27273042329646,
                                    -27273042329649, -27273042329648, -27273042329638, -27273042329624,
                                    -27273042329642, -27273042329645 },
                            0, 0, PathFillModes.PathFillKind.Corner, true,true)
            };

            // The builder takes all five tables plus two points built from formula-table values.
            // Nothing is drawn until BuildPaths is called below.
            Glyphs.PathBuilder shapFence = new Glyphs.PathBuilder(
                encG, f2, klk, dca, ivkl,
                new Coordinates.LongPoint(-27273042329628, -27273042329635),
                    new Coordinates.LongPoint(-27273042329614, -27273042329636));

            // The render mode is set to Normal before BuildPaths, so the paths are built with this
            // mode in effect.
            shapFence.SetSource(PathStyle.RenderMode.Normal);

            // The position comes from the base class's Left and Top, not from the X and Y of the
            // bounds rectangle.
            float startX = Left;
            float startY = Top;

            // Width and height both come from GetBounds.
            System.Drawing.RectangleF rcPage = ShapeContext.GetBounds();
            float nodeWidth = rcPage.Width;
            // GetBounds is called a second time just for the height. Both calls need to return the
            // same rectangle for the width and height to match.
            System.Drawing.RectangleF rcPage1 = ShapeContext.GetBounds();
            float nodeHeight = rcPage1.Height;

            // For example, Left = 20, Top = 30 and bounds of 200 by 100 give a node rectangle from
            // (20, 30) to (220, 130). The paths are built to fill that area.
            System.Drawing.RectangleF rcNode = new System.Drawing.RectangleF(startX, startY, nodeWidth, nodeHeight);

            // The current mode is saved so it can be restored after drawing, leaving the canvas as
            // the caller had it.
            System.Drawing.Drawing2D.SmoothingMode oldSmooth = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);

            // One pen, made from the line format, is created before the loop and reused to outline
            // every path.
            System.Drawing.Pen line_pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());

            // The builder returns the outline as paths already placed in the node rectangle. An
            // empty array is handled just below.
            System.Drawing.Drawing2D.GraphicsPath[] gpShapeList = shapFence.BuildPaths(
                rcNode.X, rcNode.Y, rcNode.Width, rcNode.Height);
            int shapeCount = gpShapeList.Length;
            // With no paths, the method returns here. This happens before base.DrawStyleText runs and
            // before the smoothing mode is restored.
            if (shapeCount == 0) return;

            // Paths are drawn in array order, so a later path paints over an earlier one where
            // they overlap.
            for (int index = 0; index < shapeCount; index++) {
                // Each path is filled first and outlined second, so the outline sits on top of the
                // fill. Either step is skipped when its settings are hidden (Hidden, HasNoLine).
                if (!ShapeContext.GetFillStyle().Hidden) {
                    // A new brush is made for each path and is given that path, so the fill can
                    // depend on each path's own shape.
                    System.Drawing.Brush shapeBrush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(
                        ShapeContext.GetFillStyle(), gpShapeList[index]);
                    GraphicsCanvas.FillPath(shapeBrush, gpShapeList[index]);
                }

                // The line format is read again for each path. When it has no line, every path is
                // left unoutlined.
                if (!ShapeContext.GetLineFormat().HasNoLine ()) GraphicsCanvas.DrawPath(line_pen, gpShapeList[index]);
            }

            // The text is drawn after all paths, so it appears above both the fills and the
            // outlines.
            base.DrawStyleText();

            // This restores the mode saved before drawing. It runs only when at least one path was
            // built.
            GraphicsCanvas.SetSmoothingMode(oldSmooth);
        }
    }
}
