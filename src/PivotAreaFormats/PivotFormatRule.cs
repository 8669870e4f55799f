using Aspose.Cells;
using PivotAreaReferences;

namespace PivotAreaFormats
{
	/// <summary>
	/// A format of a pivot table's area: the area it applies to and its style.
	/// </summary>
	internal class PivotFormatRule
	{
		private PivotFormatRules.PivotFormatRuleCollection rules;
		private Style style;

		/// <summary>
		/// The area that the format applies to.
		/// </summary>
		internal CellFormatOptions AreaOptions = new CellFormatOptions();

		/// <summary>
		/// The kind of the format: 0 blanks the area, 1 formats it.
		/// </summary>
		internal byte Kind = 1;

		/// <summary>
		/// The index of the differential format that holds the style; -1 when there is none.
		/// </summary>
		internal int DifferentialFormatIndex = -1;

		internal PivotFormatRule(PivotFormatRules.PivotFormatRuleCollection rules)
		{
			this.rules = rules;
		}

		internal CellFormatOptions Area
		{
			get { return this.AreaOptions; }
		}

		internal byte Options
		{
			get { return this.Kind; }
		}

		internal byte FormulaKind
		{
			get { return this.Kind; }
		}

		internal int DataCacheIndex
		{
			get { return this.DifferentialFormatIndex; }
		}

		/// <summary>
		/// Sets the style that the format applies.
		/// </summary>
		internal void SetStyle(Style style)
		{
			this.style = style;
		}
	}
}
