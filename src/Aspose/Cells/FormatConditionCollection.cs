using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// The format conditions that apply to one set of cell areas.
	/// </summary>
	/// <remarks>
	/// The areas are CellArea items of one list, known under several names (worksheet,
	/// RmDlWmivR, CellAreaList); the rules are FormatCondition items. Formulas of the rules are
	/// read relative to the first cell of the areas (GetFirstPosition).
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FormatConditionCollection
	{
		private ConditionalFormattingCollection formattings;

		private ArrayList conditions = new ArrayList();

		/// <summary>
		/// The cell areas (CellArea) the rules apply to.
		/// </summary>
		internal ArrayList worksheet = new ArrayList();

		/// <summary>
		/// The style options kept with the rules as read.
		/// </summary>
		internal int styleFlag;

		/// <summary>
		/// True for a collection made as a copy of another one's rules.
		/// </summary>
		internal bool IsCopied;

		/// <summary>
		/// The binary record's flag that the rules need a recalculation when opened.
		/// </summary>
		internal bool NeedsRecalculation;

		internal FormatConditionCollection(ConditionalFormattingCollection formattings)
		{
			Runtime3.Bootstrap.Initialize();
			this.formattings = formattings;
		}

		// ----- rules -----

		public int Count
		{
			get { return this.conditions.Count; }
		}

		public FormatCondition this[int index]
		{
			get { return (FormatCondition)this.conditions[index]; }
		}

		internal ArrayList FormatConditions
		{
			get { return this.conditions; }
		}

		internal void AddCondition(FormatCondition condition)
		{
			this.conditions.Add(condition);
		}

		internal void RemoveCondition(int index)
		{
			this.conditions.RemoveAt(index);
		}

		/// <summary>
		/// The sheet of the rules.
		/// </summary>
		internal Worksheet Sheet
		{
			get { return this.formattings.worksheet; }
		}

		/// <summary>
		/// The conditional formats of the sheet that hold this collection.
		/// </summary>
		internal ConditionalFormattingCollection Owner
		{
			get { return this.formattings; }
		}

		internal ConditionalFormattingCollection Zm09cgUCN
		{
			get { return this.formattings; }
		}

		internal ConditionalFormattingCollection ufVUWOZZ2
		{
			get { return this.formattings; }
		}

		// ----- areas -----

		internal ArrayList RmDlWmivR
		{
			get { return this.worksheet; }
		}

		internal ArrayList CellAreaList
		{
			get { return this.worksheet; }
		}

		internal ArrayList Areas
		{
			get { return this.worksheet; }
		}

		public int RangeCount
		{
			get { return this.worksheet == null ? 0 : this.worksheet.Count; }
		}

		/// <summary>
		/// The first row and first column of the areas: the cell the formulas are read from.
		/// </summary>
		internal int[] GetFirstPosition()
		{
			int row = int.MaxValue;
			int column = int.MaxValue;
			for (int i = 0; i < this.worksheet.Count; i++)
			{
				CellArea area = (CellArea)this.worksheet[i];
				if (area.StartRow < row)
				{
					row = area.StartRow;
				}
				if (area.StartColumn < column)
				{
					column = area.StartColumn;
				}
			}
			return this.worksheet.Count == 0 ? new int[] { 0, 0 } : new int[] { row, column };
		}

		/// <summary>
		/// Takes the block of cells out of the areas; true when no area is left.
		/// </summary>
		internal bool RemoveArea(int startRow, int startColumn, int totalRows, int totalColumns)
		{
			CellArea area = default(CellArea);
			area.StartRow = startRow;
			area.StartColumn = startColumn;
			area.EndRow = startRow + totalRows - 1;
			area.EndColumn = startColumn + totalColumns - 1;
			RangeShifting.RangeShifter.RemoveArea(this.worksheet, area);
			return this.worksheet.Count == 0;
		}

		/// <summary>
		/// Reads the areas of a binary conditional formatting header: the rule count, the
		/// recalculation flag with the record's id, the bounds, then the count of areas and each
		/// area (first row, last row, first column, last column).
		/// </summary>
		internal void CalcTemplateValues(byte[] data, ushort length)
		{
			this.NeedsRecalculation = (data[2] & 1) != 0;
			int count = System.BitConverter.ToUInt16(data, 12);
			int offset = 14;
			for (int i = 0; i < count && offset + 8 <= length; i++)
			{
				CellArea area = default(CellArea);
				area.StartRow = System.BitConverter.ToUInt16(data, offset);
				area.EndRow = System.BitConverter.ToUInt16(data, offset + 2);
				area.StartColumn = System.BitConverter.ToUInt16(data, offset + 4);
				area.EndColumn = System.BitConverter.ToUInt16(data, offset + 6);
				this.worksheet.Add(area);
				offset += 8;
			}
		}

		// ----- state of the rules -----

		/// <summary>
		/// Makes the rules compile their formulas, before the areas move and the formulas follow.
		/// </summary>
		internal void InitAreaCount()
		{
			for (int i = 0; i < this.conditions.Count; i++)
			{
				this[i].PrepareFormulas();
			}
		}

		/// <summary>
		/// True when a rule has formulas, which are read relative to the first cell of the areas:
		/// then the areas cannot move apart without the formulas.
		/// </summary>
		internal bool CellInRanges()
		{
			for (int i = 0; i < this.conditions.Count; i++)
			{
				FormatCondition condition = this[i];
				if (condition.elaboratedFormula != null || condition.elaboratedFormula2 != null)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True when the collection holds a rule, and, with withAreas, an area for it.
		/// </summary>
		internal bool HasFormula(bool withAreas)
		{
			return this.conditions.Count > 0 && (!withAreas || this.RangeCount > 0);
		}

		/// <summary>
		/// True when a rule keeps settings of the extension list: a data bar, or with
		/// includeIconSets an icon set.
		/// </summary>
		internal bool HasExtendedFormats(bool includeIconSets)
		{
			for (int i = 0; i < this.conditions.Count; i++)
			{
				FormatConditionType type = this[i].Type;
				if (type == FormatConditionType.DataBar || (includeIconSets && type == FormatConditionType.IconSet))
				{
					return true;
				}
			}
			return false;
		}

		// ----- copies -----

		/// <summary>
		/// Takes the areas and rules of another collection (of this or another sheet).
		/// </summary>
		internal void Copy(FormatConditionCollection source, CopyOptions options)
		{
			this.styleFlag = source.styleFlag;
			this.NeedsRecalculation = source.NeedsRecalculation;
			this.worksheet.Clear();
			this.worksheet.AddRange(source.worksheet);
			this.conditions.Clear();
			for (int i = 0; i < source.Count; i++)
			{
				FormatCondition condition = new FormatCondition(this);
				condition.Copy(source[i], options);
				this.conditions.Add(condition);
			}
		}

		/// <summary>
		/// Takes copies of the rules of another collection, each with a new priority of this
		/// sheet; the areas are the caller's.
		/// </summary>
		internal void CopyFormatConditions(FormatConditionCollection source)
		{
			this.styleFlag = source.styleFlag;
			this.IsCopied = true;
			for (int i = 0; i < source.Count; i++)
			{
				FormatCondition condition = new FormatCondition(this);
				condition.Copy(source[i], null);
				condition.Priority = this.Sheet.fcNewIndex++;
				this.conditions.Add(condition);
			}
		}

		internal void CopyFormatConditions(FormatConditionCollection source, ArrayList areas)
		{
			this.CopyFormatConditions(source);
			this.worksheet.AddRange(areas);
		}

		internal void CopyFormatConditions(FormatConditionCollection source, CellArea area)
		{
			this.CopyFormatConditions(source);
			this.worksheet.Add(area);
		}
	}
}
