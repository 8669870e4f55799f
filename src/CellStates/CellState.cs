namespace CellStates
{
	/// <summary>
	/// The state of the cell that a sheet cursor stands on.
	/// </summary>
	/// <remarks>
	/// One object stands for every cell without stored data: the cursor moves it to each such
	/// cell in turn by setting its row and column.
	/// </remarks>
	internal class CellState : Aspose.Cells.Cell
	{
		private ushort rowIndex;

		internal CellState()
			: base(null, -1)
		{
		}

		/// <summary>
		/// The row the cell stands in; the cell's row number is that row's.
		/// </summary>
		internal new Aspose.Cells.Row Row
		{
			get { return row; }
			set { row = value; }
		}

		/// <summary>
		/// Whether the provider gathers the cell's string into the shared string table.
		/// </summary>
		internal bool IsGatherString { get; set; }

		internal new int StyleIndex
		{
			get { return styleIndex; }
			set { SetStyleIndex(value); }
		}

		internal void SetRow(ushort index)
		{
			rowIndex = index;
		}

		internal void SetColumn(int index)
		{
			column = index;
		}
	}
}
