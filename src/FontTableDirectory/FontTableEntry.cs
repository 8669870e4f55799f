using FontFileReading;
using FontFileWriting;

namespace FontTableDirectory
{
	/// <summary>
	/// An entry of a font file's table directory: its tag, checksum, offset and length.
	/// </summary>
	internal class FontTableEntry
	{
		/// <summary>
		/// The four-letter tag of the table.
		/// </summary>
		internal string XRPuN07si;

		/// <summary>
		/// The checksum of the table.
		/// </summary>
		internal uint nS5gjIxl1;

		/// <summary>
		/// Where the table starts in the file.
		/// </summary>
		internal int bPl801etS;

		/// <summary>
		/// The length of the table in bytes.
		/// </summary>
		internal int FqtPNNSXf;

		internal FontTableEntry(FontBinaryReader reader)
		{
			byte[] tag = reader.sT7nMwcPQ(4);
			XRPuN07si = System.Text.Encoding.ASCII.GetString(tag);
			nS5gjIxl1 = reader.nUpZ5jOyg();
			bPl801etS = (int)reader.nUpZ5jOyg();
			FqtPNNSXf = (int)reader.nUpZ5jOyg();
		}

		internal int Offset
		{
			get { return bPl801etS; }
		}

		internal int Length
		{
			get { return FqtPNNSXf; }
		}

		/// <summary>
		/// Writes the entry as it stands in a table directory.
		/// </summary>
		internal void tYVNibJ6V(FontBinaryWriter writer)
		{
			byte[] tag = System.Text.Encoding.ASCII.GetBytes(XRPuN07si);
			writer.FqtPNNSXf(tag, 0, 4);
			writer.tYVNibJ6V(nS5gjIxl1);
			writer.tYVNibJ6V((uint)bPl801etS);
			writer.tYVNibJ6V((uint)FqtPNNSXf);
		}

		/// <summary>
		/// The checksum of table data: the sum of its big-endian 32-bit words, the last one
		/// padded with zeros.
		/// </summary>
		internal static uint PL5ZqQpKO(byte[] data, int offset, int count)
		{
			uint sum = 0;
			for (int i = 0; i < count; i += 4)
			{
				uint word = 0;
				for (int k = 0; k < 4; k++)
				{
					word <<= 8;
					if (i + k < count)
					{
						word |= data[offset + i + k];
					}
				}
				sum += word;
			}
			return sum;
		}
	}
}
