using App.Styling;
using Aspose.Cells.Drawing;

namespace Aspose.Cells
{
    /// <summary>
    /// The gradient of a fill.
    /// </summary>
    internal class GradientData
    {
        // The kind of gradient by its name in the file (null for the default, a linear gradient).
        internal string Type;

        // The angle of a linear gradient in degrees.
        internal int Degree;

        // The edges of the centre of a path gradient, as fractions of the cell.
        internal double Left;

        internal double Right;

        internal double Top;

        internal double Bottom;

        internal double[] StopPositions;

        internal CellColor[] StopColors;

        internal double Angle => Degree;

        /// <summary>
        /// 1 for a path gradient, 0 for a linear one.
        /// </summary>
        internal int GradientType => Type == "path" ? 1 : 0;

        /// <summary>
        /// The two-colour gradient of a style: its direction gives the angle (or a path from a
        /// corner or the centre), its variant the order of the colours.
        /// </summary>
        internal static GradientData FromStyle(Style style)
        {
            GradientData gradient = new GradientData();
            CellColor first = new CellColor(false);
            first.CopyFrom(style.InternalForegroundColor);
            CellColor second = new CellColor(false);
            second.CopyFrom(style.InternalBackgroundColor);
            int variant = style.GetGradientVariant();
            if (variant == 2 || variant == 4)
            {
                CellColor swap = first;
                first = second;
                second = swap;
            }
            switch ((GradientStyleType)style.GetGradientStyle())
            {
                case GradientStyleType.Horizontal:
                    gradient.Degree = 90;
                    break;
                case GradientStyleType.Vertical:
                    gradient.Degree = 0;
                    break;
                case GradientStyleType.DiagonalUp:
                    gradient.Degree = 45;
                    break;
                case GradientStyleType.DiagonalDown:
                    gradient.Degree = 135;
                    break;
                case GradientStyleType.FromCorner:
                    gradient.Type = "path";
                    break;
                case GradientStyleType.FromCenter:
                    gradient.Type = "path";
                    gradient.Left = gradient.Right = gradient.Top = gradient.Bottom = 0.5;
                    break;
            }
            if (variant >= 3 && gradient.Type == null)
            {
                gradient.StopPositions = new double[] { 0, 0.5, 1 };
                gradient.StopColors = new CellColor[] { first, second, first };
            }
            else
            {
                gradient.StopPositions = new double[] { 0, 1 };
                gradient.StopColors = new CellColor[] { first, second };
            }
            return gradient;
        }

        /// <summary>
        /// Gives a style the gradient's colours: its first stop as the foreground colour and its
        /// last as the background colour.
        /// </summary>
        internal static void ApplyTo(GradientData gradient, Style style)
        {
            if (gradient.StopColors == null || gradient.StopColors.Length == 0)
            {
                return;
            }
            style.InternalForegroundColor.CopyFrom(gradient.StopColors[0]);
            style.InternalBackgroundColor.CopyFrom(gradient.StopColors[gradient.StopColors.Length - 1]);
            style.IsGradient = true;
        }

        internal static bool AreEqual(GradientData a, GradientData b)
        {
            if (a == null || b == null)
            {
                return a == b;
            }
            if (a.Type != b.Type || a.Degree != b.Degree || a.Left != b.Left || a.Right != b.Right || a.Top != b.Top || a.Bottom != b.Bottom)
            {
                return false;
            }
            int count = a.StopPositions == null ? 0 : a.StopPositions.Length;
            int otherCount = b.StopPositions == null ? 0 : b.StopPositions.Length;
            if (count != otherCount)
            {
                return false;
            }
            for (int i = 0; i < count; i++)
            {
                if (a.StopPositions[i] != b.StopPositions[i] || !a.StopColors[i].IsEquivalentTo(b.StopColors[i]))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
