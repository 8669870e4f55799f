/*
 * Writes a sheet's tab color as RGB at offset 2 and its code name from offset 10 into a type-651
 * record sized 14 bytes plus two per code-name character.
 */
using Colors;
using SheetProperties;
using Aspose.Cells;
using BinaryPartRecords;
using RecordFieldCoding;

namespace SheetProperties
{
	internal class SheetPropertiesRecord : RecordBase
	{
		
		internal SheetPropertiesRecord()
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 651;
		}
		
		internal void WriteSheetProperties(Worksheet sheet)
		{
			string text = sheet.CodeName;
			int num = 14;
			if (text != null)
			{
				num += text.Length * 2;
			}
			Data = new byte[num];
			WriteRgbColor(Data, 2, sheet.TabColor);
			int num2 = 10;
			RecordFieldCodec.WriteString(Data, ref num2, text);
		}
	}
}
