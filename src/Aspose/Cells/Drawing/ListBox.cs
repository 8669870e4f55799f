using System.Collections;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a list box control.
	/// </summary>
	public class ListBox : Shape
	{
		private byte[] inputRange;

		private int selectedIndex = -1;

		private SelectionType selectionType = SelectionType.Single;

		// The zero-based indexes (ushort) of the items selected in a multi-select list.
		private ArrayList selectedCells;

		// The list's scroll state: the top item, its range, and the steps of a line and a page.
		private int currentValue;

		private int min;

		private int max;

		private int incrementalChange = 1;

		private int pageChange;

		private bool shadow = true;

		internal ListBox(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.ListBox, shapes)
		{
		}

		/// <summary>
		/// Gets or sets the range of cells whose values the list shows.
		/// </summary>
		public string InputRange
		{
			get { return this.FormatReference(this.inputRange); }
			set { this.inputRange = this.ParseReference(value); }
		}

		internal byte[] method_69()
		{
			return this.inputRange;
		}

		internal void method_70(byte[] value)
		{
			this.inputRange = value;
		}

		/// <summary>
		/// The number of items of the input range.
		/// </summary>
		public int ItemCount
		{
			get { return this.CountCells(this.inputRange); }
		}

		/// <summary>
		/// The zero-based indexes (ushort) of the selected items of a multi-select list.
		/// </summary>
		internal ArrayList method_72()
		{
			return this.selectedCells;
		}

		internal void method_73(ArrayList value)
		{
			this.selectedCells = value;
		}

		/// <summary>
		/// The scroll value: the first item shown.
		/// </summary>
		internal int method_74()
		{
			return this.currentValue;
		}

		internal void method_75(int value)
		{
			this.currentValue = value;
		}

		/// <summary>
		/// The lowest scroll value.
		/// </summary>
		internal int method_76()
		{
			return this.min;
		}

		internal void method_77(int value)
		{
			this.min = value;
		}

		/// <summary>
		/// The highest scroll value.
		/// </summary>
		internal int method_78()
		{
			return this.max;
		}

		internal void method_79(int value)
		{
			this.max = value;
		}

		/// <summary>
		/// The scroll step of one line.
		/// </summary>
		internal int dkk()
		{
			return this.incrementalChange;
		}

		internal void ro6gtH6Pt(int value)
		{
			this.incrementalChange = value;
		}

		/// <summary>
		/// The scroll step of one page.
		/// </summary>
		public int PageChange
		{
			get { return this.pageChange; }
			set { this.pageChange = value; }
		}

		/// <summary>
		/// The zero-based index of the selected item; -1 where none is selected.
		/// </summary>
		public int SelectedIndex
		{
			get { return this.selectedIndex; }
			set { this.selectedIndex = value; }
		}

		/// <summary>
		/// Whether one item or several may be selected.
		/// </summary>
		public SelectionType SelectionType
		{
			get { return this.selectionType; }
			set { this.selectionType = value; }
		}

		/// <summary>
		/// Whether the list is drawn with 3-D shading.
		/// </summary>
		public bool Shadow
		{
			get { return this.shadow; }
			set { this.shadow = value; }
		}
	}
}
