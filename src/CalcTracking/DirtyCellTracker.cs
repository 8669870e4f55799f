/*
 * Records each cell at most once, in marking order, keyed by sheet, row and column, and hands the
 * cells out one by one through a cursor. CollectDependents first marks the pending cells, then
 * walks the growing list so that leaves and children of newly added cells are marked too.
 * CommitAndReset clears each listed cell's handle flag and empties everything, while ClearAll
 * empties it without touching the flags.
 */
using System;
using System.Collections;
using Aspose.Cells;
using Resources2;

namespace CalcTracking
{
	/// <summary>
	/// Keeps the cells marked for recalculation in the order they were marked.
	/// </summary>
	internal class DirtyCellTracker
	{
		int currentPosition;
		/// <summary>
		/// Holds the keys seen so far. Its count always matches the list's count, because both grow
		/// only in MarkDirty.
		/// </summary>
		private Hashtable indexTable;
		internal Hashtable PendingCells;
		private ArrayList list;

		public void ClearAll()
		{
			indexTable.Clear() ;
			list.Clear() ; 

			this.currentPosition = 0 ;
		}

		public void CommitAndReset() 
		{
			if(list.Count >0)
			{
				
				foreach(Cell c in list)
				{
					c.ResetHandleFlag() ; 

				}
			}

			indexTable.Clear() ;
			list.Clear() ; 
			this.currentPosition = 0 ;
		}

		public void MarkDirty(Cell cell) 
		{
			// Example: sheet 1, row 2, column 3 gives 2^34 + 2·2^14 + 3 = 17179901955.
			ulong iKey =((ulong) cell.ParentCells.Sheet.Index << 34  )+ ((ulong) cell.Row << 14) + (ulong) cell.Column ;

			if(indexTable.Contains(iKey) == true ) return ;  
			indexTable[iKey] = 0 ;
			list.Add(cell) ; 
			
			cell.SetHandleFlag(0) ;
		}

		public void AddPending(Cell cell)
		{
			this.PendingCells[cell] =0  ;
		}

		public Cell NextDirtyCell()
		{
			if(indexTable.Count == 0 )  return null;

			// When the cursor reaches the end of the list, every marked cell has been handed out.
			if(this.currentPosition == list.Count) return null;
			else 
			{
				Cell c = (Cell) list[currentPosition] ; 
				this.currentPosition ++ ; 
				
				return c; 
			}			
		}

		public int RemainingCount
		{
			get
			{
				return indexTable.Count - currentPosition ; 
			}
		}

		public void CollectDependents()
		{
			if(FeatureFlags.IsSet(13660))
			{
				if(PendingCells.Count>0)
				{
					System.Collections.IEnumerator ier = PendingCells.Keys.GetEnumerator() ; 
					while(ier.MoveNext())
					{
						Cell cell = (Cell) ier.Current  ; 
						cell.SetHandleFlag(0) ;
						MarkDirty(cell) ; 
					}								  
				}

				// The bound is reread on each pass, so cells appended inside the loop are also
				// expanded, until no new cell appears.
				for(int i=0;i<indexTable.Count;i++)
				{
					Cell cell0 =  (Cell) list[i] ; 
					System.Collections.IEnumerator et = cell0.GetLeafs() ; 
					if(et != null)
					{
						while(et.MoveNext())
						{
							Cell cell =(Cell) et.Current ;							 
							
							MarkDirty(cell) ;									
						}
					}
					ArrayList av2 = cell0.GetChildren() ; 
					if(av2.Count >0) 
					{
						foreach(Cell c in av2) this.MarkDirty(c);
					}

				}
			}

		}

		public DirtyCellTracker()
		{
			Runtime3.Bootstrap.Initialize();
			indexTable = new Hashtable(8);
			PendingCells = new Hashtable(8);
			list = new ArrayList(8);
		}
	}




}
