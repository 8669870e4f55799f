using System.Collections;
using Aspose.Cells;

namespace SmartMarkerScanning
{
	/// <summary>
	/// One smart marker of a template sheet.
	/// </summary>
	/// <remarks>
	/// A new marker fills downwards (IsVertical), inserting rows (InsertRows); the options of its
	/// text change that. While a data source is written, CurrentRow and CurrentColumn walk from
	/// the marker cell.
	/// </remarks>
	internal class SmartMarker
	{
		internal SmartMarker()
		{
			this.Kind = SmartMarkerKinds.MarkerKind.None;
			this.IsVertical = true;
			this.InsertRows = true;
			this.GroupOrder = -1;
			this.GroupStartRow = -1;
			this.SortPriority = -1;
			this.StyleIndex = -1;
			this.SubtotalStyleIndex = -1;
			this.GroupMergeMode = SmartMarkerMergeModes.MergeMode.Normal;
		}

		// ----- where it stands and what it names -----

		/// <summary>
		/// The template cell that holds the marker.
		/// </summary>
		internal Cell Cell { get; set; }

		internal SmartMarkerKinds.MarkerKind Kind { get; set; }

		/// <summary>
		/// The data source (or, for a formula marker, the formula text).
		/// </summary>
		internal string SourceName { get; set; }

		internal string FieldName { get; set; }

		/// <summary>
		/// The column of the data source that the marker writes.
		/// </summary>
		internal int FieldIndex { get; set; }

		/// <summary>
		/// The members followed below the field's value, for a dotted name of three or more parts.
		/// </summary>
		internal string[] MemberPath { get; set; }

		/// <summary>
		/// The number of records of the data source.
		/// </summary>
		internal int RecordCount { get; set; }

		/// <summary>
		/// How many times a dynamic formula is written.
		/// </summary>
		internal int RepeatCount { get; set; }

		// ----- options -----

		internal bool IsVertical { get; set; }

		internal bool InsertRows { get; set; }

		internal bool ShiftCells { get; set; }

		/// <summary>
		/// The number of cells to shift that the option gives; 0 when the records decide.
		/// </summary>
		internal int ShiftCount { get; set; }

		/// <summary>
		/// The blank rows (or columns) left between two records.
		/// </summary>
		internal int SkipCount { get; set; }

		internal bool CopyStyle { get; set; }

		internal int StyleIndex { get; set; }

		internal bool ConvertValue { get; set; }

		internal bool IsHtml { get; set; }

		internal bool UseFirstItem { get; set; }

		internal bool SortAscending { get; set; }

		/// <summary>
		/// The one-based place of the marker among the sort keys; -1 when it does not sort.
		/// </summary>
		internal int SortPriority { get; set; }

		// ----- images -----

		internal bool IsImage { get; set; }

		internal bool FitToCell { get; set; }

		internal bool IsScaled { get; set; }

		internal int ScaleWidth { get; set; }

		internal int ScaleHeight { get; set; }

		internal bool HasLeft { get; set; }

		internal int Left { get; set; }

		internal bool HasTop { get; set; }

		internal int Top { get; set; }

		internal bool HasWidth { get; set; }

		internal int Width { get; set; }

		internal bool HasHeight { get; set; }

		internal int Height { get; set; }

		// ----- groups and subtotals -----

		internal bool IsGroup { get; set; }

		internal SmartMarkerMergeModes.MergeMode GroupMergeMode { get; set; }

		/// <summary>
		/// The level of the group among the group markers of its source; -1 until given.
		/// </summary>
		internal int GroupOrder { get; set; }

		/// <summary>
		/// The row where the current group began; -1 while no group is open.
		/// </summary>
		internal int GroupStartRow { get; set; }

		internal bool HasSubtotal { get; set; }

		internal int SubtotalFunction { get; set; }

		internal string SubtotalFormula { get; set; }

		/// <summary>
		/// The group fields whose groups end in a subtotal of this marker.
		/// </summary>
		internal string[] SubtotalGroupFields { get; set; }

		/// <summary>
		/// The label format (FormatSpec) of each group field.
		/// </summary>
		internal Hashtable SubtotalLabels { get; set; }

		/// <summary>
		/// The template row of the subtotal rows.
		/// </summary>
		internal Row SubtotalRow { get; set; }

		internal int SubtotalStyleIndex { get; set; }

		internal string FooterText { get; set; }

		internal bool FooterIsFormula { get; set; }

		// ----- filling -----

		internal int CurrentRow { get; set; }

		internal int CurrentColumn { get; set; }

		/// <summary>
		/// Starts the filling again at the marker cell.
		/// </summary>
		internal void Reset()
		{
			this.CurrentRow = this.Cell.Row;
			this.CurrentColumn = this.Cell.Column;
		}

		/// <summary>
		/// The rows (or, across, columns) that the records take past the marker cell: each record
		/// after the first takes one more and the skipped ones.
		/// </summary>
		internal int GetRowCount()
		{
			return this.RecordCount > 1 ? (this.RecordCount - 1) * (this.SkipCount + 1) : 0;
		}

		/// <summary>
		/// The columns that the records fill across, the marker cell's own included.
		/// </summary>
		internal int GetColumnCount()
		{
			return this.GetRowCount() + 1;
		}

		/// <summary>
		/// The cells that a shifting marker pushes away: the count its option gives, else those
		/// its records take.
		/// </summary>
		internal int GetShiftCount()
		{
			return this.ShiftCount > 0 ? this.ShiftCount : this.GetRowCount();
		}
	}
}
