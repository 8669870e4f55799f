using System;
using System.Drawing;
using System.Windows.Forms;
using System.Data.OleDb;
using System.Collections;
using Aspose.Cells;

namespace SheetExport
{
	/// <summary>
	/// Collects the layout details of a worksheet for the export
	/// </summary>
	internal class SheetLayoutBuilder
	{
		#region Variables
		/// <summary>
		/// Default section for rows
		/// </summary>
		internal ExportedRowSections.ExportedRowSection DefaultRowSection;

		/// <summary>
		/// used to get column styles
		/// </summary>
		internal ColumnWidths.ColumnWidth DefaultColumnSection;

		/// <summary>
		/// Used for rows at horizontal page breaks
		/// </summary>
		internal ExportedRowSections.ExportedRowSection HorizontalBreakSection;
		internal ColumnWidths.ColumnWidth VerticalBreakSection;
		internal ArrayList HorizontalBreakRows;
		internal ArrayList VerticalBreakColumns;

        /// <summary>
        /// Hashtable for keeping Track of the section names of columns
        /// </summary>
        internal Hashtable ColumnSectionKeys;
        /// <summary>
        /// Hashtable for keeping Track of the section names of rows
        /// </summary>
        internal Hashtable RowSectionKeys;
		
        internal Worksheet Sheet;
		internal Cells CellGrid;
		internal ExcelExport.WorkbookExporter Context;
		internal string SpareLabel;
		internal ArrayList MergedRegions;
		internal bool HasHiddenColumn;
		internal bool DifferentOddEven;
		internal ArrayList[] EvenHeaderCommands;
		internal ArrayList[] EvenFooterCommands;
		internal ArrayList[] HeaderCommands;
		internal ArrayList[] FooterCommands;
		internal ArrayList ShapeAnchors;
        #endregion

		/// <summary>
		/// The layout of one sheet for the exporter: the default row and column sections of the
		/// sheet are added to the exporter's sections, as the break sections are.
		/// </summary>
		internal SheetLayoutBuilder(ExcelExport.WorkbookExporter exporter, Worksheet sheet)
		{
			this.Context = exporter;
			this.Sheet = sheet;
			this.CellGrid = sheet.Cells;
			this.RowSectionKeys = new Hashtable();
			this.ColumnSectionKeys = new Hashtable();
			this.DefaultRowSection = new ExportedRowSections.ExportedRowSection(CellGrid, exporter.ExtraItems.Count + 1);
			exporter.ExtraItems.Add(this.DefaultRowSection);
			this.DefaultColumnSection = new ColumnWidths.ColumnWidth(CellGrid, exporter.DeferredItems.Count + 1);
			exporter.DeferredItems.Add(this.DefaultColumnSection);
		}

		/// <summary>
		/// The number that the names of the sheet's page styles carry: its position from 1.
		/// </summary>
		internal int ZuGUFGrew => Sheet.Index + 1;

		#region RowColumn Names
		/// <summary>
		/// Returns the section name of a row
		/// </summary>
		/// <param name="row">index of the row</param>
		/// <returns>string.. name of the row</returns>
		internal string GetRowSectionName(int row)
		{
			object localObject = this.RowSectionKeys[(object) row];
			if (localObject != null)
				return (string) localObject;

            // Rows with no key of their own use the default section's name.
            return DefaultRowSection.fsb();
		}

		/// <summary>
		/// Returns the section name of a column
		/// </summary>
		/// <param name="column">index of the column</param>
		/// <returns> string.. name of the column</returns>
		internal string GetColumnSectionName(int column)
		{
			object localObject = this.ColumnSectionKeys[(object)column];
			if (localObject != null)
				return (string) localObject;

            // Columns with no key of their own use the default section's name.
            return DefaultColumnSection.GetWidthText();
		}
		#endregion

		#region Gets all details about the worksheet
		internal void Build(ExcelExport.WorkbookExporter exporter)
		{
			// Row and column sections come first because they add to the exporter's shared lists.
			// CollectPageBreaks then appends its own sections after them, and their numbers depend
			// on the list counts at that point.
			CollectRowSections(CellGrid.Rows);
			CollectColumnSections(CellGrid.Columns);
			CollectMergedRegions();
			CollectHeadersAndFooters();
			CollectShapes();
			CollectPageBreaks(exporter);
		}
		#endregion

		#region Set the pagebreaks
		internal void CollectPageBreaks(ExcelExport.WorkbookExporter exporter)
		{
            // Horizontal PageBreaks
			if(this.Sheet.HorizontalPageBreaks != null && this.Sheet.HorizontalPageBreaks.Count > 0) 
			{
				// add a Style for the row
				HorizontalBreakSection = new ExportedRowSections.ExportedRowSection(CellGrid, exporter.ExtraItems.Count + 1);
				HorizontalBreakSection.method_3(ColumnWidthUnits.ColumnFormat.DoubleLine);
				exporter.ExtraItems.Add(HorizontalBreakSection);

				int c = Sheet.HorizontalPageBreaks.Count;
				HorizontalBreakRows = new ArrayList();

				// Store the rows the pagebreaks occur on
				for(int i = 0; i < c; i ++)
				{
					HorizontalPageBreak hpb = Sheet.HorizontalPageBreaks[i] as HorizontalPageBreak;
					// Entries that are not HorizontalPageBreak are skipped, so the list can be
					// shorter than the break count.
					if(hpb != null) HorizontalBreakRows.Add(hpb.Row);
				}
			}

			// Vertical PageBreaks
			if(this.Sheet.VerticalPageBreaks != null && this.Sheet.VerticalPageBreaks.Count > 0) 
			{
				// Add a Style for the Column
				VerticalBreakSection = new ColumnWidths.ColumnWidth(CellGrid, exporter.DeferredItems.Count + 1);
				VerticalBreakSection.SetFormat(ColumnWidthUnits.ColumnFormat.DoubleLine);
				exporter.DeferredItems.Add(VerticalBreakSection);

				int c = Sheet.VerticalPageBreaks.Count;
				VerticalBreakColumns = new ArrayList();

				// Store the columns the pagebreaks occur on
				for(int i = 0; i < c; i ++)
				{
					VerticalPageBreak vpb = Sheet.VerticalPageBreaks[i] as VerticalPageBreak;
					// Entries that are not VerticalPageBreak are skipped, so the list can be
					// shorter than the break count.
					if(vpb != null) VerticalBreakColumns.Add(vpb.Column);
				}
								
			}
		}
		#endregion

		#region Gets the worksheets row information
		/// <summary>
		/// Gets the rows of the specified Worksheet
		/// </summary>
		/// <param name="rows">The worksheets rows</param>
		internal void CollectRowSections(RowCollection rows)
		{
			foreach(Row rv in rows)
			{
				// Row heights are divided by 72 so they are in the same unit as the column widths,
				// which come from GetColumnWidthInch; 144 gives 2.0.
				double r = rv.GetHeightInPoints() / 72.0;
				// First check for any equivalent styles						
				if(!DefaultRowSection.mg2NIwdZ3(rv, r))
				{
					// Is it aleady shared?
					bool bShared = false;
					int i = 0;
					// Rows that match an existing shared section reuse its name instead of adding
					// a duplicate entry. The search is linear over every section collected so far,
					// across all sheets using this exporter.
					for(;i<Context.ExtraItems.Count;i++)
					{
						ExportedRowSections.ExportedRowSection temp = (ExportedRowSections.ExportedRowSection)Context.ExtraItems[i];
						if(temp.mg2NIwdZ3(rv, r))
						{
							RowSectionKeys.Add(rv.index, temp.fsb());
							bShared = true;
							break;
						}
					}

					// If not we need to create a new one
					if(!bShared)
					{
						// create a new rowRecord
						ExportedRowSections.ExportedRowSection temp1 = new ExportedRowSections.ExportedRowSection(rv, r);
						Context.ExtraItems.Add(temp1);
						// The section name is the prefix plus the list count after the add, so the
						// first new row section ends in 1 and names follow list order.
						temp1.fsc(Resources2.FeatureFlags.IUuZohKNx(625058) + Context.ExtraItems.Count);
						RowSectionKeys.Add(rv.index, temp1.fsb());
					}
				}
			}
		}
		#endregion

		#region Get The Column Detail
		/// <summary>
		/// Gets the columns of the specified Worksheet
		/// </summary>
		/// <param name="columns">The worksheets columns</param>
		internal void CollectColumnSections(ColumnCollection columns)
		{
			foreach(Column c in columns)
			{
				// The hidden flag is only ever set, never cleared, so one hidden column marks the
				// whole sheet.
				if(!HasHiddenColumn)
					if(c.HasStyle())
						HasHiddenColumn = true;

                // Columns that match the default section get no key and fall back to the default
                // name in GetColumnSectionName.
                if (!DefaultColumnSection.MatchesWidth(c, this.CellGrid.GetColumnWidthInch(c.Index)))
				{
					// Already shared?
					bool bShared = false;
					int i = 0;
					for(;i<Context.DeferredItems.Count;i++)
					{
						ColumnWidths.ColumnWidth temp = (ColumnWidths.ColumnWidth)Context.DeferredItems[i];
						if(temp.MatchesWidth(c, this.CellGrid.GetColumnWidthInch(c.Index)))
						{
							ColumnSectionKeys.Add(c.Index, temp.GetWidthText());
							bShared = true;
							break;
						}
					}
					// If not add it to the ColumnGroup creating a new one
					if(!bShared)
					{
						// create a new columnRecord
						ColumnWidths.ColumnWidth temp1 = new ColumnWidths.ColumnWidth(c, this.CellGrid.GetColumnWidthInch(c.Index));
						Context.DeferredItems.Add(temp1);
						// Same naming rule as rows: prefix plus the count after the add, so the
						// third shared column section ends in 3.
						temp1.SetWidthText(Resources2.FeatureFlags.IUuZohKNx(625066) + Context.DeferredItems.Count);
						ColumnSectionKeys.Add(c.Index, temp1.GetWidthText());
					}
				}
			}
		}
		#endregion

		#region MergedCells
		/// <summary>
		/// Builds a list of merged cell ranges for each worksheet
		/// </summary>
		private void CollectMergedRegions()
		{
            ArrayList merged = CellGrid.MergedCells;
			MergedRegions = new ArrayList(merged.Count);
			
			WorksheetCollection collection = Context.Workbook.Worksheets;
			int k = 0;
			for(int i = 0; i < merged.Count; i ++)
			{
				CellArea ca = (CellArea) merged[i];			
				
				Spreadsheet.Ranges.CellAreaBounds m = new Spreadsheet.Ranges.CellAreaBounds(ca);
				MergedRegions.Add(m);

                k = CellGrid.gU2i2WrH6(ca.StartRow, ca.StartColumn);
				// A cell with no style index of its own falls back to index 15, both here and for
				// the end corner.
				if(k == -1) k = 15;
				
				int k1 = k;
				if(ca.StartRow != ca.EndRow || ca.StartColumn != ca.EndColumn)
				{
                    k1 = CellGrid.gU2i2WrH6(ca.EndRow, ca.EndColumn);
					if(k1 == -1) k1 = 15;
				}

                // When both corners share a style the region uses it. If they differ and both pass
                // method_9, a copy of the top-left style takes the right and bottom borders of the
                // bottom-right style and is registered as a new style.
                if (k == k1) { m.ReservedValue = k1; }
                else
                {
                    Style ks = Context.Workbook.Worksheets.GetStyleAt(k);
                    Style ks1 = Context.Workbook.Worksheets.GetStyleAt(k1);
                    if (ks.HasBorders())
                    {
                        if (ks1.HasBorders())
                        {
                            Style stt = new Style(collection);
                            stt.Copy(ks);
                            stt.Borders[BorderType.RightBorder].CopyFrom(ks1.Borders[BorderType.RightBorder]);
                            stt.Borders[BorderType.BottomBorder].CopyFrom(ks1.Borders[BorderType.BottomBorder]);
                            m.ReservedValue = collection.QYFFgACZW(stt);
                        }
                        else m.ReservedValue = k;
                    }
                    else if (ks1.HasBorders()) m.ReservedValue = k1;
                }
            }
		}	
		#endregion

		#region Image Information
		/// <summary>
		/// Sets up an array list of image information
		/// </summary>
		private void CollectShapes()
		{
            // ShapeAnchors stays null when the sheet has no shapes, and TakeShapesAt handles that
            // case.
            if ((this.Sheet.GetShapeContainer() != null) && (this.Sheet.Shapes.Count != 0))
			{
				ShapeAnchors = new ArrayList();
							
				// keep every shape that is not a comment
				for(int i = 0; i < this.Sheet.Shapes.Count; i++)
				{
                    Aspose.Cells.Drawing.Shape s = this.Sheet.Shapes[i];
                    Aspose.Cells.Drawing.MsoDrawingType type = s.MsoDrawingType;
                    // Comment shapes are left out here; FindComment looks them up by cell instead.
                    if (type != Aspose.Cells.Drawing.MsoDrawingType.Comment)
					    this.ShapeAnchors.Add(new Spreadsheet.Drawings.ShapeSnapshot(s));
				}
			}
		}
        #endregion

        #region HeaderFooter
        internal void CollectHeadersAndFooters()
		{
            PageSetup pageSetup = this.Sheet.PageSetup;
			
			string h = pageSetup.GetHeader(0);
			ParseHeader(h, 0, Resources2.FeatureFlags.IUuZohKNx(625074));
			
			h = pageSetup.GetHeader(1);
			ParseHeader(h, 1, Resources2.FeatureFlags.IUuZohKNx(625082));
			
			h = pageSetup.GetHeader(2);
			ParseHeader(h, 2, Resources2.FeatureFlags.IUuZohKNx(625090));

			h = pageSetup.GetFooter(0);
			ParseFooter(h, 0, Resources2.FeatureFlags.IUuZohKNx(625098));
			
			h = pageSetup.GetFooter(1);
			ParseFooter(h, 1, Resources2.FeatureFlags.IUuZohKNx(625106));			

			h = pageSetup.GetFooter(2);
			ParseFooter(h, 2, Resources2.FeatureFlags.IUuZohKNx(625114));			
			
			// Odd and default headers and footers register their fonts before the even ones, so
			// even-page fonts only get new numbers if they are not already in the list.
			if(HeaderCommands != null || FooterCommands != null)
			{
				// Setup the default font
				ArrayList FList = Context.CellResults;
				// When the list is empty, the sheet's default font goes in first and takes number
				// 1, so header fonts start at 2.
				if(FList.Count == 0)
				{			
					Aspose.Cells.Font TT = new Aspose.Cells.Font(this.Sheet.GetWorksheets(), null, false);
					TT.CopyFrom(this.Sheet.GetWorksheets().teWNlluGJM());
					TT.SetIndex(1);
					FList.Add(TT);
				}

				if(HeaderCommands != null)RegisterFonts(FList, HeaderCommands);
				if(FooterCommands != null)RegisterFonts(FList, FooterCommands);	
			}
			// Even headers and footers are only read when the page setup asks for different odd
			// and even pages.
			DifferentOddEven = pageSetup.IsHFDiffOddEven;
			if(DifferentOddEven)
			{		
				h = pageSetup.GetEvenHeader(0);
				ParseEvenHeader(h, 0, Resources2.FeatureFlags.IUuZohKNx(625122));
			
				h = pageSetup.GetEvenHeader(1);
				ParseEvenHeader(h, 1, Resources2.FeatureFlags.IUuZohKNx(625130));
			
				h = pageSetup.GetEvenHeader(2);
				ParseEvenHeader(h, 2, Resources2.FeatureFlags.IUuZohKNx(625138));

				h = pageSetup.GetEvenFooter(0);
				ParseEvenFooter(h, 0, Resources2.FeatureFlags.IUuZohKNx(625146));
			
				h = pageSetup.GetEvenFooter(1);
				ParseEvenFooter(h, 1, Resources2.FeatureFlags.IUuZohKNx(625154));			

				h = pageSetup.GetEvenFooter(2);
				ParseEvenFooter(h, 2, Resources2.FeatureFlags.IUuZohKNx(625162));			
			
				if(EvenHeaderCommands != null || EvenFooterCommands != null)
				{
					// Setup the default font
					ArrayList FList = Context.CellResults;
					if(FList.Count == 0)
					{			
						Aspose.Cells.Font TT = new Aspose.Cells.Font(this.Sheet.GetWorksheets(), null, false);
						TT.CopyFrom(this.Sheet.GetWorksheets().teWNlluGJM());
						TT.SetIndex(1);
						FList.Add(TT);
					}

					if(EvenHeaderCommands != null)RegisterFonts(FList, EvenHeaderCommands);
					if(EvenFooterCommands != null)RegisterFonts(FList, EvenFooterCommands);					
				}
			}		
		}
				
		/// <summary>
		/// Adds the FontFace to the list of required fonts
		/// </summary>
		private void RegisterFonts(ArrayList fList, ArrayList[] objs)
		{
            for (int i = 0; i < objs.Length; i++)
			{
				ArrayList al = objs[i];
				if(al != null)
				{
					for(int j = 0; j < al.Count; j ++)
					{
						HeaderFooterCommand cmd = (HeaderFooterCommand) al[j];
						Aspose.Cells.Font ff = cmd.Font;
						if(ff != null)
						{
							bool IsthereDuplicate = false;
							int k = 0;
							for(;k < fList.Count; k ++)
							{
								Aspose.Cells.Font f = (Aspose.Cells.Font)fList[k];
								if(f.Equals(ff))
								{
									// Font numbers are 1-based positions in the shared list, so a
									// font equal to list item k gets k + 1.
									cmd.Font.SetIndex(k + 1);
									IsthereDuplicate = true;
									break;
								}
							}

							if(!IsthereDuplicate)
							{
								fList.Add(cmd.Font);
								// A new font is numbered after the add, so the number is its
								// 1-based position in the list.
								cmd.Font.SetIndex(fList.Count);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Parses the Header and Footer data into a section of a list
		/// </summary>
		/// <param name="text"></param>
		/// <param name="which"></param>
		private void ParseHeader(string text, int which, string prefix)
		{
			if(text != null && text != Resources2.FeatureFlags.IUuZohKNx(37592))
			{
				// Only the first two characters are stripped when the text starts with the prefix
				// given for this section.
				if(text.StartsWith(prefix))
					text = text.Substring(2);
				
				ArrayList h = HeaderFooterCommand.ParseCommands(Sheet.Workbook, text);
			
				if(h != null && h.Count != 0)
				{  
					// The three slots are passed as 0, 1 and 2 by CollectHeadersAndFooters. The
					// array is created only when some section has commands, so a null array means
					// none were found.
					if(this.HeaderCommands == null) this.HeaderCommands = new ArrayList[3];
					this.HeaderCommands[which] = h;
				}
			}			
		}

		private void ParseFooter(string text, int which, string prefix)
		{
			if(text != null && text != Resources2.FeatureFlags.IUuZohKNx(37592))
			{
				if(text.StartsWith(prefix))
					text = text.Substring(2);
				
				ArrayList h = HeaderFooterCommand.ParseCommands(Sheet.Workbook, text);
			
				if(h != null && h.Count != 0)
				{  
					if(this.FooterCommands == null) this.FooterCommands = new ArrayList[3];
					this.FooterCommands[which] = h;
				}
			}			
		}

		private void ParseEvenHeader(string text, int which, string prefix)
		{
			if(text != null && text != Resources2.FeatureFlags.IUuZohKNx(37592))
			{
				if(text.StartsWith(prefix))
					text = text.Substring(2);
				
				ArrayList h = HeaderFooterCommand.ParseCommands(Sheet.Workbook, text);
			
				if(h != null && h.Count != 0)
				{  
					if(this.EvenHeaderCommands == null) this.EvenHeaderCommands =  new ArrayList[3];
					this.EvenHeaderCommands[which] = h;
				}
			}			
		}

		private void ParseEvenFooter(string text, int which, string prefix)
		{
			if(text != null && text != Resources2.FeatureFlags.IUuZohKNx(37592))
			{
				if(text.StartsWith(prefix))
					text = text.Substring(2);
				
				ArrayList h = HeaderFooterCommand.ParseCommands(Sheet.Workbook, text);
			
				if(h != null && h.Count != 0)
				{  
					if(this.EvenFooterCommands == null) this.EvenFooterCommands = new ArrayList[3];
					this.EvenFooterCommands[which] = h;
				}
			}			
		}
		#endregion
		#region Comments
		internal Aspose.Cells.Comment FindComment(int row, int column)
		{
            if (this.Sheet.GetShapeContainer() != null && this.Sheet.Shapes.Count != 0)
			{
				// Only the first comment found at the given row and column is returned; null means
				// there is none.
				for(int i = 0; i < Sheet.Comments.Count; i++)
				{
					Aspose.Cells.Comment cmt = Sheet.Comments[i];
					if(cmt.Row == row && cmt.Column == column)
						return cmt;
				}
			}
			return null;
		}
		#endregion

		#region OleObjects
		/// <summary>
		/// Takes the shapes anchored at the given cell out of the list
		/// </summary>
		/// <param name="row"></param>
		/// <param name="col"></param>
		/// <returns></returns>
		internal ArrayList TakeShapesAt(int row, int col)
		{
			if (this.ShapeAnchors != null && this.ShapeAnchors.Count != 0)
			{
				ArrayList temp = new ArrayList();
				for(int i=0; i < ShapeAnchors.Count; i++)
				{
					Spreadsheet.Drawings.ShapeSnapshot drw = (Spreadsheet.Drawings.ShapeSnapshot)ShapeAnchors[i];
					if(drw.UpperLeftRow == row && drw.UpperLeftColumn == col)
					{
						temp.Add(drw);
						// The index is stepped back after removal so the item that moved into slot
						// i is still checked. A shape is handed out only once, so a second call
						// for the same cell returns null.
						ShapeAnchors.RemoveAt(i--);
					}
				}
				if(temp.Count != 0) return temp;
			}
			return null;
		}
		#endregion

		#region Merge Area
		internal Spreadsheet.Ranges.CellAreaBounds FindMergedRegion(int r, int c)
		{
            for (int i = 0; i < MergedRegions.Count; i++)
            {
                Spreadsheet.Ranges.CellAreaBounds cm = (Spreadsheet.Ranges.CellAreaBounds)MergedRegions[i];
                if (cm.AMUZ69TPn < r)
                {
                    // A region whose last row is above the requested row is dropped for good, so
                    // rows must be asked for in ascending order; asking for an earlier row after a
                    // later one misses its region.
                    MergedRegions.RemoveAt(i--);
                    continue;
                }
                if (r >= cm.Sx1NiSOKU && r <= cm.AMUZ69TPn)
                {
                    if (c >= cm.StartColumn && c <= cm.EndColumn) return cm;
                }
            }
			return null;
		}
		#endregion
	}
}
