using System;
using System.IO;
using Aspose.Cells;
using AVZTB55ExSpFa9JBJLb;
using Kvt7D05LfOiETBonIxH;

namespace qRL4KVRgYlJMQRQxm1A
{
	/// <summary>
	/// Writes the records of a table's autofilter.
	/// </summary>
	internal static class AutoFilterWriter
	{
		/// <summary>
		/// Writes the autofilter as the binary table reader reads it back: its range (161), each
		/// filter column (163 ... 164) with its values (165 ... 166), custom filters (172 ...
		/// 173), top 10 (170), dynamic (171) or icon (169) filter, then the end (162).
		/// </summary>
		internal static void XMjKJ1ysn(AutoFilter autoFilter, MemoryStream stream)
		{
			CellArea area = autoFilter.method_7();
			byte[] range = new byte[16];
			Array.Copy(BitConverter.GetBytes(area.StartRow), 0, range, 0, 4);
			Array.Copy(BitConverter.GetBytes(area.EndRow), 0, range, 4, 4);
			Array.Copy(BitConverter.GetBytes(area.StartColumn), 0, range, 8, 4);
			Array.Copy(BitConverter.GetBytes(area.EndColumn), 0, range, 12, 4);
			Write(stream, 161, range);
			FilterColumnCollection columns = autoFilter.method_5();
			for (int i = 0; i < columns.Count; i++)
			{
				WriteColumn(stream, columns.GetByIndex(i));
			}
			Write(stream, 162, null);
		}

		private static void WriteColumn(MemoryStream stream, FilterColumn column)
		{
			byte[] header = new byte[6];
			Array.Copy(BitConverter.GetBytes(column.FieldIndex), 0, header, 0, 4);
			if (column.method_0())
			{
				header[4] |= 1;
			}
			if (!column.method_2())
			{
				header[4] |= 2;
			}
			Write(stream, 163, header);
			object filter = column.Filter;
			if (filter is MultipleFilterCollection)
			{
				WriteValues(stream, (MultipleFilterCollection)filter);
			}
			else if (filter is CustomFilterCollection)
			{
				WriteCustomFilters(stream, (CustomFilterCollection)filter);
			}
			else if (filter is Top10Filter)
			{
				Top10Filter top10 = (Top10Filter)filter;
				byte[] data = new byte[17];
				data[0] = (byte)((top10.IsTop ? 1 : 0) | (top10.IsPercent ? 2 : 0) | 4);
				Array.Copy(BitConverter.GetBytes((double)top10.Items), 0, data, 1, 8);
				double criteria = top10.Criteria is double ? (double)top10.Criteria : 0.0;
				Array.Copy(BitConverter.GetBytes(criteria), 0, data, 9, 8);
				Write(stream, 170, data);
			}
			else if (filter is DynamicFilter)
			{
				DynamicFilter dynamic = (DynamicFilter)filter;
				byte[] data = new byte[21];
				Array.Copy(BitConverter.GetBytes(EnumConverter.ToDynamicFilterCode(dynamic.DynamicFilterType)), 0, data, 0, 4);
				data[4] = (byte)(dynamic.MaxValue != null ? 1 : 0);
				Array.Copy(BitConverter.GetBytes(ToDouble(dynamic.Value)), 0, data, 5, 8);
				Array.Copy(BitConverter.GetBytes(ToDouble(dynamic.MaxValue)), 0, data, 13, 8);
				Write(stream, 171, data);
			}
			else if (filter is IconFilter)
			{
				IconFilter icon = (IconFilter)filter;
				byte[] data = new byte[8];
				Array.Copy(BitConverter.GetBytes(EnumConverter.ToIconSetCode(icon.IconSetType)), 0, data, 0, 4);
				Array.Copy(BitConverter.GetBytes(icon.IconId), 0, data, 4, 4);
				Write(stream, 169, data);
			}
			Write(stream, 164, null);
		}

		private static void WriteValues(MemoryStream stream, MultipleFilterCollection values)
		{
			byte[] header = new byte[8];
			header[0] = (byte)(values.MatchBlank ? 1 : 0);
			Array.Copy(BitConverter.GetBytes(CalendarCode(values.sCRmfENIp)), 0, header, 4, 4);
			Write(stream, 165, header);
			foreach (object item in values)
			{
				DateTimeGroupItem group = item as DateTimeGroupItem;
				if (group != null)
				{
					byte[] data = new byte[24];
					Array.Copy(BitConverter.GetBytes((short)group.Year), 0, data, 0, 2);
					Array.Copy(BitConverter.GetBytes((short)group.Month), 0, data, 2, 2);
					Array.Copy(BitConverter.GetBytes((short)group.Day), 0, data, 4, 2);
					Array.Copy(BitConverter.GetBytes((short)group.Hour), 0, data, 6, 2);
					Array.Copy(BitConverter.GetBytes((short)group.Minute), 0, data, 8, 2);
					Array.Copy(BitConverter.GetBytes((short)group.Second), 0, data, 10, 2);
					Array.Copy(BitConverter.GetBytes(EnumConverter.ToDateGroupingCode(group.DateTimeGroupingType)), 0, data, 20, 4);
					Write(stream, 175, data);
				}
				else
				{
					string text = item.ToString();
					byte[] data = new byte[4 + text.Length * 2];
					int offset = 0;
					Fqmw8a5l2GcDkN5QdcT.RecordWriter2.dvoIq65sW(data, ref offset, text);
					Write(stream, 167, data);
				}
			}
			Write(stream, 166, null);
		}

		private static void WriteCustomFilters(MemoryStream stream, CustomFilterCollection filters)
		{
			Write(stream, 172, BitConverter.GetBytes(filters.And ? 1 : 0));
			for (int i = 0; i < filters.Count; i++)
			{
				CustomFilter filter = filters[i];
				byte[] data;
				if (filter.Criteria is string)
				{
					string text = (string)filter.Criteria;
					data = new byte[14 + text.Length * 2];
					data[0] = 6;
					int offset = 10;
					Fqmw8a5l2GcDkN5QdcT.RecordWriter2.dvoIq65sW(data, ref offset, text);
				}
				else
				{
					data = new byte[10];
					data[0] = 4;
					Array.Copy(BitConverter.GetBytes(ToDouble(filter.Criteria)), 0, data, 2, 8);
				}
				data[1] = EnumConverter.ToFilterOperatorCode(filter.FilterOperatorType);
				Write(stream, 174, data);
			}
			Write(stream, 173, null);
		}

		/// <summary>
		/// The number of the calendar that the binary reader turns back into its name; 0 for none.
		/// </summary>
		private static int CalendarCode(string calendar)
		{
			if (calendar == null)
			{
				return 0;
			}
			for (int code = 1; code < 32; code++)
			{
				string name = EnumConverter.Sk0CBA9Q3(code);
				if (name == null)
				{
					break;
				}
				if (name == calendar)
				{
					return code;
				}
			}
			return 0;
		}

		private static double ToDouble(object value)
		{
			if (value == null)
			{
				return 0.0;
			}
			try
			{
				return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
			}
			catch (FormatException)
			{
				return 0.0;
			}
			catch (InvalidCastException)
			{
				return 0.0;
			}
		}

		private static void Write(MemoryStream stream, int type, byte[] data)
		{
			RecordBase record = new RecordBase(type);
			record.Data = data;
			record.WriteTo(stream);
		}
	}
}
