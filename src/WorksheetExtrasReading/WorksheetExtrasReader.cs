using System;
using RecordFieldCoding;

namespace WorksheetExtrasReading
{
	/// <summary>
	/// Reads the parts that a sheet keeps beside its cells.
	/// </summary>
	internal class WorksheetExtrasReader
	{
		private BinaryWorkbookLoading.WorkbookLoader loader;

		internal WorksheetExtrasReader(BinaryWorkbookLoading.WorkbookLoader loader)
		{
			this.loader = loader;
		}

		/// <summary>
		/// Reads the sheet settings of the sheet part up to its end record (130), as the chart
		/// sheet reader reads those of a chart sheet: the properties (147: fit to pages, tab
		/// colour at 3, code name at 19), the view (137: flags, view kind at 2, zoom at 18), the
		/// margins (476), the page setup (478), the headers and footers (479), the relationship ids
		/// of the drawings and the background (550, 551, 552, 562) and the protection (535). The
		/// row and cell records are skipped with the other records: they point at the cell formats
		/// of the styles part, of which the loader reads only the palette.
		/// </summary>
		internal void Read(SheetLoadContexts.SheetContext sheet, BinaryStreams.VarIntReader reader)
		{
			Aspose.Cells.Worksheet worksheet = sheet.Worksheet;
			Aspose.Cells.PageSetup pageSetup = worksheet.PageSetup;
			while (true)
			{
				int type = reader.ReadPackedInt();
				if (type == 130)
				{
					reader.Skip(1L);
					return;
				}
				byte[] data = reader.ReadBytes(reader.ReadVarInt());
				switch (type)
				{
					case 147:
						bool colorMissing;
						App.Styling.CellColor tabColor = PaletteReading.ColorParser.re6Cq7igq(data, 3, out colorMissing);
						if (!colorMissing && !tabColor.IsAutomatic())
							worksheet.TabColor = tabColor.ToDrawingColor(worksheet.Workbook);
						worksheet.DeZcfebE7(RecordFieldCodec.AIqQOnRO8(data, 19));
						pageSetup.IsPercentScale = (data[1] & 1) == 0;
						break;
					case 137:
						worksheet.IsGridlinesVisible = (data[0] & 4) != 0;
						worksheet.IsRowColumnHeadersVisible = (data[0] & 8) != 0;
						worksheet.DisplayZeros = (data[0] & 0x10) != 0;
						worksheet.DisplayRightToLeft = (data[0] & 0x20) != 0;
						worksheet.IsSelected = (data[0] & 0x40) != 0;
						worksheet.IsPageBreakPreview = BitConverter.ToInt32(data, 2) == 1;
						if (BitConverter.ToUInt16(data, 18) != 0)
							worksheet.Zoom = BitConverter.ToUInt16(data, 18);
						break;
					case 476:
						pageSetup.LeftMarginInch = BitConverter.ToDouble(data, 0);
						pageSetup.RightMarginInch = BitConverter.ToDouble(data, 8);
						pageSetup.TopMarginInch = BitConverter.ToDouble(data, 16);
						pageSetup.BottomMarginInch = BitConverter.ToDouble(data, 24);
						pageSetup.HeaderMarginInch = BitConverter.ToDouble(data, 32);
						pageSetup.FooterMarginInch = BitConverter.ToDouble(data, 40);
						break;
					case 478:
						// Paper size, scale, resolutions, copies, first page number and the pages
						// to fit to, then the flags: 1 over then down, 2 landscape, 8 black and
						// white, 0x10 draft, 0x40 no orientation, 0x80 the first page number set.
						pageSetup.PaperSize = (Aspose.Cells.PaperSizeType)BitConverter.ToInt32(data, 0);
						pageSetup.Zoom = BitConverter.ToInt32(data, 4);
						pageSetup.FitToPagesWide = BitConverter.ToInt32(data, 24);
						pageSetup.FitToPagesTall = BitConverter.ToInt32(data, 28);
						pageSetup.Order = (data[32] & 1) != 0 ? Aspose.Cells.PrintOrderType.OverThenDown : Aspose.Cells.PrintOrderType.DownThenOver;
						if ((data[32] & 0x40) == 0)
							pageSetup.Orientation = (data[32] & 2) != 0 ? Aspose.Cells.PageOrientationType.Landscape : Aspose.Cells.PageOrientationType.Portrait;
						pageSetup.BlackAndWhite = (data[32] & 8) != 0;
						pageSetup.PrintDraft = (data[32] & 0x10) != 0;
						if ((data[32] & 0x80) != 0)
						{
							pageSetup.FirstPageNumber = BitConverter.ToInt32(data, 20);
							pageSetup.IsAutoFirstPageNumber = false;
						}
						break;
					case 479:
						ReadHeaderFooter(pageSetup, data);
						break;
					case 550:
						sheet.qAxiW0pMW = RecordFieldCodec.AIqQOnRO8(data, 0);
						break;
					case 551:
						sheet.bag = RecordFieldCodec.AIqQOnRO8(data, 0);
						break;
					case 552:
						sheet.Bq1GIAFQ1 = RecordFieldCodec.AIqQOnRO8(data, 0);
						break;
					case 562:
						sheet.Ov64CpJFT = RecordFieldCodec.AIqQOnRO8(data, 0);
						break;
					case 535:
						// The password hash, then a four-byte flag a kind of editing, set where it
						// is not allowed.
						Aspose.Cells.Protection protection = worksheet.Protection;
						protection.method_3(BitConverter.ToUInt16(data, 0));
						protection.AllowEditingContent = data[2] == 0;
						protection.AllowEditingObject = data[6] == 0;
						protection.AllowEditingScenario = data[10] == 0;
						protection.AllowFormattingCell = data[14] == 0;
						protection.AllowFormattingColumn = data[18] == 0;
						protection.AllowFormattingRow = data[22] == 0;
						protection.AllowInsertingColumn = data[26] == 0;
						protection.AllowInsertingRow = data[30] == 0;
						protection.AllowInsertingHyperlink = data[34] == 0;
						protection.AllowDeletingColumn = data[38] == 0;
						protection.AllowDeletingRow = data[42] == 0;
						protection.AllowSelectingLockedCell = data[46] == 0;
						protection.AllowSorting = data[50] == 0;
						protection.AllowFiltering = data[54] == 0;
						protection.AllowUsingPivotTable = data[58] == 0;
						protection.AllowSelectingUnlockedCell = data[62] == 0;
						break;
				}
			}
		}

		/// <summary>
		/// The header and footer record: its flags byte, then the header, footer, even page
		/// header and footer and first page header and footer, each split into its sections.
		/// </summary>
		private static void ReadHeaderFooter(Aspose.Cells.PageSetup pageSetup, byte[] data)
		{
			pageSetup.method_22(data[0]);
			int offset = 2;
			for (int part = 0; part < 6; part++)
			{
				string text = RecordFieldCodec.eekRPfKlg(data, ref offset);
				string[] sections = string.IsNullOrEmpty(text) ? new string[0] : FormulaHost.FormulaConverter.SplitHeaderFooter(text);
				for (int i = 0; i < sections.Length; i++)
				{
					if (sections[i] == null)
						continue;
					switch (part)
					{
						case 0: pageSetup.SetHeader(i, sections[i]); break;
						case 1: pageSetup.SetFooter(i, sections[i]); break;
						case 2: pageSetup.SetEvenHeader(i, sections[i]); break;
						case 3: pageSetup.SetEvenFooter(i, sections[i]); break;
						case 4: pageSetup.SetFirstPageHeader(i, sections[i]); break;
						default: pageSetup.SetFirstPageFooter(i, sections[i]); break;
					}
				}
			}
		}
	}
}
