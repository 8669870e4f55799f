/*
 * Builds a four-byte record, id 4160, from a chart group. Two group checks set bits 1 and 2 of
 * byte 0, and byte 2 is always 18.
 */
using System;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Flags
{
  internal class ChartFlagsRecord : BiffRecordBase.BiffRecord
  {
    internal ChartFlagsRecord(Model.ChartGroup a) : base()
    {
      this.SetRecordId(4160);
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
