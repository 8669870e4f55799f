namespace Aspose.Cells
{
	/// <summary>
	/// A comparison of a custom filter: an operator and its criteria.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class CustomFilter
	{
		private FilterOperatorType filterOperatorType;
		private object criteria;

		public FilterOperatorType FilterOperatorType
		{
			get { return this.filterOperatorType; }
			set { this.filterOperatorType = value; }
		}

		/// <summary>
		/// The value compared against: a string or a boxed double.
		/// </summary>
		public object Criteria
		{
			get { return this.criteria; }
			set { this.criteria = value; }
		}
	}
}
