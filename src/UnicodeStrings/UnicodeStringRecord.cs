/*
 * Wraps a non-null string as a type-632 record. The text length sizes the buffer at 4 bytes plus
 * two per character, and RecordFieldCodec.WriteString fills it from offset 0.
 */
using UnicodeStrings;
using Colors;
using BinaryPartRecords;
using RecordFieldCoding;

namespace UnicodeStrings
{
	internal class UnicodeStringRecord : RecordBase
	{
		
		internal UnicodeStringRecord(string text)
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 632;
			Data = new byte[4 + text.Length * 2];
			int offset = 0;
			RecordFieldCodec.WriteString(Data, ref offset, text);
		}
	}
}
