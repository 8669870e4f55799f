/*
 * Encodes one custom filter condition as a type-174 record with a 10-byte header: byte 0 tags the
 * criteria kind, byte 1 holds the operator code, and a string criteria appends its text. Nothing
 * is written when flag 18120 is set.
 */
using System;
using Aspose.Cells;
using BinaryRecordEnumConversion;
using BinaryPartRecords;
using RecordFieldCoding;

namespace Filters
{
	internal class CustomFilterRecord : RecordBase
	{
		
		internal CustomFilterRecord()
		{
			Runtime3.Bootstrap.Initialize();
			RecordType = 174;
		}
		
		internal void WriteCustomFilter(CustomFilter filter)
		{
			if (Resources2.FeatureFlags.IsSet(18120))
			{
				return;
			}
			int size = 10;
			int offset = 0;
			byte operatorCode = EnumConverter.ToFilterOperatorCode(filter.FilterOperatorType);
			object criteria = filter.Criteria;
			// A null criteria leaves all 10 bytes zero, including the operator byte, because this
			// returns before the operator code is stored.
			if (criteria == null)
			{
				Data = new byte[size];
				return;
			}
			switch (Type.GetTypeCode(criteria.GetType()))
			{
				// Int32 criteria are widened to double, so both numeric kinds share tag 4 and an
				// 8-byte value at bytes 2 to 9.
				case TypeCode.Int32:
				case TypeCode.Double:
					Data = new byte[size];
					Data[0] = 4;
					Array.Copy(BitConverter.GetBytes(Convert.ToDouble(criteria)), 0, Data, 2, 8);
					break;
				case TypeCode.Boolean:
					Data = new byte[size];
					Data[0] = 8;
					if ((bool)criteria)
					{
						Data[2] = 1;
					}
					break;
				case TypeCode.String:
					string text = (string)criteria;
					// A string adds 4 bytes plus two per character, so "abc" gives 10 + 6 + 4 = 20
					// bytes, with the text written from offset 10.
					size += text.Length * 2 + 4;
					Data = new byte[size];
					Data[0] = 6;
					offset = 10;
					RecordFieldCodec.WriteString(Data, ref offset, text);
					break;
				default:
					Data = new byte[size];
					break;
			}
			Data[1] = operatorCode;
		}
	}
}
