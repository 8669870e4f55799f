using System;
using System.Drawing;
using System.IO;

namespace BackgroundPictureRecords
{
	/// <summary>
	/// The background picture record of a sheet: the picture as a 24-bit device-independent
	/// bitmap after its format (9), its environment (1) and its size. A picture longer than a
	/// record goes on in continue records.
	/// </summary>
	internal class EmbeddedBlobRecord : BiffRecordBase.BiffRecord
	{
		internal EmbeddedBlobRecord()
		{
			Runtime3.Bootstrap.Initialize();
			SetRecordId(0xE9);
		}

		/// <summary>
		/// Takes the picture file and turns it into the bitmap that the record holds: a 12-byte
		/// header (size 12, width, height, 1 plane, 24 bits) and the rows from the bottom up, blue,
		/// green and red, each row padded to four bytes.
		/// </summary>
		internal void diEZUyIOd(byte[] picture)
		{
			using (MemoryStream stream = new MemoryStream(picture))
			using (Bitmap bitmap = new Bitmap(stream))
			{
				int width = bitmap.Width;
				int height = bitmap.Height;
				int rowSize = (width * 3 + 3) / 4 * 4;
				int size = 12 + rowSize * height;
				bzz = new byte[8 + size];
				bzz[0] = 9;
				bzz[2] = 1;
				Array.Copy(BitConverter.GetBytes(size), 0, bzz, 4, 4);
				Array.Copy(BitConverter.GetBytes(12), 0, bzz, 8, 4);
				Array.Copy(BitConverter.GetBytes((ushort)width), 0, bzz, 12, 2);
				Array.Copy(BitConverter.GetBytes((ushort)height), 0, bzz, 14, 2);
				bzz[16] = 1;
				bzz[18] = 24;
				for (int y = 0; y < height; y++)
				{
					int offset = 20 + (height - 1 - y) * rowSize;
					for (int x = 0; x < width; x++)
					{
						Color color = bitmap.GetPixel(x, y);
						bzz[offset] = color.B;
						bzz[offset + 1] = color.G;
						bzz[offset + 2] = color.R;
						offset += 3;
					}
				}
			}
		}

		internal override void WriteTo(BiffStreams.LittleEndianWriter writer)
		{
			ContinueRecords.ContinueRecord.WriteSplit(writer, GetRecordId(), bzz);
		}
	}
}
