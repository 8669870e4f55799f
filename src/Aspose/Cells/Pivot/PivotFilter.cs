namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A filter of a pivot field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFilter
	{
		private Worksheet worksheet;
		private AutoFilter autoFilter;

		/// <summary>
		/// The index of the field that the filter applies to.
		/// </summary>
		internal int FieldIndex;

		/// <summary>
		/// The order in which the filter is applied, its id, and the measure hierarchy it uses.
		/// </summary>
		internal int EvaluationOrder;
		internal int FilterId;
		internal int MeasureHierarchyIndex;

		/// <summary>
		/// The kind of the filter, as its stored name gives it.
		/// </summary>
		internal int FilterKind;

		/// <summary>
		/// The filter's selection text, name and description.
		/// </summary>
		internal string Selection;
		internal string FilterName;
		internal string Description;

		/// <summary>
		/// The index of the value that the filter compares with; -1 when there is none.
		/// </summary>
		internal int CompareValueIndex = -1;

		internal PivotFilter(Worksheet worksheet)
		{
			this.worksheet = worksheet;
			this.autoFilter = new AutoFilter();
		}

		/// <summary>
		/// The auto filter that holds the filter's conditions.
		/// </summary>
		internal AutoFilter Conditions
		{
			get { return this.autoFilter; }
		}

		public AutoFilter AutoFilterData
		{
			get { return this.autoFilter; }
		}

		internal int InternalFieldIndex
		{
			get { return this.FieldIndex; }
		}

		internal int InternalFilterType
		{
			get { return this.FilterKind; }
		}

		internal int InternalEvaluationOrder
		{
			get { return this.EvaluationOrder; }
		}

		internal int InternalId
		{
			get { return this.FilterId; }
		}

		internal int MeasureHierarchy
		{
			get { return this.MeasureHierarchyIndex; }
		}

		internal string SelectionText
		{
			get { return this.Selection; }
		}

		internal string InternalName
		{
			get { return this.FilterName; }
		}

		internal string InternalDescription
		{
			get { return this.Description; }
		}

		internal int ValueIndex
		{
			get { return this.CompareValueIndex; }
		}
	}
}
