using System.Drawing;

namespace ChartFrameFormatting
{
    /// <summary>
    /// The text settings of a chart frame: its font, its colour and whether its text is drawn
    /// anti-aliased.
    /// </summary>
    internal class FrameFont
    {
        internal Font Font;

        internal Color Color = Color.Black;

        internal bool AntiAliased;

        internal bool IsAntiAliased() { return this.AntiAliased; }

        internal bool method_2() { return this.AntiAliased; }

        internal bool method_3() { return this.AntiAliased; }

        /// <summary>
        /// Whether the text is smaller than the 10 point text that charts show by default.
        /// </summary>
        internal bool IsSmall() { return Font != null && Font.SizeInPoints < 10f; }
    }
}
