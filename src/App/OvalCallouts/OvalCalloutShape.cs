using Annotations.Rendering;
using Bounds;
using Coordinates;
using Directions;
using Glyphs;
using ItemTemplates;
using NamedValues;
using PathOutline;
using PathPoints;
using Placements;
using Rules;
using Shapes;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using EngineCore;
using PathPointType = PathCommands.PathPointType;
using PathFillModes;
using j483CcucB0cdNM0uXjs;
namespace App.OvalCallouts
{
internal class OvalCalloutShape : ShapeBase
{
internal override void Draw()
{
    if (Resources2.FeatureFlags.IsEnabled("ồsừãrôåuË"))
    {
        return;
    }
    long num = 0L;
    long num2 = 0L;
    if (ShapeContext.AdjustmentValues != null)
    {
        if (ShapeContext.AdjustmentValues.Values.Count > 0)
        {
            // A list holding a single value keeps the default for the second entry.
            num = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
            num2 = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 62500L;
        }
        else
        {
            // An empty adjustment list gets the same defaults as a missing one, further down.
            num = -20833L;
            num2 = 62500L;
        }
        // Adjustment values are in units of 1/100000 of the shape size, and the sign is dropped,
        // so only the distance counts. With the default -20833 this gives W/2 + 0.20833·W, about
        // 0.708·W.
        float num3 = ShapeContext.GetWidth() / 2f + ShapeContext.GetWidth() * Math.Abs(num / 100000f);
        float num4 = ShapeContext.GetHeight() / 2f + ShapeContext.GetHeight() * Math.Abs(num2 / 100000f);
        // The plain rectangle is used only when both reaches stay inside the shape. With the
        // defaults, num4 = H/2 + 0.625·H = 1.125·H, which is more than H, so the path below is
        // drawn instead.
        if (num3 <= ShapeContext.GetWidth() && num4 <= ShapeContext.GetHeight())
        {
            if (!ShapeContext.GetFill().IsEmpty())
            {
                GraphicsPath graphicsPath = new GraphicsPath();
                // This path exists only to give the brush the rectangle's bounds. The fill itself
                // is done by FillRectangle.
                graphicsPath.AddRectangle(new RectangleF(ShapeContext.GetLeft(), ShapeContext.GetTop(), ShapeContext.GetWidth(), ShapeContext.GetHeight()));
                Brush brush = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), graphicsPath);
                GraphicsCanvas.FillRectangle(brush, ShapeContext.GetLeft(), ShapeContext.GetTop(), ShapeContext.GetWidth(), ShapeContext.GetHeight());
            }
            if (!ShapeContext.GetLine().IsEmpty())
            {
                Pen pen = AnnotationRenderer.CreatePen(ShapeContext.GetLine());
                GraphicsCanvas.DrawRectangle(pen, ShapeContext.GetLeft(), ShapeContext.GetTop(), ShapeContext.GetWidth(), ShapeContext.GetHeight());
            }
            // The label is drawn after the fill and outline so the text stays on top of them.
            DrawLabel();
            return;
        }
    }
    else
    {
        // With no adjustment list the fallback test is skipped entirely, and the path is always
        // built from the defaults.
        num = -20833L;
        num2 = 62500L;
    }
    // These two parameters carry the adjustment values, raw and unscaled, into the rule
    // evaluation. The order of the rules array below matters if later rules refer to results of
    // earlier ones.
    NamedParameter[] parameters = new NamedParameter[]
    {
        new NamedParameter(Resources2.FeatureFlags.GetName("ộổái_óúồô"), num),
        new NamedParameter(Resources2.FeatureFlags.GetName("ộổáijóúồôêç"), num2)
    };
    ItemTemplate[] rules = new ItemTemplate[]
    {
        new ItemTemplate(Resources2.FeatureFlags.GetName("ộổáiheôæçøoký"), RuleKind.MultiplyDivide, -27273042329602L, 27273042316901L, 100000L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ộổáiheôæçøoûõỹ"), RuleKind.MultiplyDivide, -27273042329603L, 27273042316902L, 100000L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("zjỉồấẳacỏổặ"), RuleKind.AddSubtract, -27273042329606L, -27273042329612L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("zjỉồấẳwồ"), RuleKind.AddSubtract, -27273042329607L, -27273042329613L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("wulồ"), RuleKind.MultiplyDivide, -27273042329612L, -27273042329603L, 1L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("whmwh"), RuleKind.MultiplyDivide, -27273042329613L, -27273042329602L, 1L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("dfwo"), RuleKind.ArcTan2, -27273042329616L, -27273042329617L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ìöối"), RuleKind.AddSubtract, -27273042329618L, 660000L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ìöôì"), RuleKind.AddSubtract, -27273042329618L, 0L, 660000L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ộỏằgÿừ"), RuleKind.Cosine, -27273042329640L, -27273042329619L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ờcấồ"), RuleKind.Sine, -27273042329641L, -27273042329619L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởmẳồ"), RuleKind.AddSubtract, -27273042329606L, -27273042329621L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("zổốằ}"), RuleKind.AddSubtract, -27273042329607L, -27273042329622L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("whìýï"), RuleKind.Cosine, -27273042329640L, -27273042329620L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("­ÿūźŧÌ"), RuleKind.Sine, -27273042329641L, -27273042329620L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ǽɹʽÐ"), RuleKind.AddSubtract, -27273042329606L, -27273042329625L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ǾɺʾÕ"), RuleKind.AddSubtract, -27273042329607L, -27273042329626L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ǰɸ˰×"), RuleKind.ArcTan2, -27273042329621L, -27273042329622L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ȦɼʺŠ"), RuleKind.ArcTan2, -27273042329625L, -27273042329626L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ȦɿͲÅ"), RuleKind.AddSubtract, -27273042329630L, 0L, -27273042329629L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ÛÙÙĹ"), RuleKind.AddSubtract, -27273042329631L, 21600000L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ËÙÞĵö"), RuleKind.IfElse, -27273042329631L, -27273042329631L, -27273042329632L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ẄỔứỏ"), RuleKind.Cosine, -27273042329640L, 2700000L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởẵỉầỳ"), RuleKind.Sine, -27273042329641L, 2700000L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởéẳồỏỏ"), RuleKind.AddSubtract, -27273042329606L, 0L, -27273042329634L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ớúẻồặ"), RuleKind.AddSubtract, -27273042329606L, -27273042329634L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("âđềơǡ"), RuleKind.AddSubtract, -27273042329607L, 0L, -27273042329635L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ƁƃƆǠǢ"), RuleKind.AddSubtract, -27273042329607L, -27273042329635L, 0L, false),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởuvửrồPæý"), RuleKind.MultiplyDivide, -27273042329602L, 1L, 2L, true),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởuvửrồPõñ"), RuleKind.MultiplyDivide, -27273042329603L, 1L, 2L, true),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởuvửrồPöìệ"), RuleKind.MultiplyDivide, -27273042329601L, 3L, 4L, true),
        new ItemTemplate(Resources2.FeatureFlags.GetName("ởuvửrồPõêïüý"), RuleKind.MultiplyDivide, -27273042329601L, 1L, 4L, true)
    };
    WeightedPoint[] array = new WeightedPoint[]
    {
        new WeightedPoint(-27273042329606L, -27273042329609L, -27273042329642L),
        new WeightedPoint(-27273042329636L, -27273042329638L, -27273042329642L),
        new WeightedPoint(-27273042329636L, -27273042329639L, -27273042329643L),
        new WeightedPoint(-27273042329606L, -27273042329611L, -27273042329643L),
        new WeightedPoint(-27273042329637L, -27273042329639L, -27273042329643L),
        new WeightedPoint(-27273042329610L, -27273042329607L, 0L),
        new WeightedPoint(-27273042329637L, -27273042329638L, -27273042329642L),
        new WeightedPoint(-27273042329614L, -27273042329615L, -27273042329618L)
    };
    BoundsRecord[] array2 = new BoundsRecord[]
    {
        new BoundsRecord(false, 27273042316901L, -2147483647L, 2147483647L, 27273042316902L, -2147483647L, 2147483647L, -27273042329614L, -27273042329615L)
    };
    PathProgram[] programs = new PathProgram[]
    {
        new PathProgram(new PathPointType[]
        {
            PathPointType.MoveTo,
            PathPointType.LineTo,
            PathPointType.ArcTo,
            default(PathPointType)
        }, new long[]
        {
            -27273042329614L,
            -27273042329615L,
            -27273042329623L,
            -27273042329624L,
            -27273042329640L,
            -27273042329641L,
            -27273042329629L,
            -27273042329633L
        }, 0L, 0L, PathFillKind.Normal, true, true)
    };
    // The builder takes the parameters, rules, placements, bounds and path programs, plus two
    // points, and evaluates them against the rectangle given to BuildPaths.
    PathBuilder pathBuilder = new PathBuilder(parameters, rules, array, array2, programs, new LongPoint(-27273042329636L, -27273042329638L), new LongPoint(-27273042329637L, -27273042329639L));
    pathBuilder.SetSource(PathStyle.RenderMode.Default);
    float left = OffsetX;
    float top = OffsetY;
    float width = ShapeContext.GetBounds().Width;
    float height = ShapeContext.GetBounds().Height;
    float x = left;
    float y = top;
    float width2 = width;
    float height2 = height;
    // The caller's smoothing mode is saved here and put back at the end, after the label has been
    // drawn with antialiasing on.
    SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
    GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
    // One pen is shared by every path outline, rather than one per iteration.
    Pen pen2 = AnnotationRenderer.CreatePen(ShapeContext.GetLine());
    GraphicsPath[] paths = pathBuilder.BuildPaths(x, y, width2, height2);
    int num5 = paths.Length;
    // When the builder produces no paths, neither the shape nor the label is drawn.
    if (num5 == 0)
    {
        return;
    }
    for (int i = 0; i < num5; i++)
    {
        // Each path gets its own brush, so that gradient fills are sized to that path's bounds.
        if (!ShapeContext.GetFill().IsEmpty())
        {
            Brush brush2 = AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), paths[i]);
            GraphicsCanvas.FillPath(brush2, paths[i]);
        }
        if (!ShapeContext.GetLine().IsEmpty())
        {
            GraphicsCanvas.DrawPath(pen2, paths[i]);
        }
    }
    // The label goes over every path, after the loop has finished.
    DrawLabel();
    GraphicsCanvas.SetSmoothingMode(smoothingMode);
}
internal override void DrawLabel()
{
    if (Resources2.FeatureFlags.IsEnabled("ồuờ}ụÿứ"))
    {
        // The text box is a fixed inset of the bounds: 17% from the left, 21% from the top, 65%
        // wide and 60% tall. For bounds of 200×100 that is x+34, y+21, 130×60.
        RectangleF rect = new RectangleF(ShapeContext.GetBounds().X + ShapeContext.GetBounds().Width * 0.17f, ShapeContext.GetBounds().Y + ShapeContext.GetBounds().Height * 0.21f, ShapeContext.GetBounds().Width * 0.65f, ShapeContext.GetBounds().Height * 0.6f);
        if (!ShapeContext.GetLine().IsEmpty())
        {
            // The box is shrunk by half the stroke width on each side, so the text does not
            // overlap the outline.
            rect.Inflate(-(ShapeContext.GetLine().GetWidth() / 2f), -(ShapeContext.GetLine().GetWidth() / 2f));
        }
        // A quarter of the font size is used as padding on the side the text is aligned to.
        // Centred alignments get no padding.
        float num = AnnotationRenderer.GetFontQuarterSize(ShapeContext.GetFont());
        ShapeKind.LabelAlignment alignment = ShapeContext.GetHorizontalAlignment();
        if (alignment == ShapeKind.LabelAlignment.Left || alignment == ShapeKind.LabelAlignment.LeftDistributed)
        {
            // For left alignment only X moves, so the box keeps its width and its right edge
            // shifts right by the same amount.
            rect.X += num;
        }
        else
        {
            alignment = ShapeContext.GetHorizontalAlignment();
            if (alignment == ShapeKind.LabelAlignment.Right || alignment == ShapeKind.LabelAlignment.RightDistributed)
            {
                // For right alignment the width is reduced, which pulls the right edge in while X
                // stays put.
                rect.Width -= num;
            }
        }
        // The user's text offset is added after padding and line inset, so it moves the finished
        // box without changing its size.
        rect.X += (float)ShapeContext.GetTextOffset().GetX();
        rect.Y += (float)ShapeContext.GetTextOffset().GetY();
        AnnotationRenderer.DrawLabel(GraphicsCanvas, ShapeContext, rect, ShapeContext.GetText(), ShapeContext.GetTextStyle(), ShapeContext.GetFont(), ShapeContext.GetTextColor(), ShapeContext.GetHorizontalAlignment(), ShapeContext.GetVerticalAlignment());
    }
}
}
}
