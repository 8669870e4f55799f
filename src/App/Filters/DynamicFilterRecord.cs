/*
 * Serializes a dynamic filter into a 21-byte payload for record type 171. The payload holds the
 * converted type code at offset 0, a presence flag at offset 4, the value as a double at offset 5
 * and the optional max value as a double at offset 13.
 */
using System;

namespace App.Filters
{
	internal class DynamicFilterRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal DynamicFilterRecord()
		{
			RecordType = 171;
		}

		internal void Serialize(Aspose.Cells.DynamicFilter filter)
		{
			Data = new byte[21];
			Array.Copy(BitConverter.GetBytes(BinaryRecordEnumConversion.EnumConverter.ToDynamicFilterCode(filter.DynamicFilterType)), 0, Data, 0, 4);
			 // The flag tells a reader whether offset 13 holds a max value; when the flag is 0,
			 // those 8 bytes stay zero.
			 Data[4] = ((filter.MaxValue != null) ? (byte)1 : (byte)0);
			Array.Copy(BitConverter.GetBytes((double)filter.Value), 0, Data, 5, 8);
			if (filter.MaxValue != null)
			{
				Array.Copy(BitConverter.GetBytes((double)filter.MaxValue), 0, Data, 13, 8);
			}
		}
	}
}
