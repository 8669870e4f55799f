using System.Collections;

namespace WorkbookLayoutInfo
{
	/// <summary>
	/// The print titles and fonts that a workbook's layout keeps while it is read.
	/// </summary>
	internal class LayoutInfo
	{
		/// <summary>
		/// The page settings, by the name of their print title.
		/// </summary>
		internal Hashtable HpuNTjLia = new Hashtable();

		/// <summary>
		/// The fonts, by the id of the style that defines them.
		/// </summary>
		internal Hashtable fcw = new Hashtable();

		internal Hashtable Fonts
		{
			get { return fcw; }
		}

		/// <summary>
		/// The header entries that the package's readers register.
		/// </summary>
		internal ArrayList Headers = new ArrayList();
	}
}
