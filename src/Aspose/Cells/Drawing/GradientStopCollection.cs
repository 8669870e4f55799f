using System.Collections;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The stops of a gradient fill.
	/// </summary>
	public class GradientStopCollection : CollectionBase
	{
	}
}
