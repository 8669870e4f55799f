/*
 * SerializeSheetView fills ten bytes. Byte 0 has bit 0 set when the worksheet is selected. Bytes
 * 2–5 hold Zoom as four bytes. Bytes 1 and 6–9 stay zero.
 */
using System;
using Aspose.Cells;
using BinaryPartRecords;

namespace App.Records.SheetView
{
    internal class SheetViewRecord : RecordBase
    {
        internal SheetViewRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 141;
        }

        internal void SerializeSheetView(Worksheet worksheet)
        {
            aRHKwoGEL = new byte[10];
            byte b = 0;
            if (worksheet.IsSelected)
            {
                b = (byte)(b | 1u);
            }
            aRHKwoGEL[0] = b;
            Array.Copy(BitConverter.GetBytes(worksheet.Zoom), 0, aRHKwoGEL, 2, 4);
        }
    }
}
