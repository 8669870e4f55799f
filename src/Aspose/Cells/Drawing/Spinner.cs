/*
 * Models a spinner form control: a current value held within a Min–Max range inside 0–30000, a
 * small step, a page step and a shadow flag. The public setters check input through ValidateValue,
 * and Min and Max keep each other ordered and pull the current value back into range. Setting
 * CurrentValue clamps the value and, when a linked cell name exists, writes the stored value into
 * that cell. CopyFrom duplicates every spinner field and then the base shape state.
 */
using System;
using System.Runtime.InteropServices;
using Aspose.Cells;
using Aspose.Cells.Drawing;
namespace Aspose.Cells.Drawing
{
	[ComVisible(true)]
	public class Spinner : Shape
	{
		/// <summary>
		/// The CurrentValue setter keeps this within Min and Max; SetCurrentRaw and CopyFrom write
		/// it directly.
		/// </summary>
		private ushort currentValue;
		private ushort min;
		private ushort max;
		private ushort incrementalChange;
		private ushort pageChange;
		private bool shadow = true;
		/// <summary>
		/// Defaults are value 0, range 0 to 30000, step 1 and page step 10.
		/// </summary>
		internal Spinner(ShapeCollection shapes) : base(shapes, MsoDrawingType.Spinner, shapes)
		{
			currentValue = 0;
			min = 0;
			max = 30000;
			incrementalChange = 1;
			pageChange = 10;
		}
		public int CurrentValue
		{
			get
			{
				return (int)currentValue;
			}
			set
			{
				if(Resources2.FeatureFlags.iew(22012))
				{
					// Values outside 0–30000 throw before clamping, so the clamp only handles Min
					// and Max. Example: with Min 5 and Max 20, the value 25 stores 20.
					this.ValidateValue(value);
					if(value < (int)min)
					{
						currentValue = min;
					}
					else
					{
						if(value > (int)max)
						{
							currentValue = max;
						}
						else
						{
							currentValue = (ushort)value;
						}
					}
					// When the spinner is linked to a cell, that cell receives currentValue.
					if(base.GetLinkedCellName() != null)
					{
						byte[] array = base.GetLinkedCellName();
						bool isValid;
						// The linked name is parsed against the parent sheet, and only the
						// top-left cell of the resulting area is written; nothing is written when
						// parsing reports it invalid.
						CellArea cellArea = CellAreaSupport.Calculator.fMr1vuabN(base.GetParentSheet(), array, 0, 0, 0, out isValid);
						if(isValid)
						{
							if(value >= 0)
							{
								// This writes the clamped value, so in the example above the cell
								// gets 20, not 25.
								base.GetWorksheet().Cells.aju(cellArea.StartRow, cellArea.StartColumn, false).PutValue((int)currentValue);
							}
							else
							{
								base.GetWorksheet().Cells.aju(cellArea.StartRow, cellArea.StartColumn, false).PutValue((string)null);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Stores the value with no range check or clamping; the ushort cast keeps only the low 16
		/// bits.
		/// </summary>
		internal void SetCurrentRaw(int value)
		{
			currentValue = (ushort)value;
		}
		public int Min
		{
			get
			{
				return (int)min;
			}
			set
			{
				this.ValidateValue(value);
				// Min may equal Max but not exceed it.
				if(value > (int)max)
				{
					throw new ArgumentException(Resources2.FeatureFlags.IUuZohKNx(556970));
				}
				min = (ushort)value;
				// Raising Min above the current value pulls the current value up to the new Min.
				if(currentValue < (ushort)value)
				{
					currentValue = (ushort)value;
				}
			}
		}
		public int Max
		{
			get
			{
				return (int)max;
			}
			set
			{
				this.ValidateValue(value);
				if(value < (int)min)
				{
					throw new ArgumentException(Resources2.FeatureFlags.IUuZohKNx(557110));
				}
				max = (ushort)value;
				// Lowering Max below the current value pulls the current value down to the new
				// Max.
				if(currentValue > (ushort)value)
				{
					currentValue = (ushort)value;
				}
			}
		}
		public int IncrementalChange
		{
			get
			{
				return (int)incrementalChange;
			}
			set
			{
				this.ValidateValue(value);
				incrementalChange = (ushort)value;
			}
		}
		/// <summary>
		/// Reads pageChange, not incrementalChange; SetIncrementalChange likewise writes pageChange
		/// after the 0–30000 check.
		/// </summary>
		internal int GetIncrementalChange()
		{
			return (int)pageChange;
		}
		internal void SetIncrementalChange(int value)
		{
			ValidateValue(value);
			pageChange = (ushort)value;
		}
		internal int HjAGRvPwN()
		{
			return GetIncrementalChange();
		}
		internal void cZc9pZm9E(int value)
		{
			SetIncrementalChange(value);
		}
		private void ValidateValue(int value)
		{
			// Both bounds are inclusive: 0 and 30000 pass, while -1 and 30001 throw.
			if(value < 0 || value > 30000)
			{
				throw new ArgumentException(Resources2.FeatureFlags.IUuZohKNx(557250));
			}
		}
		public bool Shadow
		{
			get
			{
				return shadow;
			}
			set
			{
				shadow = value;
			}
		}
		/// <summary>
		/// Fields are copied directly without the setters' checks, and the base shape state is
		/// copied last.
		/// </summary>
		internal void CopyFrom(Spinner source, CopyOptions options)
		{
			min = source.min;
			max = source.max;
			pageChange = source.pageChange;
			incrementalChange = source.incrementalChange;
			currentValue = source.currentValue;
			shadow = source.shadow;
			this.CopyBaseFrom(source, options);
		}
	}
}
