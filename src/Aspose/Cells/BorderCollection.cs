using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The borders of a style, one for each border type.
	/// </summary>
	[ComVisible(true)]
	public class BorderCollection
	{
		internal BorderCollection(Style style)
		{
		}
	}
}
