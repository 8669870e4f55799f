using System.Collections;

namespace Tco33Q5TBsridASiChX
{
	/// <summary>
	/// The pivot caches of a workbook.
	/// </summary>
	internal class PivotTableCollection2 : CollectionBase
	{
	}
}
