namespace RXcqqD1cKN7aqd8SDiQ
{
	/// <summary>
	/// The custom filter of an autofilter column, as its binary record holds it: up to two
	/// conditions, each an operator and a value.
	/// </summary>
	internal class CustomFilterRecord
	{
		internal CustomFilterRecord(Aspose.Cells.FilterColumn column)
		{
		}

		internal CustomFilterRecord(int columnIndex)
		{
		}
	}
}
