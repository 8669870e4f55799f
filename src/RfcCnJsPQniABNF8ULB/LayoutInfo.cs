using System.Collections;

namespace RfcCnJsPQniABNF8ULB
{
	/// <summary>
	/// The print titles and fonts that a workbook's layout keeps while it is read.
	/// </summary>
	internal class LayoutInfo
	{
		/// <summary>
		/// The header entries that the package's readers register.
		/// </summary>
		internal ArrayList Headers = new ArrayList();
	}
}
