using Aspose.Cells;

namespace Worksheets.Records
{
	/// <summary>
	/// Width record for one column; the record size is fixed at 8 bytes, and the column index is
	/// held as an unsigned 16-bit value.
	/// </summary>
	internal class ColumnRecord
	{
		private int state;

		private int width;

		private ushort firstColumn;

		internal ColumnRecord(int column)
		{
			firstColumn = (ushort)column;
			state = 1;
			// The default width grows with the column index, e.g. column 2 gives 2 * 1024 + 1024 =
			// 3072.
			width = column * 1024 + 1024;
		}

		internal ColumnRecord(int column, int initialWidth)
		{
			firstColumn = (ushort)column;
			state = 1;
			width = initialWidth;
		}

		internal void CopyFrom(ColumnRecord other)
		{
			firstColumn = other.firstColumn;
			width = other.width;
			state = other.state;
		}

		internal ushort GetFirstColumn()
		{
			return firstColumn;
		}

		internal int GetState()
		{
			return state;
		}

		internal void SetState(int value)
		{
			state = value;
		}

		/// <summary>
		/// The count the drawing's header holds first, as the drawing reader sets it.
		/// </summary>
		internal void method_2(int value)
		{
			SetState(value);
		}

		/// <summary>
		/// The last id the drawing's header holds, as the drawing reader sets it.
		/// </summary>
		internal void method_4(int value)
		{
			SetWidth(value);
		}

		internal int GetWidth()
		{
			return width;
		}

		internal void SetWidth(int value)
		{
			width = value;
		}

		internal void AdjustWidth(Biff.BinaryDrawingGroup versionInfo, int delta)
		{
			// Both fields move by the same delta, but a non -1 result from the version info
			// overrides the width.
			state += delta;
			width += delta;
			int adjusted = versionInfo.GetExternalPart().p4VVhnjv7(firstColumn, delta);
			if (adjusted != -1)
			{
				width = adjusted;
			}
		}

		internal int GetRecordSize()
		{
			return 8;
		}

		/// <summary>
		/// The size of the record's body: 8 bytes.
		/// </summary>
		internal int GetSize()
		{
			return GetRecordSize();
		}
	}
}
