using System.Collections;
using System.Drawing;
using Spreadsheet.Ranges;

namespace PrintLayout
{
    /// <summary>
    /// The rows, columns and scale of one printed page.
    /// </summary>
    internal class PageEntry
    {
        /// <summary>
        /// The index of the page's worksheet in the workbook.
        /// </summary>
        internal int SheetIndex;

        internal int ncvNJrB6V
        {
            get { return SheetIndex; }
            set { SheetIndex = value; }
        }

        /// <summary>
        /// The rows and columns printed on the page.
        /// </summary>
        internal CellAreaBounds kJAZvga2x;

        /// <summary>
        /// The horizontal and vertical scale of the page.
        /// </summary>
        internal double[] LXTuCnwwu;

        /// <summary>
        /// The first and last printed row and column of the whole sheet.
        /// </summary>
        internal int duq;

        internal int cZX8gB2sC;

        internal int yVvOwIaWo;

        internal int nG3Kruc73;

        /// <summary>
        /// The paper width and height, in inches.
        /// </summary>
        internal double nFXPo5vXV;

        internal double wljV9dU4X;

        /// <summary>
        /// The width and height of the printable content, in points.
        /// </summary>
        internal double dur;

        internal double n4pp8ISvk;

        /// <summary>
        /// The header and footer margins.
        /// </summary>
        internal double dus;

        internal double ywtY5CmD8;

        /// <summary>
        /// The merged areas of the sheet (CellAreaBounds).
        /// </summary>
        internal ArrayList HRSbkOl8i;

        /// <summary>
        /// The rows and columns repeated as titles on every page (-1 when none).
        /// </summary>
        internal int q9k6DP7K8;

        internal int WXkDaxb0k;

        internal int dut;

        internal int dyL0mxjUS;

        /// <summary>
        /// The placed shapes of the sheet (SparklineLayout.ShapeInfo).
        /// </summary>
        internal ArrayList hU7jenrt7;

        /// <summary>
        /// The space left of, right of, above and below the content, in centimetres.
        /// </summary>
        internal double P86vuKo8i;

        internal double xbUUfLDfB;

        internal double pkKrZHdkP;

        internal double duu;

        /// <summary>
        /// The page's rectangle within the whole sheet, in points at the page's scale.
        /// </summary>
        internal RectangleF L1efJIcMA;
    }
}
