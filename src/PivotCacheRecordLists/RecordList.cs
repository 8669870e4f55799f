using System.Collections;
using Pivot.Cache;

namespace PivotCacheRecordLists
{
	/// <summary>
	/// The cache records of a pivot cache.
	/// </summary>
	/// <remarks>
	/// Each record is kept as the bytes that follow its record header as the binary reader gives
	/// them, and is written back by PivotCacheRecordWriter.
	/// </remarks>
	internal class RecordList : CollectionBase
	{
		private PivotTableData cache;

		/// <summary>
		/// Ties the records to the cache they belong to.
		/// </summary>
		internal void hB7ZClJjS(PivotTableData cache)
		{
			this.cache = cache;
		}

		/// <summary>
		/// Keeps a record's bytes.
		/// </summary>
		internal void Load(byte[] data)
		{
			InnerList.Add(data);
		}

		internal void H3hNwpAwH(byte[] data)
		{
			InnerList.Add(data);
		}

		/// <summary>
		/// The bytes of the record at a position.
		/// </summary>
		internal byte[] Obo86LMKT(int index)
		{
			return (byte[])InnerList[index];
		}
	}
}
