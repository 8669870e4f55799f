namespace Aspose.Cells
{
	/// <summary>
	/// A filter that keeps the cells of a fill or font colour.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class ColorFilter
	{
		private FilterColumn filterColumn;
		private int dxfId;
		private bool filterByFillColor;

		internal ColorFilter(FilterColumn filterColumn)
		{
			this.filterColumn = filterColumn;
		}

		/// <summary>
		/// True when the filter keeps a fill colour, false when it keeps a font colour.
		/// </summary>
		public bool FilterByFillColor
		{
			get { return this.filterByFillColor; }
			set { this.filterByFillColor = value; }
		}

		/// <summary>
		/// Sets the index of the differential format that holds the colour.
		/// </summary>
		internal void method_2(int dxfId)
		{
			this.dxfId = dxfId;
		}
	}
}
