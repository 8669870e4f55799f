namespace Aspose.Cells
{
    /// <summary>
    /// The panes of a worksheet window: its split, first visible row and column, and active pane.
    /// </summary>
    /// <remarks>
    /// As the binary PANE record keeps them: the vertical split (x: columns when the panes are
    /// frozen, else twips), the horizontal split (y: rows, else twips), the first row of the lower
    /// pane, the first column of the right pane, and the active pane (0 lower right, 1 upper
    /// right, 2 lower left, 3 upper left).
    /// </remarks>
    public class PaneCollection
    {
        private int splitX;

        private int splitY;

        private int topRow;

        private int leftColumn;

        private byte activePane = 3;

        internal PaneCollection()
        {
        }

        // ----- the split -----

        internal int method_6()
        {
            return this.splitX;
        }

        internal int method_4()
        {
            return this.splitY;
        }

        internal void SetSplitX(ushort value)
        {
            this.splitX = value;
        }

        internal void SetSplitY(ushort value)
        {
            this.splitY = value;
        }

        internal int GetSplitColumn()
        {
            return this.splitX;
        }

        internal void SetSplitColumn(int value)
        {
            this.splitX = value;
        }

        internal int GetSplitRow()
        {
            return this.splitY;
        }

        internal void SetSplitRow(int value)
        {
            this.splitY = value;
        }

        /// <summary>
        /// The position of the horizontal split bar (the rows above it).
        /// </summary>
        internal double GetHorizontalSplitPosition()
        {
            return this.splitY;
        }

        internal void SetHorizontalSplitPosition(int value)
        {
            this.splitY = value;
        }

        /// <summary>
        /// The position of the vertical split bar (the columns left of it).
        /// </summary>
        internal double GetVerticalSplitPosition()
        {
            return this.splitX;
        }

        internal void SetVerticalSplitPosition(int value)
        {
            this.splitX = value;
        }

        /// <summary>
        /// A movable split: x and y in twips, then the first row and column of the other panes.
        /// </summary>
        internal void SetSplitPanes(int x, int y, int firstRow, int firstColumn)
        {
            this.splitX = x;
            this.splitY = y;
            this.topRow = firstRow;
            this.leftColumn = firstColumn;
        }

        /// <summary>
        /// Frozen panes: x columns and y rows stay, then the first row and column of the other
        /// panes.
        /// </summary>
        internal void SetFrozenPanes(int x, int y, int firstRow, int firstColumn)
        {
            this.SetSplitPanes(x, y, firstRow, firstColumn);
        }

        // ----- first visible row and column -----

        internal int nCWgOF89p()
        {
            return this.topRow;
        }

        internal void SetTopRow(int value)
        {
            this.topRow = value;
        }

        internal void SetFirstVisibleRow(ushort value)
        {
            this.topRow = value;
        }

        internal int cez()
        {
            return this.leftColumn;
        }

        internal void SetLeftColumn(int value)
        {
            this.leftColumn = value;
        }

        internal void SetFirstVisibleColumn(ushort value)
        {
            this.leftColumn = value;
        }

        // ----- active pane -----

        internal byte method_0()
        {
            return this.activePane;
        }

        internal byte GetActivePane()
        {
            return this.activePane;
        }

        internal void method_1(int pane)
        {
            this.activePane = (byte)pane;
        }

        internal void SetActivePane(byte pane)
        {
            this.activePane = pane;
        }

        /// <summary>
        /// Makes active the pane that the split gives by default: the lower right with both
        /// splits, the upper right with only a vertical one, the lower left with only a
        /// horizontal one, else the upper left.
        /// </summary>
        internal void AOL92bmbO()
        {
            if (this.splitX != 0 && this.splitY != 0)
            {
                this.activePane = 0;
            }
            else if (this.splitX != 0)
            {
                this.activePane = 1;
            }
            else if (this.splitY != 0)
            {
                this.activePane = 2;
            }
            else
            {
                this.activePane = 3;
            }
        }
    }
}
