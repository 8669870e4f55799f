using System.Collections;

namespace FontCatalogueTables
{
	/// <summary>
	/// Makes the tables that the font catalogue fills.
	/// </summary>
	internal static class FontCatalogueTableFactory
	{
		internal static Hashtable tYVNibJ6V()
		{
			return new Hashtable();
		}
	}
}
