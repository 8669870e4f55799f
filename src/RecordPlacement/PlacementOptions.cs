/*
 * Holds one shape's anchor data: a placement mode, four edge values, a width and height, a cell
 * column and row, and a lock flag, all tied to the ShapeRecord passed at construction. Every value
 * is stored by a plain setter and returned unchanged by its getter, with no checks between related
 * values. CopyFrom moves the anchor data from one instance to another while each keeps its own
 * record. ComputeInset is the one value that depends on state outside the class, since it asks the
 * record's owner shape whether it sits in a group.
 */
using System.Data.OleDb;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Timers;
using System.Windows.Forms;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
using Aspose.Cells.Rendering;
using ShapeSerialization;

namespace RecordPlacement
{
	internal class PlacementOptions
	{
		internal static float DefaultWidth;

		internal static float DefaultHeight;

		private ShapeRecord shapeRecord;

		private PlacementType placementType;

		/// <summary>
		/// The placement, under the name the drawing reader sets it by.
		/// </summary>
		internal PlacementType Placement
		{
			get { return GetPlacement(); }
			set { SetPlacement(value); }
		}

		/// <summary>
		/// The placement the anchor was read with.
		/// </summary>
		internal PlacementType AnchorPlacement
		{
			// Reads the same field as Placement, so the two always agree; only Placement can
			// change it.
			get { return GetPlacement(); }
		}

		/// <summary>
		/// The edges and the width and height are set independently; nothing here keeps right minus
		/// left equal to width.
		/// </summary>
		private int left;

		private int top;

		private int right;

		private int bottom;

		private int width;

		private int height;

		private int columnIndex;

		private int rowIndex;

		private bool isLocked;

		internal PlacementOptions(ShapeRecord record)
		{
			shapeRecord = record;
			// Every other field starts at its default, so a new anchor is unlocked and sits at
			// zero in every position.
			placementType = PlacementType.MoveAndSize;
		}

		public void CopyFrom(PlacementOptions other)
		{
			// Copies every field except shapeRecord, so the target keeps its own owner record; a
			// null argument throws NullReferenceException.
			placementType = other.placementType;
			isLocked = other.isLocked;
			left = other.left;
			top = other.top;
			bottom = other.bottom;
			right = other.right;
			width = other.width;
			height = other.height;
			columnIndex = other.columnIndex;
			rowIndex = other.rowIndex;
		}

		[SpecialName]
		public bool GetIsLocked()
		{
			return isLocked;
		}

		/// <summary>
		/// The anchor's flag that the drop-downs a sheet draws itself carry.
		/// </summary>
		internal bool method_0()
		{
			return GetIsLocked();
		}

		[SpecialName]
		public void SetIsLocked(bool value)
		{
			isLocked = value;
		}

		[SpecialName]
		public int ComputeInset()
		{
			// Starts from 26 and drops by 2 when the owner shape is grouped, so the result is 26
			// for an ungrouped shape and 24 for a grouped one.
			int num = 26;
			if (IsOwnerShapeLocked())
			{
				num -= 2;
			}
			return num;
		}

		[SpecialName]
		public bool IsOwnerShapeLocked()
		{
			// The result comes from the owner shape's group membership, not from isLocked, and the
			// record is reached on each call, so it must not be null.
			return shapeRecord.OwnerShape().IsInGroup();
		}

		[SpecialName]
		public PlacementType GetPlacement()
		{
			return placementType;
		}

		[SpecialName]
		public void SetPlacement(PlacementType value)
		{
			// When the value is unchanged the method returns before assigning; either way the
			// field ends up equal to value.
			if (placementType == value)
			{
				return;
			}
			placementType = value;
		}

		// In a group the anchor holds the child's left, top, width and height in 1/4000 of the
		// group's frame (width kept as the bottom, height as the right).

		internal int dgq()
		{
			return GetLeft();
		}

		internal int IHJmLMjxG()
		{
			return GetTop();
		}

		internal int WvZlu4b6J()
		{
			return GetBottom();
		}

		internal int UQhWbgT8q()
		{
			return GetRight();
		}

		[SpecialName]
		public int GetColumnIndex()
		{
			return columnIndex;
		}

		[SpecialName]
		public void SetColumnIndex(int value)
		{
			columnIndex = value;
		}

		[SpecialName]
		public int GetTop()
		{
			return top;
		}

		[SpecialName]
		public void SetTop(int value)
		{
			top = value;
		}

		[SpecialName]
		public int GetWidth()
		{
			return width;
		}

		[SpecialName]
		public void SetWidth(int value)
		{
			width = value;
		}

		[SpecialName]
		public int GetLeft()
		{
			return left;
		}

		[SpecialName]
		public void SetLeft(int value)
		{
			left = value;
		}

		[SpecialName]
		public int GetRowIndex()
		{
			return rowIndex;
		}

		[SpecialName]
		public void SetRowIndex(int value)
		{
			rowIndex = value;
		}

		[SpecialName]
		public int GetRight()
		{
			return right;
		}

		[SpecialName]
		public void SetRight(int value)
		{
			right = value;
		}

		[SpecialName]
		public int GetHeight()
		{
			return height;
		}

		[SpecialName]
		public void SetHeight(int value)
		{
			height = value;
		}

		[SpecialName]
		public int GetBottom()
		{
			return bottom;
		}

		[SpecialName]
		public void SetBottom(int value)
		{
			bottom = value;
		}

		static PlacementOptions()
		{
			// These are mutable statics shared by every instance, so a change made anywhere
			// affects all later reads.
			DefaultWidth = 1024f;
			DefaultHeight = 256f;
		}
	}
}
