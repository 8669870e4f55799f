namespace Aspose.Cells
{
	/// <summary>
	/// Represents the icon filter for a certain column.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class IconFilter
	{
		private FilterColumn filterColumn;
		private IconSetType iconSetType;
		private int iconId;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="filterColumn">FilterColumn instance.</param>
		internal IconFilter(FilterColumn filterColumn)
		{
			// iconId starts at -1, so a new filter has no icon index until IconId is set.
			iconId = -1;
			this.filterColumn = filterColumn;
		}

        internal void CopyFrom(IconFilter source)
        {
            // Only the icon type and index are copied; the owning filterColumn stays the one
            // passed to the constructor.
            iconSetType = source.iconSetType;
            iconId = source.iconId;
        }

		/// <summary>
		/// Gets and sets the icon type of this filter.
		/// </summary>
		public IconSetType IconSetType
		{
			get { return iconSetType; }
			set { iconSetType= value;  }
		}

		/// <summary>
		/// Gets and sets the icon index.
		/// </summary>
		public int IconId
		{
			get { return iconId; }
			set { iconId = value; }
		}

        /// <summary>
        /// Check whether the corresponding cell matches the filter condition.
        /// </summary>
        internal bool Matches(Cell cell)
        {
            return true;
        }
	}
}
