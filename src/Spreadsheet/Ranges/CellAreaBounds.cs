/*
 * Represents a rectangular cell range as four integer bounds that can be filled from a library
 * CellArea, from explicit values, or left at zero, and orders ranges row-first for sorting.
 * Several properties are plain aliases that read and write these same fields, so setting any alias
 * changes the underlying bound directly.
 */
using Aspose.Cells;

namespace Spreadsheet.Ranges
{
    /// <summary>
    /// 自定义的一个单元格区域类
    /// </summary>
    internal class CellAreaBounds : System.IComparable
    {
        /// <summary>
        /// 起始行
        /// </summary>
        internal int StartRow;

        /// <summary>
        /// 结束行
        /// </summary>
        internal int EndRow;

        /// <summary>
        /// 起始列
        /// </summary>
        internal int StartColumn;

        /// <summary>
        /// 结束列
        /// </summary>
        internal int EndColumn;

        /// <summary>
        /// No constructor assigns this, so it stays 0 until set elsewhere.
        /// </summary>
        internal int ReservedValue;

        internal CellAreaBounds(CellArea area)
        {
            this.StartRow = area.StartRow;
            this.StartColumn = area.StartColumn;
            this.EndRow = area.EndRow;
            this.EndColumn = area.EndColumn;
        }

        /// <summary>
        /// All bounds stay 0 until assigned.
        /// </summary>
        internal CellAreaBounds()
        {
        }

        internal CellAreaBounds(int startRow, int startColumn, int endRow, int endColumn)
        {
            this.StartRow = startRow;
            this.StartColumn = startColumn;
            this.EndRow = endRow;
            this.EndColumn = endColumn;
        }

        /// <summary>
        /// This and the next property both read and write StartRow.
        /// </summary>
        internal int vlANoysA9
        {
            get { return StartRow; }
            set { StartRow = value; }
        }

        internal int Sx1NiSOKU
        {
            get { return StartRow; }
            set { StartRow = value; }
        }

        internal int eio
        {
            get { return EndRow; }
            set { EndRow = value; }
        }

        internal int AMUZ69TPn
        {
            get { return EndRow; }
            set { EndRow = value; }
        }

        internal int wHdZDarrJ
        {
            get { return StartColumn; }
            set { StartColumn = value; }
        }

        internal int Fi973KKdM
        {
            get { return EndColumn; }
            set { EndColumn = value; }
        }

        /// <summary>
        /// Orders areas by their first row, then by their first column.
        /// </summary>
        public int CompareTo(object obj)
        {
            // An argument of another type makes this cast throw; a null argument passes the cast
            // but fails on the field access below.
            CellAreaBounds other = (CellAreaBounds)obj;
            if (this.StartRow != other.StartRow)
            {
                return this.StartRow.CompareTo(other.StartRow);
            }
            // Reached only when the rows are equal: for (2,5) against (2,3) this returns a
            // positive value, placing the first area after the second.
            return this.StartColumn.CompareTo(other.StartColumn);
        }
    }
}
