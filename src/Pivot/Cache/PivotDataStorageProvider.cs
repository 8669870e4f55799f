using System;
using System.Collections;
using PivotCacheItems;
using PivotCacheFields;

namespace Pivot.Cache
{
	/// <summary>
	/// The records of a pivot cache: one row of item indexes or values for each source row.
	/// </summary>
	/// <remarks>
	/// A row holds, for a field with shared items, the index of its item (an int), and for any
	/// other field the value itself.
	/// </remarks>
	internal class PivotDataStorageProvider
	{
		private PivotTableData cache;
		private int recordCount;
		private int fieldCount;

		/// <summary>
		/// The rows, one object array each.
		/// </summary>
		internal ArrayList RecordRows;

		/// <summary>
		/// For each field, whether its rows hold item indexes.
		/// </summary>
		internal bool[] IndexedFieldFlags;

		private bool[] wideIndexFields;

		internal PivotDataStorageProvider(PivotTableData cache)
			: this(cache, cache.RecordCount, cache.SourceColumnCount)
		{
		}

		internal PivotDataStorageProvider(PivotTableData cache, int recordCount, int fieldCount)
		{
			this.cache = cache;
			this.recordCount = recordCount < 0 ? 0 : recordCount;
			this.fieldCount = fieldCount < 0 ? 0 : fieldCount;
			Allocate();
		}

		internal ArrayList Rows
		{
			get { return this.RecordRows; }
		}

		internal ArrayList Records
		{
			get { return this.RecordRows; }
		}

		internal bool[] IndexedFields
		{
			get { return this.IndexedFieldFlags; }
		}

		/// <summary>
		/// For each field, whether its item indexes take two bytes: a field of more than 255
		/// items.
		/// </summary>
		internal bool[] WideIndexFields
		{
			get { return this.wideIndexFields; }
		}

		/// <summary>
		/// Makes empty rows and works out, from the cache's fields, which fields the rows index.
		/// </summary>
		internal void Allocate()
		{
			this.RecordRows = new ArrayList(this.recordCount);
			for (int i = 0; i < this.recordCount; i++)
				this.RecordRows.Add(new object[this.fieldCount]);
			this.IndexedFieldFlags = new bool[this.fieldCount];
			this.wideIndexFields = new bool[this.fieldCount];
			ArrayList fields = this.cache.Fields;
			for (int i = 0; i < this.fieldCount && fields != null && i < fields.Count; i++)
			{
				PivotCacheField field = fields[i] as PivotCacheField;
				if (field == null)
					continue;
				this.IndexedFieldFlags[i] = field.HasItems();
				this.wideIndexFields[i] = field.mJSUNv6uL != null && field.mJSUNv6uL.Count > 255;
			}
		}

		internal void Reset()
		{
			Allocate();
		}

		/// <summary>
		/// The length of a row's index record: one byte for each indexed field, two for a wide one.
		/// </summary>
		internal int GetIndexRecordLength()
		{
			int length = 0;
			for (int i = 0; i < this.fieldCount; i++)
			{
				if (this.IndexedFieldFlags[i])
					length += this.wideIndexFields[i] ? 2 : 1;
			}
			return length;
		}

		/// <summary>
		/// Writes the rows to a binary cache stream: for each row its index record, then a value
		/// record for each field that is not indexed.
		/// </summary>
		internal void WriteRecords(BiffStreams.LittleEndianWriter output)
		{
			int length = GetIndexRecordLength();
			foreach (object[] row in this.RecordRows)
			{
				byte[] data = new byte[length];
				int offset = 0;
				for (int i = 0; i < this.fieldCount; i++)
				{
					if (!this.IndexedFieldFlags[i])
						continue;
					int index = i < row.Length && row[i] is int ? (int)row[i] : 0;
					if (this.wideIndexFields[i])
					{
						Array.Copy(BitConverter.GetBytes((ushort)index), 0, data, offset, 2);
						offset += 2;
					}
					else
						data[offset++] = (byte)index;
				}
				output.WriteUInt16(0xC8);
				output.WriteUInt16((ushort)data.Length);
				output.WriteAllBytes(data);
				for (int i = 0; i < this.fieldCount; i++)
				{
					if (this.IndexedFieldFlags[i])
						continue;
					CacheItem value = new CacheItem();
					value.Value = i < row.Length ? row[i] : null;
					PivotCacheField.WriteItem(output, value);
				}
			}
		}
	}
}
