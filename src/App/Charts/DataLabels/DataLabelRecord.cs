/*
 * Builds a 20-byte chart record, id 4116, that starts all zero. EnableMarker sets byte 16, and
 * SetOffset fills bytes 18-19.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.DataLabels
{
  internal class DataLabelRecord : BiffRecordBase.BiffRecord
  {
    internal DataLabelRecord() : base()
    {
      this.SetRecordId(4116);
      this.SetRecordLength((short) 20);
      this.bzz = new byte[20];
    }

    internal void EnableMarker()
    {
      this.bzz[16] = (byte) 1;
    }

    internal void SetOffset(int a)
    {
      // Only the low 16 bits of the argument are kept, so 65537 is stored as 1.
      System.Array.Copy((Array) BitConverter.GetBytes((ushort) a), 0, (Array) this.bzz, 18, 2);
    }
  }
}
