/*
 * Stores text as the payload of a record of type 442: a two-byte character count, a flag byte,
 * then the bytes from ByteStringDecoder.Encode.
 */
using System;

#nullable disable
namespace BiffStringRecords
{
  internal class StringRecord : BiffRecordBase.BiffRecord
  {
    internal StringRecord()
    {
      Runtime3.Bootstrap.Initialize();
      this.SetRecordType((short) 442);
    }

    internal void WriteString(string text)
    {
      byte[] numArray = TextCodec.ByteStringDecoder.Encode(text);
      this.SetLength((short) (numArray.Length + 3));
      this.Data = new byte[(int) this.GetLength()];
      // Only the low two bytes of the int character count are kept.
      Array.Copy((Array) BitConverter.GetBytes(text.Length), (Array) this.Data, 2);
      // The flag becomes 1 whenever the encoded byte count differs from the character count.
      if (numArray.Length != text.Length)
        this.Data[2] = (byte) 1;
      Array.Copy((Array) numArray, 0, (Array) this.Data, 3, (int) this.GetLength() - 3);
    }
  }
}
