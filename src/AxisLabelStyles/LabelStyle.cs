using System.Drawing;

namespace AxisLabelStyles
{
    /// <summary>
    /// The text style of the tick labels of an axis.
    /// </summary>
    internal class LabelStyle
    {
        /// <summary>
        /// The font of the labels; whoever builds the chart model sets it.
        /// </summary>
        internal Font Font;

        internal Color FontColor = Color.Black;

        /// <summary>
        /// The rotation of the labels in degrees; 255 stacks the characters vertically.
        /// </summary>
        internal int Rotation;

        /// <summary>
        /// Whether the labels take their number format from the source data.
        /// </summary>
        internal bool LinkedSource = true;

        /// <summary>
        /// The distance of the labels from the axis, in percent of a sample character width.
        /// </summary>
        internal int Offset = 100;

        private bool autoRotation = true;

        private string numberFormat = "";

        /// <summary>
        /// The distance of the labels from the axis in pixels, worked out from Offset.
        /// </summary>
        private float distance;

        /// <summary>
        /// Whether the labels turn by themselves to fit.
        /// </summary>
        internal bool IsAutoRotation() { return autoRotation; }
        internal bool HasAutoRotation() { return autoRotation; }
        internal bool bcJYru7wp { get { return autoRotation; } }
        internal void SetAutoRotation(bool value) { autoRotation = value; }

        /// <summary>
        /// The number format of the labels.
        /// </summary>
        internal string GetNumberFormat() { return numberFormat; }
        internal string GetFormatCode() { return numberFormat; }
        internal string GetRegions() { return numberFormat; }
        internal void SetNumberFormat(string value) { numberFormat = value; }

        /// <summary>
        /// The distance of the labels from the axis in pixels.
        /// </summary>
        internal float method_1() { return distance; }
        internal float GetOffset() { return distance; }
        internal float GetDistance() { return distance; }
        internal float GetSpacing() { return distance; }
        internal float GetMargin() { return distance; }
        internal int GetLabelOffset() { return (int)distance; }
        internal int GetPadding() { return (int)distance; }
        internal void method_2(float value) { distance = value; }
        internal void SetOffsetDistance(int value) { distance = value; }
        internal void SetLabelOffset(int value) { distance = value; }
        internal void SetPadding(int value) { distance = value; }

        /// <summary>
        /// The height of a line of the labels' font in pixels.
        /// </summary>
        internal float GetFontHeight() { return Font == null ? 0f : Font.Height; }
        internal float GetTextHeight() { return GetFontHeight(); }
    }
}
