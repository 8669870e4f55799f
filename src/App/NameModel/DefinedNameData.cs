/*
 * Plain holder for a defined name: the name starts null and both indexes start at -1.
 */
namespace App.NameModel
{
    internal class DefinedNameData
    {
        internal string Name;

        internal int SheetIndex;

        internal int ScopeIndex;

        internal DefinedNameData()
        {
            Runtime3.Bootstrap.Initialize();
            Name = null;
            SheetIndex = -1;
            ScopeIndex = -1;
        }
    }
}
