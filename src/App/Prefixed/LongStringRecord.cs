/*
 * Builds record type 0x228 whose payload is only the given string, sized at 4 bytes plus two per
 * character; "abc" gives 10.
 */
namespace App.Prefixed
{
	internal class LongStringRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal LongStringRecord(string alias)
		{
			RecordType = 0x228;
			Data = new byte[4 + (alias.Length * 2)];
			int startIdx = 0;
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, alias);
		}
	}
}
