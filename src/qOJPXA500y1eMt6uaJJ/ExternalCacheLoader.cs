using Pivot.Cache;

namespace qOJPXA500y1eMt6uaJJ
{
	/// <summary>
	/// Loads a pivot cache part that a pivot table refers to.
	/// </summary>
	internal class ExternalCacheLoader
	{
		internal ExternalCacheLoader(WorkbookLoading3.WorkbookLoader loader, WorkbookExport4.WorksheetRegistry registry, PivotTableData cache, string path, ez.PackageArchive archive)
		{
		}
	}
}
