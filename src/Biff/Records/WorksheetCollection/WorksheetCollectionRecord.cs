/*
 * Builds a 6-byte protection payload with dvoIq65sW 534. It holds the first two bytes of the
 * password hash's byte form at 0-1, and at byte 4 bit 0x1 for structure and 0x2 for window
 * protection. Bytes 2-3 and 5 stay zero.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.WorksheetCollection
{
    internal class WorksheetCollectionRecord : BinaryPartRecords.RecordBase
    {
        internal WorksheetCollectionRecord(Aspose.Cells.WorksheetCollection worksheets)
        {
            base.dvoIq65sW = 534;
            aRHKwoGEL = new byte[6];
            Array.Copy(BitConverter.GetBytes(worksheets.GetPasswordHash()), 0, aRHKwoGEL, 0, 2);
            if (worksheets.GetStructureProtected())
                aRHKwoGEL[4] |= 0x1;
            if (worksheets.GetWindowProtected())
                aRHKwoGEL[4] |= 0x2;
        }
    }
}
