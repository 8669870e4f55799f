namespace MediaReferences
{
    /// <summary>
    /// A media part that a sheet part references.
    /// </summary>
    internal class MediaReference
    {
        // The embedded object the media belongs to, its number in the sheet's drawing, the id of
        // the relationship to its picture, the file name of its embedded part and the target of
        // its picture part.
        internal Aspose.Cells.Drawing.OleObject O2WNIQFKr;

        internal string BnoZQKGn4;

        internal string gkT8AhiWT;

        internal string mMPl8pnSq;

        internal string Target;

        internal MediaReference(Aspose.Cells.Drawing.OleObject owner)
        {
            O2WNIQFKr = owner;
        }

        internal Aspose.Cells.Drawing.OleObject Owner => O2WNIQFKr;
    }
}
