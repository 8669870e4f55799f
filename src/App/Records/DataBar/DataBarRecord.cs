/*
 * Packs a data bar into three bytes: minimum length, maximum length, and 1 when ShowValue is true.
 * The lengths are cast to byte, so only their low eight bits are kept.
 */
using BinaryPartRecords;

namespace App.Records.DataBar
{
    internal class DataBarRecord : RecordBase
    {
        internal DataBarRecord(Aspose.Cells.DataBar dataBar)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 467;
            aRHKwoGEL = new byte[3];
            aRHKwoGEL[0] = (byte)dataBar.MinLength;
            aRHKwoGEL[1] = (byte)dataBar.MaxLength;
            if (dataBar.ShowValue)
            {
                aRHKwoGEL[2] = 1;
            }
        }
    }
}
