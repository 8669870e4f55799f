namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a drawing object in a worksheet.
	/// </summary>
	public class Shape
	{
		internal Shape(ShapeCollection shapes, MsoDrawingType drawingType, ShapeCollection owner)
		{
		}

		internal Shape(ShapeCollection shapes, MsoDrawingType drawingType, AutoShapeType autoShapeType, ShapeCollection owner)
		{
		}

		/// <summary>
		/// Gets or sets the worksheet range linked to the control's value.
		/// </summary>
		public virtual string LinkedCell
		{
			get { return null; }
			set { }
		}
	}
}
