/*
 * Builds a two-byte chart record, id 4157, holding the argument as an unsigned 16-bit value. For
 * example, 150 becomes bytes 150, 0 on a little-endian machine.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.GapWidth
{
  internal class GapWidthRecord : BiffRecordBase.BiffRecord
  {
    public GapWidthRecord(int a) : base()
    {
      this.SetRecordId(4157);
      this.SetRecordLength((short) 2);
      this.bzz = new byte[2];
      System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 0, 2);
    }
  }
}
