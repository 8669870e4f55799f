namespace Aspose.Cells
{
    /// <summary>
    /// Which data is loaded from a file.
    /// </summary>
    public class LoadDataOption
    {
        private bool importFormula = true;
        private bool onlyCreateWorksheet;
        private int[] sheetIndexes;
        private string[] sheetNames;

        /// <summary>
        /// Whether the formulas of cells are loaded as well as their values.
        /// </summary>
        public bool ImportFormula
        {
            get { return importFormula; }
            set { importFormula = value; }
        }

        /// <summary>
        /// Whether only the sheets are made, without their data.
        /// </summary>
        public bool OnlyCreateWorksheet
        {
            get { return onlyCreateWorksheet; }
            set { onlyCreateWorksheet = value; }
        }

        /// <summary>
        /// The indexes of the sheets whose data is loaded; null for all (unless names are given).
        /// </summary>
        public int[] SheetIndexes
        {
            get { return sheetIndexes; }
            set { sheetIndexes = value; }
        }

        /// <summary>
        /// The names of the sheets whose data is loaded; null for all.
        /// </summary>
        public string[] SheetNames
        {
            get { return sheetNames; }
            set { sheetNames = value; }
        }
    }
}
