/*
 * Wraps a string as a type-550 record, sized 4 bytes plus two per character and written by
 * RecordFieldCodec.WriteString from offset 0.
 */
using Text;
using Colors;
using BinaryPartRecords;
using RecordFieldCoding;

namespace Text
{
	internal class TextRecord : RecordBase
	{
		
		internal TextRecord(string text)
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 550;
			Data = new byte[4 + text.Length * 2];
			int offset = 0;
			RecordFieldCodec.WriteString(Data, ref offset, text);
		}
	}
}
