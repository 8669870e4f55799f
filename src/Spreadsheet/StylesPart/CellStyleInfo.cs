namespace Spreadsheet.StylesPart
{
    /// <summary>
    /// A named cell style of the style sheet.
    /// </summary>
    internal class CellStyleInfo
    {
        // The parts of a differential format as read: its font, number format, fill, alignment,
        // protection and borders; null for those it does not set.
        internal FontStateTracking.FontState Font;

        internal NumberFormatRecords.StringRecord NumberFormat;

        internal Aspose.Cells.FillInfo Fill;

        internal App.AlignmentModel.AlignmentInfo Alignment;

        internal App.ProtectionModel.ProtectionInfo Protection;

        internal Aspose.Cells.BorderSet Border;

        internal CellStyleInfo()
        {
        }
    }
}
