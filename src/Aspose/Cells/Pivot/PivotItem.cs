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
		internal string OwnName;

		/// <summary>
		/// The data field that an item of the data pseudo-field stands for.
		/// </summary>
		internal PivotField DataField;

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
			get { return this.OwnName; }
		}

		/// <summary>
		/// The value that the item shows: its own name, the name of the data field it stands for,
		/// or the value of its cache item.
		/// </summary>
		public object Value
		{
			get
			{
				if (this.OwnName != null)
					return this.OwnName;
				if (this.DataField != null)
					return this.DataField.DisplayName;
				PivotField owner = this.items == null ? null : this.items.Field;
				if (owner == null || owner.SourceCacheField == null || owner.SourceCacheField.mJSUNv6uL == null)
					return null;
				if (this.index < 0 || this.index >= owner.SourceCacheField.mJSUNv6uL.Count)
					return null;
				CacheItem item = (CacheItem)owner.SourceCacheField.mJSUNv6uL[this.index];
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
		internal ushort RecordFlags
		{
			set
			{
				this.isHidden = (value & 0x1) != 0;
				this.hidesDetails = (value & 0x2) != 0;
				this.hasFormula = (value & 0x4) != 0;
				this.isMissing = (value & 0x8) != 0;
			}
		}

		internal void SetExpanded(bool expanded)
		{
			this.isExpanded = expanded;
		}

		internal bool IsExpanded
		{
			get { return this.isExpanded; }
		}

		internal void SetChildItem(bool childItem)
		{
			this.isChildItem = childItem;
		}

		internal bool IsChildItem
		{
			get { return this.isChildItem; }
		}

		internal void SetMissing(bool missing)
		{
			this.isMissing = missing;
		}

		internal bool IsMissing
		{
			get { return this.isMissing; }
		}

		internal bool StringItem
		{
			set { this.isString = value; }
		}

		internal bool IsString()
		{
			return this.isString;
		}

		internal bool DetailsHidden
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
		internal bool DetailsCollapsed()
		{
			return this.hidesDetails;
		}

		internal bool FormulaItem
		{
			set { this.hasFormula = value; }
		}

		internal bool HasFormula()
		{
			return this.hasFormula;
		}
	}
}
