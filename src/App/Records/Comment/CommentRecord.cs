/*
 * Builds a 36-byte buffer for a cell comment. The object id goes in bytes 0–3. From offset 4 comes
 * a one-cell area whose start and end row and column all equal the comment's position.
 */
using System;
using RecordFieldCoding;
using BinaryPartRecords;

namespace App.Records.Comment
{
    internal class CommentRecord : RecordBase
    {
        internal CommentRecord(int objectId, Aspose.Cells.Comment comment)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 635;
            aRHKwoGEL = new byte[36];
            Aspose.Cells.CellArea area = default(Aspose.Cells.CellArea);
            area.StartColumn = comment.Column;
            area.EndColumn = comment.Column;
            area.StartRow = comment.Row;
            area.EndRow = comment.Row;
            Array.Copy(BitConverter.GetBytes(objectId), 0, aRHKwoGEL, 0, 4);
            RecordFieldCodec.gkT8AhiWT(area, aRHKwoGEL, 4);
        }
    }
}
