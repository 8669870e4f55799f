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
		internal int dxHNOSgKe;

		/// <summary>
		/// The order in which the filter is applied, its id, and the measure hierarchy it uses.
		/// </summary>
		internal int bku95D15i;
		internal int kZdHBbPyg;
		internal int nswuDYCLt;

		/// <summary>
		/// The kind of the filter, as its stored name gives it.
		/// </summary>
		internal int FBQZ7myd9;

		/// <summary>
		/// The filter's selection text, name and description.
		/// </summary>
		internal string TsyLKgGSe;
		internal string DfYOK8qYH;
		internal string pemjm1uZe;

		/// <summary>
		/// The index of the value that the filter compares with; -1 when there is none.
		/// </summary>
		internal int sCRmfENIp = -1;

		internal PivotFilter(Worksheet worksheet)
		{
			this.worksheet = worksheet;
			this.autoFilter = new AutoFilter();
		}

		/// <summary>
		/// The auto filter that holds the filter's conditions.
		/// </summary>
		internal AutoFilter bhn
		{
			get { return this.autoFilter; }
		}

		public AutoFilter AutoFilterData
		{
			get { return this.autoFilter; }
		}

		internal int InternalFieldIndex
		{
			get { return this.dxHNOSgKe; }
		}

		internal int InternalFilterType
		{
			get { return this.FBQZ7myd9; }
		}

		internal int InternalEvaluationOrder
		{
			get { return this.bku95D15i; }
		}

		internal int InternalId
		{
			get { return this.kZdHBbPyg; }
		}

		internal int MeasureHierarchy
		{
			get { return this.nswuDYCLt; }
		}

		internal string SelectionText
		{
			get { return this.TsyLKgGSe; }
		}

		internal string InternalName
		{
			get { return this.DfYOK8qYH; }
		}

		internal string InternalDescription
		{
			get { return this.pemjm1uZe; }
		}

		internal int ValueIndex
		{
			get { return this.sCRmfENIp; }
		}
	}
}
