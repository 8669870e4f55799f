/*
 * Builds a chart record, id 2138, whose payload layout SetRange chooses by how many of its two
 * values are present. A value of -1 means absent.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Ranges
{
  internal class SeriesRangeRecord : BiffRecordBase.BiffRecord
  {
    internal SeriesRangeRecord() : base()
    {
      this.SetRecordId(2138);
    }

    internal void SetRange(int a, int b)
    {
      // If both values are present, the payload is 16 bytes, with the first value at offset 10 and
      // the second at offset 14. Otherwise it is 12 bytes with the present value at offset 10. If
      // both are -1, that value is -1 and is written as 65535.
      if (a != -1 && b != -1)
      {
        this.SetRecordLength((short) 16);
        this.bzz = new byte[16]{(byte) 90, (byte) 8, (byte) 0, (byte) 0, (byte) 9, (byte) 0, (byte) 2, (byte) 0, (byte) 1, (byte) 0, (byte) 0, (byte) 0, (byte) 1, (byte) 0, (byte) 0, (byte) 0};
        System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 10, 2);
        System.Array.Copy((Array) BitConverter.GetBytes((ushort) b), 0, (Array) this.bzz, 14, 2);
      }
      else
      {
        int num = a == -1 ? b : a;
        this.SetRecordLength((short) 12);
        this.bzz = new byte[12]{(byte) 90, (byte) 8, (byte) 0, (byte) 0, (byte) 9, (byte) 0, (byte) 1, (byte) 0, (byte) 1, (byte) 0, (byte) 5, (byte) 0};
        System.Array.Copy((Array) BitConverter.GetBytes((ushort) num), 0, (Array) this.bzz, 10, 2);
      }
    }
  }
}
