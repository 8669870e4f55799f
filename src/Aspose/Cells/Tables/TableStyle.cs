using System.Runtime.InteropServices;

namespace Aspose.Cells.Tables
{
	/// <summary>
	/// A named table or pivot table style: one style for each element of the table.
	/// </summary>
	[ComVisible(true)]
	public class TableStyle
	{
		private TableStyleCollection owner;
		private string name;
		private TableStyleElementCollection elements;
		// A style serves tables and pivot tables alike until a style sheet says otherwise.
		private bool isPivotStyle = true;
		private bool isTableStyle = true;

		internal TableStyle(TableStyleCollection owner, string name)
		{
			this.owner = owner;
			this.name = name;
			this.elements = new TableStyleElementCollection(this);
		}

		public string Name
		{
			get { return name; }
		}

		public TableStyleElementCollection TableStyleElements
		{
			get { return elements; }
		}

		internal void SetElements(TableStyleElementCollection value) => elements = value;

		internal bool IsPivotStyle() => isPivotStyle;

		internal bool IsTableStyle() => isTableStyle;

		internal void SetIsPivot(bool value) => isPivotStyle = value;

		internal void SetPivotStyle(bool value) => isPivotStyle = value;

		internal void SetIsTable(bool value) => isTableStyle = value;

		internal void SetTableStyle(bool value) => isTableStyle = value;

		/// <summary>
		/// Adds an element of the given type, band size and formatting; the formatting goes into
		/// the workbook's differential styles, which the element points at.
		/// </summary>
		internal void SetElementStyle(TableStyleElementType type, int size, Style style)
		{
			TableStyleElement element = new TableStyleElement(elements, type);
			element.Size = size;
			element.DifferentialStyleIndex = style.GetWorksheets().GetDifferentialStyles().Add(style);
			elements.Add(element);
		}

		internal void t8kuVhJqd(TableStyleElementType type, int size, Style style) => SetElementStyle(type, size, style);

		internal void SetStyle(TableStyleElementType type, int size, Style style) => SetElementStyle(type, size, style);

		internal void SetStyleElement(TableStyleElementType type, int size, Style style) => SetElementStyle(type, size, style);

		internal void AddElement(TableStyleElementType type, int size, Style style) => SetElementStyle(type, size, style);
	}
}
