/*
 * Strokes an outline produced by a parameterised path program, unless a feature flag is set. The
 * first adjustment value, or 50000 when there is none, is passed as the only named parameter to a
 * PathBuilder. That builder also receives formula and value templates, a bounds record, and one
 * program made of a move and two cubic curves. The builder then maps the program into a rectangle
 * taken from the shape's origin and bounds size. Each resulting path is stroked with the line pen,
 * with no fill pass, before the base content is drawn and the smoothing mode is restored.
 */
using System;
using System.Text;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Drawing;
using PathCommands;
using Annotations.Rendering;

namespace Rendering.Shapes {
    internal class  OutlineShape: EngineCore.ShapeBase {
        internal  OutlineShape(RenderTargets.RenderContext context, float f0, float f1, Styling4.ShapeStyle pk): base(context, f0, f1, pk)           {                             }
        internal override void Draw()
        {
            // Here a set flag suppresses drawing entirely.
            if (Resources2.FeatureFlags.IsSet(13180)) return;
            // The parameter defaults to 50000 when AdjustmentValues is null and also when its list
            // is empty.
            long l = 0;
            if (ShapeContext.AdjustmentValues != null)
                if (ShapeContext.AdjustmentValues.Values.Count > 0) l = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                else l = 50000;
            else l = 50000;
            NamedValues.NamedParameter[] parasesMeigens1 = new NamedValues.NamedParameter[] {
                new NamedValues.NamedParameter(Resources2.FeatureFlags.GetString(265482),l)
            };
            ItemTemplates.ItemTemplate[] parasesMeigens2 = new ItemTemplates.ItemTemplate[] {
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(265494),j483CcucB0cdNM0uXjs.RuleKind.Value,-27273042329602,27273042316901,100000,false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(265502),j483CcucB0cdNM0uXjs.RuleKind.Formula,-27273042329608,-27273042329612,2,false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(265510),j483CcucB0cdNM0uXjs.RuleKind.Formula,-27273042329610,-27273042329612,2,false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(265518),j483CcucB0cdNM0uXjs.RuleKind.Value,-27273042329603,3,4,false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(265526),j483CcucB0cdNM0uXjs.RuleKind.Value,-27273042329603,1,4,true)           
            };
            Bounds.BoundsRecord[] parasesMeigens3 = new Bounds.BoundsRecord[] {
                new Bounds.BoundsRecord(false,27273042316901,-2147483647,2147483647,9223372036854775807,9223372036854775807,9223372036854775807,-27273042329612,-27273042329607)
            };
            // The program's point types take one point for the move and three points for each
            // cubic curve, giving 1+3+3 = 7 coordinate pairs, which matches the 14 values in the
            // array; the two LongPoints follow the program.
            Glyphs.PathBuilder builder = new Glyphs.PathBuilder(parasesMeigens1, parasesMeigens2, null,parasesMeigens3, new PathOutline.PathProgram[] {
                    new PathOutline.PathProgram(new PathPointType[] {PathPointType.MoveTo, PathPointType.CubicBezierTo, PathPointType.CubicBezierTo}, new long[] {-27273042329608, -27273042329609, -27273042329613, -27273042329609, -27273042329612, -27273042329616, -27273042329612, -27273042329607, -27273042329612, -27273042329615, -27273042329614, -27273042329611, -27273042329610, -27273042329611}, 0, 0, PathFillModes.PathFillKind.Normal, true, true)}, 
                    new Coordinates.LongPoint(-27273042329608, -27273042329609),
                    new Coordinates.LongPoint(-27273042329610, -27273042329611)
            );
            builder.SetSource(PathStyle.RenderMode.Default);
            // The origin comes from drawX_Real and drawY_Real, while the width and height come
            // from the bounds.
            float drawX = drawX_Real;
            float drawY = drawY_Real;
            RectangleF drawRect = ShapeContext.GetBounds();
            float drawW = drawRect.Width;
            RectangleF drawRect2 = ShapeContext.GetBounds();
            float drawH = drawRect2.Height;
            RectangleF RectangleF_1 = new RectangleF(drawX, drawY, drawW, drawH);
            System.Drawing.Drawing2D.SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
            GraphicsCanvas.SetSmoothingMode(System.Drawing.Drawing2D.SmoothingMode.AntiAlias);
            System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
            path.AddRectangle(RectangleF_1);
            AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), path);
            Pen PenDrawEllipse = AnnotationRenderer.CreatePen(ShapeContext.GetLine());

            // The builder evaluates its program against this rectangle and returns the resulting
            // paths as an array.
            var paths = builder.BuildPaths(RectangleF_1.X, RectangleF_1.Y, RectangleF_1.Width, RectangleF_1.Height);
            int pathsLen = paths.Length;
            if (pathsLen == 0) return;
            // Paths are only stroked, with no fill pass, and the stroke is skipped when the line
            // style is hidden.
            for (int i = 0; i < pathsLen; i++)
            {
                if (!ShapeContext.GetLine().IsHidden()) GraphicsCanvas.DrawPath(PenDrawEllipse, paths[i]);
            }
            // The content is drawn over the outline, and then the smoothing mode saved before
            // antialiasing is put back.
            base.DrawContent();
            GraphicsCanvas.SetSmoothingMode(smoothingMode);
        }       
    }
}
