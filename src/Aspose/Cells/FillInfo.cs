using App.Formatting;

namespace Aspose.Cells
{
    /// <summary>
    /// A fill of the style sheet: pattern, colours and gradient.
    /// </summary>
    internal class FillInfo
    {
        // The pattern and its colours, or the gradient, of the fill.
        internal StyleFormat Pattern;

        internal GradientData Gradient;

        // The fill's position in the style sheet's fill list.
        internal int Index;

        internal StyleFormat PatternFill
        {
            get { return Pattern; }
            set { Pattern = value; }
        }

        internal GradientData GradientFill
        {
            get { return Gradient; }
            set { Gradient = value; }
        }

        internal StyleFormat Fill => Pattern;

        internal static FillInfo FromStyle(Style style)
        {
            FillInfo fill = new FillInfo();
            fill.Pattern = StyleFormat.FromStyle(style);
            if (style.IsGradient)
            {
                fill.Gradient = GradientData.FromStyle(style);
            }
            return fill;
        }

        internal static bool AreEqual(FillInfo a, FillInfo b)
        {
            return StyleFormat.AreEqual(a.Pattern, b.Pattern) && GradientData.AreEqual(a.Gradient, b.Gradient);
        }
    }
}
