using System.Collections;

namespace NameTables
{
    /// <summary>
    /// A table of names that a workbook reader reads.
    /// </summary>
    internal class NameTable
    {
        // The names for the three kinds of script and the names for other scripts, by the index
        // of the script's name in the workbook's list.
        internal string PrimaryValue;

        internal string SecondaryValue;

        internal string TertiaryValue;

        internal Hashtable Values = new Hashtable();

        internal NameTable()
        {
        }
    }
}
