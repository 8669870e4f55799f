using System;
using System.Collections;
using Aspose.Cells.Pivot;
using PivotCacheItems;
using Pivot.Cache;

namespace PivotCacheFields
{
	/// <summary>
	/// A field of a pivot cache: its name, shared items, grouping or formula.
	/// </summary>
	internal class PivotCacheField
	{
		// Bits of the field's flag word as the binary cache field record holds them.
		private const int HasItemsFlag = 0x1;
		private const int HasParentFlag = 0x8;
		private const int GroupedFlag = 0x10;
		private const int NumberFlag = 0x20;
		private const int TextFlag = 0x40;
		private const int NonDateFlag = 0x200;
		private const int DateFlag = 0x400;
		private const int CalculatedFlag = 0x2000;

		private PivotTableData cache;
		private int flags;
		private bool containsBlank;
		private bool containsMixedTypes;
		private bool containsSemiMixedTypes = true;
		private bool hasInteger;
		private bool hasDecimals;
		private bool integersOnly;
		private bool longText;
		private bool hidden;
		private bool singleField;
		private ushort baseIndex;

		/// <summary>
		/// The field's name.
		/// </summary>
		internal string lZVmjYsW0;

		/// <summary>
		/// The formula of a calculated field, and its compiled form.
		/// </summary>
		internal string Formula;
		internal byte[] kOm1K1CHu;

		/// <summary>
		/// The shared items of the field, as CacheItem objects.
		/// </summary>
		internal ArrayList mJSUNv6uL;

		/// <summary>
		/// The item references of a calculated field's formula.
		/// </summary>
		internal ArrayList KYbv85kHv;

		/// <summary>
		/// The grouping of the field.
		/// </summary>
		internal PivotGroupRange SF9q1prHW;

		/// <summary>
		/// The index of the field that this grouping field groups, the number of items that the
		/// binary file caches, and the SQL type of a field of an external source.
		/// </summary>
		internal ushort ParentIndex;
		internal ushort CachedItemCount;
		internal ushort SqlType;

		internal PivotCacheField(PivotTableData cache)
		{
			this.cache = cache;
			this.flags = NonDateFlag;
		}

		/// <summary>
		/// A calculated field of a name and formula.
		/// </summary>
		internal PivotCacheField(PivotTableData cache, string name, string formula)
			: this(cache)
		{
			this.lZVmjYsW0 = name;
			this.Formula = formula;
			this.KYbv85kHv = new ArrayList();
			SetFlag(CalculatedFlag, true);
		}

		/// <summary>
		/// A field of the source of a name, which has shared items when hasItems is set.
		/// </summary>
		internal PivotCacheField(PivotTableData cache, string name, bool hasItems)
			: this(cache)
		{
			this.lZVmjYsW0 = name;
			SetFlag(HasItemsFlag, hasItems);
		}

		private bool GetFlag(int flag)
		{
			return (this.flags & flag) != 0;
		}

		private void SetFlag(int flag, bool value)
		{
			if (value)
				this.flags |= flag;
			else
				this.flags &= ~flag;
		}

		#region Identity

		internal PivotTableData GetCache()
		{
			return this.cache;
		}

		internal string Name
		{
			get { return this.lZVmjYsW0; }
			set { this.lZVmjYsW0 = value; }
		}

		internal string FieldName
		{
			get { return this.lZVmjYsW0; }
		}

		/// <summary>
		/// The position of the field in its cache.
		/// </summary>
		internal int Index
		{
			get { return this.cache == null || this.cache.Fields == null ? -1 : this.cache.Fields.IndexOf(this); }
		}

		internal ushort Flags
		{
			get { return (ushort)this.flags; }
			set { this.flags = value; }
		}

		internal void SetBaseIndex(ushort index)
		{
			this.baseIndex = index;
		}

		internal bool HasParent()
		{
			return GetFlag(HasParentFlag);
		}

		#endregion

		#region Items

		internal ArrayList Items
		{
			get { return this.mJSUNv6uL; }
			set { this.mJSUNv6uL = value; }
		}

		internal ArrayList SharedItems
		{
			get { return this.mJSUNv6uL; }
		}

		internal bool HasItems()
		{
			return GetFlag(HasItemsFlag);
		}

		internal void SetHasItems(bool value)
		{
			SetFlag(HasItemsFlag, value);
		}

		internal void method_3(bool value)
		{
			SetFlag(HasItemsFlag, value);
		}

		internal bool LongText
		{
			set { this.longText = value; }
		}

		internal bool HasLongText
		{
			get { return this.longText; }
		}

		internal void method_7(bool value)
		{
			this.hidden = value;
		}

		/// <summary>
		/// Whether the field is the only field of its source.
		/// </summary>
		internal bool method_18()
		{
			return this.singleField;
		}

		internal void method_19(bool value)
		{
			this.singleField = value;
		}

		#endregion

		#region Kinds of values

		/// <summary>
		/// Whole numbers: method_6 tells whether the field holds one, method_9 marks that it does.
		/// </summary>
		internal bool method_6()
		{
			return this.hasInteger;
		}

		internal void method_9(bool value)
		{
			this.hasInteger = value;
			if (value)
			{
				SetFlag(NumberFlag, true);
				if (!this.hasDecimals)
					this.integersOnly = true;
			}
		}

		/// <summary>
		/// Numbers with a fraction.
		/// </summary>
		internal bool method_10()
		{
			return this.hasDecimals;
		}

		internal void method_11(bool value)
		{
			this.hasDecimals = value;
			if (value)
			{
				SetFlag(NumberFlag, true);
				this.integersOnly = false;
			}
		}

		internal void SetHasDecimals(bool value)
		{
			this.hasDecimals = value;
		}

		internal bool ContainsIntegersOnly()
		{
			return this.integersOnly;
		}

		internal void SetIntegersOnly(bool value)
		{
			this.integersOnly = value;
		}

		internal bool ContainsNumbers()
		{
			return GetFlag(NumberFlag);
		}

		internal bool IsNumericField()
		{
			return GetFlag(NumberFlag) && !GetFlag(TextFlag);
		}

		/// <summary>
		/// Strings: method_12 tells whether the field holds one, method_13 marks that it does.
		/// </summary>
		internal bool method_12()
		{
			return GetFlag(TextFlag);
		}

		internal void method_13(bool value)
		{
			SetFlag(TextFlag, value);
		}

		internal bool ContainsStrings()
		{
			return GetFlag(TextFlag);
		}

		internal void SetContainsString(bool value)
		{
			SetFlag(TextFlag, value);
		}

		internal void SetHasText(bool value)
		{
			SetFlag(TextFlag, value);
		}

		/// <summary>
		/// Dates: method_14 tells whether the field holds one, method_15 marks that it does.
		/// </summary>
		internal bool method_14()
		{
			return GetFlag(DateFlag);
		}

		internal void method_15(bool value)
		{
			SetFlag(DateFlag, value);
		}

		internal bool ContainsDates()
		{
			return GetFlag(DateFlag);
		}

		internal bool ContainsNonDates()
		{
			return GetFlag(NonDateFlag);
		}

		internal void SetContainsNonDate(bool value)
		{
			SetFlag(NonDateFlag, value);
		}

		/// <summary>
		/// Blanks: method_29 tells whether the field holds one, method_30 marks that it does.
		/// </summary>
		internal bool method_29()
		{
			return this.containsBlank;
		}

		internal void method_30(bool value)
		{
			this.containsBlank = value;
		}

		internal bool ContainsBlanks()
		{
			return this.containsBlank;
		}

		internal void SetContainsBlank(bool value)
		{
			this.containsBlank = value;
		}

		internal void SetContainsMixedTypes(bool value)
		{
			this.containsMixedTypes = value;
		}

		internal bool ContainsSemiMixedTypes()
		{
			return this.containsSemiMixedTypes;
		}

		internal void SetContainsSemiMixedTypes(bool value)
		{
			this.containsSemiMixedTypes = value;
		}

		#endregion

		#region Grouping

		internal PivotGroupRange GroupRange
		{
			get { return this.SF9q1prHW; }
			set { this.SF9q1prHW = value; }
		}

		internal PivotGroupRange FieldGroup
		{
			get { return this.SF9q1prHW; }
		}

		internal PivotGroupRange Group
		{
			set { this.SF9q1prHW = value; }
		}

		internal bool IsGrouped()
		{
			return GetFlag(GroupedFlag);
		}

		internal void SetGrouped(bool value)
		{
			SetFlag(GroupedFlag, value);
		}

		internal bool olcDW2MrK
		{
			set { SetFlag(GroupedFlag, value); }
		}

		internal void method_21(bool value)
		{
			SetFlag(GroupedFlag, value);
		}

		#endregion

		#region Formula

		internal bool IsFormulaField()
		{
			return GetFlag(CalculatedFlag);
		}

		internal void SetFormulaField(bool value)
		{
			SetFlag(CalculatedFlag, value);
		}

		internal bool IsCalculated
		{
			get { return GetFlag(CalculatedFlag); }
			set { SetFlag(CalculatedFlag, value); }
		}

		internal bool IsDatabaseField
		{
			get { return !GetFlag(CalculatedFlag); }
		}

		internal string GetFormula()
		{
			return this.Formula;
		}

		internal string yjHc20JTn
		{
			get { return this.Formula; }
		}

		internal byte[] CompiledFormula
		{
			get { return this.kOm1K1CHu; }
			set { this.kOm1K1CHu = value; }
		}

		internal byte[] FormulaData
		{
			get { return this.kOm1K1CHu; }
			set { this.kOm1K1CHu = value; }
		}

		internal ArrayList FormulaReferences
		{
			get { return this.KYbv85kHv; }
			set { this.KYbv85kHv = value; }
		}

		internal ArrayList NameRefs
		{
			get { return this.KYbv85kHv; }
			set { this.KYbv85kHv = value; }
		}

		#endregion

		#region Binary records

		/// <summary>
		/// Writes the field's records to a binary cache stream: the field record, its SQL type
		/// record and one record an item (its grouping's items for a grouped field).
		/// </summary>
		internal void M5VupUCZG(BiffStreams.LittleEndianWriter output)
		{
			ArrayList items = this.mJSUNv6uL;
			if (IsGrouped() && this.SF9q1prHW != null && this.SF9q1prHW.Items != null)
				items = this.SF9q1prHW.Items;
			int count = items == null ? 0 : items.Count;
			string name = this.lZVmjYsW0 == null ? "" : this.lZVmjYsW0;
			byte[] text = TextCodec.ByteStringDecoder.Encode(name);
			byte[] data = new byte[17 + text.Length];
			Array.Copy(BitConverter.GetBytes((ushort)this.flags), 0, data, 0, 2);
			Array.Copy(BitConverter.GetBytes(this.ParentIndex), 0, data, 2, 2);
			Array.Copy(BitConverter.GetBytes(this.baseIndex), 0, data, 4, 2);
			Array.Copy(BitConverter.GetBytes((ushort)(this.mJSUNv6uL == null ? 0 : this.mJSUNv6uL.Count)), 0, data, 6, 2);
			Array.Copy(BitConverter.GetBytes((ushort)count), 0, data, 12, 2);
			Array.Copy(BitConverter.GetBytes((ushort)name.Length), 0, data, 14, 2);
			TextCodec.ByteStringDecoder.WriteFlaggedChars(data, 16, name);
			WriteRecord(output, 0xC7, data);
			new Networking.PortCommand(this.SqlType).Write(output);
			for (int i = 0; i < count; i++)
				WriteItem(output, items[i] as CacheItem);
		}

		/// <summary>
		/// Writes the record of one value: a number, boolean, short number, date, text or blank.
		/// </summary>
		internal static void WriteItem(BiffStreams.LittleEndianWriter output, CacheItem item)
		{
			object value = item == null ? null : item.Value;
			if (value == null)
				WriteRecord(output, 0xCF, new byte[0]);
			else if (value is double)
				WriteRecord(output, 0xC9, BitConverter.GetBytes((double)value));
			else if (value is bool)
				WriteRecord(output, 0xCA, BitConverter.GetBytes((ushort)((bool)value ? 1 : 0)));
			else if (value is short)
				WriteRecord(output, 0xCC, BitConverter.GetBytes((short)value));
			else if (value is int)
				WriteRecord(output, 0xC9, BitConverter.GetBytes((double)(int)value));
			else if (value is DateTime)
			{
				DateTime date = (DateTime)value;
				byte[] data = new byte[8];
				Array.Copy(BitConverter.GetBytes((ushort)date.Year), 0, data, 0, 2);
				Array.Copy(BitConverter.GetBytes((ushort)date.Month), 0, data, 2, 2);
				data[4] = (byte)date.Day;
				data[5] = (byte)date.Hour;
				data[6] = (byte)date.Minute;
				data[7] = (byte)date.Second;
				WriteRecord(output, 0xCE, data);
			}
			else
			{
				string text = value.ToString();
				byte[] data = new byte[3 + TextCodec.ByteStringDecoder.Encode(text).Length];
				Array.Copy(BitConverter.GetBytes((ushort)text.Length), 0, data, 0, 2);
				TextCodec.ByteStringDecoder.WriteFlaggedChars(data, 2, text);
				WriteRecord(output, 0xCD, data);
			}
		}

		private static void WriteRecord(BiffStreams.LittleEndianWriter output, int type, byte[] data)
		{
			output.WriteUInt16((ushort)type);
			output.WriteUInt16((ushort)data.Length);
			output.WriteAllBytes(data);
		}

		/// <summary>
		/// Writes an item name record at offset: its record header, then the name's character
		/// count, flag byte and characters; returns the bytes written.
		/// </summary>
		internal static int FV3KOagYu(byte[] data, int offset, string name)
		{
			int size = TextCodec.ByteStringDecoder.WriteFlaggedChars(data, offset + 6, name);
			Array.Copy(BitConverter.GetBytes((ushort)0xCD), 0, data, offset, 2);
			Array.Copy(BitConverter.GetBytes((ushort)(2 + size)), 0, data, offset + 2, 2);
			Array.Copy(BitConverter.GetBytes((ushort)name.Length), 0, data, offset + 4, 2);
			return 6 + size;
		}

		#endregion
	}
}
