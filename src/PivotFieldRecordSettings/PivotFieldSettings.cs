using System.Collections;
using Aspose.Cells.Pivot;

namespace PivotFieldRecordSettings
{
	/// <summary>
	/// The settings that a pivot table's field records are written from.
	/// </summary>
	internal class PivotFieldSettings
	{
		private PivotTable table;

		/// <summary>
		/// The counts of format and selection records that follow the settings.
		/// </summary>
		internal short FormatRecordCount;
		internal short SelectionRecordCount;

		/// <summary>
		/// The two flag words of the settings.
		/// </summary>
		internal ushort FlagWord;
		internal ushort ExtraFlagWord;

		/// <summary>
		/// The page field, table and vacated-cell style names.
		/// </summary>
		internal string PageFieldStyleName;
		internal string TableStyleName;
		internal string VacatedStyleName;

		/// <summary>
		/// The raw records that follow the settings.
		/// </summary>
		internal ArrayList RawRecords;

		internal PivotFieldSettings(PivotTable table)
		{
			this.table = table;
		}

		internal PivotTable Table
		{
			get { return this.table; }
		}

		internal short FormatCount
		{
			get { return this.FormatRecordCount; }
		}

		internal short SelectionCount
		{
			get { return this.SelectionRecordCount; }
		}

		internal ushort Flags
		{
			get { return this.FlagWord; }
		}

		internal ushort ExtraFlags
		{
			get { return this.ExtraFlagWord; }
		}

		/// <summary>
		/// The error, null and tag strings are the table's own.
		/// </summary>
		internal string ErrorString
		{
			get { return this.table.ErrorString; }
		}

		internal string Bf9LkmG1r
		{
			set { this.table.ErrorString = value; }
		}

		internal string NullString
		{
			get { return this.table.NullString; }
		}

		internal string lw2Par6M7
		{
			set { this.table.NullString = value; }
		}

		internal string Tag
		{
			get { return this.table.Tag; }
		}

		internal string OMB1nxhxT
		{
			set { this.table.Tag = value; }
		}

		internal string PageFieldStyle
		{
			get { return this.PageFieldStyleName; }
		}

		internal string TableStyle
		{
			get { return this.TableStyleName; }
		}

		internal string VacateStyle
		{
			get { return this.VacatedStyleName; }
		}
	}
}
