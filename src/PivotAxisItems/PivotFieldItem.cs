using System.Collections;

namespace PivotAxisItems
{
	/// <summary>
	/// An item of a pivot axis: the indexes of its field items and its kind.
	/// </summary>
	internal class PivotFieldItem
	{
		// The subtotal flags, one bit each in the order the binary readers give them: default,
		// sum, countA, average, max, min, product, count, stdDev, stdDevP, var and varP.
		private const int DefaultBit = 0x1;
		private const int SumBit = 0x2;
		private const int CountABit = 0x4;
		private const int AverageBit = 0x8;
		private const int MaxBit = 0x10;
		private const int MinBit = 0x20;
		private const int ProductBit = 0x40;
		private const int CountBit = 0x80;
		private const int StdDevBit = 0x100;
		private const int StdDevPBit = 0x200;
		private const int VarBit = 0x400;
		private const int VarPBit = 0x800;

		private int subtotals;
		private ushort field;
		private int count;
		private int axis;
		private bool selected = true;
		private bool byPosition;
		private bool relative;

		/// <summary>
		/// The flag word of the item's binary record.
		/// </summary>
		internal ushort Flags;

		/// <summary>
		/// The item indexes of the field that the item names.
		/// </summary>
		internal ArrayList FV3KOagYu = new ArrayList();

		private bool GetBit(int bit)
		{
			return (this.subtotals & bit) != 0;
		}

		private void SetBit(int bit, bool value)
		{
			if (value)
				this.subtotals |= bit;
			else
				this.subtotals &= ~bit;
		}

		internal ushort Ej88A6iq5
		{
			get { return this.Flags; }
			set { this.Flags = value; }
		}

		internal ArrayList Items
		{
			get { return this.FV3KOagYu; }
			set { this.FV3KOagYu = value; }
		}

		internal ArrayList Indexes
		{
			get { return this.FV3KOagYu; }
			set { this.FV3KOagYu = value; }
		}

		internal ArrayList Values
		{
			get { return this.FV3KOagYu; }
		}

		/// <summary>
		/// The index of the field that the item refers to; 0xFFFE stands for the data field.
		/// </summary>
		internal ushort method_1()
		{
			return this.field;
		}

		internal void method_2(ushort field)
		{
			this.field = field;
		}

		internal void SetField(ushort field)
		{
			this.field = field;
		}

		internal ushort xIWS9n6xu
		{
			get { return this.field; }
			set { this.field = value; }
		}

		internal ushort ViewFieldIndex
		{
			get { return this.field; }
			set { this.field = value; }
		}

		internal ushort GetField()
		{
			return this.field;
		}

		internal int GetIndex()
		{
			return this.field;
		}

		internal int GetFieldIndex()
		{
			return this.field;
		}

		internal int GetSourceIndex()
		{
			return this.field;
		}

		/// <summary>
		/// The number of item indexes that the item declares.
		/// </summary>
		internal int ho7Z6qjDO()
		{
			return this.count;
		}

		internal void M5VupUCZG(int count)
		{
			this.count = count;
		}

		internal void SetCount(int count)
		{
			this.count = count;
		}

		internal void SetItemCount(ushort count)
		{
			this.count = count;
		}

		/// <summary>
		/// The axis of the field: 1 row, 2 column, 4 page, 8 data.
		/// </summary>
		internal void method_3(int axis)
		{
			this.axis = axis;
		}

		internal int Axis
		{
			get { return this.axis; }
			set { this.axis = value; }
		}

		internal int AxisFlags
		{
			get { return this.axis; }
			set { this.axis = value; }
		}

		/// <summary>
		/// Whether the item is selected; a new item is.
		/// </summary>
		internal void method_6(bool selected)
		{
			this.selected = selected;
		}

		internal bool Selected
		{
			get { return this.selected; }
		}

		internal bool IsHidden()
		{
			return !this.selected;
		}

		internal bool yjHc20JTn
		{
			get { return this.byPosition; }
			set { this.byPosition = value; }
		}

		internal bool ByPosition
		{
			get { return this.byPosition; }
		}

		internal bool Relative
		{
			get { return this.relative; }
			set { this.relative = value; }
		}

		internal bool bjsOixt0J
		{
			get { return GetBit(DefaultBit); }
			set { SetBit(DefaultBit, value); }
		}

		internal bool SHJIextc9
		{
			get { return GetBit(DefaultBit); }
		}

		internal bool DefaultSubtotal
		{
			get { return GetBit(DefaultBit); }
		}

		internal bool nR2YWmtrx
		{
			get { return GetBit(SumBit); }
			set { SetBit(SumBit, value); }
		}

		internal bool SumSubtotal
		{
			get { return GetBit(SumBit); }
		}

		internal bool TCkpZArQK
		{
			get { return GetBit(CountABit); }
			set { SetBit(CountABit, value); }
		}

		internal bool CountASubtotal
		{
			get { return GetBit(CountABit); }
		}

		internal bool f60nenXeL
		{
			get { return GetBit(AverageBit); }
			set { SetBit(AverageBit, value); }
		}

		internal bool AvgSubtotal
		{
			get { return GetBit(AverageBit); }
		}

		internal bool CTA6OEGO5
		{
			get { return GetBit(MaxBit); }
			set { SetBit(MaxBit, value); }
		}

		internal bool MaxSubtotal
		{
			get { return GetBit(MaxBit); }
		}

		internal bool m3WWAx0NW
		{
			get { return GetBit(MinBit); }
			set { SetBit(MinBit, value); }
		}

		internal bool MinSubtotal
		{
			get { return GetBit(MinBit); }
		}

		internal bool azw
		{
			get { return GetBit(ProductBit); }
			set { SetBit(ProductBit, value); }
		}

		internal bool ProductSubtotal
		{
			get { return GetBit(ProductBit); }
		}

		internal bool azx
		{
			get { return GetBit(CountBit); }
			set { SetBit(CountBit, value); }
		}

		internal bool CountSubtotal
		{
			get { return GetBit(CountBit); }
		}

		internal bool Sk0CBA9Q3
		{
			get { return GetBit(StdDevBit); }
			set { SetBit(StdDevBit, value); }
		}

		internal bool StdDevSubtotal
		{
			get { return GetBit(StdDevBit); }
		}

		internal bool lZVmjYsW0
		{
			get { return GetBit(StdDevPBit); }
			set { SetBit(StdDevPBit, value); }
		}

		internal bool C5vRwEIiY
		{
			get { return GetBit(VarBit); }
			set { SetBit(VarBit, value); }
		}

		internal bool mJSUNv6uL
		{
			get { return GetBit(VarPBit); }
			set { SetBit(VarPBit, value); }
		}
	}
}
