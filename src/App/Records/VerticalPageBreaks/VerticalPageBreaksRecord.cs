/*
 * Builds an eight-byte buffer that holds the worksheet's vertical page break count twice, at
 * offsets 0 and 4, each as four bytes in machine byte order.
 */
using System;
using Aspose.Cells;
using BinaryPartRecords;

namespace App.Records.VerticalPageBreaks
{
    internal class VerticalPageBreaksRecord : RecordBase
    {
        internal VerticalPageBreaksRecord(Worksheet worksheet)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 394;
            aRHKwoGEL = new byte[8];
            Array.Copy(BitConverter.GetBytes(worksheet.VerticalPageBreaks.Count), 0, aRHKwoGEL, 0, 4);
            Array.Copy(BitConverter.GetBytes(worksheet.VerticalPageBreaks.Count), 0, aRHKwoGEL, 4, 4);
        }
    }
}
