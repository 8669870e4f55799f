/*
 * Holds two hash tables, nameTable and formulaCache, both created empty at construction.
 */
using System.Collections;
namespace NameIndexing
{
	internal class LayoutInfo
	{
		internal Hashtable nameTable;
		internal Hashtable formulaCache;
		internal LayoutInfo()
		{
			nameTable = new Hashtable();
			formulaCache = new Hashtable();
		}
	}
}
