using System;
namespace CachedStringRecords
{
	/// <summary>
	/// Holds the cached text of a formula result, split into continuation blocks when too long for
	/// one record.
	/// </summary>
	internal class StringRecord : BiffRecordBase.BiffRecord
	{
		private bool isCompressed;

		private int charCount;

		internal StringRecord(string text)
		{
			Runtime3.Bootstrap.Initialize();
			this.isCompressed = true;
			this.SetRecordId(519);
			this.bzz = NumericTextParsing.NumericText.Sk0CBA9Q3(text);
			this.charCount = text.Length;
			if (this.bzz != null)
			{
				// Equal byte and character counts mean one byte per character; otherwise the text
				// is two bytes per character.
				this.isCompressed = this.bzz.Length == text.Length;
			}
		}

		internal override void WriteTo(BiffStreams.LittleEndianWriter writer)
		{
			if (Resources2.FeatureFlags.iew(6536))
			{
				return;
			}
			if (this.bzz == null)
			{
				this.bzz = new byte[7];
				this.bzz[0] = 7;
				this.bzz[1] = 2;
				this.bzz[2] = 3;
				writer.WriteAllBytes(this.bzz);
				return;
			}
			int totalLength = 3 + this.bzz.Length;
			byte[] header = new byte[7];
			header[0] = 7;
			header[1] = 2;
			Array.Copy(BitConverter.GetBytes(this.charCount), 0, header, 4, 2);
			if (!this.isCompressed)
			{
				header[6] = 1;
			}
			// 8224 bytes is the body limit of one record, including the 3-byte text header.
			if (totalLength < 8224)
			{
				Array.Copy(BitConverter.GetBytes(3 + this.bzz.Length), 0, header, 2, 2);
				writer.WriteAllBytes(header);
				writer.WriteAllBytes(this.bzz);
				return;
			}
			// The first chunk leaves room for the 3-byte header; for two-byte text it is even so
			// no character is split.
			int chunkLength = this.isCompressed ? 8221 : 8220;
			Array.Copy(BitConverter.GetBytes(3 + chunkLength), 0, header, 2, 2);
			writer.WriteAllBytes(header);
			writer.WriteBytesSegment(this.bzz, 0, chunkLength);
			int offset = chunkLength;
			// Continuation blocks carry only a 1-byte option header, so they hold two more bytes
			// than the first.
			chunkLength = this.isCompressed ? 8223 : 8222;
			header = new byte[5];
			header[0] = 60;
			if (!this.isCompressed)
			{
				header[4] = 1;
			}
			while (offset < this.bzz.Length)
			{
				if (chunkLength > this.bzz.Length - offset)
				{
					chunkLength = this.bzz.Length - offset;
				}
				// The last block shrinks to the remaining bytes; its length field counts the
				// option byte too.
				Array.Copy(BitConverter.GetBytes(1 + chunkLength), 0, header, 2, 2);
				writer.WriteAllBytes(header);
				writer.WriteBytesSegment(this.bzz, offset, chunkLength);
				offset += chunkLength;
			}
		}
	}
}
