namespace Aspose.Cells
{
    /// <summary>
    /// The settings of a workbook.
    /// </summary>
    public class WorkbookSettings
    {
        private bool date1904;

        /// <summary>
        /// Whether dates count from 1904-01-01 rather than from 1900-01-01.
        /// </summary>
        public bool Date1904
        {
            get { return this.date1904; }
            set { this.date1904 = value; }
        }
    }
}
