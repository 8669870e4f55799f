namespace Aspose.Cells
{
	/// <summary>
	/// One column of a sheet's cells, with its width and style.
	/// </summary>
	/// <remarks>
	/// The width is in characters of the default font's digits. A style index of -1 means that
	/// the column has no style of its own.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Column
	{
		private ColumnCollection columns;

		private int index;

		private double width;

		private int styleIndex = -1;

		private bool isHidden;

		private byte outlineLevel;

		private bool isCollapsed;

		private bool isBestFit;

		internal Column(int index, ColumnCollection columns, double width)
		{
			this.index = index;
			this.columns = columns;
			this.width = width;
		}

		public int Index
		{
			get { return this.index; }
		}

		/// <summary>
		/// Gives the column a new index, as the column records of a binary file set it.
		/// </summary>
		internal void RCON39ndS(int index)
		{
			this.index = index;
		}

		public double Width
		{
			get { return this.width; }
			set { this.width = value; }
		}

		/// <summary>
		/// Sets the width in pixels.
		/// </summary>
		internal void method_2(int pixels)
		{
			this.width = this.columns.cells.PixelsToCharacters(pixels);
		}

		internal double WidthValue
		{
			set { this.width = value; }
		}

		public bool IsHidden
		{
			get { return this.isHidden; }
			set { this.isHidden = value; }
		}

		internal byte GetOutlineLevel()
		{
			return this.outlineLevel;
		}

		internal void method_4(byte level)
		{
			this.outlineLevel = level;
		}

		internal void SetOutlineLevel(byte level)
		{
			method_4(level);
		}

		internal bool method_14()
		{
			return this.isCollapsed;
		}

		internal void SetCollapsed(bool collapsed)
		{
			this.isCollapsed = collapsed;
		}

		internal void method_15(bool bestFit)
		{
			this.isBestFit = bestFit;
		}

		internal bool method_16()
		{
			return this.isBestFit;
		}

		/// <summary>
		/// The column's style index, or -1.
		/// </summary>
		internal int GetStyleIndex()
		{
			return this.styleIndex;
		}

		internal void method_6(int styleIndex)
		{
			this.styleIndex = styleIndex;
		}

		internal void SetStyleIndex(int styleIndex)
		{
			method_6(styleIndex);
		}

		internal bool HasStyle()
		{
			return this.styleIndex != -1;
		}

		/// <summary>
		/// The style of the workbook's list that the column shows.
		/// </summary>
		internal Style GetShownStyle()
		{
			CellStyles.StyleCollection styles = this.columns.cells.GetWorksheets().GetStyles();
			int index = this.styleIndex == -1 ? 15 : this.styleIndex;
			return index < styles.Count ? styles[index] : null;
		}

		/// <summary>
		/// Whether both columns show the same style: both without one of their own, or both with
		/// the same index.
		/// </summary>
		internal bool HasSameStyle(Column other)
		{
			if (other == null)
			{
				return !HasStyle();
			}
			return this.styleIndex == other.styleIndex;
		}

		/// <summary>
		/// Reads the column record of a binary file: width in 1/256 characters at 4, style at 6,
		/// options at 8 (0x01 hidden, 0x04 best fit, bits 8-10 outline level, 0x1000 collapsed).
		/// </summary>
		internal void LoadColumnRecord(byte[] recordData)
		{
			this.width = System.BitConverter.ToUInt16(recordData, 4) / 256.0;
			this.styleIndex = System.BitConverter.ToUInt16(recordData, 6);
			int options = System.BitConverter.ToUInt16(recordData, 8);
			this.isHidden = (options & 0x01) != 0;
			this.isBestFit = (options & 0x04) != 0;
			this.outlineLevel = (byte)((options >> 8) & 7);
			this.isCollapsed = (options & 0x1000) != 0;
		}
	}
}
