using System.Collections;
using Aspose.Cells.Pivot;
using PatternKinds;

namespace PivotItemLines
{
	/// <summary>
	/// An item line of a pivot table's row or column area: the item indexes of its path.
	/// </summary>
	/// <remarks>
	/// The path is laid out as the pivot readers store an item line: slot 0 the number of leading
	/// indexes repeated from the line before, slot 1 the line's kind, slot 2 the number of field
	/// positions the line fills, slot 3 its flag word (bits 1 to 8 the data field index, 0x200 a
	/// subtotal, 0x1000 several data fields on the axis) and slot 4 onward one item index a field.
	/// </remarks>
	internal class ItemSpan
	{
		private const int SubtotalFlag = 0x200;
		private const int DataOnAxisFlag = 0x1000;

		/// <summary>
		/// The first field position that the line writes a label for.
		/// </summary>
		internal int FirstLabelPosition;

		/// <summary>
		/// The kind of the line: 0 items, 1 to 12 a subtotal function, Grand or Blank.
		/// </summary>
		internal PivotItemKind Kind;

		/// <summary>
		/// The end of the field positions that the line fills.
		/// </summary>
		internal int EndPosition;

		/// <summary>
		/// The item index of each field position.
		/// </summary>
		internal int[] ItemIndexes;

		private int flags;
		private ArrayList items;
		private bool hasChildren;

		internal ItemSpan(int[] path)
		{
			this.FirstLabelPosition = path[0];
			this.Kind = (PivotItemKind)path[1];
			this.EndPosition = path[2];
			this.flags = path[3];
			this.ItemIndexes = new int[path.Length - 4];
			System.Array.Copy(path, 4, this.ItemIndexes, 0, this.ItemIndexes.Length);
		}

		internal ItemSpan(int[] path, ArrayList items)
			: this(path)
		{
			this.items = items;
		}

		internal ItemSpan(int[] path, ArrayList children, bool hasChildren)
			: this(path, children)
		{
			this.hasChildren = hasChildren;
		}

		/// <summary>
		/// The deepest field position of the line.
		/// </summary>
		internal int GetLastPosition()
		{
			return this.EndPosition - 1;
		}

		/// <summary>
		/// The caption that a subtotal line adds after its item: the name of its function.
		/// </summary>
		internal string GetSubtotalCaption()
		{
			if (!IsSubtotal())
				return "";
			int kind = (int)this.Kind;
			if (kind < 1 || kind > 12)
				return "";
			return " " + ((PivotFieldSubtotalType)(1 << (kind - 1))).ToString();
		}

		/// <summary>
		/// Whether the line is a subtotal.
		/// </summary>
		internal bool IsSubtotal()
		{
			return (this.flags & SubtotalFlag) != 0;
		}

		/// <summary>
		/// Whether the line is the grand total.
		/// </summary>
		internal bool IsGrandTotal()
		{
			return this.Kind == PivotItemKind.Grand;
		}

		/// <summary>
		/// Whether several data fields lie on the line's axis.
		/// </summary>
		internal bool HasDataFieldsOnAxis()
		{
			return (this.flags & DataOnAxisFlag) != 0;
		}

		/// <summary>
		/// The index of the data field that the line shows.
		/// </summary>
		internal int GetDataFieldIndex()
		{
			return (this.flags >> 1) & 0xFF;
		}
	}
}
