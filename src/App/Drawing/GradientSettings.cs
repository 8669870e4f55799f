/*
 * Holds gradient fill settings; the style starts as Unknown and the color count as one.
 */
using Aspose.Cells.Drawing;

namespace App.Drawing
{
    internal class GradientSettings
    {
        internal GradientStyleType Style = GradientStyleType.Unknown;

        internal GradientColorType ColorType;

        internal int ColorCount = 1;

        internal double Offset;
    }
}
