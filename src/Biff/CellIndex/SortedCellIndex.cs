/*
 * Keeps CellRecord objects in an ArrayList sorted ascending by GetRowIndex and finds or inserts
 * them by binary search. SetValue and GetValue go through GetOrCreate and FindByIndex, then pass
 * the second argument on to the matching CellRecord. Options is created on the first get_Options
 * call, and CopyFrom rebuilds the list from another index.
 */
using System;
using System.Collections;
using ExtensionDataSets;
using CellRecordStorage;
namespace Biff.CellIndex
{
	internal class SortedCellIndex
	{
		/// <summary>
		/// Sorted ascending by GetRowIndex with at most one record per index; the binary searches
		/// depend on this order, and GetOrCreate keeps it when inserting.
		/// </summary>
		internal ArrayList entries;

		internal ExtensionDataSet Options;

		[System.Runtime.CompilerServices.SpecialName]
		internal ExtensionDataSet get_Options()
		{
			if (Options == null)
				Options = new ExtensionDataSet();
			return Options;
		}

		internal SortedCellIndex()
		{
			Runtime3.Bootstrap.Initialize();
			entries = new ArrayList();
		}

		internal void CopyFrom(SortedCellIndex a)
		{
			// Each record is rebuilt with the source's index and then filled by
			// CellRecord.CopyFrom, so the source's sort order carries over.
			entries = new ArrayList(a.entries.Count);
			for (int i = 0; i < a.entries.Count; i++)
			{
				CellRecord b = (CellRecord) a.entries[i];
				CellRecord c = new CellRecord(b.GetRowIndex());
				entries.Add(c);
				c.CopyFrom(b);
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal int LastIndex()
		{
			// Returns 0 for an empty list, the same value as a record whose index is 0, so check
			// HasEntries to tell them apart.
			if (entries.Count == 0)
				return 0;
			return ((CellRecord) entries[entries.Count - 1]).GetRowIndex();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal int FirstIndex()
		{
			if (entries.Count == 0)
				return 0;
			return ((CellRecord) entries[0]).GetRowIndex();
		}

		[System.Runtime.CompilerServices.SpecialName]
		internal bool HasEntries()
		{
			return entries.Count != 0;
		}

		/// <summary>
		/// Returns a list position, not a row index: the first record whose index lies in [a, b]
		/// inclusive. For indices 2,5,9 with a=4 and b=8 it returns 1; with a=6 and b=8 it stops at
		/// 9 and returns -1.
		/// </summary>
		internal int FindIndexInRange(int a, int b)
		{
			if (entries.Count == 0)
				return -1;

			for (int i = 0; i < entries.Count; i++)
			{
				CellRecord c = (CellRecord) entries[i];
				if (c.GetRowIndex() > b)
					break;
				if (c.GetRowIndex() < a)
					continue;
				return i;
			}
			return -1;
		}

		internal CellRecord FindByIndex(int a)
		{
			if (Resources2.FeatureFlags.iew(5984))
			{
				CellRecord l = (CellRecord) entries[0];
				if (l.GetRowIndex() == a)
					return l;
				return null;
			}
			if (entries.Count == 0)
				return null;

			// The last entry is tested first, so an exact match or a target above the largest
			// index is settled without searching.
			int m = 0, n = entries.Count - 1, o = 0;
			CellRecord p = (CellRecord) entries[n];
			if (p.GetRowIndex() == a)
				return p;
			if (p.GetRowIndex() < a)
				return null;

			while (m <= n)
			{
				o = (m + n) / 2;
				p = (CellRecord) entries[o];
				if (p.GetRowIndex() == a)
					return p;
				else if (p.GetRowIndex() < a)
					m = o + 1;
				else
					n = o - 1;
			}
			return null;
		}

		internal object GetValue(int a, int b)
		{
			CellRecord c = FindByIndex(a);
			if (c != null)
				return c.GetValue(b);
			return null;
		}

		internal CellRecord GetOrCreate(int a)
		{
			if (Resources2.FeatureFlags.iew(5988))
			{
				CellRecord l = (CellRecord) entries[0];
				if (l.GetRowIndex() == a)
					return l;

				CellRecord c = new CellRecord(a);
				if (l.GetRowIndex() < a)
					entries.Insert(1, c);
				else
					entries.Insert(0, c);
				return c;
			}
			if (entries.Count == 0)
			{
				CellRecord b = new CellRecord(a);
				entries.Add(b);
				return b;
			}

			// A target above the largest index is appended, which keeps the order without a
			// search.
			int m = 0, n = entries.Count - 1, o = 0;
			CellRecord p = (CellRecord)entries[n];
			if (p.GetRowIndex() == a)
				return p;
			if (p.GetRowIndex() < a)
			{
				CellRecord c = new CellRecord(a);
				entries.Add(c);
				return c;
			}

			while (m <= n)
			{
				o = (m + n) / 2;
				p = (CellRecord) entries[o];
				if (p.GetRowIndex() == a)
					return p;
				else if (p.GetRowIndex() < a)
					m = o + 1;
				else
					n = o - 1;
			}

			{
				// After a failed search, o is the last probed position and p is its record. For
				// indices 2,5,9 and a=7, the search probes 5 and then 9 and ends on p=9 at o=2.
				// Because 9 is not below 7, the new record is inserted at 2, giving 2,5,7,9.
				CellRecord c = new CellRecord(a);
				if (p.GetRowIndex() < a)
					entries.Insert(o + 1, c);
				else
					entries.Insert(o, c);
				return c;
			}
		}

		internal void SetValue(int a, int b, object c)
		{
			// A record for a is created if it is missing, so after a set the list always holds
			// one.
			CellRecord d = GetOrCreate(a);
			d.SetValue(b, c);
		}
	}
}
