/*
 * Sets the record constant to 161 and has RecordFieldCodec.gkT8AhiWT encode the given cell area
 * into a 16-byte buffer, starting at offset zero.
 */
using RecordFieldCoding;
using BinaryPartRecords;

namespace App.Records.CellArea
{
    internal class CellAreaRecord : RecordBase
    {
        internal CellAreaRecord(Aspose.Cells.CellArea area)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 161;
            aRHKwoGEL = new byte[16];
            RecordFieldCodec.gkT8AhiWT(area, aRHKwoGEL, 0);
        }
    }
}
