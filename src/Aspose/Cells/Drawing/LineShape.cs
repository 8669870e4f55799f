using System.Runtime.InteropServices;
using DrawingEnums;

namespace Aspose.Cells.Drawing
{
	using Aspose.Cells;
	using ShapePropertyValueKinds;

	/// <summary>
	/// Represents the line shape.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class LineShape : Shape
	{

		/// <summary>
		/// Constructor.
		/// </summary>
		internal LineShape(ShapeCollection shapeCollection) : 
			base(shapeCollection,MsoDrawingType.Line,shapeCollection)
		{
		}

		internal void CopyFrom(LineShape line, CopyOptions opts)
		{
			this.CopyBaseFrom(line, opts);
		}

		/// <summary>
		/// Gets and sets the arrow type at the beginning of the line.
		/// </summary>
		public MsoArrowheadStyle BeginArrowheadStyle
		{
			get
			{				
				// Property 464 is the begin style. An unset property reads as 0, while the width
				// and length properties below read as 1.
				return (MsoArrowheadStyle)GetShapeRecord().GetProperties().GetIntValue(464, 0);
			}
			set
			{
				// Stored as a plain integer, so any value cast to the enum is written unchecked.
				GetShapeRecord().GetProperties().SetValue(464, ObjectDataKind.Integer, (int)value);
			}
		}

		/// <summary>
		/// Gets and sets whether the arrow width at the beginning of the line.
		/// </summary>
		public MsoArrowheadWidth BeginArrowheadWidth
		{
			get
			{
				// Ids are not grouped by end: 464 and 465 are the begin and end styles, 466–467
				// the begin width and length, and 468–469 the end width and length.
				return (MsoArrowheadWidth)GetShapeRecord().GetProperties().GetIntValue(466, 1);
			}
			set
			{
				GetShapeRecord().GetProperties().SetValue(466, ObjectDataKind.Integer, (int)value);
			}
		}

		/// <summary>
		/// Gets and sets the arrow length at the beginning of the line.
		/// </summary>
		public MsoArrowheadLength BeginArrowheadLength
		{
			get
			{
				return (MsoArrowheadLength)GetShapeRecord().GetProperties().GetIntValue(467, 1);
			}
			set
			{
				GetShapeRecord().GetProperties().SetValue(467, ObjectDataKind.Integer, (int)value);
			}
		}

		/// <summary>
		/// Gets and sets the arrow type at the end of the line.
		/// </summary>
		public MsoArrowheadStyle EndArrowheadStyle
		{
			get
			{
				// Shares the default of 0 with the begin style when unset.
				return (MsoArrowheadStyle)GetShapeRecord().GetProperties().GetIntValue(465, 0);
			}
			set
			{
				GetShapeRecord().GetProperties().SetValue(465, ObjectDataKind.Integer, (int)value);
			}
		}

		/// <summary>
		/// Gets and sets the arrow width at the end of the line.
		/// </summary>
		public MsoArrowheadWidth EndArrowheadWidth
		{
			get
			{
				return (MsoArrowheadWidth)GetShapeRecord().GetProperties().GetIntValue(468, 1);
			}
			set
			{
				GetShapeRecord().GetProperties().SetValue(468, ObjectDataKind.Integer, (int)value);
			}
		}

		/// <summary>
		/// Gets and sets the arrow length at the end of the line.
		/// </summary>
		public MsoArrowheadLength EndArrowheadLength
		{
			get
			{
				return (MsoArrowheadLength)GetShapeRecord().GetProperties().GetIntValue(469, 1);
			}
			set
			{
				GetShapeRecord().GetProperties().SetValue(469, ObjectDataKind.Integer, (int)value);
			}
		}
	}
}
