/*
 * Builds record type 0xa7 holding only the given string, sized at 4 bytes plus two per character.
 */
namespace App.Strings
{
	internal class StringRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal StringRecord(string val)
		{
			RecordType = 0xa7;
			Data = new byte[(val.Length * 2) + 4];
			int index = 0;
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref index, val);
		}
	}
}
