using System.Collections;
using Aspose.Cells;
using Pivot.Cache;

namespace PivotCacheCollections
{
	/// <summary>
	/// The pivot caches of a workbook.
	/// </summary>
	internal class PivotCacheCollection : CollectionBase
	{
		/// <summary>
		/// The worksheets of the workbook that owns the caches.
		/// </summary>
		internal WorksheetCollection TCkpZArQK;

		/// <summary>
		/// The largest source index (cache id) of the caches loaded so far.
		/// </summary>
		internal int f60nenXeL;

		/// <summary>
		/// The number of caches that a binary file stored as raw records.
		/// </summary>
		internal int CTA6OEGO5;

		internal PivotCacheCollection(WorksheetCollection worksheets)
		{
			this.TCkpZArQK = worksheets;
		}

		internal WorksheetCollection Worksheets
		{
			get { return this.TCkpZArQK; }
		}

		internal int MaxSourceIndex
		{
			get { return this.f60nenXeL; }
			set { this.f60nenXeL = value; }
		}

		internal int Add(PivotTableData cache)
		{
			return InnerList.Add(cache);
		}

		internal int FV3KOagYu(PivotTableData cache)
		{
			return Add(cache);
		}

		/// <summary>
		/// The cache at a position in the collection.
		/// </summary>
		internal PivotTableData GetCache(int index)
		{
			return (PivotTableData)InnerList[index];
		}

		internal PivotTableData bjsOixt0J(int index)
		{
			return GetCache(index);
		}

		/// <summary>
		/// The cache whose source index (its cache id) is id, or null.
		/// </summary>
		internal PivotTableData GetById(int id)
		{
			foreach (PivotTableData cache in InnerList)
			{
				if (cache.SourceIndex == id)
					return cache;
			}
			return null;
		}
	}
}
