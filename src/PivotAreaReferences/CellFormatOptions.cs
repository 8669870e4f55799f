using System.Collections;

namespace PivotAreaReferences
{
	/// <summary>
	/// The area of a pivot table that a format, a condition or a calculated item refers to.
	/// </summary>
	internal class CellFormatOptions
	{
		// The flag word as the binary rule record holds it: the rule type in the low four bits,
		// then whether the area is part of the table (and so has bounds), data only, label only,
		// grand row, grand column, the saved grand row and whether it is based on the cache.
		private const int TypeMask = 0xF;
		private const int PartBit = 0x10;
		private const int DataOnlyBit = 0x20;
		private const int LabelOnlyBit = 0x40;
		private const int GrandRowBit = 0x80;
		private const int GrandColumnBit = 0x100;
		private const int GrandRowSavedBit = 0x200;
		private const int CacheBasedBit = 0x400;

		private ushort flags;
		private int axis;
		private bool outline = true;

		/// <summary>
		/// The position of the field on its axis; 255 when the area names none.
		/// </summary>
		internal byte AxisPosition = 255;

		/// <summary>
		/// The index of the field that the area refers to.
		/// </summary>
		internal byte FieldIndex;

		/// <summary>
		/// The area's bounds within the table: first and last row, first and last column.
		/// </summary>
		internal byte FirstRow;
		internal byte LastRow;
		internal byte FirstColumn;
		internal byte LastColumn;

		/// <summary>
		/// Whether collapsed levels count as subtotals.
		/// </summary>
		internal bool CollapsedAsSubtotals;

		/// <summary>
		/// The references of the area: a PivotFieldItem for each field it names.
		/// </summary>
		internal ArrayList ReferenceList = new ArrayList();

		private bool GetFlag(int bit)
		{
			return (this.flags & bit) != 0;
		}

		private void SetFlag(int bit, bool value)
		{
			if (value)
				this.flags = (ushort)(this.flags | bit);
			else
				this.flags = (ushort)(this.flags & ~bit);
		}

		internal ushort Flags
		{
			get { return this.flags; }
			set { this.flags = value; }
		}

		internal byte Dimension
		{
			get { return this.AxisPosition; }
			set { this.AxisPosition = value; }
		}

		internal byte FieldPosition
		{
			get { return this.AxisPosition; }
		}

		internal byte ViewFieldIndex
		{
			get { return this.FieldIndex; }
			set { this.FieldIndex = value; }
		}

		internal byte Field
		{
			get { return this.FieldIndex; }
			set { this.FieldIndex = value; }
		}

		internal object SharedValue
		{
			get { return (int)this.FieldIndex; }
		}

		internal ArrayList References
		{
			get { return this.ReferenceList; }
		}

		internal ArrayList Filters
		{
			get { return this.ReferenceList; }
		}

		internal ArrayList Items
		{
			get { return this.ReferenceList; }
		}

		internal int StartRow
		{
			get { return this.FirstRow; }
		}

		internal int EndRow
		{
			get { return this.LastRow; }
		}

		internal int StartColumn
		{
			get { return this.FirstColumn; }
		}

		internal int EndColumn
		{
			get { return this.LastColumn; }
		}

		/// <summary>
		/// Data only.
		/// </summary>
		internal bool IsDataOnly()
		{
			return GetFlag(DataOnlyBit);
		}

		internal void SetDataOnly(bool value)
		{
			SetFlag(DataOnlyBit, value);
		}

		internal byte DataOnlyValue
		{
			get { return (byte)(IsDataOnly() ? 1 : 0); }
		}

		internal bool HasSecondFlag()
		{
			return IsDataOnly();
		}

		/// <summary>
		/// Label only.
		/// </summary>
		internal bool IsLabelOnly()
		{
			return GetFlag(LabelOnlyBit);
		}

		internal void SetLabelOnly(bool value)
		{
			SetFlag(LabelOnlyBit, value);
		}

		/// <summary>
		/// The grand total row.
		/// </summary>
		internal bool IsGrandRow()
		{
			return GetFlag(GrandRowBit);
		}

		internal void SetGrandRow(bool value)
		{
			SetFlag(GrandRowBit, value);
		}

		/// <summary>
		/// The grand total column.
		/// </summary>
		internal bool IsGrandColumn()
		{
			return GetFlag(GrandColumnBit);
		}

		internal void SetGrandColumn(bool value)
		{
			SetFlag(GrandColumnBit, value);
		}

		internal void SetGrandRowSaved(bool value)
		{
			SetFlag(GrandRowSavedBit, value);
		}

		/// <summary>
		/// Whether the area is based on the cache's item indexes.
		/// </summary>
		internal void SetCacheBased(bool value)
		{
			SetFlag(CacheBasedBit, value);
		}

		internal bool HasCacheIndex
		{
			get { return GetFlag(CacheBasedBit); }
		}

		/// <summary>
		/// Whether the area is a part of the table given by its bounds.
		/// </summary>
		internal bool IsTablePart()
		{
			return GetFlag(PartBit);
		}

		internal void SetTablePart(bool value)
		{
			SetFlag(PartBit, value);
		}

		internal bool HasRange()
		{
			return IsTablePart();
		}

		/// <summary>
		/// The kind of the labels and totals that the area covers, one bit each: 1 grand row,
		/// 2 label only, 4 data only, 8 grand column.
		/// </summary>
		internal int GetAreaKind()
		{
			int kind = 0;
			if (IsGrandRow())
				kind |= 1;
			if (IsLabelOnly())
				kind |= 2;
			if (IsDataOnly())
				kind |= 4;
			if (IsGrandColumn())
				kind |= 8;
			return kind;
		}

		/// <summary>
		/// The axis of the area: 1 row, 2 column, 4 page, 8 data.
		/// </summary>
		internal int GetAxis()
		{
			return this.axis;
		}

		internal void SetAxis(int axis)
		{
			this.axis = axis;
		}

		internal bool IsRowAxis()
		{
			return this.axis == 1;
		}

		internal bool IsColumnAxis()
		{
			return this.axis == 2;
		}

		/// <summary>
		/// The rule type: 0 none, 1 normal, 2 data, 3 all, 4 origin, 5 field button, 6 top right.
		/// </summary>
		internal int GetRuleType()
		{
			return this.flags & TypeMask;
		}

		internal void SetRuleType(int type)
		{
			this.flags = (ushort)((this.flags & ~TypeMask) | (type & TypeMask));
		}

		internal int GetFieldType()
		{
			return GetRuleType();
		}

		internal bool IsNormalType()
		{
			return GetRuleType() == 1;
		}

		internal bool CollapsedLevelsAreSubtotals()
		{
			return this.CollapsedAsSubtotals;
		}

		internal bool IsOutline()
		{
			return this.outline;
		}

		internal void SetOutline(bool value)
		{
			this.outline = value;
		}

		internal bool HasFirstFlag()
		{
			return this.outline;
		}
	}
}
