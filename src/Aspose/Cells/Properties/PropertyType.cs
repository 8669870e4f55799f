namespace Aspose.Cells.Properties
{
	/// <summary>
	/// The type of a document property's value.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum PropertyType
	{
		Blob,
		Boolean,
		DateTime,
		Double,
		Number,
		String
	}
}
