using System.Collections;

namespace Aspose.Cells.Properties
{
	/// <summary>
	/// The custom properties of a worksheet, each a name and a text value.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomPropertyCollection : CollectionBase
	{
		internal CustomPropertyCollection()
		{
		}

		public CustomProperty this[int index]
		{
			get { return (CustomProperty)InnerList[index]; }
		}

		/// <summary>
		/// Adds a property and gives its index.
		/// </summary>
		public int Add(string name, string value)
		{
			InnerList.Add(new CustomProperty(name, value));
			return Count - 1;
		}
	}
}
