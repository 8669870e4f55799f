namespace StyledRows
{
	internal class StyledRow : Aspose.Cells.Row
	{
		private XObPKxfnwRXUno0GYFO.ColumnIndexMap styleIndexMap;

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
			this.method_11(this.styleIndexMap.t8kuVhJqd(style));
		}
	}
}
