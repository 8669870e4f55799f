/*
 * Serializes one date-time group item into a type-174-adjacent record of type 175, filling a
 * 24-byte payload only when feature flag 18124 is set. Fields are stored in BitConverter's byte
 * order: year, month, hour, minute and second as 2-byte values at offsets 0, 2, 8, 10 and 12, the
 * day as 4 bytes at offset 4, and the grouping code at offset 20.
 */
using System;
using Colors;
using DateGroups;
using Aspose.Cells;
using BinaryRecordEnumConversion;
using BinaryPartRecords;

namespace DateGroups
{
	internal class DateGroupItemRecord : RecordBase
	{
		
		internal DateGroupItemRecord()
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 175;
		}
		
		internal void WriteDateGroupItem(DateTimeGroupItem item)
		{
			if (Resources2.FeatureFlags.IsSet(18124))
			{
				Data = new byte[24];
				Array.Copy(BitConverter.GetBytes((ushort)item.Year), 0, Data, 0, 2);
				Array.Copy(BitConverter.GetBytes((ushort)item.Month), 0, Data, 2, 2);
				Array.Copy(BitConverter.GetBytes(item.Day), 0, Data, 4, 4);
				Array.Copy(BitConverter.GetBytes((ushort)item.Hour), 0, Data, 8, 2);
				Array.Copy(BitConverter.GetBytes((ushort)item.Minute), 0, Data, 10, 2);
				Array.Copy(BitConverter.GetBytes((ushort)item.Second), 0, Data, 12, 2);
				// Bytes 14 to 19 are never written and stay zero.
				Array.Copy(BitConverter.GetBytes(EnumConverter.ToDateGroupingCode(item.DateTimeGroupingType)), 0, Data, 20, 4);
			}
		}
	}
}
