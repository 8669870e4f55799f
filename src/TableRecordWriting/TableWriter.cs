using System.IO;
using Aspose.Cells.Tables;
using Packaging;
using BinaryPartWriting;
using TableHeaderWriting;
using TableColumnWriting;
using Biff.Records.TableColumnData;
using TableStyleInfoWriting;
using Biff.Records.TableColumnName;
using AutoFilterRecordWriting;
using BinaryPartRecords;
namespace TableRecordWriting
{
	///<summary>
	///Class that streams out a listobject's records.
	///It's the class that calls all the classes that make up the current listobject.
	///</summary>
	internal class TableWriter
	{
		private ListObject listObject;
		private MemoryStream stream;
		private ChunkSerializer serializer;
	

		internal  TableWriter(ChunkSerializer serializer, ListObject listObject)
		{
			this.serializer = serializer;
			this.listObject = listObject;
			stream = new MemoryStream();
		}
		/// <summary>
		/// This function writes blocks to the stream.
		/// </summary>
		internal void  Save(string path, PackageArchive archive)
		{
			WriteTable();
			ChunkSerializer.Z1pUpi1uS(path, stream, archive);
			stream.Close();
			stream = null;
		}
		
		/// <summary>
		/// This function is in charge of streaming out the blocks.
		/// </summary>
		internal void  WriteTable()
		{
			TableHeaderWriter lr = new TableHeaderWriter(listObject);
			lr.O2WNIQFKr(stream);

			// The auto filter is written only when it exists and its count is above zero.
			if (listObject.AutoFilter != null)
			{
				if (listObject.AutoFilter.GetCount() > 0)
					AutoFilterWriter.XMjKJ1ysn(listObject.AutoFilter, stream);
			}

			// Columns come before the style info, and both come before end record 344.
			WriteColumns();
			WriteStyleInfo();

			RecordBase endListObject = new RecordBase(344);
			endListObject.O2WNIQFKr(stream);
		}

		private void WriteColumns()
		{
			int count = listObject.ListColumns.Count;

			// The column list is written with its count even when there are no columns, giving a
			// bare 345/346 pair.
			RecordBase record = new RecordBase(345, count);
			record.O2WNIQFKr(stream);

			for (int i = 0; i < count; i++)
			{
				ListColumn listColumn = listObject.ListColumns[i];

				WriteColumn(listColumn);
			}

			RecordBase endListColumns = new RecordBase(346);

			endListColumns.O2WNIQFKr(stream);
		}

		private void WriteColumn(ListColumn lstcolumn)
		{
			TableColumnWriter lstcol = new TableColumnWriter(lstcolumn);
			lstcol.O2WNIQFKr(stream);

			// The data and name records are optional per column; either can be missing, but end
			// record 348 always closes the column.
			if (lstcolumn.KEHb4f35h != null)
			{
				TableColumnDataRecord t = new TableColumnDataRecord(lstcolumn);
				t.O2WNIQFKr(stream);
			}

			if (lstcolumn.B4rsHC2m0 != null)
			{
				TableColumnNameRecord c2 = new TableColumnNameRecord(lstcolumn);
				c2.O2WNIQFKr(stream);
			}

			RecordBase endListColumn = new RecordBase(348);
			endListColumn.O2WNIQFKr(stream);
		}

		private void WriteStyleInfo()
		{
			TableStyleInfoWriter info = new TableStyleInfoWriter(listObject);
			info.O2WNIQFKr(stream);
		}
	}
}
