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
		internal short tLCAKEVTC;
		internal short xvcFlNUeU;

		/// <summary>
		/// The two flag words of the settings.
		/// </summary>
		internal ushort hmYp1M1P6;
		internal ushort dY9YPOSIl;

		/// <summary>
		/// The page field, table and vacated-cell style names.
		/// </summary>
		internal string N4Bhw1Er7;
		internal string kPt0PMl5J;
		internal string jsDj6Rq5n;

		/// <summary>
		/// The raw records that follow the settings.
		/// </summary>
		internal ArrayList R7WqyAOlV;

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
			get { return this.tLCAKEVTC; }
		}

		internal short SelectionCount
		{
			get { return this.xvcFlNUeU; }
		}

		internal ushort Flags
		{
			get { return this.hmYp1M1P6; }
		}

		internal ushort ExtraFlags
		{
			get { return this.dY9YPOSIl; }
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
			get { return this.N4Bhw1Er7; }
		}

		internal string TableStyle
		{
			get { return this.kPt0PMl5J; }
		}

		internal string VacateStyle
		{
			get { return this.jsDj6Rq5n; }
		}
	}
}
