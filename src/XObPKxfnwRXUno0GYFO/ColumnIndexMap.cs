namespace XObPKxfnwRXUno0GYFO
{
	/// <summary>
	/// Takes the styles of a sheet's cells as they are written, each with its index.
	/// </summary>
	internal abstract class ColumnIndexMap
	{
		internal abstract void ApplyStyle(Aspose.Cells.Style style, int index);
	}
}
