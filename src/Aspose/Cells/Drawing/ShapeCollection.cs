using System.Collections;
using Biff;

namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The drawing objects of a worksheet or chart.
	/// </summary>
	public class ShapeCollection : CollectionBase
	{
		internal ShapeCollection(WorksheetCollection worksheets, Worksheet sheet, BiffVersionInfo versionInfo, object owner, int drawingId)
		{
		}
	}
}
