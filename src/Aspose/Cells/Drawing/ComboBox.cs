namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a combo box control.
	/// </summary>
	public class ComboBox : Shape
	{
		/// <summary>
		/// The items written into the box itself, where it lists no range of cells.
		/// </summary>
		internal string[] ooVKiv6k6;

		// The filter, validation list or pivot table whose drop-down the box is, or null.
		private object linkedObject;

		private byte[] inputRange;

		private int selectedIndex = -1;

		private int dropDownLines = 8;

		private bool shadow = true;

		internal ComboBox(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.ComboBox, shapes)
		{
		}

		internal ComboBox(ShapeCollection shapes, object linkedObject) :
			base(shapes, MsoDrawingType.ComboBox, shapes)
		{
			this.linkedObject = linkedObject;
		}

		/// <summary>
		/// The filter, validation or pivot table that draws the box in its cells.
		/// </summary>
		internal object method_69()
		{
			return this.linkedObject;
		}

		internal object GetLinkedObject()
		{
			return this.method_69();
		}

		/// <summary>
		/// Gets or sets the range of cells whose values the box lists.
		/// </summary>
		public string InputRange
		{
			get { return this.FormatReference(this.inputRange); }
			set { this.inputRange = this.ParseReference(value); }
		}

		internal byte[] method_70()
		{
			return this.inputRange;
		}

		internal void method_71(byte[] value)
		{
			this.inputRange = value;
		}

		/// <summary>
		/// The number of items of the input range.
		/// </summary>
		internal int method_72()
		{
			return this.CountCells(this.inputRange);
		}

		/// <summary>
		/// The zero-based index of the selected item; -1 where none is selected.
		/// </summary>
		public int SelectedIndex
		{
			get { return this.selectedIndex; }
			set { this.selectedIndex = value; }
		}

		internal void eTONKwuqd(int value)
		{
			this.selectedIndex = value;
		}

		/// <summary>
		/// The number of lines the drop-down list shows.
		/// </summary>
		public int DropDownLines
		{
			get { return this.dropDownLines; }
			set { this.dropDownLines = value; }
		}

		/// <summary>
		/// Whether the box is drawn with 3-D shading.
		/// </summary>
		public bool Shadow
		{
			get { return this.shadow; }
			set { this.shadow = value; }
		}
	}
}
