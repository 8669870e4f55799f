/*
 * A group box shape that holds a shadow flag and can list the visible shapes inside its bounds.
 * GetContainedShapes tests every other visible shape against this box. A shape that floats freely
 * is tested by pixel bounds, and one that moves with cells by cell anchors plus offsets. Shapes
 * with any other placement are never picked. RadioButton uses this list to find the buttons that
 * share a group.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Collections;
using RichTextFormatting;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a group box shape.
	/// </summary>
	[ComVisibleAttribute(true)]
	public class GroupBox : Shape
	{
		private bool m_shadow;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal GroupBox(ShapeCollection shapeCollection) : 
			base(shapeCollection,MsoDrawingType.GroupBox,shapeCollection)
		{
			m_textBody = new CommentTextBody(this);
		}

		/// <summary>
		/// Determines whether the group box has shadow.
		/// </summary>
		public bool Shadow
		{
			get
			{
				return m_shadow;
			}
			set
			{
				m_shadow = value;
			}
		}

		internal ArrayList GetContainedShapes()
		{
			ArrayList list = new ArrayList();
			// The corners are read while placement is MoveAndSize, and the original placement is
			// put back right after, so the box's setting is unchanged when the method returns.
			PlacementType type = this.Placement;
			this.Placement = PlacementType.MoveAndSize;
			int upRow = this.UpperLeftRow;
			int upOffY = this.UpperDeltaY;
			int upCol = this.UpperLeftColumn;
			int upOffX = this.UpperDeltaX;
			int lowRow = this.LowerRightRow;
			int lowOffY = this.LowerDeltaY;
			int lowCol = this.LowerRightColumn;
			int lowOffX = this.LowerDeltaX;
			this.Placement = type;

			// -1 marks this box's pixel bounds as not yet computed; they are fetched once, when
			// the first free-floating shape needs them.
			int thisTop = -1;
			int thisLeft = -1;
			int thisRight = -1;
			int thisBottom = -1;

			foreach (Shape shape in GetShapeCollection())
			{
				if (shape != this && shape.IsHidden == false)
				{
					bool selected = false;
					switch (shape.Placement)
					{
						case PlacementType.FreeFloating:
							if (thisTop == -1)
							{
								thisTop = this.GetTop();
								thisLeft = this.GetLeft();
								thisRight = thisLeft + this.Width;
								thisBottom = thisTop + this.Height;
							}
							int shapeX = shape.GetTop();
							int shapeY = shape.GetLeft();
							int shapeRight = shapeY + shape.Width;
							int shapeBottom = shapeX + shape.Height;
							if (shapeX >= thisTop && shapeBottom <= thisBottom && shapeY >= thisLeft && shapeRight <= thisRight)
								selected = true;
							break;
						case PlacementType.Move:
						case PlacementType.MoveAndSize:
							int shapeUpRow = shape.UpperLeftRow;
							int shapeUpOffY = shape.UpperDeltaY;
							int shapeUpCol = shape.UpperLeftColumn;
							int shapeUpOffX = shape.UpperDeltaX;
							// A shape is inside when its upper-left corner is at or below and
							// right of the box's, and its lower-right corner is at or above and
							// left of the box's. For example, with the box's upper row 2 at offset
							// 10, a shape at row 2 offset 12 passes and one at row 2 offset 8
							// fails.
							if (shapeUpRow > upRow || (shapeUpRow == upRow && shapeUpOffY >= upOffY))
								if (shapeUpCol > upCol || (shapeUpCol == upCol && shapeUpOffX >= upOffX))
								{
									// type now holds this shape's own placement, which is restored
									// once its lower-right corner has been read.
									type = shape.Placement;
									shape.Placement = PlacementType.MoveAndSize;
									int shapeLowerRow = shape.LowerRightRow;
									int shapeLowerOffY = shape.LowerDeltaY;
									int shapeLowerCol = shape.LowerRightColumn;
									int shapeLowerOffX = shape.LowerDeltaX;
									if (shapeLowerRow < lowRow || (shapeLowerRow == lowRow && shapeLowerOffY <= lowOffY))
										if (shapeLowerCol < lowCol || (shapeLowerCol == lowCol && shapeLowerOffX <= lowOffX))
											selected = true;
									shape.Placement = type;
								}
							break;
					}
					if (selected)
					{
						list.Add(shape);
						// The members of a contained group shape are added right after the group
						// itself.
						if (shape.IsGroup)
							list.AddRange(((GroupShape)shape).GetGroupedShapes());
					}
				}
			}
			return list;
		}
	   
		internal void CopyFrom(GroupBox shape, CopyOptions opts)
		{
			this.CopyBaseFrom(shape, opts);

			this.m_shadow = shape.m_shadow;

		}
	}
}
