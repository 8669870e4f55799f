namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a check box control.
	/// </summary>
	public class CheckBox : Shape
	{
		private CheckValueType checkedValue = CheckValueType.Unchecked;

		private bool shadow = true;

		internal CheckBox(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.CheckBox, shapes)
		{
		}

		/// <summary>
		/// The state of the box: unchecked, checked or mixed.
		/// </summary>
		internal CheckValueType dkg()
		{
			return this.checkedValue;
		}

		internal void RvXNiscUJ(CheckValueType value)
		{
			this.checkedValue = value;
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
