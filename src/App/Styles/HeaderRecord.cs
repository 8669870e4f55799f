/*
 * Builds a fixed 0x30-byte payload for record type 128. The first 16 bytes stay zero, and four
 * resource strings are written one after another from offset 16.
 */
namespace App.Styles
{
	internal class HeaderRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal HeaderRecord()
		{
			RecordType = 128;
			Data = new byte[0x30];
			// Each WriteString advances startIdx, so the four strings follow each other and
			// together must fit in the remaining 32 bytes.
			int startIdx = 16;
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, Resources2.FeatureFlags.GetString(0x63FD6));
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, Resources2.FeatureFlags.GetString(0x63FDE));
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, Resources2.FeatureFlags.GetString(0x63FE4));
			RecordFieldCoding.RecordFieldCodec.WriteString(Data, ref startIdx, Resources2.FeatureFlags.GetString(0x63FEA));
		}
	}
}
