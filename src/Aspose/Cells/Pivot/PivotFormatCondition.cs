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
		internal PivotConditionFormatScopeType ScopeType;

		/// <summary>
		/// The number that ties the format to its rule (its priority as the readers set it); 0 when
		/// none was read.
		/// </summary>
		internal int RuleId;

		/// <summary>
		/// The pivot areas (CellFormatOptions) that the format applies to.
		/// </summary>
		internal ArrayList Areas = new ArrayList();

		internal PivotConditionFormatScopeType InternalScopeType
		{
			get { return this.ScopeType; }
			set { this.ScopeType = value; }
		}

		internal int InternalId
		{
			get { return this.RuleId; }
			set { this.RuleId = value; }
		}

		internal ArrayList PivotAreas
		{
			get { return this.Areas; }
		}
	}
}
