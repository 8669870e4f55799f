/*
 * Holds one pane's selection: the pane byte, the active cell, a list of CellArea ranges and the
 * index of the range holding the active cell. SelectCell sets the active cell and makes sure some
 * range contains it; the record writers read the state back through getters, several of which
 * return the same field under different names.
 */
using System.Collections;

namespace Biff.Selections
{
    internal class PaneSelection
    {
        /// <summary>
        /// The int constructor argument is cast to byte, so pane values above 255 keep only their
        /// low byte.
        /// </summary>
        private byte paneType;
        private int rowIndex;
        /// <summary>
        /// Kept as short: SetColumn and SelectCell cast, so column 32768 wraps to -32768.
        /// </summary>
        private short columnIndex ;
        /// <summary>
        /// Index into areas of the range holding the active cell; it starts at 0 and the setters do
        /// not check it against the list.
        /// </summary>
        private short activeAreaIndex;

        private ArrayList areas;

        internal PaneSelection(int  pane)
        {
            Runtime3.Bootstrap.Initialize();
            paneType      = (byte)pane;
            areas  = new ArrayList();
        }

        internal void SelectCell(int row, int column)
        {
            // Nothing changes when iew(7168) is false.
            if(Resources2.FeatureFlags.iew(7168))
            {
                rowIndex      = row;               
                columnIndex   = (short)column;

                activeAreaIndex     = -1;//Not Found

                // The first range containing the cell wins, with inclusive bounds: cell (5,2)
                // matches rows 3–8, columns 0–2, and the scan stops there.
                for(int i = 0; i < areas.Count; i++)
                {
                    Aspose.Cells.CellArea area = (Aspose.Cells.CellArea)areas[i];

                    if((row >= area.StartRow) && (row <= area.EndRow) && (column >= area.StartColumn) && (column <= area.EndColumn))
                    {
                        activeAreaIndex = (short)i;
                        break;
                    }
                }

                // With no match a one-cell range is appended and becomes active, so selecting
                // (5,2) with no ranges gives one range (5,2)-(5,2) and index 0.
                if(activeAreaIndex == -1)//Not Found then Add new area containing r and c.
                {
                    Aspose.Cells.CellArea newArea = new Aspose.Cells.CellArea();

                    newArea.StartRow = row;
                    newArea.EndRow    = row;
                    newArea.StartColumn = column;
                    newArea.EndColumn   = column;

                    activeAreaIndex  = (short)areas.Count;
                    areas.Add(newArea);
                }
            }           
        }

        internal byte GetPaneType()
        {
            return paneType;
        }

        internal void SetPaneType(byte value)
        {
            paneType = value;
        }

        public ArrayList GetAreas()
        {
            return areas;
        }

        public void SetAreas(ArrayList value)
        {
            areas = value;
        }

        internal int GetRow()
        {
            return  rowIndex;
        }

        internal void SetRow(int value)
        {
            rowIndex = value;
        }

        internal int GetColumn()
        {
            return columnIndex;
        }

        internal void SetColumn(int value)
        {
            columnIndex = (short)value;
        }
      
        internal int GetActiveAreaIndex()
        {
            return activeAreaIndex;
        }

        internal void SetActiveAreaIndex(int value)
        {
            activeAreaIndex = (short)value;
        }

        // The names the record readers and writers use: pane, active cell and the index of the
        // area that holds it.
        internal byte GetPane() => paneType;

        internal byte GetFlags() => paneType;

        internal void method_2(byte value) => paneType = value;

        internal int GetActiveRow() => rowIndex;

        internal void SetActiveRow(int value) => SetRow(value);

        internal int GetFirstValue() => rowIndex;

        internal int GetActiveColumn() => columnIndex;

        internal void SetActiveColumn(int value) => SetColumn(value);

        internal int GetSecondValue() => columnIndex;

        internal int GetActiveCellId() => activeAreaIndex;

        internal void SetActiveCellId(int value) => SetActiveAreaIndex(value);

        internal void SetActiveCellIndex(int value) => SetActiveAreaIndex(value);

        internal int GetThirdValue() => activeAreaIndex;

        internal ArrayList method_3() => areas;

        /// <summary>
        /// Copies the scalar fields and appends the other selection's ranges after any this one
        /// already holds, rather than replacing the list.
        /// </summary>
        internal void CopyFrom(PaneSelection other)
        {
            columnIndex  = other.columnIndex ;
            activeAreaIndex = other.activeAreaIndex;
            rowIndex = other.rowIndex;
            paneType  = other.paneType;

            for(int i = 0; i < other.areas.Count; i++)
                areas.Add((Aspose.Cells.CellArea)other.areas[i]);
        }
    }
}
