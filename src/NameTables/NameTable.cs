namespace NameTables
{
    /// <summary>
    /// A table of names that a workbook reader reads.
    /// </summary>
    internal class NameTable
    {
        internal NameTable()
        {
        }
    }
}
