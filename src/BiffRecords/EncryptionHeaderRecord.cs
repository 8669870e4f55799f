/*
 * Builds the payload of a record of type 47 in one of three layouts. Each writer replaces Data and
 * the length. WriteCryptoInfo writes a fixed 54-byte block: three leading 1 markers, then the
 * salt, encrypted verifier and verifier hash at 16 bytes each. WriteStringHashes writes 6 bytes
 * holding a key and a verifier derived from the password. WriteCompoundRecord runs only when
 * feature flag 5828 is on and writes a variable-length block: header fields, the CSP name in
 * UTF-16 with a terminator, then the salt size and salt, the verifier, and the hash size and hash.
 */
using System;
using System.Text;

#nullable disable
namespace BiffRecords
{
  internal class EncryptionHeaderRecord : BiffRecordBase.BiffRecord
  {
    public EncryptionHeaderRecord()
    {
      Runtime3.Bootstrap.Initialize();
      this.SetRecordType((short) 47);
    }

    internal void WriteCryptoInfo(Rc4Encryption.CryptoInfo info)
    {
      this.SetLength((short) 54);
      this.Data = new byte[54];
      this.Data[0] = (byte) 1;
      this.Data[2] = (byte) 1;
      this.Data[4] = (byte) 1;
      // Each copy takes exactly 16 bytes, so every source array must hold at least that many.
      Array.Copy((Array) info.GetSalt(), 0, (Array) this.Data, 6, 16 /*0x10*/);
      Array.Copy((Array) info.EncryptedVerifier, 0, (Array) this.Data, 22, 16 /*0x10*/);
      Array.Copy((Array) info.EncryptedVerifierHash, 0, (Array) this.Data, 38, 16 /*0x10*/);
    }

    internal void WriteStringHashes(string password)
    {
      this.SetLength((short) 6);
      this.Data = new byte[(int) this.GetLength()];
      // Bytes 0 and 1 stay zero. Only the first two bytes of each value's BitConverter form are
      // kept.
      Array.Copy((Array) BitConverter.GetBytes(XorObfuscation.EncryptionInfo.GetXorKey(password)), 0, (Array) this.Data, 2, 2);
      Array.Copy((Array) BitConverter.GetBytes(XorObfuscation.EncryptionInfo.GetPasswordVerifier(password)), 0, (Array) this.Data, 4, 2);
    }

    [Attributes.Marker(true)]
    internal void WriteCompoundRecord(StandardEncryption.CompoundRecordData data)
    {
      if (!Resources2.FeatureFlags.IsEnabled(5828))
        return;
      this.SetLength((short) (18 + data.Salt.Length * 2 + data.EncryptedVerifierHash.Length));
      int length = 36 + data.CspName.Length * 2 + 2;
      this.SetLength((short) ((int) this.GetLength() + length));
      this.Data = new byte[(int) this.GetLength()];
      this.Data[0] = (byte) 1;
      this.Data[2] = (byte) 2;
      this.Data[4] = (byte) 2;
      this.Data[6] = (byte) 4;
      // The second length part minus 4 is stored at offset 10, which is 54 in the example above.
      Array.Copy((Array) BitConverter.GetBytes(length - 4), 0, (Array) this.Data, 10, 4);
      this.Data[14] = (byte) 4;
      Array.Copy((Array) BitConverter.GetBytes(26625), 0, (Array) this.Data, 22, 4);
      Array.Copy((Array) BitConverter.GetBytes(32772), 0, (Array) this.Data, 26, 4);
      Array.Copy((Array) BitConverter.GetBytes(data.KeySize), 0, (Array) this.Data, 30, 4);
      Array.Copy((Array) BitConverter.GetBytes(data.ProviderType), 0, (Array) this.Data, 34, 4);
      byte[] bytes = Encoding.Unicode.GetBytes(data.CspName);
      Array.Copy((Array) bytes, 0, (Array) this.Data, 46, bytes.Length);
      // The +2 skips the two-byte zero terminator, which is already zero from the allocation.
      int offset = 46 + (bytes.Length + 2);
      Array.Copy((Array) BitConverter.GetBytes(data.Salt.Length), 0, (Array) this.Data, offset, 4);
      offset += 4;
      Array.Copy((Array) data.Salt, 0, (Array) this.Data, offset, data.Salt.Length);
      offset += data.Salt.Length;
      // The verifier is copied using the salt's length, so it must hold at least that many bytes.
      Array.Copy((Array) data.EncryptedVerifier, 0, (Array) this.Data, offset, data.Salt.Length);
      offset += data.Salt.Length;
      Array.Copy((Array) BitConverter.GetBytes(data.EncryptedVerifierHash.Length), 0, (Array) this.Data, offset, 4);
      offset += 4;
      Array.Copy((Array) data.EncryptedVerifierHash, 0, (Array) this.Data, offset, data.EncryptedVerifierHash.Length);
    }
  }
}
