/*
 * Writes a 9-byte cell payload with dvoIq65sW 3: the column at 0-3, the style id at 4-7, and at
 * byte 8 a code chosen by matching cell.StringValue against a seven-entry table. The table is
 * built once and kept in Caches.LookupCache.ERsYQGCHSC for later calls. Its code bytes are the
 * same as in the formula record's error branch, though its keys come from different IUuZohKNx
 * arguments. Nothing is written unless FeatureFlags.iew(18204) is true.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Aspose.Cells;

namespace Biff.Records.StringCell
{
    internal class StringCellRecord : BinaryPartRecords.RecordBase
    {
        internal StringCellRecord()
        {
        }

        internal void BuildStringCellData(Cell cell, System.Collections.Hashtable styleIds)
        {
            if (!Resources2.FeatureFlags.iew(18204))
                return;
            dvoIq65sW = 3;
            aRHKwoGEL = new byte[9];
            Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, 0, 4);
            // The style index must be a key in styleIds; a missing key makes the unboxing cast
            // throw.
            int i32DitID = (int)styleIds[cell.GetStyleIndexOrDefault()];
            Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, 4, 4);

            string errValue = cell.StringValue;
            if (errValue != null)
            {
                // The table is built on the first call that gets here and reused afterwards. Each
                // key maps to the case number used in the switch below.
                if (Caches.LookupCache.ERsYQGCHSC == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409590),
                        0);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409606),
                        1);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409624),
                        2);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409642),
                        3);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409656),
                        4);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409672),
                        5);
                    dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(409686),
                       6);
                    Caches.LookupCache.ERsYQGCHSC = dictionary;
                }

                int num;
                // A string not in the table leaves byte 8 at zero, as does a null StringValue,
                // which matches entry 0.
                if (Caches.LookupCache.ERsYQGCHSC.TryGetValue(errValue, out num))
                {
                    switch (num)
                    {
                        case 0:
                            aRHKwoGEL[8] = 0x0;
                            break;
                        case 1:
                            aRHKwoGEL[8] = 0x7;
                            break;
                        case 2:
                            aRHKwoGEL[8] = 0xF;
                            break;
                        case 3:
                            aRHKwoGEL[8] = 0x17;
                            break;
                        case 4:
                            aRHKwoGEL[8] = 0x1D;
                            break;
                        case 5:
                            aRHKwoGEL[8] = 0x24;
                            break;
                        case 6:
                            aRHKwoGEL[8] = 0x2A;
                            break;
                    }
                }

            }
        }
    }
}
