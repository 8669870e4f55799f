/*
 * Holds three text fields and an item list for an import, running the shared bootstrap step when
 * constructed.
 */
using System.Collections;

namespace ImportState
{
    internal class ImportContext
    {
        internal string FirstText;
        internal string SecondText;
        internal string ThirdText;
        internal ArrayList Items;

        public ImportContext()
        {
            Runtime3.Bootstrap.Initialize();
            Items = new ArrayList();
        }
    }
}
