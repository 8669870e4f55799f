namespace Aspose.Cells
{
	/// <summary>
	/// A filter that keeps the top or bottom items, by count or by percent.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Top10Filter
	{
		private bool isTop;
		private bool isPercent;
		private int items;
		private object criteria;

		internal Top10Filter(bool isTop, bool isPercent, int items)
		{
			this.isTop = isTop;
			this.isPercent = isPercent;
			this.items = items;
		}

		public bool IsTop
		{
			get { return isTop; }
		}

		public bool IsPercent
		{
			get { return isPercent; }
		}

		public int Items
		{
			get { return items; }
		}

		/// <summary>
		/// The value that the kept items are compared with; null when the filter has none.
		/// </summary>
		public object Criteria
		{
			get { return criteria; }
			set { criteria = value; }
		}
	}
}
