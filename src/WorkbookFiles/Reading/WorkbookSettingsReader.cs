/*
 * Applies view settings from an optional package entry to the Aspose workbook held by a
 * WorkbookStore. ReadSettings returns early when the entry is missing, then goes down to one
 * configuration set. ReadItemSet divides that set's children into workbook-wide items, handled by
 * ReadItem, and item maps, handled by ReadItemMap. A matching map leads through ReadSheetEntries
 * to ReadSheetSettings, once for each described sheet. All methods share the reader field, and
 * sheets are looked up by name in omwb.Worksheets, so settings reach only sheets already loaded.
 */
using System.Drawing;
using System.Xml;

using Loading;
using Resources2;
using WorkbookData;
using PackageArchives;
using XmlReaderNavigation;

namespace WorkbookFiles.Reading
{
    class WorkbookSettingsReader
    {
        WorkbookStore store;
        Aspose.Cells.Workbook omwb;
        XmlTextReader reader;

        internal WorkbookSettingsReader(WorkbookStore store)
        {
            this.store = store;
            omwb = store.Workbook;
        }

        internal void ReadSettings(PackageArchive package)
        {
            // A package without this entry leaves every view setting untouched.
            if (package.FindEntry(FeatureFlags.GetString(631668), true) == -1)
                return;

            reader = WorkbookLoader.OpenXmlReader(package, FeatureFlags.GetString(631696));
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            // Each pass enters the current element and moves to its first element child, so after
            // three passes the reader is on the first element three levels below the root. A
            // shorter chain ends the method with nothing applied.
            for (int depth = 0; depth < 3; depth++)
            {
                reader.Read();
                if (!XmlReaderHelper.MoveToNextElement(reader))
                    return;
            }

            // Only this one element is examined. If its lower-cased name or its name attribute
            // does not match, it is skipped and no settings are read.
            if (reader.LocalName.ToLower() == FeatureFlags.GetString(631724))
            {
                string setName = null;
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        if (reader.LocalName == FeatureFlags.GetString(631758))
                            setName = reader.Value;
                    }
                    // MoveToElement returns from the attributes to the element itself, so
                    // IsEmptyElement and Skip act on the element.
                    reader.MoveToElement();
                }

                if (setName == null)
                {
                    reader.Skip();
                    return;
                }

                // When the name starts with the given prefix, its first four characters are
                // dropped, so the prefixed and plain forms compare the same below.
                if (setName.StartsWith(FeatureFlags.GetString(631770)))
                    setName = setName.Substring(4);

                if (setName == FeatureFlags.GetString(631782))
                {
                    ReadItemSet();
                    return;
                }
            }

            reader.Skip();
        }

        /// <summary>
        /// Children are either workbook-wide items, passed to ReadItem, or item maps, passed to
        /// ReadItemMap, and anything else is skipped.
        /// </summary>
        private void ReadItemSet()
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (XmlReaderHelper.MoveToNextElement(reader))
            {
                string name = reader.LocalName;
                if (name == FeatureFlags.GetString(631812))
                    ReadItem();
                else if (name == FeatureFlags.GetString(631838))
                    ReadItemMap();
                else
                    reader.Skip();
            }
        }

        private void ReadItemMap()
        {
            // matched is true only when the name attribute equals the one map value checked below,
            // and every other map is skipped whole.
            bool matched = false;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    if (reader.LocalName == FeatureFlags.GetString(631888))
                        matched = reader.Value == FeatureFlags.GetString(631900);
                }
                reader.MoveToElement();
            }

            if (matched && !reader.IsEmptyElement)
            {
                reader.Read();
                if (!XmlReaderHelper.MoveToNextElement(reader))
                    return;

                // When the first child is not the expected entry, it is skipped and ReadEndElement
                // consumes the map's closing tag. ReadEndElement throws if another element
                // follows, so that child must be the map's only element.
                if (reader.LocalName != FeatureFlags.GetString(631914))
                {
                    reader.Skip();
                    reader.ReadEndElement();
                    return;
                }

                // Inside the entry, nested items go to ReadItem and sheet collections go to
                // ReadSheetEntries.
                reader.Read();
                while (XmlReaderHelper.MoveToNextElement(reader))
                {
                    string name = reader.LocalName;
                    if (name == FeatureFlags.GetString(631960))
                        ReadItem();
                    else if (name == FeatureFlags.GetString(631986))
                        ReadSheetEntries();
                    else
                        reader.Skip();
                }
                return;
            }

            reader.Skip();
        }

        /// <summary>
        /// Each matching child describes one sheet and is handed to ReadSheetSettings, and other
        /// children are skipped.
        /// </summary>
        private void ReadSheetEntries()
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (XmlReaderHelper.MoveToNextElement(reader))
            {
                if (reader.LocalName == FeatureFlags.GetString(632032))
                    ReadSheetSettings();
                else
                    reader.Skip();
            }
        }

        private void ReadSheetSettings()
        {
            // sheet stays null when no name attribute matches a loaded worksheet. The children are
            // still read so the reader moves past the entry, but nothing is applied.
            Aspose.Cells.Worksheet sheet = null;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    if (reader.LocalName.ToLower() == FeatureFlags.GetString(632078))
                        sheet = omwb.Worksheets[reader.Value];
                }
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            string itemName = null;
            string value = null;
            int cursorColumn = 0;
            int cursorRow = 0;
            int splitModeY = 0;
            int splitModeX = 0;
            int splitPositionX = 0;
            int splitPositionY = 0;
            // These defaults hold when an item is absent: active pane 2, zoom 100 and page-break
            // zoom 60. showGrid -1 means gridline visibility was not given, so the sheet keeps its
            // current value.
            int activePane = 2;
            int pageBreakPreview = 0;
            int zoom = 100;
            int pageBreakZoom = 60;
            int leftColumn = 0;
            int bottomPosition = 0;
            int rightPosition = 0;
            int topRow = 0;
            int showGrid = -1;

            reader.Read();
            while (XmlReaderHelper.MoveToNextElement(reader))
            {
                // An empty item element carries no value and is skipped.
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    continue;
                }

                if (reader.LocalName == FeatureFlags.GetString(632090))
                {
                    if (reader.HasAttributes)
                    {
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.LocalName.ToLower() == FeatureFlags.GetString(632116))
                                itemName = reader.Value;
                        }
                        reader.MoveToElement();
                    }

                    // ReadElementString returns the text and moves past the end tag, so no Skip is
                    // needed before continue. int.Parse below throws on non-integer text, and the
                    // exception leaves the whole load.
                    value = reader.ReadElementString();
                    if (itemName == null)
                        continue;

                    if (itemName == FeatureFlags.GetString(632140))
                        splitModeX = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632182))
                        splitModeY = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632220))
                        cursorColumn = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632254))
                        cursorRow = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632288))
                        activePane = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632324))
                        splitPositionY = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632374))
                        splitPositionX = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632420))
                        leftColumn = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632448))
                        bottomPosition = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632478))
                        rightPosition = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632504))
                        topRow = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632536))
                        pageBreakPreview = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632556))
                        zoom = int.Parse(value);
                    else if (itemName == FeatureFlags.GetString(632578))
                        pageBreakZoom = zoom;
                    else if (itemName == FeatureFlags.GetString(632616))
                        showGrid = value == FeatureFlags.GetString(632636) ? 1 : 0;
                    continue;
                }

                reader.Skip();
            }

            if (sheet == null)
                return;

            if (showGrid != -1)
                sheet.IsGridlinesVisible = showGrid == 1;

            // With page-break preview on, the sheet's zoom comes from pageBreakZoom, otherwise
            // from zoom, so the defaults give a zoom of 100.
            if (pageBreakPreview != 0)
            {
                sheet.IsPageBreakPreview = true;
                sheet.Zoom = pageBreakZoom;
            }
            else
                sheet.Zoom = zoom;

            // With both split modes 0 there are no panes. The cursor becomes the active cell, so
            // cursorRow 4 and cursorColumn 2 give C5, and the method returns before the anchor
            // call at the end.
            if (splitModeY == 0 && splitModeX == 0)
            {
                sheet.ActiveCell = Aspose.Cells.CellsHelper.CellIndexToName(cursorRow, cursorColumn);
                sheet.FirstVisibleRow = topRow;
                sheet.FirstVisibleColumn = leftColumn;
                return;
            }

            // A mode of 1 in either direction selects split panes. Any other non-zero pair, such
            // as 2 and 0, freezes panes instead.
            bool isSplit = splitModeX == 1 || splitModeY == 1;
            sheet.SetPanesFrozen(!isSplit);
            Aspose.Cells.PaneCollection panes = sheet.GetPanes();

            // Reaching here with splitModeX 0 means only splitModeY is non-zero. This branch reads
            // splitPositionX, leftColumn and topRow.
            if (splitModeX == 0)
            {
                // Split positions are multiplied by 15 before use, so splitPositionX 10 passes
                // 150.
                if (isSplit)
                    panes.SetSplitPanes(splitPositionX * 15, 0, topRow, 0);
                else
                {
                    // splitPositionX 5 with leftColumn 2 gives count 4, so the call is
                    // SetFrozenPanes(5, 0, 4, 0).
                    int count = splitPositionX - leftColumn + 1;
                    panes.SetFrozenPanes(splitPositionX, 0, count, 0);
                }
                panes.AOL92bmbO();

                // Only active panes 2 and 3 are mapped here, to 3 and 1, and any other value makes
                // no method_1 call.
                switch (activePane)
                {
                    case 2:
                        panes.method_1(3);
                        break;
                    case 3:
                        panes.method_1(1);
                        break;
                }
            }
            else if (splitModeY == 0)
            {
                if (isSplit)
                    panes.SetSplitPanes(0, splitPositionY * 15, 0, bottomPosition);
                else
                {
                    // splitPositionY 7 with rightPosition 3 gives count 5, so the call is
                    // SetFrozenPanes(0, 7, 0, 5).
                    int count = splitPositionY - rightPosition + 1;
                    panes.SetFrozenPanes(0, splitPositionY, 0, count);
                }
                panes.AOL92bmbO();

                // In this branch active pane 0 maps to 3 and 2 maps to 2, and other values make no
                // call.
                switch (activePane)
                {
                    case 0:
                        panes.method_1(3);
                        break;
                    case 2:
                        panes.method_1(2);
                        break;
                }
            }
            else
            {
                if (isSplit)
                    panes.SetSplitPanes(splitPositionX * 15, splitPositionY * 15, topRow, bottomPosition);
                else
                {
                    // The counts here are plain differences: splitPositionX 5, leftColumn 2,
                    // splitPositionY 8 and rightPosition 3 give SetFrozenPanes(5, 8, 3, 5).
                    int columns = splitPositionX - leftColumn;
                    int rows = splitPositionY - rightPosition;
                    panes.SetFrozenPanes(splitPositionX, splitPositionY, columns, rows);
                }
                panes.AOL92bmbO();

                // All four active pane values are mapped here: 0 to 3, 1 to 1, 2 to 2 and 3 to 0.
                switch (activePane)
                {
                    case 0:
                        panes.method_1(3);
                        break;
                    case 1:
                        panes.method_1(1);
                        break;
                    case 2:
                        panes.method_1(2);
                        break;
                    case 3:
                        panes.method_1(0);
                        break;
                }
            }

            // This line runs only when panes were set up, and it passes the cursor cell name, such
            // as C5 for row 4 and column 2, to method_2 of the sheet's anchor entries.
            sheet.GetAnchorEntries().method_2(Aspose.Cells.CellsHelper.CellIndexToName(cursorRow, cursorColumn));
        }

        /// <summary>
        /// Applies one workbook-wide item. Most toggles only switch a feature off: a value equal to
        /// the expected literal changes nothing, and any other value turns the feature off on every
        /// worksheet present at this point, so sheets added later keep their own setting.
        /// </summary>
        private void ReadItem()
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            string itemName = null;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    if (reader.LocalName.ToLower() == FeatureFlags.GetString(632648))
                        itemName = reader.Value;
                }
                reader.MoveToElement();
            }

            string value = reader.ReadElementString();
            if (itemName == null)
                return;

            if (itemName == FeatureFlags.GetString(632672))
            {
                if (value == FeatureFlags.GetString(633154))
                    return;
                for (int i = 0; i < omwb.Worksheets.Count; i++)
                    omwb.Worksheets[i].DisplayZeros = false;
            }
            else if (itemName == FeatureFlags.GetString(632704))
            {
                // An exact match gives automatic calculation, and any other value gives manual.
                omwb.Settings.CalcMode = value == FeatureFlags.GetString(633166)
                    ? Aspose.Cells.CalcModeType.Automatic
                    : Aspose.Cells.CalcModeType.Manual;
            }
            else if (itemName == FeatureFlags.GetString(632874))
            {
                // An unknown sheet name leaves the active sheet unchanged.
                Aspose.Cells.Worksheet sheet = omwb.Worksheets[value];
                if (sheet == null)
                    return;
                omwb.Worksheets.ActiveSheetIndex = sheet.Index;
            }
            else if (itemName == FeatureFlags.GetString(632900))
            {
                if (value == FeatureFlags.GetString(633178))
                    omwb.Settings.IsVScrollBarVisible = false;
            }
            else if (itemName == FeatureFlags.GetString(632948))
            {
                // A matching value hides the horizontal scroll bar and stops. Any other value must
                // parse as an integer, and that integer becomes the sheet tab bar width.
                if (value == FeatureFlags.GetString(633184))
                {
                    omwb.Settings.IsHScrollBarVisible = false;
                    return;
                }
                omwb.Settings.SheetTabBarWidth = int.Parse(value);
            }
            else if (itemName == FeatureFlags.GetString(633000))
            {
                // Zero is ignored. Otherwise Color.FromArgb reads the integer as 32-bit ARGB, so
                // 255 gives alpha 0, red 0, green 0 and blue 255, and that colour goes to every
                // worksheet.
                int argb = int.Parse(value);
                if (argb == 0)
                    return;
                Color color = Color.FromArgb(argb);
                for (int i = 0; i < omwb.Worksheets.Count; i++)
                    omwb.Worksheets[i].SetGridlineColor(color);
            }
            else if (itemName == FeatureFlags.GetString(633022))
            {
                // Tabs are hidden whenever the value differs from the literal, the same off-only
                // pattern as the per-sheet toggles.
                if (value != FeatureFlags.GetString(633190))
                    omwb.Settings.ShowTabs = false;
            }
            else if (itemName == FeatureFlags.GetString(633050))
            {
                if (value == FeatureFlags.GetString(633202))
                    return;
                for (int i = 0; i < omwb.Worksheets.Count; i++)
                    omwb.Worksheets[i].IsRowColumnHeadersVisible = false;
            }
            else if (itemName == FeatureFlags.GetString(633092))
            {
                if (value == FeatureFlags.GetString(633214))
                    return;
                for (int i = 0; i < omwb.Worksheets.Count; i++)
                    omwb.Worksheets[i].IsOutlineShown = false;
            }
            else if (itemName == FeatureFlags.GetString(633134))
            {
                if (value == FeatureFlags.GetString(633226))
                    return;
                for (int i = 0; i < omwb.Worksheets.Count; i++)
                    omwb.Worksheets[i].IsGridlinesVisible = false;
            }
        }
    }
}
