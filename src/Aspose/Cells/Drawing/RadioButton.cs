/*
 * A radio button shape with checked and shadow state, and a linked cell shared across its group.
 * The group is the radio buttons in the same group box's contained shapes, or, without a group
 * box, the radio buttons in the collection that have no parent group box. LinkedCell reads fall
 * back to the first link found in the group, and writes set every button in the group. When
 * enabled, the IsChecked setter unchecks the other buttons in the group and writes this button's
 * 1-based position into the linked cell.
 */
using System;
using System.Runtime.InteropServices;
using System.Collections;
using RichTextFormatting;
using Resources2;
using FormulaSupport;
using CellAreaSupport;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents radio button shape
	/// </summary>
	[ComVisibleAttribute(true)]
	public class RadioButton : Shape
	{
		private bool m_isChecked;
		private bool m_shadow;

		/// <summary>
		/// Constructor.
		/// </summary>
		internal RadioButton(ShapeCollection shapeCollection) : 
			base(shapeCollection, MsoDrawingType.RadioButton, shapeCollection)
		{
			m_textBody = new CommentTextBody(this);
		}

		///<summary>
		/// Gets or sets the worksheet range linked to the radio button group.
		///</summary>
		public override string LinkedCell
		{
			get
			{
				// When this button has no link of its own, the first non-null link among its
				// group's radio buttons is used.
				byte[] area = this.m_linkedCell;
				if (area == null)
				{
					GroupBox gb = this.GroupBox;
					if (gb != null)
					{
						ArrayList ary = gb.GetContainedShapes();
						foreach (Shape shape in ary)
							if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
							{
								area = ((RadioButton)shape).m_linkedCell;
								if (area != null)
									break;
							}
					}
					else
					{
						foreach (Shape shape in this.m_shapeCollection)
							if (shape.MsoDrawingType == MsoDrawingType.RadioButton && shape.GetParentGroupBox() == null)
							{
								area = ((RadioButton)shape).m_linkedCell;
								if (area != null)
									break;
							}
					}

					// Null is returned when no button in the group holds a link.
					if (area == null)
						return null;
				}

				string formula = this.GetWorkbook().GetNames().NameR1C1ToA1(0, area.Length, area, 0, 0, false);
				// A leading '=' is dropped, so "=A1" comes back as "A1"; null or empty text is
				// returned as it is.
				if (formula != null && formula !="" && formula[0] == '=')
					return formula.Substring(1);
				else
					return formula;
			}
			set
			{
				// When flag 12284 is set, the setter does nothing.
				if (FeatureFlags.IsSet(12284)) return;
				if (value != null && value != "")
				{
					bool isFound = false;
					// isFound tells whether the reference resolved; if not, each button in the
					// group has its link cleared instead of set.
					byte[] area = ParseReference(this.GetWorkbook(), this.GetWorksheet().Index, value, false, true, false, out isFound);
					if (this.GetShapeCollection().IsGroupCollection())
					{
						GroupBox gb = this.GroupBox;
						if (gb != null)
						{
							ArrayList ary = gb.GetContainedShapes();
							foreach (Shape shape in ary)
								if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
								{
									if (isFound)
										((RadioButton)shape).m_linkedCell = area;
									else
										((RadioButton)shape).m_linkedCell = null;
								}
						}
						else
						{
							foreach (Shape shape in this.m_shapeCollection)
								if (shape.MsoDrawingType == MsoDrawingType.RadioButton && shape.GetParentGroupBox() == null)
								{
									if (isFound)
										((RadioButton)shape).m_linkedCell = area;
									else
										((RadioButton)shape).m_linkedCell = null;
								}
						}

					}
					else
					{
						// Outside a group collection, every radio button in the collection gets
						// the link, whatever its group box.
						foreach (Shape shape in this.m_shapeCollection)
							if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
							{
								if (isFound)
									((RadioButton)shape).m_linkedCell = area;
								else
									((RadioButton)shape).m_linkedCell = null;
							}
					}
					return;
				}

				// A null or empty value clears only this button's link, not its peers'.
				this.m_linkedCell = null;
			}
		}

		internal void SetCheckedState(bool value)
		{
			this.m_isChecked = value;
		}

		internal void RvXNiscUJ(bool value)
		{
			this.SetCheckedState(value);
		}

		/// <summary>
		/// Sets this button's own link as read from a file, leaving the rest of its group as it
		/// is.
		/// </summary>
		internal void n1ebCka8k(string value)
		{
			this.m_linkedCell = this.ParseReference(value);
		}

		/// <summary>
		/// Determines whether the radio button is selected.
		/// </summary>
		public bool IsChecked
		{
			get
			{
				return this.m_isChecked;
			}
			set
			{
				// The setter has no effect unless flag 12288 is set, and setting the current value
				// again changes nothing.
				if (FeatureFlags.IsSet(12288))
				{
					if (this.m_isChecked == value)
						return;

					// count stays -1 unless this button is found among its group's radio buttons;
					// in that case, checking it writes nothing to the cell.
					int count = -1;

					if (value == true)
					{
						int i2 = 0;

						if (this.GetShapeCollection().IsGroupCollection())
						{
							GroupBox gb = this.GroupBox;
							if (gb != null)
							{
								ArrayList ary = gb.GetContainedShapes();
								foreach (Shape shape in ary)
									if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
									{
										((RadioButton)shape).m_isChecked = false;
										// i2 counts only radio buttons, so if this is the third
										// radio button in the group, count is 2 and the cell
										// receives 3.
										if (shape == this)
											count = i2;
										i2++;
									}
							}
							else
							{
								foreach (Shape shape in this.m_shapeCollection)
									if (shape.MsoDrawingType == MsoDrawingType.RadioButton && shape.GetParentGroupBox() == null)
									{
										((RadioButton)shape).m_isChecked = false;
										if (shape == this)
											count = i2;
										i2++;
									}
							}
						}
						else
						{
							foreach (Shape shape in this.m_shapeCollection)
								if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
								{
									((RadioButton)shape).m_isChecked = false;
									if (shape == this)
										count = i2;
									i2++;
								}
						}

					}

					this.m_isChecked = value;

					// Unchecking always writes 0, but only when this button has a link.
					if (((value == true) && (count != -1)) || (value == false))
						if (this.m_linkedCell != null)
						{
							byte[] name = this.GetLinkedCellName();
							bool isFound = false;
							CellArea cellArea = Calculator.GetCellArea(this.GetWorkbook(), name, 0, 0, 0, out isFound);
							if (isFound)
							{
								// Only the top-left cell of the resolved area is written.
								Cell cell = this.GetWorksheet().Cells.GetCell(cellArea.StartRow, cellArea.StartColumn, false);

								if (value == true)
									cell.PutValue(count + 1);
								else
									cell.PutValue(0);
							}
						}
				}
			}
		}

		/// <summary>
		/// Determines whether the radio button has shadow.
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

		internal void CopyStateFrom(RadioButton shape, CopyOptions opts)
		{
			// The state fields are copied before the base shape copy.
			this.m_shadow = shape.m_shadow;
			this.m_linkedCell = shape.m_linkedCell;
			this.m_isChecked = shape.m_isChecked;
			this.CopyBaseFrom(shape, opts);

		}

		/// <summary>
		/// Gets the radio button's GroupBox.
		/// </summary>
		public GroupBox GroupBox
		{
			get
			{
				return this.GetParentGroupBox();
			}
		}
	}
}
