using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A conditional format of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFormatCondition
	{
		/// <summary>
		/// The cells of the table that the format applies to (scope type, as the readers set it).
		/// </summary>
		internal PivotConditionFormatScopeType kZdHBbPyg;

		/// <summary>
		/// The number that ties the format to its rule (its priority as the readers set it); 0 when
		/// none was read.
		/// </summary>
		internal int nswuDYCLt;

		/// <summary>
		/// The pivot areas (CellFormatOptions) that the format applies to.
		/// </summary>
		internal ArrayList FBQZ7myd9 = new ArrayList();

		internal PivotConditionFormatScopeType InternalScopeType
		{
			get { return this.kZdHBbPyg; }
			set { this.kZdHBbPyg = value; }
		}

		internal int InternalId
		{
			get { return this.nswuDYCLt; }
			set { this.nswuDYCLt = value; }
		}

		internal ArrayList PivotAreas
		{
			get { return this.FBQZ7myd9; }
		}
	}
}
