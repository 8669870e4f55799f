using Aspose.Cells.Pivot;

namespace Pivot.TableWriters
{
	/// <summary>
	/// The view that a pivot table record is written from: the table, its name and data caption.
	/// </summary>
	internal class PivotViewInfo
	{
		private PivotTable table;

		/// <summary>
		/// The view's flag word: bit 0 row grand totals, bit 1 column grand totals, bit 3 auto
		/// format. A new view shows both grand totals.
		/// </summary>
		internal ushort FlagWord = 0x3;

		/// <summary>
		/// The stored code of the view's auto format.
		/// </summary>
		internal short AutoFormatCode;

		/// <summary>
		/// The name of the table.
		/// </summary>
		internal string TableName;

		/// <summary>
		/// The caption of the data field.
		/// </summary>
		internal string DataFieldCaption;

		internal PivotViewInfo(PivotTable table)
		{
			this.table = table;
		}

		internal PivotTable Table
		{
			get { return this.table; }
		}

		internal string Name
		{
			get { return this.TableName; }
		}

		internal string DataCaption
		{
			get { return this.DataFieldCaption; }
		}

		internal ushort Flags
		{
			get { return this.FlagWord; }
		}

		internal short AutoFormat
		{
			get { return this.AutoFormatCode; }
		}

		internal PivotFieldCollection Fields
		{
			get { return this.table.BaseFields; }
		}

		internal PivotFieldCollection RowFields
		{
			get { return this.table.RowFields; }
		}

		internal PivotFieldCollection ColumnFields
		{
			get { return this.table.ColumnFields; }
		}

		internal PivotFieldCollection PageFields
		{
			get { return this.table.PageFields; }
		}

		internal PivotFieldCollection DataFields
		{
			get { return this.table.DataFields; }
		}
	}
}
