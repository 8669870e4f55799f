using System;
using System.Collections;
using System.IO;
using Aspose.Cells;

namespace BiffSheetWriting
{
	/// <summary>
	/// What the binary writer keeps for one sheet while it is saved: its cell blocks, their
	/// offsets and its used range.
	/// </summary>
	internal class BiffWriteContext
	{
		/// <summary>
		/// The used range: first row, last row plus one, first column, last column plus one.
		/// </summary>
		internal int WqAouagAc;
		internal int ccb;
		internal int wV9huhZE1;
		internal int p0e28cmQG;

		/// <summary>
		/// The offsets of the blocks' index records, from the start of the cell data.
		/// </summary>
		internal BlockOffsets T7F0qQHrZ = new BlockOffsets();

		/// <summary>
		/// The sheet's cell data (row records, cell records and a block index record after each
		/// block of rows), prepared before the sheet is written.
		/// </summary>
		internal byte[] CellData;

		/// <summary>
		/// Prepares the cell data of a sheet: blocks of up to 32 rows, each the ROW records of
		/// its rows, then their cell records, then a DBCELL record; the texts of string cells go
		/// in the workbook's shared strings, so this runs before the workbook's records are
		/// written.
		/// </summary>
		internal BiffWriteContext(Worksheet worksheet)
		{
			MemoryStream stream = new MemoryStream();
			BiffStreams.LittleEndianWriter writer = new BiffStreams.LittleEndianWriter(stream);
			RowCollection rows = worksheet.Cells.Rows;
			bool date1904 = worksheet.Workbook.Settings.Date1904;
			int firstRow = -1, lastRow = -1, firstColumn = -1, lastColumn = -1;
			int next = 0;
			while (next < rows.Count)
			{
				ArrayList block = new ArrayList();
				for (; next < rows.Count && block.Count < 32; next++)
				{
					Row row = rows.GetRowByIndex(next);
					if (row.Index <= 65535 && (row.GetCellCount() > 0 || row.method_1()))
					{
						block.Add(row);
					}
				}
				if (block.Count == 0)
				{
					continue;
				}
				// DBCELL: the first ROW record, the start of the second one, then where the cells
				// of each row begin.
				ArrayList offsets = new ArrayList();
				offsets.Add((uint)writer.GetPosition());
				offsets.Add((uint)(writer.GetPosition() + 20));
				foreach (Row row in block)
				{
					int first = -1, last = -1;
					for (int i = 0; i < row.GetCellCount(); i++)
					{
						int column = row.GetCellByIndex(i).Column;
						if (column <= 255)
						{
							first = (first == -1 || column < first) ? column : first;
							last = Math.Max(last, column);
						}
					}
					RowRecords.RowRecord rowRecord = new RowRecords.RowRecord();
					rowRecord.WriteRow(row, Math.Max(first, 0), last + 1);
					rowRecord.Write(writer);
					firstRow = firstRow == -1 ? row.Index : firstRow;
					lastRow = row.Index;
				}
				foreach (Row row in block)
				{
					offsets.Add((uint)writer.GetPosition());
					for (int i = 0; i < row.GetCellCount(); i++)
					{
						Cell cell = row.GetCellByIndex(i);
						if (cell.Column <= 255 && WriteCell(writer, worksheet.Workbook.Worksheets, cell, date1904))
						{
							firstColumn = (firstColumn == -1 || cell.Column < firstColumn) ? cell.Column : firstColumn;
							lastColumn = Math.Max(lastColumn, cell.Column);
						}
					}
				}
				this.T7F0qQHrZ.Add((int)writer.GetPosition());
				SpreadsheetBinaryWriter.SheetIndexRecord dbCell = new SpreadsheetBinaryWriter.SheetIndexRecord();
				dbCell.SetOffsets(offsets);
				dbCell.WriteTo(writer);
			}
			if (firstRow != -1)
			{
				this.WqAouagAc = firstRow;
				this.ccb = lastRow + 1;
			}
			if (firstColumn != -1)
			{
				this.wV9huhZE1 = firstColumn;
				this.p0e28cmQG = lastColumn + 1;
			}
			this.CellData = stream.ToArray();
		}

		/// <summary>
		/// Writes the record of one cell (a formula with its shared or array formula and its
		/// string result, or a number, string, boolean, error or formatted blank); false for a
		/// cell with neither value nor style of its own, which is left out.
		/// </summary>
		private static bool WriteCell(BiffStreams.LittleEndianWriter writer, WorksheetCollection worksheets, Cell cell, bool date1904)
		{
			ushort style = (ushort)cell.GetStyleIndexOrDefault();
			object value = cell.GetCalculationValue();
			byte[] tokens = cell.IsFormula ? cell.GetFormulaData() : null;
			if (tokens != null)
			{
				object result = value is ErrorValues2.ErrorValue ? ErrorValues.AlignmentConverter.YaH9VX74N((ErrorValues2.ErrorValue)value) : value;
				CellValueRecords.CellValueRecord formula = new CellValueRecords.CellValueRecord(tokens);
				formula.WriteValue((ushort)cell.Row, (byte)cell.Column, style, result, cell.IsInSharedFormula(), 0, date1904);
				formula.Write(writer);
				ArrayFormulas.ArrayFormula header = cell.GetArrayFormula();
				BiffRecordBase.BiffRecord headerRecord = null;
				if (header != null && header.IsArray())
				{
					MergedAreaRecords.MergedAreaRecord array = new MergedAreaRecords.MergedAreaRecord();
					array.WriteMergedArea(header);
					headerRecord = array;
				}
				else if (header != null)
				{
					CellRangeRecords.CellRangeRecord shared = new CellRangeRecords.CellRangeRecord();
					shared.WriteRange(header);
					headerRecord = shared;
				}
				if (headerRecord != null && headerRecord.Data != null)
				{
					headerRecord.Write(writer);
				}
				// A text result (kind 0 with the 0xFFFF mark) is followed by its STRING record.
				if (formula.Data[6] == 0 && formula.Data[12] == 0xFF && formula.Data[13] == 0xFF)
				{
					new CachedStringRecords.StringRecord(result as string ?? "").WriteTo(writer);
				}
				return true;
			}
			int type;
			byte[] body;
			if (value == null)
			{
				if (cell.GetStyleIndex() == -1)
				{
					return false;
				}
				type = 0x201;
				body = new byte[0];
			}
			else if (value is string)
			{
				type = 0xFD;
				body = BitConverter.GetBytes(worksheets.SharedStrings.Add(MakeString(worksheets, cell, (string)value)));
			}
			else if (value is bool)
			{
				type = 0x205;
				body = new byte[] { (byte)((bool)value ? 1 : 0), 0 };
			}
			else if (value is ErrorValues2.ErrorValue)
			{
				type = 0x205;
				body = new byte[] { (byte)NumericTextParsing.NumericText.GetErrorCode((ErrorValues2.ErrorValue)value), 1 };
			}
			else
			{
				double number = value is DateTime ? CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904) : Convert.ToDouble(value);
				byte[] rk = RkNumberEncoding.RkNumberEncoder.EncodeRkNumber(number);
				// RK only where it gives the number back exactly; else the 8-byte NUMBER.
				if (rk != null && DecodeRk(BitConverter.ToInt32(rk, 0)) == number)
				{
					type = 0x27E;
					body = rk;
				}
				else
				{
					type = 0x203;
					body = BitConverter.GetBytes(number);
				}
			}
			writer.WriteInt16FromInt(type);
			writer.WriteInt16FromInt(6 + body.Length);
			writer.WriteUInt16((ushort)cell.Row);
			writer.WriteUInt16((ushort)cell.Column);
			writer.WriteUInt16(style);
			writer.WriteAllBytes(body);
			return true;
		}

		/// <summary>
		/// The shared string of a cell's text, with its runs (first character and font index in
		/// the file's font list, which has no font 4) when the text is rich.
		/// </summary>
		private static RichTextStrings.RichString MakeString(WorksheetCollection worksheets, Cell cell, string text)
		{
			if (!cell.IsRichText())
			{
				return new RichTextStrings.RichString(text, -1);
			}
			ArrayList runs = new ArrayList(cell.GetRuns());
			RichTextStrings.RichString.RunListNormalizer.cnsZcMBPg(runs, text.Length, cell.GetSharedStyle().Font, false);
			byte[] data = new byte[runs.Count * 4];
			for (int i = 0; i < runs.Count; i++)
			{
				FontSetting run = (FontSetting)runs[i];
				int font = worksheets.y6e7Z7su6(run.Font);
				Array.Copy(BitConverter.GetBytes((ushort)run.StartIndex), 0, data, 4 * i, 2);
				Array.Copy(BitConverter.GetBytes((ushort)(font >= 4 ? font + 1 : font)), 0, data, 4 * i + 2, 2);
			}
			return new Spreadsheet.RichText.CellRichText(text, data, -1);
		}

		/// <summary>
		/// The number an RK value stands for.
		/// </summary>
		private static double DecodeRk(int rk)
		{
			double number = (rk & 2) != 0 ? (double)(rk >> 2) : BitConverter.Int64BitsToDouble(((long)(rk & 0xfffffffc)) << 32);
			return (rk & 1) != 0 ? number / 100.0 : number;
		}

		/// <summary>
		/// Writes the prepared cell data.
		/// </summary>
		internal void mICNcajAJ(BiffStreams.LittleEndianWriter writer)
		{
			if (this.CellData != null)
			{
				writer.WriteAllBytes(this.CellData);
			}
		}

		/// <summary>
		/// A list of block offsets.
		/// </summary>
		internal class BlockOffsets
		{
			private ArrayList offsets = new ArrayList();

			internal int Add(int offset)
			{
				return this.offsets.Add(offset);
			}

			/// <summary>
			/// The number of blocks.
			/// </summary>
			internal int KoTKlWS43()
			{
				return this.offsets.Count;
			}

			/// <summary>
			/// The offset of a block.
			/// </summary>
			internal int cce(int index)
			{
				return (int)this.offsets[index];
			}
		}
	}
}
