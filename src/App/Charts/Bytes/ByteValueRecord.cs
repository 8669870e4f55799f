/*
 * Builds a two-byte chart record, id 4124, whose first byte is the constructor argument and whose
 * second byte stays zero.
 */
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Resources;
namespace App.Charts.Bytes
{
  internal class ByteValueRecord : BiffRecordBase.BiffRecord
  {
    internal ByteValueRecord(byte a) : base()
    {
      this.SetRecordId(4124);
      this.SetRecordLength((short) 2);
      this.bzz = new byte[2];
      this.bzz[0] = a;
    }
  }
}
