/*
 * Paints a shape by assembling geometry tables and handing them to a path builder, which turns
 * them into GDI+ GraphicsPath objects sized to the shape's rectangle. The tables are one named
 * adjustment parameter, a list of derived-value rules, weighted placement points, a bounds record
 * and a single path program. Paint reads the adjustment from the shape context, builds the tables
 * and paths, fills and strokes each path with anti-aliasing on, draws the shape's text, and
 * finally restores the caller's smoothing mode. Nothing is drawn unless the gate check at the
 * start of Paint passes.
 */
using System.Drawing;

using System.Drawing.Drawing2D;

using System.Windows.Forms;

using System;
namespace App.Rendering
{
    /// <summary>
    /// Shape whose drawing is driven entirely by the path tables built inside Paint; it keeps no
    /// fields of its own and relies on ShapeBase for Left, Top, ShapeContext, GraphicsCanvas and
    /// DrawStyleText.
    /// </summary>
    class OutlinedPathShape : EngineCore.ShapeBase
    {
        /// <summary>
        /// Passes its four arguments straight to ShapeBase, then calls Bootstrap.Initialize, so
        /// that call runs once for every instance constructed.
        /// </summary>
        internal OutlinedPathShape(RenderTargets.RenderContext a, float b, float c, Styling4.ShapeStyle e) : base(a, b, c, e)
        {
            Runtime3.Bootstrap.Initialize();
        }
        /// <summary>
        /// Builds all geometry tables afresh on every call, so nothing carries over between paints
        /// except what ShapeContext and GraphicsCanvas hold.
        /// </summary>
        internal override void Paint()
        {
            // The whole body depends on this check; when it returns false the method returns
            // without touching the canvas or its smoothing mode.
            if (Resources2.FeatureFlags.iew(12508))
            {

                // Holds the single adjustment value fed to the builder; it ends up as 25000 unless
                // the context supplies at least one adjustment value.
                long n = 0;                
                if (ShapeContext.AdjustmentValues != null)
                {

                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                    {
                        // Only the first adjustment value is used and any later ones are ignored;
                        // Convert.ToInt64 rounds fractional numbers to the nearest integer with
                        // ties to even, so 30000.5 becomes 30000 and 30000.6 becomes 30001, and a
                        // value it cannot convert throws out of Paint.
                        n = System.Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                    }

                    else
                    {
                        // An empty adjustment list gets the same 25000 default as a missing one
                        // below, so the two cases draw identically.
                        n = 25000;
                    }

                }

                else
                {
                    n = 25000;
                }
                // The one named parameter carries n into the builder under a name fetched from the
                // resource lookup, so changing the adjustment changes only this entry.
                NamedValues.NamedParameter[] specialList =
                {
                    new NamedValues.NamedParameter(Resources2.FeatureFlags.IUuZohKNx(259886), n),

                };
                
                // Each rule pairs a kind (Pin, AddSubtract or MultiplyDivide) with three operands
                // and a flag, and the array is handed to the builder in this order. Operands mix
                // plain literals such as 50000, 100000, 32768 and 21600 with large negative values
                // that the builder resolves. Only the last three entries set the flag to true;
                // they share one first operand, combined with the pairs 3 and 4, 1 and 2, and 1
                // and 4. The first Pin entry uses 12500 and 46875, the same numbers that appear in
                // the bounds record below.
                ItemTemplates.ItemTemplate[] rules =
                {
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259896), j483CcucB0cdNM0uXjs.RuleKind.Pin, 12500, 27273042316901, 46875, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259902), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 50000, 0, -27273042329612, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259910), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329613, 30274, 32768, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259918), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329613, 12540, 32768, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259926), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329614, 50000, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259934), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329615, 50000, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259942), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 50000, 0, -27273042329614, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259950), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 50000, 0, -27273042329615, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259958), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329613, 23170, 32768, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259966), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 50000, -27273042329620, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259974), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 50000, 0, -27273042329620, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259982), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329618, 3, 4, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(259992), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329619, 3, 4, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260002), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329623, 3662, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260012), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329624, 3662, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260022), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329624, 12500, 0, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260032), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 100000, 0, -27273042329623, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260042), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 100000, 0, -27273042329625, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260052), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 100000, 0, -27273042329626, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260062), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 100000, 0, -27273042329627, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260072), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, 18436, 21600, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260082), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, 3163, 21600, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260092), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, 3163, 21600, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260102), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, 18436, 21600, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260112), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329621, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260120), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329622, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260128), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329623, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260138), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329625, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260148), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329626, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260158), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329627, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260168), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329628, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260178), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329629, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260188), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329630, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260198), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329631, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260208), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329612, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260218), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602, -27273042329613, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260226), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329613, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260234), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329621, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260242), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329622, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260250), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329623, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260260), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329625, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260270), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329626, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260280), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329627, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260290), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329628, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260300), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329629, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260310), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329630, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260320), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603, -27273042329631, 100000, false),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260330), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601, 3, 4, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260342), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601, 1, 2, true),
                    new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.IUuZohKNx(260352), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601, 1, 4, true),
                };

                // Four placement entries of three values each; the last uses 0 as its third value
                // where the other three use large negative values.
                Placements.WeightedPoint[] placements =
                {
                    new Placements.WeightedPoint(-27273042329606, -27273042329609, -27273042329659),
                    new Placements.WeightedPoint(-27273042329608, -27273042329607, -27273042329660),
                    new Placements.WeightedPoint(-27273042329606, -27273042329611, -27273042329661),
                    new Placements.WeightedPoint(-27273042329610, -27273042329607, 0),
                };

                // The single bounds record reuses 27273042316901, 12500 and 46875 from the first
                // rule and fills three slots with long.MaxValue.
                Bounds.BoundsRecord[] boundsRecords =
                {
                    new Bounds.BoundsRecord(false, 27273042316901, 12500, 46875, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329646, -27273042329607),
                };

                // One program holds eight MoveTo, LineTo, LineTo, Close groups followed by MoveTo,
                // ArcTo, Close, which makes 35 commands. The value array lines up with them: two
                // values for each MoveTo and LineTo point, none for Close, and four for the ArcTo,
                // ending in the literal 21600000, for 54 values in all. Adding or removing a
                // command means adding or removing its values in the same position, or every later
                // point shifts. The program uses the Normal fill kind and passes 0, 0 and two true
                // flags.
                PathOutline.PathProgram[] programs =
                {
                    new PathOutline.PathProgram(new[] {PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.LineTo, PathCommands.PathPointType.Close, 
PathCommands.PathPointType.MoveTo, PathCommands.PathPointType.ArcTo, PathCommands.PathPointType.Close}, 
new long[] {-27273042329610, -27273042329607, -27273042329642, -27273042329658, -27273042329642, -27273042329654, -27273042329632, -27273042329633, -27273042329643, 
-27273042329653, -27273042329644, -27273042329652, -27273042329606, -27273042329609, -27273042329645, -27273042329651, -27273042329641, -27273042329651, -27273042329634, 
-27273042329633, -27273042329640, -27273042329652, -27273042329639, -27273042329653, -27273042329608, -27273042329607, -27273042329638, -27273042329654, -27273042329638, 
-27273042329658, -27273042329634, -27273042329635, -27273042329639, -27273042329657, -27273042329640, -27273042329656, -27273042329606, -27273042329611, -27273042329641, 
-27273042329655, -27273042329645, -27273042329655, -27273042329632, -27273042329635, -27273042329644, -27273042329656, -27273042329643, -27273042329657, -27273042329646, 
-27273042329607, -27273042329647, -27273042329648, -27273042329660, 21600000}, 0, 0, PathFillModes.PathFillKind.Normal, true, true),
                };
                // The builder receives every table built above plus two extra points, and produces
                // nothing until BuildPaths is called.
                Glyphs.PathBuilder builder = new Glyphs.PathBuilder(specialList, rules, placements, boundsRecords, programs, new Coordinates.LongPoint(-27273042329637, -27273042329650), new Coordinates.LongPoint(-27273042329636, -27273042329649));
                // The render mode is set before BuildPaths, so it applies to the paths built
                // below.
                builder.SetSource(PathStyle.RenderMode.Default);

                // The rectangle's position comes from the shape's own Left and Top, while its size
                // comes from the context bounds; GetBounds is called twice, once for the width and
                // once for the height.
                float x = Left;
                float y = Top;
                RectangleF rectangle = new RectangleF(x, y, ShapeContext.GetBounds().Width, ShapeContext.GetBounds().Height);

                // The current mode is saved here so it can be put back after drawing, because
                // GraphicsCanvas is shared with whatever draws next.
                SmoothingMode previousMode = GraphicsCanvas.GetSmoothingMode();
                GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);

                // One pen is built from the line format and reused for every path, so all outlines
                // share the same width and colour.
                Pen b = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
                // Paths are built in the rectangle's coordinates, so the whole shape scales with
                // its bounds.
                GraphicsPath[] graphicsPathTemps = builder.BuildPaths(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
                int pathsLength = graphicsPathTemps.Length;
                // With no paths there is nothing to fill, stroke or label, so the method returns
                // before the loop and before the text is drawn.
                if (pathsLength == 0)
                {
                    return;
                }
                // Paths are drawn in the order the builder returns them, so a later path paints
                // over an earlier one where they overlap.
                for (int i = 0; i < pathsLength; i++)
                {
                    // Filling is skipped when the fill style is Hidden. Stroking at
                    // line 161 is decided the same way from the line style, so either part can be
                    // drawn without the other.
                    if (!ShapeContext.GetFillStyle().Hidden)
                    {
                        // A new brush is built for each path because CreatePathBrush takes that
                        // path as an argument, unlike the pen, which is shared across all paths.
                        Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), graphicsPathTemps[i]);
                        GraphicsCanvas.FillPath(brush, graphicsPathTemps[i]);
                    }

                    if (!ShapeContext.GetLineFormat().HasNoLine())
                    {
                        // Stroking after filling keeps the outline visible on top of the path's
                        // own fill.
                        GraphicsCanvas.DrawPath(b, graphicsPathTemps[i]);
                    }
                }
                // Text is drawn only after every path, so it sits above the fills and outlines and
                // is still rendered with anti-aliasing on.
                base.DrawStyleText();
                // Restores the smoothing mode saved before drawing, so later drawing on the same
                // canvas is not left anti-aliased by this shape.
                GraphicsCanvas.SetSmoothingMode(previousMode);
            }
        }
    }
}
