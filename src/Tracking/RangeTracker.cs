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

        public void Untrack(Aspose.Cells.Cell a)
        {
            trackedCells.Remove(a);
        }

        /// <summary>
        /// Returns 1 when the same sheet and bounds are already tracked for this cell, and 0 after
        /// adding a new region. A null cell returns 0 and records nothing.
        /// </summary>
        public int Track(Aspose.Cells.Cell a, Aspose.Cells.Worksheet b, int c, int e, int g, int i)
        {
            if (a == null)
            {
                return 0;
            }
            ArrayList arrayList;
            if (trackedCells.Contains(a))
            {
                arrayList = (ArrayList)trackedCells[a];
            }
            else
            {
                arrayList = new ArrayList();
                trackedCells[a] = arrayList;
            }
            foreach (CellRegionFilter.CellRegion item in arrayList)
            {
                // The sheet is compared by reference, so an equal but different Worksheet object
                // counts as a new region.
                if ((object)item.sheet == (object)b && item.bounds[0] == c && item.bounds[1] == e && item.bounds[2] == g && item.bounds[3] == i)
                {
                    return 1;
                }
            }
            CellRegionFilter.CellRegion value = new CellRegionFilter.CellRegion(b, c, e, g, i);
            arrayList.Add(value);
            return 0;
        }

        /// <summary>
        /// A cell is added once for every one of its regions that contains the point, so the result
        /// can hold duplicates.
        /// </summary>
        public ArrayList FindCells(Aspose.Cells.Worksheet a, int b, int c)
        {
            ArrayList arrayList = new ArrayList();
            IDictionaryEnumerator enumerator = trackedCells.GetEnumerator();
            while (enumerator.MoveNext())
            {
                foreach (CellRegionFilter.CellRegion item in (ArrayList)enumerator.Value)
                {
                    if (item.Contains(a, b, c))
                    {
                        arrayList.Add(enumerator.Key);
                    }
                }
            }
            return arrayList;
        }
    }
}
