using System.Collections;

namespace Aspose.Cells.Tables
{
	/// <summary>
	/// The tables of a sheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ListObjectCollection : CollectionBase
	{
		public ListObject this[int index]
		{
			get { return (ListObject)InnerList[index]; }
		}
	}
}
