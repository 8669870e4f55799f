using Aspose.Cells;

namespace ReferenceModels
{
    /// <summary>
    /// A reference to a range of cells that a formula evaluates to.
    /// </summary>
    internal class RangeReference
    {
        /// <summary>
        /// The referenced area.
        /// </summary>
        internal CellArea sWWc4RHLu;

        /// <summary>
        /// The index of the referenced sheet.
        /// </summary>
        internal int cnsZcMBPg;

        /// <summary>
        /// The index of the workbook among the external books; the workbook's own index for a
        /// local reference.
        /// </summary>
        internal int yiPNpruUd;

        /// <summary>
        /// The referenced sheet, where the evaluator set it.
        /// </summary>
        internal Worksheet jKcuwmi8H;

        internal ref CellArea Area
        {
            get { return ref sWWc4RHLu; }
        }

        internal int SheetIndex
        {
            get { return cnsZcMBPg; }
            set { cnsZcMBPg = value; }
        }

        internal int Context
        {
            get { return yiPNpruUd; }
            set { yiPNpruUd = value; }
        }

        internal Worksheet Sheet
        {
            get { return jKcuwmi8H; }
            set { jKcuwmi8H = value; }
        }

        internal Worksheet Worksheet
        {
            get { return jKcuwmi8H; }
            set { jKcuwmi8H = value; }
        }
    }
}
