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
		internal byte aENNXZB04 = 255;

		/// <summary>
		/// The index of the field that the area refers to.
		/// </summary>
		internal byte ho7Z6qjDO;

		/// <summary>
		/// The area's bounds within the table: first and last row, first and last column.
		/// </summary>
		internal byte xIWS9n6xu;
		internal byte FV3KOagYu;
		internal byte SHJIextc9;
		internal byte bjsOixt0J;

		/// <summary>
		/// Whether collapsed levels count as subtotals.
		/// </summary>
		internal bool nR2YWmtrx;

		/// <summary>
		/// The references of the area: a PivotFieldItem for each field it names.
		/// </summary>
		internal ArrayList Ej88A6iq5 = new ArrayList();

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

		internal ushort M5VupUCZG
		{
			get { return this.flags; }
			set { this.flags = value; }
		}

		internal ushort Flags
		{
			get { return this.flags; }
			set { this.flags = value; }
		}

		internal byte Dimension
		{
			get { return this.aENNXZB04; }
			set { this.aENNXZB04 = value; }
		}

		internal byte FieldPosition
		{
			get { return this.aENNXZB04; }
		}

		internal byte ViewFieldIndex
		{
			get { return this.ho7Z6qjDO; }
			set { this.ho7Z6qjDO = value; }
		}

		internal byte Field
		{
			get { return this.ho7Z6qjDO; }
			set { this.ho7Z6qjDO = value; }
		}

		internal object SharedValue
		{
			get { return (int)this.ho7Z6qjDO; }
		}

		internal ArrayList References
		{
			get { return this.Ej88A6iq5; }
		}

		internal ArrayList Filters
		{
			get { return this.Ej88A6iq5; }
		}

		internal ArrayList Items
		{
			get { return this.Ej88A6iq5; }
		}

		internal int StartRow
		{
			get { return this.xIWS9n6xu; }
		}

		internal int EndRow
		{
			get { return this.FV3KOagYu; }
		}

		internal int StartColumn
		{
			get { return this.SHJIextc9; }
		}

		internal int EndColumn
		{
			get { return this.bjsOixt0J; }
		}

		/// <summary>
		/// Data only.
		/// </summary>
		internal bool method_0()
		{
			return GetFlag(DataOnlyBit);
		}

		internal void method_1(bool value)
		{
			SetFlag(DataOnlyBit, value);
		}

		internal void SetDataOnly(bool value)
		{
			SetFlag(DataOnlyBit, value);
		}

		internal byte DataOnlyValue
		{
			get { return (byte)(method_0() ? 1 : 0); }
		}

		internal bool HasSecondFlag()
		{
			return method_0();
		}

		/// <summary>
		/// Label only.
		/// </summary>
		internal bool method_2()
		{
			return GetFlag(LabelOnlyBit);
		}

		internal void method_3(bool value)
		{
			SetFlag(LabelOnlyBit, value);
		}

		/// <summary>
		/// The grand total row.
		/// </summary>
		internal bool method_4()
		{
			return GetFlag(GrandRowBit);
		}

		internal void method_5(bool value)
		{
			SetFlag(GrandRowBit, value);
		}

		/// <summary>
		/// The grand total column.
		/// </summary>
		internal bool method_6()
		{
			return GetFlag(GrandColumnBit);
		}

		internal void method_7(bool value)
		{
			SetFlag(GrandColumnBit, value);
		}

		internal void method_9(bool value)
		{
			SetFlag(GrandRowSavedBit, value);
		}

		/// <summary>
		/// Whether the area is based on the cache's item indexes.
		/// </summary>
		internal void method_15(bool value)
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
		internal bool method_16()
		{
			return GetFlag(PartBit);
		}

		internal void method_17(bool value)
		{
			SetFlag(PartBit, value);
		}

		internal bool HasRange()
		{
			return method_16();
		}

		/// <summary>
		/// The kind of the labels and totals that the area covers, one bit each: 1 grand row,
		/// 2 label only, 4 data only, 8 grand column.
		/// </summary>
		internal int GetAreaKind()
		{
			int kind = 0;
			if (method_4())
				kind |= 1;
			if (method_2())
				kind |= 2;
			if (method_0())
				kind |= 4;
			if (method_6())
				kind |= 8;
			return kind;
		}

		/// <summary>
		/// The axis of the area: 1 row, 2 column, 4 page, 8 data.
		/// </summary>
		internal int method_10()
		{
			return this.axis;
		}

		internal void method_11(int axis)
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
		internal int method_12()
		{
			return this.flags & TypeMask;
		}

		internal void method_13(int type)
		{
			this.flags = (ushort)((this.flags & ~TypeMask) | (type & TypeMask));
		}

		internal int GetFieldType()
		{
			return method_12();
		}

		internal bool IsNormalType()
		{
			return method_12() == 1;
		}

		internal bool CollapsedLevelsAreSubtotals()
		{
			return this.nR2YWmtrx;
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
