/*
 * Keeps a worksheet's selections as an ArrayList of PaneSelection objects, each looked up by its
 * pane byte. The active pane comes from the worksheet's panes through method_0, or 3 when the
 * sheet has none; GetActiveCellName reads the matching entry back as a cell name, and
 * SetActiveCell replaces it with a one-cell selection.
 */
using System.Collections;
using Aspose.Cells;

namespace Biff.SelectionLists
{
    internal class AnchorEntryList : ArrayList
    {
		private Worksheet worksheet;

        public AnchorEntryList(Worksheet sheet) : base()
        {
            Runtime3.Bootstrap.Initialize();
			worksheet = sheet;
        }

        internal byte GetPaneType()
        {
            int n = 3;

			if(worksheet.GetPanes() != null) n = worksheet.GetPanes().method_0();

            return (byte)n;
        }

        internal string GetActiveCellName()
        {
            int aPane = GetPaneType();

            // An empty list and a list with no entry for the active pane each return their own
            // fixed string from IUuZohKNx.
            if(Count == 0)
                return Resources2.FeatureFlags.IUuZohKNx(229122);

            int i;
            for(i = 0; i < Count; i++)
            {
                Biff.Selections.PaneSelection g = (Biff.Selections.PaneSelection)this[i];
                if(g.GetPaneType() == aPane)
                    return Aspose.Cells.CellsHelper.CellIndexToName(g.GetRow(), g.GetColumn());
            }

            return Resources2.FeatureFlags.IUuZohKNx(229130); 
        }

        internal void method_2(string cell)
        {
            SetActiveCell(cell);
        }

        internal void SetActiveCell(string cell)
        {
           if(Resources2.FeatureFlags.iew(7164)) return;

            int r, c;

            Aspose.Cells.CellsHelper.CellNameToIndex(cell, out r, out c);

            int n = Count;

            int aPane = GetPaneType();

            Biff.Selections.PaneSelection g;

            // An empty list gets a first entry for the active pane; otherwise only an existing
            // entry for that pane is replaced, and the list is left unchanged when none matches.
            if(n == 0)
            {
                g = new Biff.Selections.PaneSelection(aPane);
                g.SelectCell(r, c);
                Add(g);
                return;
            }

            
            int i;
            for(i = 0; i < Count; i++)
            {
                g = (Biff.Selections.PaneSelection)this[i];
                if(g.GetPaneType() == aPane)
                {
                    // A fresh selection drops the old entry's ranges, so the replacement holds a
                    // single range covering just the new cell.
                    g = new Biff.Selections.PaneSelection(aPane);
                    g.SelectCell(r, c);
                    this[i] = g;
                    return;
                }
            }
        }
    }
}
