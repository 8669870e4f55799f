/*
 * Builds a four-byte record, id 4158, with the same bytes as the id 4160 record. Two chart-group
 * checks set bits 1 and 2 of byte 0, and byte 2 is 18.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.GroupFlags
{
  internal class GroupFlagsRecord : BiffRecordBase.BiffRecord
  {
    internal GroupFlagsRecord(Model.ChartGroup a) : base()
    {
      this.SetRecordId(4158);
      this.SetRecordLength((short) 4);
      this.bzz = new byte[4];
      if (a.GnjNVmKKFW())
        this.bzz[0] = (byte) 1;
      if (a.method_22())
        this.bzz[0] |= (byte) 2;
      this.bzz[2] = (byte) 18;
    }
  }
}
