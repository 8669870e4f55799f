/*
 * Holds a pair of colors, each with an index; both indexes start at -1 until assigned, and the
 * First/Second properties read back the same four fields.
 */
namespace CellColors
{
    using Aspose.Cells;

    internal class ColorRange
    {
        internal CellsColor StartColor;
        internal int StartIndex;
        internal CellsColor EndColor;
        internal int EndIndex;

        /// <summary>
        /// These read-only views return the Start and End fields unchanged, so writing StartColor
        /// or EndColor changes them too.
        /// </summary>
        internal CellsColor FirstColor => StartColor;
        internal int FirstColorIndex => StartIndex;
        internal CellsColor SecondColor => EndColor;
        internal int SecondColorIndex => EndIndex;

        public ColorRange()
        {
            Runtime3.Bootstrap.Initialize();
            this.StartIndex = -1;
            this.EndIndex = -1;
        }
    }
}
