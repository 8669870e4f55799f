namespace Aspose.Cells
{
    /// <summary>
    /// A workbook: its worksheets, settings and saving.
    /// </summary>
    public class Workbook
    {
        public Workbook()
        {
        }

        public Workbook(string file)
        {
        }

        public Workbook(System.IO.Stream stream)
        {
        }
    }
}
