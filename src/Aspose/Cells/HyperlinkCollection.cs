using System;
using System.Collections;

namespace Aspose.Cells
{
	/// <summary>
	/// Represents a collection of all the Hyperlink objects in a worksheet.
	/// </summary>
	[System.Runtime.InteropServices.ComVisibleAttribute(true)]
	public class HyperlinkCollection : CollectionBase
	{
		/// <summary>
		/// The owner is held as Object; GetWorksheet yields null when it is not a Worksheet, and
		/// removal then only drops list entries without touching cell styles.
		/// </summary>
		private Object sheet;

		internal HyperlinkCollection(Object sheetObject)
		{
			sheet = sheetObject;
		}

		internal Worksheet GetWorksheet()
		{
			if (sheet is Worksheet)
				return (Worksheet)sheet;
			return null;
		}

		/// <summary>
		/// Adds a hyperlink to the worksheet.
		/// </summary>
		/// <param name="firstRow">The row index of top-left cell of the hyperlink.</param>
		/// <param name="firstColumn">The column index of the top-left cell of the hyperlink.</param>
		/// <param name="totalRows">The total rows of the cells which this hyperlink will apply.</param>
		/// <param name="totalColumns">The total columns of the cells which this hyperlink will apply.</param>
		/// <param name="address">The address of the hyperlink.</param>
		/// <returns>Returns the value of the newly added hyperlink's index.</returns>
		public int Add(int firstRow, int firstColumn, int totalRows, int totalColumns, String address)
		{

			NumericTextParsing.NumericText.azm(firstRow, firstColumn, firstRow + totalRows - 1, firstColumn + totalColumns - 1);

			// The lowered copy is used only for the scheme tests; the address is stored with its
			// original casing.
			String address2 = address.ToLower();
			CellArea area;
			area.StartRow = firstRow;
			area.StartColumn = firstColumn;
			// End indices are inclusive: firstRow 2 with totalRows 3 gives EndRow 4.
			area.EndRow = firstRow + totalRows - 1;
			area.EndColumn = firstColumn + totalColumns - 1;
			Hyperlink link = new Hyperlink(this, area);

			link.b1dN3ndks(address);

			bool isWebLink = address2.StartsWith("http://") || address2.StartsWith("https://");
			if (!isWebLink && !(address2.StartsWith("mailto:") || address2.StartsWith("file://")))
			{
				link.method_1(true);
				if ((address.Length > 2) && (address[1] == ':'))
					link.method_0(true);
			}
			link.Address = address;

			InnerList.Add(link);

			// The link was appended last, so its index is Count - 1; later removals can shift it.
			return Count - 1;
		}

		private int AddExternalLink(int firstRow, int firstColumn, int totalRows, int totalColumns, String address)
		{
			NumericTextParsing.NumericText.azm(firstRow, firstColumn, firstRow + totalRows - 1, firstColumn + totalColumns - 1);

			CellArea area;
			area.StartRow = firstRow;
			area.StartColumn = firstColumn;
			area.EndRow = firstRow + totalRows - 1;
			area.EndColumn = firstColumn + totalColumns - 1;
			Hyperlink link = new Hyperlink(this, area);

			link.Address = address;
			link.dhkZb6Nbe(address);
			link.method_1(true);
			if ((address.Length > 2) && (address[1] == ':'))
				link.method_0(true);

			InnerList.Add(link);

			return InnerList.Count - 1;
		}

		internal int AddAreaLink(int firstRow, int firstColumn, int totalRows, int totalColumns, String address)
		{
			String lowerAddress;

			NumericTextParsing.NumericText.azm(firstRow, firstColumn, firstRow + totalRows - 1, firstColumn + totalColumns - 1);

			lowerAddress = address.ToLower();

			// Addresses without one of these prefixes go through AddExternalLink, which also sets
			// method_1 and, for a second-character ':', method_0.
			if (!(lowerAddress.StartsWith("http://") || lowerAddress.StartsWith("https://") || lowerAddress.StartsWith("mailto") || lowerAddress.StartsWith("file://")))
				return AddExternalLink(firstRow, firstColumn, totalRows, totalColumns, address);

			CellArea area;
			area.StartRow = firstRow;
			area.StartColumn = firstColumn;
			area.EndRow = firstRow + totalRows - 1;
			area.EndColumn = firstColumn + totalColumns - 1;
			Hyperlink link = new Hyperlink(this, area);
			link.Address = address;
			link.dhkZb6Nbe(address);

			InnerList.Add(link);

			return InnerList.Count - 1;
		}

		internal int AddHyperlink(int firstRow, int firstColumn, int totalRows, int totalColumns, String address)
		{
			return AddAreaLink(firstRow, firstColumn, totalRows, totalColumns, address);
		}

		/// <summary>
		/// Adds a hyperlink to the worksheet.
		/// </summary>
		/// <param name="cellName">The name of the top-left cell, e.g. "A1", "AA9"</param>
		/// <param name="totalRows">The total rows of the cells which this hyperlink will apply.</param>
		/// <param name="totalColumns">The total columns of the cells which this hyperlink will apply.</param>
		/// <param name="address">The address of the hyperlink.</param>
		/// <returns>Returns the index of the newly added hyperlinked.</returns>
		public int Add(String cellName, int totalRows, int totalColumns, String address)
		{
			int i, i2;
			CellsHelper.CellNameToIndex(cellName, out i, out i2);
			return Add(i, i2, totalRows, totalColumns, address);
		}

		/// <summary>
		/// Adds the specified hyperlink to the worksheet.
		/// </summary>
		/// <param name="startCellName">The name of the top-left cell of the hyperlinked area.</param>
		/// <param name="endCellName">The name of the bottom-right cell of the hyperlinked area.</param>
		/// <param name="address">The address of the hyperlink, can be url or email address.</param>
		/// <param name="textToDisplay">The text to display for this hyperlink.
		/// If this value isn't set, the cell that this hyperlink attached will display the address.</param>
		/// <param name="screenTip">The screen tip to display for this hyperlink.
		/// <remarks>When you mover the mouse over the hyperlinked cell, the tip is displayed.</remarks>
		/// If this value isn't specified,the screen tip will display the address of this hyperlink.</param>
		/// <returns>Returns the index of the newly added hyperlink.</returns>
		public int Add(String startCellName, String endCellName, String address, String textToDisplay, String screenTip)
		{
			int i, i2;
			CellsHelper.CellNameToIndex(startCellName, out i, out i2);

			int i3, i4;
			CellsHelper.CellNameToIndex(endCellName, out i3, out i4);

			// Both cell names are inclusive: "A1" to "B3" gives 3 rows and 2 columns.
			int i5 = Add(i, i2, i3 - i + 1, i4 - i2 + 1, address);

			Hyperlink link = this[i5];
			// Null or empty text and tip leave those properties at their defaults.
			if (textToDisplay != null && textToDisplay != "")
				link.TextToDisplay = textToDisplay;
			if (screenTip != null && screenTip != "")
				link.ScreenTip = screenTip;

			return i5;
		}

		internal int AddItem(Hyperlink info)
		{
			InnerList.Add(info);
			return InnerList.Count - 1;
		}

		/// <summary>
		/// Gets the Hyperlink object at specified index.
		/// </summary>
		public Hyperlink this[int index]
		{
			get { return (Hyperlink)InnerList[index]; }
		}

		internal void RemoveInner(int index)
		{
			InnerList.RemoveAt(index);
		}

		/// <summary>
		/// Removes the hyperlink at the specified index.
		/// </summary>
		/// <param name="index">The index of the hyperlink to be removed.</param>
		public void RemoveAt(int index)
		{
			// The link is read before removal because its area is needed to reset the styles
			// afterwards.
			Hyperlink link = (Hyperlink)InnerList[index];
			InnerList.RemoveAt(index);
			Worksheet sheet;
			sheet = GetWorksheet();
			if (sheet == null) return;

			CellArea area = link.Area;
			RowCollection rows = sheet.Cells.Rows;
			for (int i = area.StartRow; i <= area.EndRow; i++)
			{
				// Only rows and cells that already exist in the area are touched; missing ones are
				// skipped.
				Row row = rows.akb(i, true, false);
				if (row != null)
				{
					for (int j = area.StartColumn; j <= area.EndColumn; j++)
					{
						Cell cell = row.GetCellOrNull(j);
						if (cell != null)
							cell.SetCellStyle(null);
					}
				}
			}
		}

		/// <summary>
		/// Removes all the hyperlinks in the worksheet.
		/// </summary>
		public void Clear()
		{
			Hyperlink link;
			Worksheet sheet;
			CellArea area;
			RowCollection rows;
			Row row;
			Cell cell;
			for (int index = 0; index < this.Count; index++)
			{
				link = (Hyperlink)InnerList[index];
				sheet = GetWorksheet();
				if (sheet == null) { return; }
				area = link.Area;
				rows = sheet.Cells.Rows;
				for (int i = area.StartRow; i <= area.EndRow; i++)
				{
					row = rows.akb(i, true, false);
					if (row != null)
					{
						for (int j = area.StartColumn; j <= area.EndColumn; j++)
						{
							cell = row.GetCellOrNull(j);
							if (cell != null)
								cell.SetCellStyle(null);
						}
					}
				}
			}
			// Styles are reset before the list is emptied, because the link areas are read from
			// the list.
			InnerList.Clear();
		}

		internal void CopyFrom(HyperlinkCollection coll)
		{
			for (int i = 0; i < coll.InnerList.Count; i++)
			{
				Hyperlink link = (Hyperlink)coll.InnerList[i];
				// Each link is copied into a new Hyperlink, so the two collections never share
				// Hyperlink instances.
				Hyperlink link1 = new Hyperlink();
				link1.CopyAll(link);
				InnerList.Add(link1);
			}
		}

		internal void DeleteRows(int row, int count)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				Hyperlink item = (Hyperlink)this[i]; ;
				CellArea area = item.Area;
				bool flag = false;
				// When the shifter sets flag the link is removed; otherwise it takes the shifted
				// area.
				area = RangeShifting.RangeShifter.cnsZcMBPg(area, row, count, ref flag);
				if (flag)
					RemoveAt(i--);
				else
					item.cfu(area);
			}
		}


		/// <summary>
		/// 列变动后调整HyperLink区域
		/// </summary>
		/// <param name="column">起始列</param>
		/// <param name="count">列数</param>
		internal void DeleteColumns(int column, int count)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				Hyperlink item = this[i];
				CellArea area = item.Area;
				bool flag = false;
				area = RangeShifting.RangeShifter.jKcuwmi8H(area, column, count, ref flag);
				if (flag)
					RemoveAt(i--);
				else
					item.cfu(area);
			}
		}

		internal void ShiftCells(CellArea area, int count, ShiftType shiftType)
		{
			switch (shiftType)
			{
				case ShiftType.Down:
					ShiftDown(area, count);
					break;
				case ShiftType.Right:
					ShiftRight(area, count);
					break;
			}
		}

		private void ShiftDown(CellArea a, int b)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				Hyperlink item = this[i];
				CellArea area = item.Area;
				// Only links whose columns lie wholly inside the shifted span move. A link
				// starting at or below a.StartRow moves entirely; one straddling it grows: a from
				// row 5, link rows 3-7, b 2 gives rows 3-9.
				if ((a.StartColumn <= area.StartColumn) && (a.EndColumn >= area.EndColumn))
				{
					if (a.StartRow <= area.StartRow)
					{
						area.StartRow += b;
						area.EndRow += b;
					}
					else if (a.StartRow <= area.EndRow)
						area.EndRow += b;
					item.cfu(area);
				}
			}
		}

		private void ShiftRight(CellArea a, int b)
		{
			for (int i = 0; i < InnerList.Count; i++)
			{
				Hyperlink item = this[i];
				CellArea area = item.Area;
				// Same rule as ShiftDown with rows and columns swapped.
				if ((a.StartRow <= area.StartRow) && (a.EndRow >= area.EndRow))
				{
					if (a.StartColumn <= area.StartColumn)
					{
						area.StartColumn += b;
						area.EndColumn += b;
					}
					else if (a.StartColumn <= area.EndColumn)
						area.EndColumn += b;
					item.cfu(area);
				}
			}
		}

		internal void CopyAreaLinks(HyperlinkCollection a, CellArea b, CellArea c)
		{
			for (int i = 0; i < a.Count; i++)
			{
				Hyperlink link = a[i];
				// A null result skips the link; otherwise the boxed CellArea is placed relative to
				// c.
				object area = RangeShifting.RangeShifter.TqnLV8mgd(link.Area, b);
				if (area != null)
				{
					CellArea overLap = (CellArea)area;
					// The offset inside b is kept: b at row 10, overlap at row 12, c at row 20
					// places the copy at row 22.
					int rowStart = overLap.StartRow - b.StartRow;
					int colStart = overLap.StartColumn - b.StartColumn;
					int rowToInsert = c.StartRow + rowStart;
					int colToInsert = c.StartColumn + colStart;
					int index = Add(rowToInsert,
						colToInsert,
						overLap.EndRow - overLap.StartRow + 1,
						overLap.EndColumn - overLap.StartColumn + 1,
						link.Address);
					// Null text and tip are not copied, so Add's defaults stay.
					if (link.TextToDisplay != null)
						this[index].TextToDisplay = link.TextToDisplay;
					if (link.ScreenTip != null)
						this[index].ScreenTip = link.ScreenTip;
				}

			}
		}

		internal void CopyColumnLinks(HyperlinkCollection coll, int sourceColumn, int destColumn, int columnCount)
		{
			// Each link is clipped to columns sourceColumn..endColumn: source 3, count 4 gives
			// 3-6; a link on 5-9 clips to 5-6 and, with destColumn 10, lands on 12-13. Rows are
			// kept.
			int endColumn = sourceColumn + columnCount - 1;
			// The count is taken once, so when coll is this collection the appended copies are not
			// visited again.
			int totalLinks = coll.Count;
			for (int i = 0; i < totalLinks; i++)
			{
				Hyperlink link = coll[i];
				CellArea area = link.Area;
				int start = (sourceColumn > area.StartColumn) ? sourceColumn : area.StartColumn;
				int end = (endColumn < area.EndColumn) ? endColumn : area.EndColumn;
				if (start <= end)
				{
					int offset = start - sourceColumn;
					CellArea area1;
					area1.StartRow = area.StartRow;
					area1.EndRow = area.EndRow;
					area1.StartColumn = destColumn + offset;
					area1.EndColumn = area1.StartColumn + end - start;
					Hyperlink link1 = new Hyperlink(this, area1);
					link1.CopyTarget(link);
					AddItem(link1);
				}

			}

		}

		internal void LoadFromBinary(byte[] data)
		{
			// Rows are 16-bit values at offsets 0 and 2; columns are single bytes at 4 and 6.
			// Reversed columns are swapped.
			uint firstRow = BitConverter.ToUInt16(data, 0);
			uint lastRow = BitConverter.ToUInt16(data, 2);
			uint firstColumn = data[4];
			uint lastColumn = data[6];
			if (lastColumn < firstColumn)
			{
				uint temp = lastColumn;
				lastColumn = firstColumn;
				firstColumn = temp;
			}
			String description = null;
			int startIndex = 28;
			byte[] flags = new byte[4];
			// The four flag bytes sit at 0x1c; variable data starts at 0x20.
			Array.Copy(data, 0x1c, flags, 0, 4);
			startIndex = 0x1c + 4;
			if ((flags[0] & 0x10) != 0)
			{
				int charCount = BitConverter.ToInt32(data, startIndex);
				startIndex += 4;
				// The char count includes the terminator: 5 gives 8 bytes (4 chars) read, then the
				// 2-byte terminator is skipped.
				int count = (charCount + charCount) - 2;
				description = System.Text.Encoding.Unicode.GetString(data, startIndex, count);
				startIndex += count + 2;
			}
			if ((flags[0] & 0x80) != 0)
			{
				int frameCount = BitConverter.ToInt32(data, startIndex);
				// Skipped: a 4-byte count plus 2 bytes per char.
				startIndex += 4 + frameCount + frameCount;
			}
			String text = "";
			if ((flags[0] & 1) != 0)
			{
				bool isUrl = (flags[1] & 1) != 0;
				bool parsed = false;
				if (!isUrl)
				{
					// Two bytes both equal to 3 select the file-moniker reader; otherwise 16 bytes
					// are skipped before the length.
					if ((data[startIndex] == 3) && (data[startIndex + 1] == 3))
					{
						text = ReadFileMoniker(data, ref startIndex);
						parsed = true;
					}
					else
					{
						startIndex += 16;
					}
				}
				if (!parsed)
				{
					int charCount = BitConverter.ToInt32(data, startIndex);
					startIndex += 4;
					// For a URL the count is in chars, otherwise in bytes: 10 gives 18 bytes for a
					// URL and 8 bytes otherwise. Text after the first NUL is dropped.
					int byteCount = charCount - 2;
					if (isUrl)
					{
						byteCount += charCount;
					}
					text = System.Text.Encoding.Unicode.GetString(data, startIndex, byteCount);
					int length = text.IndexOf('\0');
					if (length != -1)
					{
						text = text.Substring(0, length);
					}
					startIndex += byteCount + 2;
				}
				if ((flags[0] & 8) != 0)
				{
					int markCount = BitConverter.ToInt32(data, startIndex);
					// The mark is read only if its 4-byte count and 2 bytes per char fit in data;
					// it is appended after '#' without its terminator.
					if (((4 + (markCount * 2)) + startIndex) <= data.Length)
					{
						startIndex += 4;
						String mark = System.Text.Encoding.Unicode.GetString(data, startIndex, (markCount - 1) * 2);
						text = text + "#" + mark;
					}
				}
			}
			else if (startIndex < data.Length)
			{
				// Without the first flag bit, one string is read only if bytes remain; its count
				// includes the terminator.
				int charCount = BitConverter.ToInt32(data, startIndex);
				startIndex += 4;
				int byteCount = (charCount + charCount) - 2;
				text = System.Text.Encoding.Unicode.GetString(data, startIndex, byteCount);
			}
			int index = AddAreaLink((int)firstRow, (int)firstColumn, ((int)lastRow) - ((int)firstRow) + 1, ((int)lastColumn) - ((int)firstColumn) + 1, text);
			if ((description != null) && (description != ""))
			{
				// An empty description is not applied.
				this[index].dhkZb6Nbe(description);
			}
		}

		internal void lyDEcrVju(byte[] data)
		{
			LoadFromBinary(data);
		}

		private String ReadFileMoniker(byte[] data, ref int offset)
		{
			String path = null;
			// Layout: 16 skipped bytes, a 16-bit prefix count, then a 32-bit length of the ANSI
			// path including its terminator.
			offset = offset + 0x10;
			Int16 prefixCount = System.BitConverter.ToInt16(data, offset);
			offset = offset + 2;
			int length = System.BitConverter.ToInt32(data, offset);
			offset = offset + 4;
			path = System.Text.Encoding.Default.GetString(data, offset, length - 1);
			if (prefixCount > 0)
			{
				System.Text.StringBuilder builder = new System.Text.StringBuilder();
				for (int i = 0; i < prefixCount; i++)
				{
					builder.Append(" ");
				}
				// prefixCount spaces are prepended to the path.
				path = builder.ToString() + path;
			}
			// After the path, 24 bytes are skipped to reach a 32-bit extra size.
			offset = offset + (length + 0x18);
			int extraSize = BitConverter.ToInt32(data, offset);
			if (extraSize != 0)
			{
				length = BitConverter.ToInt32(data, offset + 4);
				// A non-zero extra size replaces the ANSI path with a UTF-16 one whose byte length
				// is at offset + 4 and whose text starts at offset + 10.
				path = System.Text.Encoding.Unicode.GetString(data, offset + 10, length);
			}
			// offset ends after the extra block so the caller can keep reading.
			offset = offset + (4 + extraSize);
			return path;
		}
	}
}
