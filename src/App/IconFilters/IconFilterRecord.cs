/*
 * Writes an icon filter as record type 0xa9 with an 8-byte payload: the converted icon set code at
 * offset 0 and the icon id at offset 4.
 */
using System;

namespace App.IconFilters
{
	internal class IconFilterRecord : BinaryPartRecords.RecordBase
	{
		// Methods
		internal IconFilterRecord()
		{
			RecordType = 0xa9;
		}

		internal void Serialize(Aspose.Cells.IconFilter filter)
		{
			Data = new byte[8];
			Array.Copy(BitConverter.GetBytes(BinaryRecordEnumConversion.EnumConverter.ToIconSetCode(filter.IconSetType)), 0, Data, 0, 4);
			Array.Copy(BitConverter.GetBytes(filter.IconId), 0, Data, 4, 4);
		}
	}
}
