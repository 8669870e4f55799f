namespace RJPeujskvKOJqQH1Crd
{
	internal class ShapeState
	{
		internal string sourceText;
		internal string sheetName;
		internal int rowIndex;
		internal int columnIndex;
		internal string functionName;
		internal string argumentText;
		internal int sheetIndex;
		internal string referenceText;
		internal bool isVolatile;
		internal resSZkekw5EhRUsnDln.FieldSelector extraData;
		/// <summary>
		/// Row and sheet index start at -1 to mean unset; column index stays 0.
		/// </summary>
		internal ShapeState()
		{
			rowIndex = -1;
			sheetIndex = -1;
		}
		/// <summary>
		/// extraData stays null unless createExtraData is true.
		/// </summary>
		internal ShapeState(bool createExtraData)
		{
			rowIndex = -1;
			sheetIndex = -1;
			if(createExtraData)
				extraData = new resSZkekw5EhRUsnDln.FieldSelector();
		}
	}
}
