/*
 * Moves a worksheet's pane and selection view state between the worksheet and a text-based form,
 * in both directions. Capture reads the pane collection and anchor entries into a TextSettings
 * object and a list of TextEntry items, and ApplyTo writes them back. Pane positions travel as the
 * words right, left, top and bottom, which ParsePosition and FormatPosition map to the bytes 0 to
 * 3.
 */
using System;
using Aspose.Cells;
using System.Collections;
using Biff.SelectionLists;

namespace WorksheetViews
{
	internal class WorksheetViewState
	{
		internal Charting.Settings.TextSettings Pane;
		internal ArrayList Selections;

		public WorksheetViewState()
		{
			Selections = new ArrayList();
		}

		/// <summary>
		/// Unrecognised or null strings fall back to 3, the same byte as "bottom".
		/// </summary>
		internal static byte ParsePosition(string strActiveType)
		{
			switch(strActiveType)
			{
				case "bottom":
					return 3; 
				case "top":
					return 2; 
				case "left":
					return 1;  
				case "right":
					return 0; 			
				default:
					return 3; 			
			}
			
		}
		/// <summary>
		/// Bytes above 3 yield "nullFreezePanes", which ParsePosition then reads back as 3.
		/// </summary>
		internal static string FormatPosition(byte bState)
		{
			switch(bState)
			{
				case 0:
					return "right"; 
				case 1:
					return "left"; 
				case 2:
					return "top"; 
				case 3:
					return "bottom"; 
				default:
					return "nullFreezePanes";   
			}
			
		}
		internal void ApplyTo(Worksheet worksheet)
		{
			if(this.Pane != null)
			{
				PaneCollection pc = worksheet.GetPaneCollection();
				string fs = this.Pane.Caption.ToLower();
				// Only "true" or "1", in any letter case, freezes the panes; any other caption
				// leaves the frozen flag unchanged.
				if(fs == "true" || fs == "1")
				{
					worksheet.SetPanesFrozen(true);
				}                      
				
				pc.SetActivePane(WorksheetViewState.ParsePosition(this.Pane.Prefix));
				if(this.Pane.Tag!= null)
				{
					int lSplitRow = 0, lSplitColumn = 0;
					// Tag holds the split cell as a name; for example "C5" gives row 4, column 2.
					CellsHelper.CellNameToIndex(this.Pane.Tag, out lSplitRow, out lSplitColumn);
					pc.SetSplitRow(lSplitRow);
					pc.SetSplitColumn(lSplitColumn);
				}
				// Weight and Ratio are cast to int, dropping any fraction.
				pc.SetHorizontalSplitPosition((int)this.Pane.Weight);
				pc.SetVerticalSplitPosition((int)this.Pane.Ratio);
			}


			if(this.Selections != null)
			{
				// A fresh list replaces the worksheet's anchor entries before any selection is
				// added.
				AnchorEntryList hhcoll = new AnchorEntryList(worksheet);
				worksheet.SetAnchorEntries(hhcoll);
				     
				for(int iSplit=0; iSplit<this.Selections.Count; iSplit++)
				{
					Charting.Text.TextEntry split = (Charting.Text.TextEntry)this.Selections[iSplit];
					Biff.Selections.PaneSelection hh = new Biff.Selections.PaneSelection(WorksheetViewState.ParsePosition(split.Code));
					
					hhcoll.Add(hh);
					
					string cellsarr = split.Label;
					if(cellsarr != null && cellsarr.Length>0)
					{
						int iX, iY;
						iX = iY =0;
						if(split.Text != null)
							CellsHelper.CellNameToIndex(split.Text, out iX, out iY);
						hh.SetActiveRow(iX);
						hh.SetActiveColumn(iY);
						hh.SetActiveCellId(split.Size);
						// Label lists areas separated by spaces; "A1:B2  C3" yields two areas,
						// because the empty piece between the double space is skipped.
						string[] splitImgSrc = cellsarr.Split(' ');
						
						foreach(string sb in splitImgSrc)
						{
							string ss = sb.Trim();
							if(ss.Length>0)
							{
								CellArea ca = App.CellFormatting.EnumConverters.ParseCellArea(ss);
								hh.GetAreas().Add(ca);
							}
						}
					}
					else
					{
						// With no area list, the selection falls back to row 0, column 0, cell id
						// 0 and one default CellArea, ignoring Text and Size.
						hh.SetActiveRow(0);
						hh.SetActiveColumn(0);
						hh.SetActiveCellId(0);
						hh.GetAreas().Add(new CellArea());
					}					
				}
			}
		}
		internal static WorksheetViewState Capture(Worksheet worksheet)
		{
			WorksheetViewState sstate = new WorksheetViewState();
			if(worksheet.GetPanes() != null)
			{
				PaneCollection pc = worksheet.GetPaneCollection();
				Charting.Settings.TextSettings fp = new Charting.Settings.TextSettings();
				sstate.Pane = fp;
				fp.Prefix = WorksheetViewState.FormatPosition(pc.GetActivePane());
				fp.Caption = worksheet.IsPanesFrozen()==true?"true":"false";
				fp.Tag = Aspose.Cells.CellsHelper.CellIndexToName(pc.GetSplitRow(),pc.GetSplitColumn());
				fp.Weight = pc.GetHorizontalSplitPosition();
				fp.Ratio = pc.GetVerticalSplitPosition();
			}
			
			// When there are no anchor entries, Selections stays the empty list from the
			// constructor.
			if(worksheet.GetAnchorEntries() != null && worksheet.GetAnchorEntries().Count>0)
			{
				sstate.Selections = new System.Collections.ArrayList();
				for(int iSplit=0; iSplit<worksheet.GetAnchorEntries().Count; iSplit++)
				{
					// Each anchor entry is cast to PaneSelection; Text, Size, Label and Code
					// mirror the fields ApplyTo reads.
					Biff.Selections.PaneSelection hh = (Biff.Selections.PaneSelection)worksheet.GetAnchorEntries()[iSplit];
					Charting.Text.TextEntry split = new Charting.Text.TextEntry();
					sstate.Selections.Add(split);
					split.Text = CellsHelper.CellIndexToName(hh.GetActiveRow(),hh.GetActiveColumn());
					split.Size = hh.GetActiveCellId();
					split.Label = App.CellFormatting.EnumConverters.JoinCellAreaNames(hh.GetAreas(), 0, hh.GetAreas().Count);
					split.Code = WorksheetViewState.FormatPosition(hh.GetPane());
				}
			}
			return sstate;
		}
	}
}
