/*
 * Record id 2133, whose 12-byte payload is created only when SetSeriesIndex runs.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Markers
{
  internal class ChartIndexRecord : BiffRecordBase.BiffRecord
  {
    internal ChartIndexRecord() : base()
    {
      this.SetRecordId(2133);
    }

    internal void SetSeriesIndex(int a)
    {
      this.SetRecordLength(12);
      this.bzz = new byte[12];
      // Bytes 85, 8 read low byte first give 2133, the record's own id. Only the low byte of the
      // index is kept, so 300 becomes 44.
      this.bzz[0] = (byte) 85;
      this.bzz[1] = (byte) 8;
      this.bzz[4] = (byte) a;
    }
  }
}
