using System.Collections;
namespace Tracking
{
    internal class RangeTracker
    {
        private Hashtable trackedCells;

        public RangeTracker()
        {
            trackedCells = new Hashtable(16);
        }

        public void Clear()
        {
            trackedCells.Clear();
        }

        public void Untrack(Aspose.Cells.Cell cell)
        {
            trackedCells.Remove(cell);
        }

        /// <summary>
        /// Returns 1 when the same sheet and bounds are already tracked for this cell, and 0 after
        /// adding a new region. A null cell returns 0 and records nothing.
        /// </summary>
        public int Track(Aspose.Cells.Cell cell, Aspose.Cells.Worksheet sheet, int startCol, int startRow, int endCol, int endRow)
        {
            if (cell == null)
            {
                return 0;
            }
            ArrayList regions;
            if (trackedCells.Contains(cell))
            {
                regions = (ArrayList)trackedCells[cell];
            }
            else
            {
                regions = new ArrayList();
                trackedCells[cell] = regions;
            }
            foreach (CellRegionFilter.CellRegion existing in regions)
            {
                // The sheet is compared by reference, so an equal but different Worksheet object
                // counts as a new region.
                if ((object)existing.sheet == (object)sheet && existing.bounds[0] == startCol && existing.bounds[1] == startRow && existing.bounds[2] == endCol && existing.bounds[3] == endRow)
                {
                    return 1;
                }
            }
            CellRegionFilter.CellRegion region = new CellRegionFilter.CellRegion(sheet, startCol, startRow, endCol, endRow);
            regions.Add(region);
            return 0;
        }

        /// <summary>
        /// A cell is added once for every one of its regions that contains the point, so the result
        /// can hold duplicates.
        /// </summary>
        public ArrayList FindCells(Aspose.Cells.Worksheet sheet, int row, int col)
        {
            ArrayList cells = new ArrayList();
            IDictionaryEnumerator enumerator = trackedCells.GetEnumerator();
            while (enumerator.MoveNext())
            {
                foreach (CellRegionFilter.CellRegion region in (ArrayList)enumerator.Value)
                {
                    if (region.Contains(sheet, row, col))
                    {
                        cells.Add(enumerator.Key);
                    }
                }
            }
            return cells;
        }
    }
}
