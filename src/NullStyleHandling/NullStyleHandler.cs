/*
 * A ColumnIndexMap whose ApplyStyle ignores every style and index it is given.
 */
using CellStyleIndexing;

namespace NullStyleHandling
{
	internal class NullStyleHandler : ColumnIndexMap
	{
		internal override void ApplyStyle(Aspose.Cells.Style style, int index)
		{
		}

		private Entries.WriteOptions options;
	}
}
