namespace StyledRows
{
	internal class StyledRow : Aspose.Cells.Row
	{
		private CellStyleIndexing.ColumnIndexMap styleIndexMap;

		/// <summary>
		/// The settings of a new row (flags and height).
		/// </summary>
		private static readonly Aspose.Cells.Row NewRow = new Aspose.Cells.Row();

		/// <summary>
		/// Empties the row for reuse: no cells, and the flags and height of a new row.
		/// </summary>
		internal void Reset()
		{
			this.pgyvkqntG();
			this.method_9(NewRow.method_8());
			this.method_14(NewRow.method_13());
		}

		internal void SetIndex(int index)
		{
			this.y60TykDLH(index);
		}

		/// <summary>
		/// Only a full style is supported; a partial flag throws.
		/// </summary>
		public override void ApplyStyle(Aspose.Cells.Style style, Aspose.Cells.StyleFlag flag)
		{
			if (!flag.All)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Limitation, Resources2.FeatureFlags.IUuZohKNx(220156));
			}
			this.method_21(true);
			this.SetStoredStyleIndex(this.styleIndexMap.t8kuVhJqd(style));
		}
	}
}
