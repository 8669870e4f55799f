using Aspose.Cells.Pivot;

namespace PivotQuerySettings
{
	/// <summary>
	/// The query settings of a pivot table that reads external data.
	/// </summary>
	internal class PivotQueryInfo
	{
		private PivotTable table;

		/// <summary>
		/// The settings' flags.
		/// </summary>
		internal int Flags;

		/// <summary>
		/// The caption of the grand totals; null when the table keeps the default one.
		/// </summary>
		internal string GrandTotalCaption;

		internal PivotQueryInfo(PivotTable table)
		{
			this.table = table;
		}

		internal string Name
		{
			get { return this.GrandTotalCaption; }
		}

		/// <summary>
		/// Sets the auto format of the table.
		/// </summary>
		internal void SetAutoFormat(PivotTableAutoFormatType type)
		{
			this.table.AutoFormatType = type;
		}
	}
}
