/*
 * Builds a 12-byte chart record, id 2134. Its payload stays all zero until SetValueAndFlag fills
 * it.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Series
{
  internal class SeriesFlagsRecord : BiffRecordBase.BiffRecord
  {
    internal SeriesFlagsRecord() : base()
    {
      this.SetRecordId(2134);
      this.SetRecordLength(12);
      this.bzz = new byte[12];
    }

    internal void SetValueAndFlag(int a, bool b)
    {
      // Bytes 86, 8 give 2134, the record's own id. The flag only switches byte 8 between 248 and
      // 249, which is its lowest bit.
      this.bzz[0] = (byte) 86;
      this.bzz[1] = (byte) 8;
      System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 4, 2);
      this.bzz[6] = (byte) 2;
      this.bzz[8] = !b ? (byte) 248 : (byte) 249;
      this.bzz[9] = (byte) 131;
    }
  }
}
