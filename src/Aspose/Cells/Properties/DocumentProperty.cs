namespace Aspose.Cells.Properties
{
	/// <summary>
	/// One built-in or custom document property.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DocumentProperty
	{
		internal DocumentProperty(DocumentPropertyCollection parent, oZVXVTN9NVa07wb3k7ls.PropertyContainer container, int id, string name, object value, bool showToUI)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
