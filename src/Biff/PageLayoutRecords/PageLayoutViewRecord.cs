/*
 * When iew(7152) is false, fills a 16-byte body for record 0x88b from a worksheet's zoom, view
 * type and ruler setting; when true the body is left untouched.
 */
using System;
using System.Text;
using Aspose.Cells;

namespace Biff.PageLayoutRecords
{
    internal class PageLayoutViewRecord : BiffRecordBase.BiffRecord
    {

        internal PageLayoutViewRecord() : base()
        {
            Runtime3.Bootstrap.Initialize();
            SetRecordId(0x88b);
        }


        internal void hk9Nbaptb(Worksheet sheet)
        {
            WritePageLayout(sheet);
        }

        internal void WritePageLayout(Worksheet sheet)
        {
            if (Resources2.FeatureFlags.iew(7152)) return;

            SetRecordLength((short)16);

            bzz = new byte[GetRecordLength()];
            bzz[0] = 0x8b;
            bzz[1] = 0x08;

            // Without zoom scales byte 12 gets 0x64 (100); otherwise the third scale, cast to
            // ushort, fills offsets 12–13.
            if (sheet.GetZoomScales() != null)
                System.Array.Copy(BitConverter.GetBytes((ushort)sheet.GetZoomScales()[2]), 0, bzz, 12, 2);
            else
                bzz[12] = 0x64;

            // The flag byte starts at 0x40; bit 0 marks page layout view and bit 1 a visible
            // ruler, so both together give 0x43.
            bzz[14] = 0x40;

            if (sheet.ViewType == ViewType.PageLayoutView)
                bzz[14] |= 1;

            if (sheet.IsRulerVisible)
                bzz[14] |= 2;
        }

    }
}
