/*
 * Copies a PNG stream to output while inserting extra chunks and one text chunk built from
 * textData. step counts the inserts already written. WriteNextChunk checks each chunk's type bytes
 * and places the pending inserts before or after that chunk. Once step passes 2, chunks are copied
 * unchanged, so each insert goes out once.
 */
using System;
using System.IO;
using Checksums;
using Qb9wDbBor8P4PO1cpZV;

namespace PngExport
{
	internal class PngImageWriter : ImageWriterBase
	{
		private byte[] textData;

		private Stream output;

		private int step;

		public PngImageWriter(byte[] textData, Stream output)
		{
			this.textData = textData;
			this.output = output;
		}

		public override void WriteHeader(Stream source)
		{
			base.ev6bCTdVu[0] = 137;
			base.ev6bCTdVu[1] = 80;
			base.ev6bCTdVu[2] = 78;
			base.ev6bCTdVu[3] = 71;
			base.ev6bCTdVu[4] = 13;
			base.ev6bCTdVu[5] = 10;
			base.ev6bCTdVu[6] = 26;
			base.ev6bCTdVu[7] = 10;
			output.Write(base.ev6bCTdVu, 0, base.ev6bCTdVu.Length);
			base.WriteHeader(source);
			// Writes every insert that WriteNextChunk has not yet written, leaving step at 3 so
			// that later chunks are only copied.
			switch (step)
			{
			case 0:
				WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241270));
				step++;
				WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241282));
				step++;
				WriteTextChunk();
				step++;
				break;
			case 1:
				WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241294));
				step++;
				WriteTextChunk();
				step++;
				break;
			case 2:
				WriteTextChunk();
				step++;
				break;
			}
		}

		protected override bool WriteNextChunk()
		{
			if (step > 2)
			{
				CopyChunk();
				return true;
			}
			// Bytes 4 to 7 of the shared buffer hold the current chunk's type. This match copies
			// the chunk first and then writes one insert.
			if (base.ev6bCTdVu[4] == 73 && base.ev6bCTdVu[5] == 72 && base.ev6bCTdVu[6] == 68 && base.ev6bCTdVu[7] == 82)
			{
				CopyChunk();
				WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241306));
				step++;
				return true;
			}
			if (base.ev6bCTdVu[4] == 98 && base.ev6bCTdVu[5] == 75 && base.ev6bCTdVu[6] == 71 && base.ev6bCTdVu[7] == 68)
			{
				CopyChunk();
				switch (step)
				{
				case 0:
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241318));
					step++;
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241330));
					step++;
					break;
				case 1:
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241342));
					step++;
					break;
				}
				return true;
			}
			if (base.ev6bCTdVu[4] == 99 && base.ev6bCTdVu[5] == 77 && base.ev6bCTdVu[6] == 80 && base.ev6bCTdVu[7] == 80)
			{
				// For this type, the pending inserts are written before the chunk instead of after
				// it.
				switch (step)
				{
				case 0:
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241354));
					step++;
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241366));
					step++;
					break;
				case 1:
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241378));
					step++;
					break;
				}
				CopyChunk();
				return true;
			}
			if (base.ev6bCTdVu[4] == 73 && base.ev6bCTdVu[5] == 68 && base.ev6bCTdVu[6] == 65 && base.ev6bCTdVu[7] == 84)
			{
				// The text chunk goes right after the copied chunk, so any inserts still pending
				// land ahead of the chunk.
				switch (step)
				{
				case 0:
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241390));
					step++;
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241402));
					step++;
					CopyChunk();
					WriteTextChunk();
					step++;
					break;
				case 1:
					WriteExtraChunk(Resources2.FeatureFlags.IUuZohKNx(241414));
					step++;
					CopyChunk();
					WriteTextChunk();
					step++;
					break;
				case 2:
					CopyChunk();
					WriteTextChunk();
					step++;
					break;
				}
				return true;
			}
			CopyChunk();
			return true;
		}

		private void CopyChunk()
		{
			output.Write(base.ev6bCTdVu, 0, base.ev6bCTdVu.Length);
			// Reads method_0() bytes plus four more, the size of the CRC that ends each PNG chunk.
			int remaining = method_0() + 4;
			byte[] buffer = new byte[remaining];
			while (remaining > 0)
			{
				// Read may return fewer bytes than asked, so each pass fills from the first
				// unfilled offset. A return of 0 or less leaves the body unwritten.
				int read = base.Z13ufvjmS.Read(buffer, buffer.Length - remaining, remaining);
				if (read <= 0)
				{
					return;
				}
				remaining -= read;
			}
			output.Write(buffer, 0, buffer.Length);
		}

		private void WriteExtraChunk(string name)
		{
			if (name == null)
			{
				return;
			}
			byte[] buffer;
			// Only two names select a fixed byte block; any other name writes nothing, but the
			// callers still advance step.
			if (name == Resources2.FeatureFlags.IUuZohKNx(241426))
			{
				buffer = new byte[26]
				{
					0, 0, 0, 14, 103, 73, 70, 120, 78, 69,
					84, 83, 67, 65, 80, 69, 50, 46, 48, 1,
					0, 0, 36, 78, 152, 80
				};
			}
			else if (name == Resources2.FeatureFlags.IUuZohKNx(241438))
			{
				buffer = new byte[16]
				{
					0, 0, 0, 4, 103, 73, 70, 103, 2, 0,
					0, 14, 209, 61, 225, 193
				};
			}
			else
			{
				return;
			}
			output.Write(buffer, 0, buffer.Length);
		}

		private void WriteTextChunk()
		{
			Crc32Calculator crc = new Crc32Calculator();
			// The length counts data after the four type bytes. The 15-byte prefix minus 4 gives
			// 11, so 20 bytes of text yield a length of 31.
			WriteInt32BigEndian(textData.Length + 11, output);
			byte[] buffer = new byte[15]
			{
				109, 115, 79, 71, 77, 83, 79, 70, 70, 73,
				67, 69, 57, 46, 48
			};
			output.Write(buffer, 0, buffer.Length);
			// The CRC covers the prefix and textData but not the length field.
			crc.Update(buffer);
			output.Write(textData, 0, textData.Length);
			crc.Update(textData);
			WriteInt32BigEndian((int)crc.Value(), output);
		}

		private void WriteInt32BigEndian(int value, Stream stream)
		{
			byte[] bytes = BitConverter.GetBytes(value);
			// Writes from index 3 down, reversing BitConverter's order. On a little-endian host,
			// 31 comes out as 00 00 00 1F.
			for (int index = 3; index > -1; index--)
			{
				stream.WriteByte(bytes[index]);
			}
		}
	}
}
