namespace Aspose.Cells.Tables
{
	/// <summary>
	/// The XML map settings of a table column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class XmlColumnProperty
	{
		public XmlColumnProperty()
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
