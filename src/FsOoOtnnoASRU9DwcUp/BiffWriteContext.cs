using System.Collections;

namespace FsOoOtnnoASRU9DwcUp
{
	/// <summary>
	/// What the binary writer keeps for one sheet while it is saved: its cell blocks, their
	/// offsets and its used range.
	/// </summary>
	internal class BiffWriteContext
	{
		/// <summary>
		/// The used range: first row, last row plus one, first column, last column plus one.
		/// </summary>
		internal int WqAouagAc;
		internal int ccb;
		internal int wV9huhZE1;
		internal int p0e28cmQG;

		/// <summary>
		/// The offsets of the blocks' index records, from the start of the cell data.
		/// </summary>
		internal BlockOffsets T7F0qQHrZ = new BlockOffsets();

		/// <summary>
		/// The sheet's cell data (row records, cell records and a block index record after each
		/// block of rows), prepared before the sheet is written.
		/// </summary>
		internal byte[] CellData;

		/// <summary>
		/// Writes the prepared cell data.
		/// </summary>
		internal void mICNcajAJ(BiffStreams.RecordWriter2 writer)
		{
			if (this.CellData != null)
			{
				writer.WriteAllBytes(this.CellData);
			}
		}

		/// <summary>
		/// A list of block offsets.
		/// </summary>
		internal class BlockOffsets
		{
			private ArrayList offsets = new ArrayList();

			internal int Add(int offset)
			{
				return this.offsets.Add(offset);
			}

			/// <summary>
			/// The number of blocks.
			/// </summary>
			internal int KoTKlWS43()
			{
				return this.offsets.Count;
			}

			/// <summary>
			/// The offset of a block.
			/// </summary>
			internal int cce(int index)
			{
				return (int)this.offsets[index];
			}
		}
	}
}
