/*
 * Draws a teardrop by handing a table-driven description to PathBuilder and painting the paths it
 * returns. Draw reads one adjustment value, pairs it with tables of calculation templates,
 * weighted points, a bounds record and a single path program, then builds paths for the shape's
 * offset and bounds. Each path is filled when the shape has a fill and outlined when it has an
 * outline. The shape's text is then drawn, and the canvas smoothing mode is put back before the
 * pen is released.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using EngineCore;
using NamedValues;
using Placements;
using ItemTemplates;
using j483CcucB0cdNM0uXjs;
using Glyphs;
using PathStyle;
using Bounds;
using PathFillModes;
using PathOutline;
using Coordinates;
using PathCommands;
using PathPointType = PathCommands.PathPointType;
using Resources2;

namespace App.Teardrop {
    internal class TeardropShape : ShapeBase {
        /// <summary>
        /// Does nothing when the flag check reports feature 12516 disabled.
        /// </summary>
        internal override void Draw() {
            if (FeatureFlags.IsDisabled(12516))
                return;
            // The first adjustment value is taken as a long. A missing or empty adjustment list
            // defaults to 100000.
            long adjustment = 0L;
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0
                    )
                    adjustment = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                else
                    adjustment = 100000L;
            else
                adjustment = 100000L;
            // The only named parameter handed to the builder carries the adjustment value.
            NamedParameter[] parameters = new NamedParameter[] {
                new NamedParameter(FeatureFlags.GetString(260362), adjustment)
            };
            // Each template pairs a name from FeatureFlags.GetString with a RuleKind and three
            // long arguments. The first template uses Pin with 0 and 200000, and the last five are
            // the only ones created with the final flag set to true. The builder receives them in
            // this order.
            ItemTemplate[] templates = new ItemTemplate[] {
                new ItemTemplate(FeatureFlags.GetString(260372), RuleKind.Pin,
                    0L, 27273042316901L, 200000L, false),
                new ItemTemplate(FeatureFlags.GetString(260378), 
                    RuleKind.SquareRoot, 2L, 0L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260386), 
                    RuleKind.MultiplyDivide, -27273042329630L, 
                    -27273042329613L, 1L, false),
                new ItemTemplate(FeatureFlags.GetString(260394), RuleKind.MultiplyDivide,
                    -27273042329631L, -27273042329613L, 1L, false),
                new ItemTemplate(FeatureFlags.GetString(260402), RuleKind.MultiplyDivide,
                    -27273042329614L, -27273042329612L, 100000L, false),
                new ItemTemplate(FeatureFlags.GetString(260410), RuleKind.MultiplyDivide,
                    -27273042329615L, -27273042329612L, 100000L, false),
                new ItemTemplate(FeatureFlags.GetString(260418), RuleKind.Cosine,
                    -27273042329616L, 2700000L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260428), RuleKind.Sine,
                    -27273042329617L, 2700000L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260438), RuleKind.AddSubtract,
                    -27273042329606L, -27273042329618L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260446), RuleKind.AddSubtract,
                    -27273042329607L, 0L, -27273042329619L, false),
                new ItemTemplate(FeatureFlags.GetString(260454), 
                    RuleKind.AddDivide, -27273042329606L, 
                    -27273042329620L, 2L, false),
                new ItemTemplate(FeatureFlags.GetString(260462), 
                    RuleKind.AddDivide, -27273042329607L, 
                    -27273042329621L, 2L, false),
                new ItemTemplate(FeatureFlags.GetString(260470), 
                    RuleKind.Cosine, -27273042329630L, 2700000L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260480), 
                    RuleKind.Sine, -27273042329631L, 2700000L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260490), 
                    RuleKind.AddSubtract, -27273042329606L, 0L, 
                    -27273042329624L, false),
                new ItemTemplate(FeatureFlags.GetString(260498), 
                    RuleKind.AddSubtract, -27273042329606L, 
                    -27273042329624L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260506), 
                    RuleKind.AddSubtract, -27273042329607L, 0L, 
                    -27273042329625L, false),
                new ItemTemplate(FeatureFlags.GetString(260514), 
                    RuleKind.AddSubtract, -27273042329607L, 
                    -27273042329625L, 0L, false),
                new ItemTemplate(FeatureFlags.GetString(260522), 
                    RuleKind.MultiplyDivide, -27273042329602L, 1L, 2L, true),
                new ItemTemplate(FeatureFlags.GetString(260532), 
                    RuleKind.MultiplyDivide, -27273042329603L, 1L, 2L, true),
                new ItemTemplate(FeatureFlags.GetString(260542), 
                    RuleKind.MultiplyDivide, -27273042329601L, 1L, 4L, true),
                new ItemTemplate(FeatureFlags.GetString(260552), 
                    RuleKind.MultiplyDivide, -27273042329601L, 1L, 2L, true),
                new ItemTemplate(FeatureFlags.GetString(260562), 
                    RuleKind.MultiplyDivide, -27273042329601L, 3L, 4L, true)
            };
            // These weighted points are passed to PathBuilder unchanged as its third argument.
            WeightedPoint[] placements = new WeightedPoint[] {
                new WeightedPoint(-27273042329610L, -27273042329607L, 0L),
                new WeightedPoint(-27273042329627L, -27273042329629L, 
                    -27273042329632L),
                new WeightedPoint(-27273042329606L, -27273042329611L, 
                    -27273042329632L),
                new WeightedPoint(-27273042329626L, -27273042329629L, 
                    -27273042329632L),
                new WeightedPoint(-27273042329608L, -27273042329607L, 
                    -27273042329633L),
                new WeightedPoint(-27273042329626L, -27273042329628L, 
                    -27273042329634L),
                new WeightedPoint(-27273042329606L, -27273042329609L, 
                    -27273042329634L),
                new WeightedPoint(-27273042329620L, -27273042329621L, 
                    -27273042329634L),
            };
            // A single bounds record. It reuses the first template's large value and the same 0
            // and 200000 pair, with long.MaxValue in the next three slots.
            BoundsRecord[] bounds = new BoundsRecord[] {
                new BoundsRecord(false, 27273042316901L, 0L, 200000L, long.MaxValue,
                    long.MaxValue, long.MaxValue,
                     -27273042329620L, -27273042329609L)
            };
            // One path program: a MoveTo, a LineTo, two ArcTo steps, two more LineTo steps and a
            // Close, read together with the 22 values that follow. It uses PathFillKind.Distorted
            // and two true flags.
            PathProgram[] programs = {
                new PathProgram(new PathPointType[] {
                    PathPointType.MoveTo,
                    PathPointType.LineTo,
                    PathPointType.ArcTo,
                    PathPointType.ArcTo,
                    PathPointType.LineTo,
                    PathPointType.LineTo,
                    PathPointType.Close
                }, new long[] {
                    -27273042329608, -27273042329607, -27273042329630,
                    -27273042329631, -27273042329633, -27273042329632,
                    -27273042329622, -27273042329609, -27273042329620,
                    -27273042329621, -27273042329610, -27273042329623,
                    -27273042329610, -27273042329607, -27273042329630,
                    -27273042329631, 0, -27273042329632,
                    -27273042329630, -27273042329631, -27273042329632,
                    -27273042329632
                }, 0, 0, PathFillKind.Distorted,
                true, true)
            };
            // The two LongPoint values are built from entries that also appear among the weighted
            // points above.
            PathBuilder builder = new PathBuilder(parameters, templates, placements, bounds,
                programs, new LongPoint(-27273042329626L, -27273042329628L),
                new LongPoint(-27273042329627L, -27273042329629L)); 
            // The source mode is set on the builder before BuildPaths is called.
            builder.SetSource(RenderMode.RightToLeft);
            // The drawing rectangle starts at the shape's offset and takes its size from the
            // current bounds. GetBounds is called once for the width and once for the height.
            float x = OffsetX,
                  y = OffsetY,
                  width = ShapeContext.GetBounds().Width,
                  height = ShapeContext.GetBounds().Height;
            RectangleF rect = new RectangleF(x, y, width, height);
            // The current smoothing mode is saved so it can be restored after anti-aliased
            // drawing.
            SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            // One pen is created from the outline and reused for every path. It is disposed at the
            // end of the method, or in the early return when no paths are built.
            Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetOutline());
            // Paths are built for the rectangle's position and size. An empty result takes the
            // early return below.
            GraphicsPath[] paths = builder.BuildPaths(rect.X, rect.Y, rect.Width, rect.Height);
            int count = paths.Length;
            if (count == 0) {
                pen.Dispose();
                return;
            }
            // Each path is filled before it is outlined, so the outline is drawn over the fill.
            for (int i = 0; i < count; i++) {
                // The brush is created per path because CreatePathBrush takes that path, and it is
                // disposed right after filling.
                if (!ShapeContext.GetFill().IsEmpty()) {
                    Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), paths
                        [i]); 
                    GraphicsCanvas.FillPath(brush, paths
                        [i]);
                    brush.Dispose();
                }
                // The outline is drawn only when the outline is not empty. The pen is still
                // created and disposed either way.
                if (!ShapeContext.GetOutline().IsEmpty())
                    GraphicsCanvas.DrawPath(pen, paths
                        [i]);
            }
            // Text is drawn after every path, while anti-aliasing is still on. The saved smoothing
            // mode is restored only after that.
            DrawText();
            GraphicsCanvas.SetSmoothingMode(previousMode);
            pen.Dispose();
        }
    }
}
