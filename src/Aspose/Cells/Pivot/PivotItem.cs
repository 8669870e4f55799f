using PivotCacheItems;

namespace Aspose.Cells.Pivot
{
	/// <summary>
	/// An item of a pivot field.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class PivotItem
	{
		private PivotItemCollection items;
		private int index;
		private bool isHidden;
		private bool isExpanded;
		private bool isMissing;
		private bool isChildItem;
		private bool isString;
		private bool hidesDetails;
		private bool hasFormula;

		/// <summary>
		/// The item's own name; null when it shows its cache item.
		/// </summary>
		internal string UH3OGF7Nn;

		/// <summary>
		/// The data field that an item of the data pseudo-field stands for.
		/// </summary>
		internal PivotField jlBlUujTK;

		internal PivotItem(PivotItemCollection items)
		{
			this.items = items;
		}

		/// <summary>
		/// The index of the item's cache item; -1 for an item that is not written.
		/// </summary>
		public int Index
		{
			get { return this.index; }
			set { this.index = value; }
		}

		internal string InternalName
		{
			get { return this.UH3OGF7Nn; }
		}

		/// <summary>
		/// The value that the item shows: its own name, the name of the data field it stands for,
		/// or the value of its cache item.
		/// </summary>
		public object Value
		{
			get
			{
				if (this.UH3OGF7Nn != null)
					return this.UH3OGF7Nn;
				if (this.jlBlUujTK != null)
					return this.jlBlUujTK.DisplayName;
				PivotField owner = this.items == null ? null : this.items.Field;
				if (owner == null || owner.HUoQAwrVn == null || owner.HUoQAwrVn.mJSUNv6uL == null)
					return null;
				if (this.index < 0 || this.index >= owner.HUoQAwrVn.mJSUNv6uL.Count)
					return null;
				CacheItem item = (CacheItem)owner.HUoQAwrVn.mJSUNv6uL[this.index];
				return item == null ? null : item.Value;
			}
		}

		public bool IsHidden
		{
			get { return this.isHidden; }
			set { this.isHidden = value; }
		}

		/// <summary>
		/// The flag word of the item's binary record: bit 0 hidden, bit 1 details hidden, bit 2 a
		/// calculated item, bit 3 missing from the source.
		/// </summary>
		internal ushort bhc
		{
			set
			{
				this.isHidden = (value & 0x1) != 0;
				this.hidesDetails = (value & 0x2) != 0;
				this.hasFormula = (value & 0x4) != 0;
				this.isMissing = (value & 0x8) != 0;
			}
		}

		internal void method_1(bool expanded)
		{
			this.isExpanded = expanded;
		}

		internal bool IsExpanded
		{
			get { return this.isExpanded; }
		}

		internal void method_2(bool childItem)
		{
			this.isChildItem = childItem;
		}

		internal bool IsChildItem
		{
			get { return this.isChildItem; }
		}

		internal void method_4(bool missing)
		{
			this.isMissing = missing;
		}

		internal bool IsMissing
		{
			get { return this.isMissing; }
		}

		internal bool OqXptaWdg
		{
			set { this.isString = value; }
		}

		internal bool IsString()
		{
			return this.isString;
		}

		internal bool Yd9krBOKn
		{
			set { this.hidesDetails = value; }
		}

		internal bool HidesDetails()
		{
			return this.hidesDetails;
		}

		/// <summary>
		/// Whether the item's details are collapsed.
		/// </summary>
		internal bool IhmuH6lbR()
		{
			return this.hidesDetails;
		}

		internal bool UGJM5589e
		{
			set { this.hasFormula = value; }
		}

		internal bool HasFormula()
		{
			return this.hasFormula;
		}
	}
}
