/*
 * Holds one key of a data sort: the column it reads, its order, and what it compares by (value
 * text, cell color, font color or cell icon), together with the data that kind needs. The setters
 * for text, icon set and the two Apply styles also switch the kind, so whichever of them runs last
 * decides what the key sorts by. CopyFrom clones a key into this sorter.
 */
using Aspose.Cells;

namespace Sorting
{
	internal class SortCriterion
	{
		private DataSorter sorter;

		private int columnIndex;

		private SortOrder sortOrder;

		private SortCriterionKinds.CriterionKind kind;

		private Style style;

		private int priority;

		private IconSetType iconSetType;

		private int iconIndex;

		private string text;

		internal SortCriterion(DataSorter sorter)
		{
			// Column index and priority start at -1 until a setter assigns them.
			this.columnIndex = -1;
			this.priority = -1;
			this.sorter = sorter;
		}

		/// <summary>
		/// Copies every setting except priority and the owning sorter. The style is duplicated into
		/// a new Style built from this sorter's workbook, so later edits to one key's style leave
		/// the other unchanged. A null source style leaves this key's existing style as it was.
		/// </summary>
		internal void CopyFrom(SortCriterion source)
		{
			this.columnIndex = source.columnIndex;
			this.sortOrder = source.sortOrder;
			this.kind = source.kind;
			if (source.style != null)
			{
				this.style = new Style(this.sorter.OwnerWorkbook.Worksheets);
				this.style.Copy(source.style);
			}
			this.iconSetType = source.iconSetType;
			this.iconIndex = source.iconIndex;
			this.text = source.text;
		}

		internal DataSorter GetSorter()
		{
			return this.sorter;
		}

		public SortOrder GetSortOrder()
		{
			return this.sortOrder;
		}

		public void SetSortOrder(SortOrder value)
		{
			this.sortOrder = value;
		}

		public int GetColumnIndex()
		{
			return this.columnIndex;
		}

		/// <summary>
		/// The row or column that the key sorts by: the column index.
		/// </summary>
		internal int GetKeyIndex()
		{
			return this.columnIndex;
		}

		public void SetColumnIndex(int value)
		{
			this.columnIndex = value;
		}

		public SortCriterionKinds.CriterionKind GetCriterionKind()
		{
			return this.kind;
		}

		internal void SetCriterionKind(SortCriterionKinds.CriterionKind value)
		{
			this.kind = value;
		}

		/// <summary>
		/// Unlike ApplyStyle and ApplyColumnStyle, this leaves the kind unchanged.
		/// </summary>
		internal void SetStyle(Style value)
		{
			this.style = value;
		}

		internal int GetPriority()
		{
			return this.priority;
		}

		internal void SetPriority(int value)
		{
			this.priority = value;
		}

		public string GetText()
		{
			return this.text;
		}

		public void SetText(string value)
		{
			this.text = value;
			this.kind = SortCriterionKinds.CriterionKind.Value;
		}

		internal void SetIconSet(IconSetType type, int index)
		{
			this.kind = SortCriterionKinds.CriterionKind.CellIcon;
			this.iconSetType = type;
			this.iconIndex = index;
		}

		public IconSetType GetIconSetType()
		{
			return this.iconSetType;
		}

		public int GetIconIndex()
		{
			return this.iconIndex;
		}

		public Style GetStyle()
		{
			return this.style;
		}

		public void ApplyStyle(Style value)
		{
			this.style = value;
			this.kind = SortCriterionKinds.CriterionKind.CellColor;
		}

		public Style GetAppliedStyle()
		{
			return this.style;
		}

		/// <summary>
		/// Stores the style and makes the key sort by font color, whereas ApplyStyle makes it sort
		/// by cell color.
		/// </summary>
		public void ApplyColumnStyle(Style value)
		{
			this.style = value;
			this.kind = SortCriterionKinds.CriterionKind.FontColor;
		}
	}
}
