/*
 * Writes a worksheet's pane settings into a fixed 29-byte record. Two values widened to double go
 * at offsets 0 and 8, two four-byte values at 16 and 20, and one byte at 24. Bit 1 of byte 28
 * marks frozen panes, and bytes 25 to 27 stay zero.
 */
using System;
using BinaryPartRecords;

namespace App.Panes
{
    internal class PanesWriter : RecordBase
    {
        internal PanesWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 151;
        }

        internal void WritePanes(Aspose.Cells.Worksheet worksheet)
        {
            if (Resources2.FeatureFlags.iew(18236)) return;
            Aspose.Cells.PaneCollection panes = worksheet.GetPanes();
            aRHKwoGEL = new byte[29];
            Array.Copy(BitConverter.GetBytes((double)panes.method_6()), 0, aRHKwoGEL, 0, 8);
            Array.Copy(BitConverter.GetBytes((double)panes.method_4()), 0, aRHKwoGEL, 8, 8);
            Array.Copy(BitConverter.GetBytes(panes.nCWgOF89p()), 0, aRHKwoGEL, 16, 4);
            Array.Copy(BitConverter.GetBytes(panes.cez()), 0, aRHKwoGEL, 20, 4);
            aRHKwoGEL[24] = panes.method_0();
            if (worksheet.IsPanesFrozen()) aRHKwoGEL[28] |= 1;
        }
    }
}
