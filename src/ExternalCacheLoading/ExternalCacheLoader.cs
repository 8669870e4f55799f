using System;
using System.Collections;
using Pivot.Cache;
using PivotCacheFields;

namespace ExternalCacheLoading
{
	/// <summary>
	/// Loads a pivot cache part that a pivot table refers to.
	/// </summary>
	internal class ExternalCacheLoader
	{
		private PivotTableData cache;

		/// <summary>
		/// The part's bytes are handed to TD2NIffpX; of the loader's context only the cache that
		/// the records fill is kept.
		/// </summary>
		internal ExternalCacheLoader(BinaryWorkbookLoading.WorkbookLoader loader, SheetImportRegistry.WorksheetRegistry registry, PivotTableData cache, string path, PackageArchives.PackageArchive archive)
		{
			this.cache = cache;
		}

		/// <summary>
		/// Reads the records of the binary cache records part into the cache's record list, one
		/// record at a time in their order, up to the end record of the part (194). A compact
		/// record (33) holds, for each cache field, an item index for a field with shared items,
		/// else the value itself: a number for a numeric field, a date for a field of dates only,
		/// a string otherwise. A record of item records (34) is followed by one item record a
		/// field: an index (26), nothing (20), a number (21), a boolean (22), an error (23), a
		/// string (24) or a date (25). Values beyond the sizes of the cache's list are left out;
		/// other records are skipped.
		/// </summary>
		internal void TD2NIffpX(BinaryStreams.VarIntReader reader)
		{
			if (reader == null || cache.RecordCache == null)
				return;
			cache.RecordCache.Reset();
			ArrayList records = cache.RecordCache.Records;
			int record = -1;
			int field = 0;
			while (true)
			{
				int type = reader.ReadPackedInt();
				byte[] buffer = reader.ReadBytes(reader.ReadVarInt());
				switch (type)
				{
					case 194:
						return;
					case 33:
						record++;
						ReadCompactRecord(buffer, record < records.Count ? (object[])records[record] : null);
						break;
					case 34:
						record++;
						field = 0;
						break;
					case 20:
					case 21:
					case 22:
					case 23:
					case 24:
					case 25:
					case 26:
						if (record >= 0 && record < records.Count)
						{
							object[] values = (object[])records[record];
							if (field < values.Length)
								values[field] = ReadItem(type, buffer, 0);
						}
						field++;
						break;
				}
			}
		}

		private void ReadCompactRecord(byte[] buffer, object[] values)
		{
			if (values == null)
				return;
			int offset = 0;
			for (int i = 0; i < values.Length && offset < buffer.Length; i++)
			{
				PivotCacheField field = cache.Fields != null && i < cache.Fields.Count ? cache.Fields[i] as PivotCacheField : null;
				if (cache.RecordCache.IndexedFields[i])
				{
					values[i] = BitConverter.ToInt32(buffer, offset);
					offset += 4;
				}
				else if (field != null && field.IsNumericField())
				{
					values[i] = BitConverter.ToDouble(buffer, offset);
					offset += 8;
				}
				else if (field != null && field.ContainsDates() && !field.ContainsStrings())
				{
					values[i] = ReadDate(buffer, offset);
					offset += 8;
				}
				else
					values[i] = RecordFieldCoding.RecordFieldCodec.eekRPfKlg(buffer, ref offset);
			}
		}

		private static object ReadItem(int type, byte[] buffer, int offset)
		{
			switch (type)
			{
				case 21:
					return BitConverter.ToDouble(buffer, offset);
				case 22:
					return buffer[offset] != 0;
				case 23:
					return ErrorValues.AlignmentConverter.GetErrorText(buffer[offset]);
				case 24:
					return RecordFieldCoding.RecordFieldCodec.eekRPfKlg(buffer, ref offset);
				case 25:
					return ReadDate(buffer, offset);
				case 26:
					return BitConverter.ToInt32(buffer, offset);
			}
			return null;
		}

		/// <summary>
		/// A date item: year and month as two-byte numbers, then day, hour, minute and second a
		/// byte each; a day of 0 stands for the first of the month.
		/// </summary>
		private static DateTime ReadDate(byte[] buffer, int offset)
		{
			int year = BitConverter.ToUInt16(buffer, offset);
			int month = BitConverter.ToUInt16(buffer, offset + 2);
			int day = buffer[offset + 4] == 0 ? 1 : buffer[offset + 4];
			return new DateTime(year, month, day, buffer[offset + 5], buffer[offset + 6], buffer[offset + 7]);
		}
	}
}
