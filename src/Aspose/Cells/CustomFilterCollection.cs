using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The custom filters of a filter column, joined by and or by or.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomFilterCollection : CollectionBase
	{
		private bool and;

		/// <summary>
		/// True when the filters are joined by and, false when by or.
		/// </summary>
		public bool And
		{
			get { return this.and; }
			set { this.and = value; }
		}

		/// <summary>
		/// Adds a filter and returns its index.
		/// </summary>
		/// <summary>
		/// The custom filter at an index, in the order the filters were added.
		/// </summary>
		public CustomFilter this[int index]
		{
			get { return (CustomFilter)InnerList[index]; }
		}

		internal int FBQZ7myd9(CustomFilter filter)
		{
			return InnerList.Add(filter);
		}
	}
}
