namespace PackageSheetParts
{
    /// <summary>
    /// The drawing part of a sheet part being written: the shapes it holds (null when the sheet
    /// has none) and its file name.
    /// </summary>
    internal class DrawingPart
    {
        internal object Data;

        internal string FileName;
    }
}
