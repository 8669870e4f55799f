/*
 * Builds the workbook settings payload (dvoIq65sW 153) when FeatureFlags.iew(18188) is true. It
 * holds two flag bytes, a constant 1 at byte 2, a 4-byte value at 4-7 and the worksheets' code
 * name from offset 8. Most inputs are integer strings on workbook.ati.yjHc20JTn, each parsed with
 * ParseInvariantInt. A missing input leaves 0, except effectivePasswd, which falls back to 124226.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.Records.WorkbookSettings
{
    /// <summary>
    /// 1904, storage model, etc
    /// </summary>
    internal class WorkbookSettingsRecord : BinaryPartRecords.RecordBase
    {
        internal WorkbookSettingsRecord()
        {
            base.dvoIq65sW = 153;
        }

        internal void BuildSettingsData(Workbook workbook)
        {
            if (Resources2.FeatureFlags.iew(18188))
            {
                int effectivePasswd = 0;
                int createStorageModel = 0;
                int useEnPrecision = 0;
                int saveExternalLinkValues = 0;
                int compression = 0;
                App.LinkCleanup.Scanning.LinkScanner linkScanner = null;
                // Without ati every parsed value stays 0 and effectivePasswd takes the fallback
                // 124226.
                if (workbook.ati != null)
                {
                    linkScanner = workbook.ati.yjHc20JTn;
                    if (linkScanner.SHJIextc9 != null)
                        effectivePasswd = App.CellFormatting.EnumConverters.ParseInvariantInt(linkScanner.SHJIextc9);
                    else
                        effectivePasswd = 124226;
                    if (linkScanner.bjsOixt0J != null)
                        createStorageModel = App.CellFormatting.EnumConverters.ParseInvariantInt(linkScanner.bjsOixt0J);
                    if (linkScanner.ExternSuffix != null)
                        useEnPrecision = App.CellFormatting.EnumConverters.ParseInvariantInt(linkScanner.ExternSuffix);
                    // WorkbookPath is parsed only when NumericText.yjHc20JTn accepts it; otherwise
                    // compression stays 0.
                    if (linkScanner.WorkbookPath != null && NumericTextParsing.NumericText.yjHc20JTn(linkScanner.WorkbookPath))
                        compression = App.CellFormatting.EnumConverters.ParseInvariantInt(linkScanner.WorkbookPath);
                    if (linkScanner.PackageName != null)
                        saveExternalLinkValues = App.CellFormatting.EnumConverters.ParseInvariantInt(linkScanner.PackageName);
                }
                else
                    effectivePasswd = 124226;

                // The length is 8 fixed bytes plus 4 when there is no code name, or 4 plus two per
                // character when there is one, so a 6-character code name gives 24.
                int nLength = 8;
                if (workbook.Worksheets.GetCodeName() == null)
                    nLength += 4;
                else
                    nLength += 4 + workbook.Worksheets.GetCodeName().Length * 2;
                aRHKwoGEL = new byte[nLength];
                // Byte 0 starts at 0x20. For example, Date1904 with compression 1 gives 0x20 | 0x1
                // | 0x80 = 0xA1.
                aRHKwoGEL[0] = 0x20;


                if (workbook.Settings.Date1904)
                    aRHKwoGEL[0] |= 0x1;

                // Only the exact value 1 sets these bits; any other parsed number leaves them
                // clear.
                if (createStorageModel == 1)
                    aRHKwoGEL[0] |= 0x8;

                if (useEnPrecision == 1)
                    aRHKwoGEL[1] |= 0x4;

                if (saveExternalLinkValues == 1)
                    aRHKwoGEL[1] |= 0x8;

                // A compression of 2 sets bit 0x1 of byte 1 and a compression of 1 sets 0x80 of
                // byte 0; other values set neither.
                if (compression == 2)
                    aRHKwoGEL[1] |= 0x1;
                else if (compression == 1)
                    aRHKwoGEL[0] |= 0x80;

                aRHKwoGEL[2] = 1;
                Array.Copy(BitConverter.GetBytes(effectivePasswd), 0, aRHKwoGEL, 4, 4);

                // With no code name, bytes 8-11 stay zero.
                if (workbook.Worksheets.GetCodeName() != null)
                {
                    int k = 8;
                    RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref k, workbook.Worksheets.GetCodeName());
                }
            }
        }
    }
}
