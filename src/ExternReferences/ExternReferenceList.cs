/*
 * Holds an ordered list of PacketHeader entries, three 16-bit fields Flags, Length and Kind, which
 * the methods here use as a group number with a first and a last position. Lookups scan linearly
 * and return the first match, and the FindOrAdd methods append on a miss, so indexes stay put
 * unless GroupBySheet reorders the list. The sheet-editing methods rewrite Length and Kind in
 * place for entries whose Flags match. ExportTo flattens the entries into the value list that
 * ExternSheetRecord.WriteTo counts in threes.
 */
using System;
using System.Collections;
using Aspose.Cells;

namespace ExternReferences
{
	class ExternReferenceList:CollectionBase
	{
		/// <summary>
		/// Moves entries whose Flags equals n to the front without changing the order within either
		/// group; i0 is the next front slot. Flags [2,5,2,5] with n=5 become [5,2,2,5] at i=1, then
		/// [5,5,2,2] at i=3. The entry shifted into slot i by a move was already checked.
		/// </summary>
		internal void  GroupBySheet(int n)
		{
			int i0 = 0;
			for (int i=0; i<this.Count; i++)
			{
				Protocol.Headers.PacketHeader  aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags == n)
				{
					if(i > i0)
					{
						this.InnerList.RemoveAt(i);
						this.InnerList.Insert(i0, aid);
					}
					i0++;
				}
			}

		}

		/// <summary>
		/// Appends Flags, Length and Kind for each entry after whatever al already holds.
		/// </summary>
		internal void  ExportTo(ArrayList al)
		{
			for (int i=0; i<this.Count; i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				al.Add(aid.Flags);
				al.Add(aid.Length);
				al.Add(aid.Kind);
			}
		}

		/// <summary>
		/// Returns null at or past the end; a negative index throws from the ArrayList indexer.
		/// </summary>
		public Protocol.Headers.PacketHeader  GetEntry(int i)
		{
			return i < InnerList.Count ? (Protocol.Headers.PacketHeader)this.InnerList[i] : null ;
		}

		/// <summary>
		/// Fills the list with new PacketHeader objects built from the fields of cate's entries, so
		/// the two lists share no entry object.
		/// </summary>
		internal void  CopyFrom(ExternReferenceList cate)
		{
			this.InnerList.Clear();
			for (int i=0; i<cate.Count; i++)
			{
				Protocol.Headers.PacketHeader aidSrc = cate.GetEntry(i);
				Protocol.Headers.PacketHeader aidDst = new Protocol.Headers.PacketHeader(
					aidSrc.Flags, aidSrc.Length, aidSrc.Kind );
				this.InnerList.Add(aidDst);
			}		
		}


		/// <summary>
		/// 假如找到了该项，则返回其位置，
		/// 否则将对象添加到列表末尾，并返回其位置。
		/// </summary>
		internal int FindOrAddEntry(ushort n,ushort n2,ushort n3)
		{
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags == n && aid.Length == n2 && aid.Kind == n3)
					return i;
			}
			Protocol.Headers.PacketHeader aid2 = new Protocol.Headers.PacketHeader(n,n2,n3);
			this.InnerList.Add(aid2);
			return this.InnerList.Count - 1;
		}

		/// <summary>
		/// 将一项添加到末尾
		/// 返回末尾的位置
		/// </summary>
		internal int AddEntry(ushort n,ushort n2,ushort n3)
		{
			Protocol.Headers.PacketHeader aid = new Protocol.Headers.PacketHeader(n,n2,n3);
			this.InnerList.Add(aid);
			return this.Count - 1;
		}

		/// <summary>
		/// Returns with no change when Resources2.FeatureFlags.iew(0x1860) is true. For Flags equal
		/// to n2, a range Length..Kind containing n becomes 0xFFFF at both ends, which
		/// GetSheetIndex then reports as -1; a range wholly above n shifts down one unless an end
		/// is 0xFFFE or more. With n=1, (3,5) becomes (2,4); with n=4 it becomes (0xFFFF,0xFFFF).
		/// </summary>
		internal void  RemoveSheet(ushort n,int n2)
		{
			if(Resources2.FeatureFlags.iew(0x1860)) return;
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags == n2)
				{
					if(n >= aid.Length && n <= aid.Kind )
					{
						aid.Length = 0xFFFF;
						aid.Kind = 0xFFFF;
					}
					else if(n < aid.Length && n < aid.Kind &&
						aid.Length < 0xFFFe && aid.Kind < 0xFFFe )
					{
						aid.Length -- ;
						aid.Kind -- ;
					}
				}
			}
		}

		/// <summary>
		/// Returns with no change when iew(0x1864) is true. Length and Kind each move up one on
		/// their own when they lie in the half-open span n1 to n2: with n1=2 and n2=5, (3,5)
		/// becomes (4,5). An entry (sheetID, n1, n1) is then appended even if an equal one exists.
		/// </summary>
		internal void  InsertSheetPosition(int sheetID, int n1, int n2)
		{
			if(Resources2.FeatureFlags.iew(0x1864)) return;
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags == sheetID)
				{
					if(aid.Length < n2 && aid.Length >= n1)
						aid.Length ++;
					if(aid.Kind < n2 && aid.Kind >= n1)
						aid.Kind ++;
				}
			}
			Protocol.Headers.PacketHeader aid2 = new Protocol.Headers.PacketHeader((ushort)sheetID,(ushort)n1,(ushort)n1);
			this.InnerList.Add(aid2);
		}

		/// <summary>
		/// Acts only when iew(0x1868) is true, shifting Length and Kind of sheetID's entries as if
		/// position n were moved to n3. With (2,4), n=0 and n3=3 give (1,4); n=5 and n3=1 give
		/// (3,5).
		/// </summary>
		internal void  MoveSheet(int sheetID, int n, int n3)
		{
			if(Resources2.FeatureFlags.iew(0x1868)) {
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags != sheetID) continue;
				if(n == aid.Length)
				{
					if(n == aid.Kind)
					{
						aid.Length = (ushort)n3;
						aid.Kind = (ushort)n3;
					}
					else
					{
						if(n3 >= aid.Kind)
							aid.Kind = (ushort)(aid.Kind-1);
						else
							aid.Length = (ushort)n3;
					}
					continue;
				}
				if(n < aid.Length)
				{
					if(n3 >= aid.Length)
					{
						aid.Length = (ushort)(aid.Length-1);
						if(n3 >= aid.Kind)
							aid.Kind = (ushort)(aid.Kind-1);
					}
					continue;
				}
				if(n < aid.Kind)
				{
					if(n3 >= aid.Kind)
						aid.Kind = (ushort)(aid.Kind-1);
					else if(n3 <= aid.Length)
						aid.Length = (ushort)(aid.Length+1);
					continue;
				}
				if(n == aid.Kind)
				{
					if(n3 <= aid.Length)
						aid.Length = (ushort)(aid.Length+1);
					else
						aid.Kind = (ushort)n3;
					continue;
				}
				if(n3 <= aid.Kind)
				{
					aid.Kind = (ushort)(aid.Kind+1);
					if(n3 <= aid.Length)
						aid.Length = (ushort)(aid.Length+1);
				}
			}
			}
		}

		/// <summary>
		/// Compares ints against the 16-bit fields, so values outside 0..65535 never match but are
		/// stored truncated on append.
		/// </summary>
		internal int FindOrAddRangeEntry(int n,int n2,int n3)
		{
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags == n && n2 == aid.Length &&
					n3 == aid.Kind )
					return i;
			}
			Protocol.Headers.PacketHeader aid2 = new Protocol.Headers.PacketHeader((ushort)n,(ushort)n2,(ushort)n3);
			this.InnerList.Add(aid2);
			return this.Count - 1;
		}

		/// <summary>
		/// Returns 0 when iew(0x186C) is true. A rowIndex of -1 means 65535, and a match needs both
		/// Length and Kind equal to it. Only the 65535 case is appended on a miss; any other miss
		/// gives -1.
		/// </summary>
		internal int FindOrAddSheetEntry(int sheetId, int rowIndex)
		{
			if(Resources2.FeatureFlags.iew(0x186C)) return 0;
			if(rowIndex == -1) rowIndex = 65535;
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(	aid.Flags == sheetId
					&& rowIndex   == aid.Length
					&& rowIndex   == aid.Kind
					)
					return i;
			}
			if(rowIndex == 65535)
			{
				Protocol.Headers.PacketHeader aid2 = new Protocol.Headers.PacketHeader((ushort)sheetId,(ushort)rowIndex,(ushort)rowIndex);
				this.InnerList.Add(aid2);
				return this.Count - 1;
			}
			return -1;
		}


		/// <summary>
		/// Returns every matching index in list order; on a miss it appends for 65535, taking the
		/// new index from ArrayList.Add, or returns {-1}.
		/// </summary>
		internal int[] FindMatchingIndexes(int sheetId, int rowIndex)
		{
			if(rowIndex == -1) rowIndex = 65535;
			ArrayList salCells = new ArrayList();

			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(	aid.Flags == sheetId
					&& rowIndex   == aid.Length
					&& rowIndex   == aid.Kind
					)
					salCells.Add(i);
			}
			if(salCells.Count != 0)
			{
				int[] indexes = new int[salCells.Count];
				for(int i=0; i<indexes.Length; i++)
					indexes[i] = (int)salCells[i];
				return indexes;
			}
			if(rowIndex == 65535)
			{
				Protocol.Headers.PacketHeader aid2 = new Protocol.Headers.PacketHeader((ushort)sheetId,(ushort)rowIndex,(ushort)rowIndex);
				return new int[] {this.InnerList.Add(aid2)};
			}
			return new int[] {-1};
		}

		internal int FindEntryIndex(int sheetId, int rowIndex, int cellIndex)
		{
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(	aid.Flags == sheetId
					&& rowIndex   == aid.Length
					&& cellIndex  == aid.Kind
					)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Behaves like FindEntryIndex unless addcell lets a miss append through AddEntry.
		/// </summary>
		internal int TryFindOrAddEntry(int sheetId, int rowIndex, int cellIndex, bool addcell)
		{
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(	aid.Flags == sheetId
					&& rowIndex   == aid.Length
					&& cellIndex  == aid.Kind
					)
					return i;
			}
			if( addcell )
				return AddEntry((ushort)sheetId,(ushort)rowIndex,(ushort)cellIndex);
			return -1;
		}
		
		/// <summary>
		/// n must be in range: past the end GetEntry gives null and the field access throws.
		/// </summary>
		internal int GetEntrySheet(int n)
		{ return ((Protocol.Headers.PacketHeader)GetEntry(n)).Flags; }

		internal int GetEntryFirst(int n)
		{ return ((Protocol.Headers.PacketHeader)GetEntry(n)).Length; }

		internal int GetBookIndex(int n) { return GetEntrySheet(n); }

		internal int GetSupBookIndex(int n) { return GetEntrySheet(n); }

		/// <summary>
		/// The first sheet of entry n; -1 where there is no such entry or its sheet was deleted
		/// (0xFFFF).
		/// </summary>
		internal int GetSheetIndex(int n)
		{
			// GetEntry checks only the upper bound, so negative indexes are screened here.
			Protocol.Headers.PacketHeader aid = (n < 0) ? null : GetEntry(n);
			return (aid == null || aid.Length == 0xFFFF) ? -1 : aid.Length;
		}

		internal Protocol.Headers.PacketHeader Get(int i) { return GetEntry(i); }

		internal int Add(ushort n, ushort n2, ushort n3) { return AddEntry(n, n2, n3); }

		internal int AddSheetRef(ushort n, ushort n2, ushort n3) { return AddEntry(n, n2, n3); }

		/// <summary>
		/// The entry of one sheet of the given book, added where it is missing.
		/// </summary>
		internal int FindExternSheetIndex(int bookIndex, int sheetIndex) { return FindOrAddRangeEntry(bookIndex, sheetIndex, sheetIndex); }

		/// <summary>
		/// Acts only when iew(0x1874) is true. For Flags equal to n, Length and Kind are looked up
		/// as boxed int keys and replaced by the mapped int; unmapped values stay. A map {3:1}
		/// turns (3,5) into (1,5).
		/// </summary>
		internal void  RemapEntries(int n, Hashtable hashtable)
		{
			if(Resources2.FeatureFlags.iew(0x1874)) {
			for(int i=0;i<this.Count;i++)
			{
				Protocol.Headers.PacketHeader aid = (Protocol.Headers.PacketHeader)this.InnerList[i];
				if(aid.Flags == n){
					int n2 = aid.Length;
					int n3 = aid.Kind;
					if(hashtable[n2]!=null)
						aid.Length = (ushort)(int)hashtable[n2];
					if(hashtable[n3]!=null)
						aid.Kind = (ushort)(int)hashtable[n3];
				}
			}
			}
		}

		/// <summary>
		/// Returns -1 unless the entry's Flags equals wsc.GetSelfLinkIndex() and its range covers a
		/// single position, which is then returned.
		/// </summary>
		internal int GetSingleSheetIndex(WorksheetCollection wsc, int n)
		{
			Protocol.Headers.PacketHeader aid =  GetEntry(n);
			if( wsc.GetSelfLinkIndex() != aid.Flags)
				return -1;
			if(aid.Length == aid.Kind)
				return aid.Length;
			return -1;
		}
	}
}
