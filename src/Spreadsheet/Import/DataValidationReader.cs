using Aspose.Cells;

namespace Spreadsheet.Import
{
    /// <summary>
    /// Reads the data validations of a binary sheet.
    /// </summary>
    internal class DataValidationReader
    {
        internal DataValidationReader(Worksheet sheet)
        {
        }
    }
}
