/*
 * Builds a type-564 record whose eight-byte payload holds one color, written by the shared
 * WriteColor helper at offset 0.
 */
using Colors;
using Aspose.Cells;
using App.Styling;
using BinaryPartRecords;

namespace Colors
{
	internal class ColorRecord : RecordBase
	{
		
		internal ColorRecord(CellColor color, Workbook workbook)
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 564;
			Data = new byte[8];
			WriteColor(Data, 0, color, 0, workbook);
		}
	}
}
