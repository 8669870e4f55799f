/*
 * Builds record 0xa0 with a 4-byte body: zoom as a ushort at offsets 0–1, 0x64 at offset 2 and
 * byte 3 left zero.
 */
using System;
using System.Text;

namespace Biff.SimpleRecords
{
    internal class ZoomRecord : BiffRecordBase.BiffRecord
    {
        internal ZoomRecord(int zoom) : base()
        {
            Runtime3.Bootstrap.Initialize();
            SetRecordId(0xa0);//Zoom Record.
            SetRecordLength((short)0x04);

            bzz = new byte[4];
        
            System.Array.Copy(BitConverter.GetBytes((ushort)zoom), 0, bzz, 0, 2);
            bzz[2] = 0x64;
        }
    }
}
