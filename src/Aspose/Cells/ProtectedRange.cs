namespace Aspose.Cells
{
    /// <summary>
    /// A range that may be edited on a protected sheet.
    /// </summary>
    public class ProtectedRange
    {
        internal ProtectedRange(ProtectedRangeCollection owner)
        {
        }
    }
}
