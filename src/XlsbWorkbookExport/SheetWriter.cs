using System;
using RecordFieldCoding;

namespace XlsbWorkbookExport
{
    /// <summary>
    /// Writes one sheet of a workbook.
    /// </summary>
    internal class SheetWriter : BinaryPartRecords.RecordBase
    {
        internal SheetWriter()
        {
            RecordType = 156;
        }

        /// <summary>
        /// Builds the record of one sheet part in the workbook part: whether the sheet is hidden,
        /// its position, the relationship id of its part and its name.
        /// </summary>
        internal void Build(PackageSheetParts.PackageSheetPart part)
        {
            string relationId = part.RelationId ?? "";
            string name = part.Sheet.Name ?? "";
            byte[] data = new byte[16 + relationId.Length * 2 + name.Length * 2];
            Array.Copy(BitConverter.GetBytes(part.Sheet.IsVisible ? 0 : 1), 0, data, 0, 4);
            Array.Copy(BitConverter.GetBytes(part.SheetIndex), 0, data, 4, 4);
            int offset = 8;
            RecordFieldCodec.dvoIq65sW(data, ref offset, relationId);
            RecordFieldCodec.dvoIq65sW(data, ref offset, name);
            Data = data;
        }
    }
}
