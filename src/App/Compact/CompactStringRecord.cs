/*
 * Builds record type 0x227 whose payload is only the given string, sized at 4 bytes plus two per
 * character.
 */
namespace App.Compact
{
	internal class CompactStringRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal CompactStringRecord(string product)
		{
			RecordType = 0x227;
			Data = new byte[4 + (product.Length * 2)];
			int startIdx = 0;
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, product);
		}
	}
}
