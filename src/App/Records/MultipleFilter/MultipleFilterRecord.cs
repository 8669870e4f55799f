/*
 * Builds an eight-byte buffer for a multiple-value filter. Byte 0 is 1 when MatchBlank is set.
 * Bytes 4–7 hold a number from GetMonthNumber when sCRmfENIp is non-null. When
 * FeatureFlags.iew(17996) is false, GetMonthNumber looks the name up in a dictionary cached in
 * LookupCache.f51YiyKCaG. That dictionary is built on first use from twelve strings returned by
 * FeatureFlags.IUuZohKNx. It returns the stored index plus one, or 0 for a null or unknown name.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;
using Caches;
using BinaryPartRecords;
using Resources2;

namespace App.Records.MultipleFilter
{
    internal class MultipleFilterRecord : RecordBase
    {
        internal MultipleFilterRecord(MultipleFilterCollection filterCollection)
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 165;
            aRHKwoGEL = new byte[8];
            if (filterCollection.MatchBlank)
            {
                aRHKwoGEL[0] = 1;
            }
            if (filterCollection.sCRmfENIp != null)
            {
                // The result is written as four bytes. An unmatched name leaves 0 there, the same
                // as when sCRmfENIp is null.
                Array.Copy(BitConverter.GetBytes(GetMonthNumber(filterCollection.sCRmfENIp)), 0, aRHKwoGEL, 4, 4);
            }
        }

        internal static int GetMonthNumber(string monthName)
        {
            string key = null;
            if (!FeatureFlags.iew(17996))
            {
                key = monthName;
                if (key == null)
                {
                    return 0;
                }
                // The dictionary is built only while the shared field is null; later calls reuse
                // the cached instance.
                if (LookupCache.f51YiyKCaG == null)
                {
                    // Capacity 12 matches the twelve entries added below. Add throws on a
                    // duplicate key, so the twelve strings must all differ.
                    Dictionary<string, int> months = new Dictionary<string, int>(12);
                    months.Add(FeatureFlags.IUuZohKNx(405346), 0);
                    months.Add(FeatureFlags.IUuZohKNx(405368), 1);
                    months.Add(FeatureFlags.IUuZohKNx(405394), 2);
                    months.Add(FeatureFlags.IUuZohKNx(405408), 3);
                    months.Add(FeatureFlags.IUuZohKNx(405424), 4);
                    months.Add(FeatureFlags.IUuZohKNx(405438), 5);
                    months.Add(FeatureFlags.IUuZohKNx(405452), 6);
                    months.Add(FeatureFlags.IUuZohKNx(405464), 7);
                    months.Add(FeatureFlags.IUuZohKNx(405480), 8);
                    months.Add(FeatureFlags.IUuZohKNx(405518), 9);
                    months.Add(FeatureFlags.IUuZohKNx(405552), 10);
                    months.Add(FeatureFlags.IUuZohKNx(405596), 11);
                    LookupCache.f51YiyKCaG = months;
                }
            }
            // The lookup is case-sensitive, since the dictionary uses the default string comparer.
            if (LookupCache.f51YiyKCaG.TryGetValue(key, out int index))
            {
                // The switch turns a stored index 0–11 into 1–12; for example, index 4 returns 5.
                // Any other stored value falls through to 0.
                switch (index)
                {
                case 0:
                    return 1;
                case 1:
                    return 2;
                case 2:
                    return 3;
                case 3:
                    return 4;
                case 4:
                    return 5;
                case 5:
                    return 6;
                case 6:
                    return 7;
                case 7:
                    return 8;
                case 8:
                    return 9;
                case 9:
                    return 10;
                case 10:
                    return 11;
                case 11:
                    return 12;
                }
            }
            return 0;
        }
    }
}
