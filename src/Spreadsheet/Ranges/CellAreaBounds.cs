using Aspose.Cells;

namespace Spreadsheet.Ranges
{
    /// <summary>
    /// 自定义的一个单元格区域类
    /// </summary>
    internal class CellAreaBounds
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
        /// Never set by the constructor, so it stays zero unless assigned elsewhere.
        /// </summary>
        internal int ReservedValue;

        /// <summary>
        /// Copies the four bounds of an Aspose CellArea, so later changes to the source area do not
        /// alter this object.
        /// </summary>
        internal CellAreaBounds(CellArea area)
        {
            this.StartRow = area.StartRow;
            this.StartColumn = area.StartColumn;
            this.EndRow = area.EndRow;
            this.EndColumn = area.EndColumn;
        }
    }
}
