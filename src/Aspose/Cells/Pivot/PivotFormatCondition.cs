using System.Collections;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// A conditional format of a pivot table.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotFormatCondition
	{
		private ArrayList pivotAreas = new ArrayList();
		private PivotConditionFormatScopeType scopeType;
		private int priority;
		private int id;

		/// <summary>
		/// The pivot areas (pFg6X65cMbvWRqqddJ7.CellFormatOptions) that the format applies to.
		/// </summary>
		internal ArrayList PivotAreas
		{
			get { return pivotAreas; }
		}

		internal ArrayList FBQZ7myd9
		{
			get { return pivotAreas; }
		}

		internal PivotConditionFormatScopeType InternalScopeType
		{
			get { return scopeType; }
			set { scopeType = value; }
		}

		internal PivotConditionFormatScopeType kZdHBbPyg
		{
			get { return scopeType; }
			set { scopeType = value; }
		}

		/// <summary>
		/// The evaluation order (priority) read with the format.
		/// </summary>
		internal int nswuDYCLt
		{
			get { return priority; }
			set { priority = value; }
		}

		/// <summary>
		/// The id of the format's rule in the sheet's conditional formats (0 none).
		/// </summary>
		internal int InternalId
		{
			get { return id; }
			set { id = value; }
		}
	}
}
