using Kvt7D05LfOiETBonIxH;
using LinkModel;

namespace App.Records.SheetList
{
    /// <summary>
    /// The record of the sheet names of an external link in a binary workbook part.
    /// </summary>
    internal class SheetListRecord : RecordBase
    {
        internal SheetListRecord(LinkTarget target)
        {
        }
    }
}
