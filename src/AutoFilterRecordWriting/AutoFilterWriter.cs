using System.IO;
using Aspose.Cells;
using BinaryPartRecords;

namespace AutoFilterRecordWriting
{
	/// <summary>
	/// Writes the records of an autofilter, of a table or of a sheet.
	/// </summary>
	internal static class AutoFilterWriter
	{
		/// <summary>
		/// Writes the autofilter through its record classes, as the binary table reader reads it
		/// back: its range (161), each filter column (163 ... 164) with its values (165 ... 166),
		/// custom filters (172 ... 173), top 10 (170), dynamic (171) or icon (169) filter, then
		/// the end (162). A date group (175) is written only behind a hidden flag.
		/// </summary>
		internal static void XMjKJ1ysn(AutoFilter autoFilter, MemoryStream stream)
		{
			new App.Records.CellArea.CellAreaRecord(autoFilter.method_7()).O2WNIQFKr(stream);
			FilterColumnCollection columns = autoFilter.FilterColumnCollection;
			for (int i = 0; i < columns.Count; i++)
			{
				WriteColumn(stream, columns.GetByIndex(i));
			}
			new RecordBase(162).O2WNIQFKr(stream);
		}

		private static void WriteColumn(MemoryStream stream, FilterColumn column)
		{
			new App.Records.FilterColumn.FilterColumnRecord(column).O2WNIQFKr(stream);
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
				Biff.Records.Top10Filter.Top10FilterRecord top10 = new Biff.Records.Top10Filter.Top10FilterRecord();
				top10.FillFilterData((Top10Filter)filter);
				top10.O2WNIQFKr(stream);
			}
			else if (filter is DynamicFilter)
			{
				App.Filters.DynamicFilterRecord dynamic = new App.Filters.DynamicFilterRecord();
				dynamic.Serialize((DynamicFilter)filter);
				dynamic.O2WNIQFKr(stream);
			}
			else if (filter is IconFilter)
			{
				App.IconFilters.IconFilterRecord icon = new App.IconFilters.IconFilterRecord();
				icon.Serialize((IconFilter)filter);
				icon.O2WNIQFKr(stream);
			}
			new RecordBase(164).O2WNIQFKr(stream);
		}

		private static void WriteValues(MemoryStream stream, MultipleFilterCollection values)
		{
			new App.Records.MultipleFilter.MultipleFilterRecord(values).O2WNIQFKr(stream);
			foreach (object item in values)
			{
				DateTimeGroupItem group = item as DateTimeGroupItem;
				if (group != null)
				{
					DateGroups.DateGroupItemRecord record = new DateGroups.DateGroupItemRecord();
					record.WriteDateGroupItem(group);
					record.O2WNIQFKr(stream);
				}
				else
				{
					new App.Strings.StringRecord(item.ToString()).O2WNIQFKr(stream);
				}
			}
			new RecordBase(166).O2WNIQFKr(stream);
		}

		private static void WriteCustomFilters(MemoryStream stream, CustomFilterCollection filters)
		{
			new RecordBase(172, filters.And ? 1 : 0).O2WNIQFKr(stream);
			for (int i = 0; i < filters.Count; i++)
			{
				Filters.CustomFilterRecord record = new Filters.CustomFilterRecord();
				record.WriteCustomFilter(filters[i]);
				record.O2WNIQFKr(stream);
			}
			new RecordBase(173).O2WNIQFKr(stream);
		}
	}
}
