/*
 * Loads one worksheet XML part into a Worksheet through a forward-only XmlTextReader.
 * ReadSheetData first runs CheckNamespace, which fixes the sheet namespace used by every later
 * element test, and then dispatches each top-level child: column definitions go through
 * ReadColumns and ReadColumn, and sheet data goes through ReadRows, ReadRow, ReadCell and
 * SetCellValue. Part references go to the sheet context through ReadPartReference, and anything
 * else is skipped. Style indexes found in the file are mapped to workbook indexes through the
 * loader's sheetCache, and shared formula data is kept per reader by id. The static auto filter,
 * sort state and differential style helpers are called separately, on readers or styles their
 * callers supply.
 */
using System.Collections;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using SheetImportRegistry;


namespace SheetXmlImport
{
	/// <summary>
	/// WorkSheet Loader Class.
	/// </summary>
	internal class WorksheetXmlReader
	{

        /// <summary>
        /// Supplies the workbook, the style index map (sheetCache) and the shared strings table
        /// that cell values are written into.
        /// </summary>
        private WorksheetRegistry m_BookLoader;
		/// <summary>
		/// Atomized namespace string from the reader's name table; it stays null until
		/// CheckNamespace runs, and every ReferenceEquals namespace test depends on it.
		/// </summary>
		private string m_NameSpace;
		private string m_Prefix;
		private Worksheet m_Worksheet;
        /// <summary>
        /// Receives the relationship ids read by ReadPartReference.
        /// </summary>
        private SheetLoadContexts.SheetContext m_SheetContext;
		
		/// <summary>
		/// Hashtable used to store shared formulas by their id.
		/// </summary>
		private Hashtable m_HT_SF_Set;

        /// <summary>
        /// The branch of ReadCell that sets array, shared and plain formulas runs only when this is
        /// true; the two-argument constructor leaves it false.
        /// </summary>
        private bool m_For_Chart;

        /// <summary>
        /// When this is null, the inline content element of a cell is skipped rather than stored as
        /// a shared string.
        /// </summary>
        private CellFormatResolution.CellFormatResolver m_StyleResolver;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="bookLoader"></param>
        /// <param name="sheetContext"></param>
        /// <param name="bForChart"></param>
        internal WorksheetXmlReader(WorksheetRegistry bookLoader, SheetLoadContexts.SheetContext sheetContext, bool bForChart)
        {
            m_BookLoader = bookLoader;
            m_SheetContext = sheetContext;
            // The target worksheet is taken from the context's VK9oDwATV once here, and all reads
            // write into it.
            m_Worksheet = sheetContext.VK9oDwATV;
            // A new table for each reader keeps shared formula ids scoped to one sheet part.
            m_HT_SF_Set = new Hashtable();
            m_For_Chart = bForChart;

        }

        /// <summary>
        /// Chains to the main constructor with bForChart false, so this reader sets no formulas.
        /// </summary>
        internal WorksheetXmlReader(WorksheetRegistry bookLoader, SheetLoadContexts.SheetContext sheetContext)
            : this(bookLoader, sheetContext, false)
        {
        }

        internal void ReadSheetContent(XmlTextReader reader)
        {
            // Only the sheet data pass is run here; part references are picked up inside it
            // through ReadPartReference.
            ReadSheetData(reader);
        }

		/// <summary>
		/// Read
		/// </summary>
		/// <param name="reader"></param>
		internal void ReadSheetData(XmlTextReader reader)
		{
			//Check the XML namespace.
			CheckNamespace(reader);
			// A self-closed root returns without moving the reader, so the caller still sits on
			// the start tag.
			if (reader.IsEmptyElement == true) 
                return;//Ignore the node if it is self-closed.
			
			//Next element
			reader.Read();

            //Read sheet
			while(reader.NodeType != XmlNodeType.EndElement)
			{
				// MoveToContent passes over whitespace, comments and processing instructions, so
				// the checks below see either an element or the closing tag that ends the loop.
				reader.MoveToContent();
				// Reference comparison is enough because the reader atomizes namespace URIs in the
				// same name table that CheckNamespace added m_NameSpace to.
				if (reader.NodeType == XmlNodeType.Element && ReferenceEquals(reader.NamespaceURI, m_NameSpace))
				{
					switch (reader.LocalName)
					{
						// Each handler must consume its whole element, including the end tag, or
						// this loop would see the same node again.
						case "cols":
                            ReadColumns(reader);
							break;
						case "sheetData":
                            ReadRows(reader);
							break;
						default:
							// Unknown elements are still skipped, so the reader always moves
							// forward.
							if (!ReadPartReference(reader))
								reader.Skip();
                            break;
					}
				}
				else
				{
					reader.Skip();
				}
			}
		
		}

        /// <summary>
        /// Takes the sheet's reference to a part beside it (its drawing, the drawing of its
        /// comments and controls, the drawing of its header and footer pictures, its background
        /// picture): the relationship id goes to the sheet's context, under the names the chart
        /// sheet reader reads these references by. False for any other element.
        /// </summary>
        private bool ReadPartReference(XmlTextReader reader)
        {
            // Each recognised name stores the relationship id attribute, looked up in the
            // relationships namespace, on the context; when that attribute is absent, GetAttribute
            // yields null and null is stored.
            string name = reader.LocalName;
            string relationships = Resources2.FeatureFlags.IUuZohKNx(701168);
            if (name == Resources2.FeatureFlags.IUuZohKNx(699796))
                m_SheetContext.DrawingId = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700268), relationships);
            else if (name == Resources2.FeatureFlags.IUuZohKNx(699826))
                m_SheetContext.LegacyDrawingId = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700064), relationships);
            else if (name == "legacyDrawingHF")
                m_SheetContext.HeaderFooterDrawingId = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700064), relationships);
            else if (name == Resources2.FeatureFlags.IUuZohKNx(699878))
                m_SheetContext.BackgroundId = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(699932), relationships);
            else
                return false;
            // The element is consumed here only when it was recognised; on false, ReadSheetData
            // skips it itself.
            reader.Skip();
            return true;
        }

        /// <summary>
        /// Sets the resolver used for inline cell content.
        /// </summary>
        internal void SetStyleResolver(CellFormatResolution.CellFormatResolver resolver)
        {
            // Must be set before ReadSheetData runs for inline cell content to be loaded.
            m_StyleResolver = resolver;
        }
		
		/// <summary>
		/// Loads columns
		/// </summary>
		private void ReadColumns(XmlTextReader reader)
		{
            // An empty element has no children and no end tag, so Skip is the only step needed.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            //Next element
            reader.Read();
            //Read columns
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Children in other namespaces, and non-element nodes, are skipped without being
                // inspected.
                if (!(reader.NodeType == XmlNodeType.Element && ReferenceEquals(reader.NamespaceURI, m_NameSpace))) 
                    reader.Skip();
                else
                {
                    if (reader.LocalName == "col")
                    {
                        ReadColumn(reader);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                
            }
            // Consumes the closing tag so ReadSheetData resumes at the next sibling.
            reader.ReadEndElement();//End cols
		}	
		
		/// <summary>
		/// Loads an column
		/// </summary>
		private void ReadColumn(XmlTextReader reader)
		{
            // A col element with no attributes carries no range and is dropped whole.
            if (!reader.HasAttributes)
            {
                reader.Skip();
                return;
            }

            // i and j hold the zero-based first and last column; -1 and the false flags stand for
            // attributes that were not present.
            int i = -1;
            int j = -1;
            int styleIndex = -1;
            short collapsedLevel = -1;
            double column_width = -1.0;
            bool isWidthSet = false;
            bool isHidden = false;
            bool isCustomWidth = false;
            bool isBestFit = false;

            while (reader.MoveToNextAttribute())
            {
                //Skip the attributes with defined namespace.
                if (reader.NamespaceURI != "") continue;

                if (reader.LocalName == "min")
                {
                    // min and max are one-based, so both are shifted down by one. Reading min also
                    // sets j, so a col with only min covers one column, and a max read before min
                    // is overwritten. Example: min="3" max="5" gives i=2, j=4.
                    i = EnumConverters.ParseInvariantInt(reader.Value) - 1;
                    j = i;
                }
                else if (reader.LocalName == "max")
                {
                    j = EnumConverters.ParseInvariantInt(reader.Value) - 1;
                }
                else if (reader.LocalName == "width")
                {
                    // A width is only applied later when customWidth="1" is also present.
                    column_width = EnumConverters.ParseDoubleText(reader.Value);
                    isWidthSet = true;
                }
                else if (reader.LocalName == "style")
                {
                    // Still the index used in the file; it is mapped through sheetCache for each
                    // column below.
                    styleIndex = EnumConverters.ParseInvariantInt(reader.Value);
                }
                else if (reader.LocalName == "hidden" && reader.Value == "1")
                {
                    isHidden = true;
                }
                else if (reader.LocalName == "customWidth" && reader.Value == "1")
                {
                    isCustomWidth = true;
                }
                else if (reader.LocalName == "outlineLevel")
                {
                    // A present outline level is later cast to byte on each column.
                    collapsedLevel = EnumConverters.ParseShort(reader.Value);
                }
                else if (reader.LocalName == "bestFit" && reader.Value == "1")
                {
                    isBestFit = true;
                }
            }

            //Back to "col" node, to prepare for reading format attribute.
            reader.MoveToElement();
            //Skip the whole node
            reader.Skip();

            // Every column in the range gets the same settings.
            for (int k = i; k <= j; k++)
            {
                // Column indexes above 255 can't be held by the byte indexer below, so the rest of
                // the range is dropped.
                if (k > 0xff)
                {
                    return;
                }
                // The cast to byte is exact here because k is at most 255.
                Column column = m_Worksheet.Cells.Columns[(byte)k];

                if (isWidthSet)
                {
                    // The stored width, in characters, is turned into pixels by multiplying by the
                    // workbook's maximum digit width and truncating. Example: 8.43 with a digit
                    // width of 7 gives (int)59.01 = 59.
                    if (isCustomWidth)
                        m_Worksheet.Cells.SetColumnWidthPixel(k, 
                            (int)(column_width * m_BookLoader.Workbook.Worksheets.GetMaxDigitWidth()));
                }

                if(styleIndex != -1)
                {
                    // Maps the file's style index to the workbook's index. The cast unboxes, so
                    // the entry must exist and hold an int.
                    int style = (int)m_BookLoader.sheetCache[styleIndex];
                    column.method_6(style);
                }
                else
                {
                    // Columns without a style attribute get the fixed index 15.
                    column.method_6(15);
                }

                if(collapsedLevel != -1)
                    column.method_4((byte)collapsedLevel);

                // Assigned on every pass, so a column without hidden="1" is set to visible.
                column.IsHidden = isHidden;

                column.method_15(isBestFit);
            }
		}

        /// <summary>
        /// Loads rows
        /// </summary>
        private void ReadRows(XmlTextReader reader)
        {
            // An empty sheetData holds no rows; only the element itself is consumed.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            // Index of the last row read. It starts at -1, so a first row with no explicit index
            // becomes row 0.
            int index = -1;
            //Next element
            reader.Read();
            //Read rows
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (!(reader.NodeType == XmlNodeType.Element && ReferenceEquals(reader.NamespaceURI, m_NameSpace)))
                    reader.Skip();
                else
                {
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573052))
                    {
                        // ReadRow returns the index it used, so a following row without an index
                        // attribute lands on the next row.
                        index = ReadRow(reader, index);
                    }
                    else
                    {
                        reader.Skip();
                        // Any other element name inside sheet data is treated as invalid data and
                        // stops the load.
                        throw new CellsException(ExceptionType.InvalidData, "Unsupported element. " + reader.LocalName);
                    }
                }
            }
            // Consumes the closing tag of the sheet data element.
            reader.ReadEndElement();//End sheetData
        }

        /// <summary>
        /// Loads a row and its cells
        /// </summary>
        private int ReadRow(XmlTextReader reader, int lastRow)
        {
            // Rows without an explicit index follow the previous one.
            int rowIndex = lastRow + 1;
            int styleIndex = -1;
            double height = -1.0;
            bool isCustomFormat = false;
            bool isCustomHeight = false;
            bool isHidden = false;
            bool isHeightSet = false;
            short outlineLevel = -1;
            bool isCollapsed = false;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    //Skip the attributes with defined namespace.
                    if (reader.NamespaceURI != "") continue;

                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573126))
                    {
                        // The attribute is one-based, and it overrides the sequential default.
                        rowIndex = EnumConverters.ParseInvariantInt(reader.Value) - 1;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573132))
                    {
                        // Only used when the custom format flag below is also present.
                        styleIndex = EnumConverters.ParseInvariantInt(reader.Value);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573138) && reader.Value == Resources2.FeatureFlags.IUuZohKNx(573166))
                    {
                        isCustomFormat = true;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573172))
                    {
                        height = EnumConverters.ParseDoubleText(reader.Value);
                        // Heights above 409.5 are clamped, which also keeps height * 20 at or
                        // below 8190, well inside a ushort.
                        if (height > 409.5) height = 409.5;
                        isHeightSet = true;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573180) && reader.Value == Resources2.FeatureFlags.IUuZohKNx(573208))
                    {
                        isCustomHeight = true;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573214) && reader.Value == Resources2.FeatureFlags.IUuZohKNx(573230))
                    {
                        isHidden = true;
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573236))
                    {
                        outlineLevel = EnumConverters.ParseShort(reader.Value);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573264) && reader.Value == Resources2.FeatureFlags.IUuZohKNx(573286))
                    {
                        isCollapsed = true;
                    }
                }
                // Returns from the attributes to the element so that IsEmptyElement below refers
                // to the row itself.
                reader.MoveToElement();
            }

            // The Row object for rowIndex is obtained from the sheet's row collection through
            // lnCZsL8bo.
            Row row = m_Worksheet.Cells.Rows.lnCZsL8bo(rowIndex, 16);

            if (styleIndex != -1)
            {
                // A style index without the custom format flag is ignored.
                if (isCustomFormat)
                {
                    object style = m_BookLoader.sheetCache[styleIndex];
                    // Unlike columns and cells, a missing map entry here is checked and raises
                    // InvalidData, with the row index appended to the message.
                    if (style != null)
                    {
                        row.SetStoredStyleIndex((int)style);
                        row.method_21(true);
                    }
                    else
                    {
                        throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(573292) + rowIndex);
                    }
                }
            }

            // Assigned even when false, so rows without the attribute are set as not collapsed.
            row.method_19(isCollapsed);

            if (outlineLevel != -1)
                row.method_25((byte)outlineLevel);

            if (isHeightSet)
            {
                // A custom height goes through SetRowHeight. Any other height is stored raw in
                // twentieths and the row is marked as matched: a height of 15 is stored as 300.
                if (isCustomHeight)
                {
                    m_Worksheet.Cells.SetRowHeight(rowIndex, height);
                }
                else
                {
                    row.method_14((ushort)(height * 20.0));
                    row.IsHeightMatched = true;
                }
            }

            // Assigned on every row, so a row without hidden="1" is set to visible.
            row.IsHidden = isHidden;

            // An empty row element has no cells; its attributes alone have been applied.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return rowIndex;
            }

            // Resets for each row, so a cell with no reference attribute in the first position is
            // column 0.
            int lastColumn = -1;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Cell elements are matched by local name only; unlike the other loops, no
                // namespace test is made here.
                if (reader.NodeType != XmlNodeType.Element)
                    reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573354))
                    lastColumn = ReadCell(reader, row, rowIndex, lastColumn);
                else
                    reader.Skip();
            }
            // Consumes the row's closing tag.
            reader.ReadEndElement();
            return rowIndex;
        }

        /// <summary>
        /// Loads a cell
        /// </summary>
        private int ReadCell(XmlTextReader reader, Row row, int rowIndex, int lastColumn)
        {
            // -1 means no style attribute, and the default index is used below.
            int styleIndex = -1;
            // The type used when the cell element has no type attribute; SetCellValue compares it
            // with the known type names.
            string cellType = Resources2.FeatureFlags.IUuZohKNx(573360);
            string cellName = null;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    //Skip the attributes with defined namespace.
                    if (reader.NamespaceURI != "") continue;

                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573366))
                        cellName = reader.Value;
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573372))
                        styleIndex = EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573378))
                        cellType = reader.Value;
                }
                reader.MoveToElement();
            }

            // Without a reference, the cell follows the previous one in the row.
            int column = lastColumn + 1;
            if (cellName != null)
            {
                int nameRow;
                CellsHelper.CellNameToIndex(cellName, out nameRow, out column);
                // The reference must lie on the current row and strictly after the previous cell,
                // otherwise InvalidData is raised. Example: after column 3, a reference in column
                // 2 or 3 throws, while column 5 is allowed and leaves column 4 empty.
                if (rowIndex != nameRow || column < lastColumn + 1)
                    throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(573384));
            }

            // The Cell object at that column is obtained from the row through MxaoiY6NW.
            Cell cell = row.MxaoiY6NW(m_Worksheet.Cells.Rows, column, false, false, false, 0);
            // Returned to ReadRow, so the next cell is checked against this one.
            lastColumn = column;

            if (styleIndex != -1)
            {
                // The same unchecked sheetCache lookup as for columns: the entry must exist and
                // hold an int.
                int style = (int)m_BookLoader.sheetCache[styleIndex];
                cell.SetStyleIndex(style);
            }
            else
            {
                // Unstyled cells get the fixed index 15, as columns do.
                cell.SetStyleIndex(15);
            }

            if (reader.IsEmptyElement)
            {
                // For a cell with no children, air is called when IsSharedFormulaReference reports
                // true.
                if (cell.IsSharedFormulaReference()) cell.air();
                reader.Skip();
                return lastColumn;
            }

            // Cleared once the formula branch runs, so that the value element that follows doesn't
            // call air on a cell that has just been given a shared formula reference.
            bool clearValue = true;
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element || !ReferenceEquals(reader.NamespaceURI, m_NameSpace))
                {
                    reader.Skip();
                    continue;
                }

                // This branch is taken only for readers built with bForChart true. Other readers
                // skip the element, unless its name matches a later branch.
                if (m_For_Chart && reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573422))
                {
                    clearValue = false;
                    // The formula type attribute picks between array or shared handling and a
                    // plain formula.
                    string formulaType = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(573428));
                    if (formulaType == Resources2.FeatureFlags.IUuZohKNx(573434) || formulaType == Resources2.FeatureFlags.IUuZohKNx(573448))
                    {
                        string area = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(573470));
                        string sharedId = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(573480));
                        // ReadElementString consumes the whole formula element, so no Skip follows
                        // in this path.
                        string text = reader.ReadElementString();

                        // An area and text are both needed to define an array formula or the
                        // master cell of a shared formula.
                        if (area != null && text != null)
                        {
                            if (formulaType == Resources2.FeatureFlags.IUuZohKNx(573488))
                            {
                                int rows = 0;
                                int columns = 0;
                                // The row and column counts come from the area text; see
                                // GetArrayDimensions.
                                GetArrayDimensions(area, out rows, out columns);
                                cell.SetArrayFormula(Resources2.FeatureFlags.IUuZohKNx(573502) + text, rows, columns);
                            }
                            else if (formulaType == Resources2.FeatureFlags.IUuZohKNx(573508))
                            {
                                CellArea cellArea = EnumConverters.ParseCellArea(area);
                                // The returned data is stored under the shared id, so later cells
                                // naming the same id can reuse it.
                                byte[] data = cell.MakeSharedFormula(Resources2.FeatureFlags.IUuZohKNx(573524) + text, cellArea);
                                if (sharedId != null)
                                    m_HT_SF_Set[sharedId] = data;
                            }
                        }
                        else if (formulaType == Resources2.FeatureFlags.IUuZohKNx(573530) && sharedId != null)
                        {
                            // A cell that names a shared id not yet defined in this sheet is left
                            // without a formula.
                            object shared = m_HT_SF_Set[sharedId];
                            if (shared != null)
                                cell.SetSharedFormulaReference((byte[])shared);
                        }
                    }
                    else
                    {
                        // Every other formula type is read as plain text, and a prefix is added
                        // before it is set.
                        string formula = reader.ReadElementString();
                        cell.Formula = Resources2.FeatureFlags.IUuZohKNx(573464) + formula;
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573546))
                {
                    // A value without a formula before it also clears a shared formula reference
                    // first.
                    if (clearValue && cell.IsSharedFormulaReference()) cell.air();
                    string value = reader.ReadElementString();
                    // Empty value text leaves the cell's value unset.
                    if (value != null && value != "")
                        SetCellValue(cell, value, cellType);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(573552))
                {
                    if (cellType == Resources2.FeatureFlags.IUuZohKNx(573560) && m_StyleResolver != null)
                    {
                        // fep reads the inline content element and returns a shared strings index,
                        // which SetCellString binds to the cell.
                        int index = m_StyleResolver.fep(reader);
                        m_BookLoader.Workbook.Worksheets.SharedStrings.SetCellString(cell, index);
                    }
                    else
                    {
                        // Inline content is skipped for any other cell type, or when no resolver
                        // is set.
                        reader.Skip();
                    }
                }
                else
                {
                    reader.Skip();
                }
            }
            // Consumes the cell's closing tag.
            reader.ReadEndElement();
            return lastColumn;
        }

        /// <summary>
        /// Sets the value of a cell according to its type.
        /// </summary>
        private void SetCellValue(Cell cell, string value, string cellType)
        {
            // A type matching none of the names below leaves the cell unchanged, as a null type
            // does.
            if (cellType == null)
                return;

            if (cellType == Resources2.FeatureFlags.IUuZohKNx(573582))
            {
                // Numeric text is parsed with ParseDoubleText and stored as a double.
                double number = EnumConverters.ParseDoubleText(value);
                cell.SetLoadedValue(number);
            }
            else if (cellType == Resources2.FeatureFlags.IUuZohKNx(573588))
            {
                // For this type the text is an index into the workbook's shared strings table.
                int index = EnumConverters.ParseInvariantInt(value);
                m_BookLoader.Workbook.Worksheets.SharedStrings.SetCellString(cell, index);
            }
            else if (cellType == Resources2.FeatureFlags.IUuZohKNx(573594) || cellType == Resources2.FeatureFlags.IUuZohKNx(573604))
            {
                // These two types keep the raw text as the value.
                cell.SetLoadedValue(value);
            }
            else if (cellType == Resources2.FeatureFlags.IUuZohKNx(573610))
            {
                // True only when the text equals one fixed resource string; any other text stores
                // false.
                bool flag = value == Resources2.FeatureFlags.IUuZohKNx(573616);
                cell.SetLoadedValue(flag);
            }
        }

        internal void SetFormulaReader(CellFormatResolution.CellFormatResolver resolver)
        {
            // Same as SetStyleResolver; it sets the same field.
            SetStyleResolver(resolver);
        }

        /// <summary>
        /// Sets on a style what a differential format gives: its font, number format, fill,
        /// alignment, protection and borders.
        /// </summary>
        internal static void ApplyDifferentialStyle(Style style, Spreadsheet.StylesPart.CellStyleInfo info)
        {
            // Each part is applied only when present, so absent parts leave the style's existing
            // settings untouched.
            if (info.Font != null)
                info.Font.ApplyToStyle(style);
            // A number format is applied only when it has text; its flags and IsPendingWrite are
            // passed along.
            if (info.NumberFormat != null && info.NumberFormat.Text() != null)
                style.SetNumberFormat(info.NumberFormat.Flags(), info.NumberFormat.Text(), info.NumberFormat.IsPendingWrite);
            if (info.Fill != null)
            {
                // A gradient fill takes precedence; the pattern fill is used only when no gradient
                // is present.
                if (info.Fill.GradientFill != null)
                    Aspose.Cells.GradientData.ApplyTo(info.Fill.GradientFill, style);
                else if (info.Fill.PatternFill != null)
                    info.Fill.PatternFill.ApplyToStyle(style);
            }
            if (info.Alignment != null)
                info.Alignment.Apply(style, false);
            if (info.Protection != null)
                info.Protection.Apply(style);
            if (info.Border != null)
                info.Border.ApplyTo(style);
        }

        /// <summary>
        /// Reads an auto filter element: its range and its filter columns with their filters
        /// (values and date groups, custom filters, top ten, dynamic, colour and icon filters).
        /// </summary>
        internal static void ReadAutoFilter(XmlTextReader reader, AutoFilter autoFilter)
        {
            // The range is parsed as a cell area. SetRange receives its start row and its start
            // and end columns, but no end row.
            string range = reader.GetAttribute("ref");
            if (range != null)
            {
                CellArea area = EnumConverters.ParseCellArea(range);
                autoFilter.SetRange(area.StartRow, area.StartColumn, area.EndColumn);
            }
            // An empty element sets only the range and adds no filter columns.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Only filterColumn children are read, matched by local name without a namespace
                // test.
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "filterColumn")
                    ReadFilterColumn(reader, autoFilter);
                else
                    reader.Skip();
            }
            reader.ReadEndElement();
        }

        private static void ReadFilterColumn(XmlTextReader reader, AutoFilter autoFilter)
        {
            // A missing or unparsable colId maps to column 0.
            int index = ParseInt(reader.GetAttribute("colId"), 0);
            bool hideArrow = reader.GetAttribute("hiddenButton") == "1";
            // The button is shown unless the attribute is exactly "0"; hiddenButton counts only
            // when it is exactly "1".
            bool showButton = reader.GetAttribute("showButton") != "0";
            // Stays null unless a recognised filter child is found; an empty filterColumn returns
            // early and adds nothing.
            FilterColumn column = null;
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element)
                {
                    reader.Skip();
                    continue;
                }
                switch (reader.LocalName)
                {
                    case "filters":
                    {
                        // Each recognised child builds a new FilterColumn, so if several appear,
                        // only the last one is added after the loop.
                        column = new FilterColumn(autoFilter.FilterColumnCollection, index, hideArrow, showButton);
                        column.FilterType = FilterType.MultipleFilters;
                        MultipleFilterCollection filters = new MultipleFilterCollection();
                        column.Filter = filters;
                        ReadMultipleFilters(reader, filters);
                        break;
                    }
                    case "customFilters":
                    {
                        column = new FilterColumn(autoFilter.FilterColumnCollection, index, hideArrow, showButton);
                        column.FilterType = FilterType.CustomFilters;
                        CustomFilterCollection filters = new CustomFilterCollection();
                        column.Filter = filters;
                        ReadCustomFilters(reader, filters);
                        break;
                    }
                    case "top10":
                    {
                        column = new FilterColumn(autoFilter.FilterColumnCollection, index, hideArrow, showButton);
                        column.FilterType = FilterType.Top10;
                        // top is true unless "0", percent only when "1", and a missing or
                        // unparsable val falls back to 10.
                        Top10Filter top10 = new Top10Filter(reader.GetAttribute("top") != "0", reader.GetAttribute("percent") == "1", ParseInt(reader.GetAttribute("val"), 10));
                        column.Filter = top10;
                        string criteria = reader.GetAttribute("filterVal");
                        // filterVal is parsed with invariant culture; unparsable text gives 0.
                        if (criteria != null)
                            top10.Criteria = ParseDouble(criteria);
                        reader.Skip();
                        break;
                    }
                    case "dynamicFilter":
                    {
                        column = new FilterColumn(autoFilter.FilterColumnCollection, index, hideArrow, showButton);
                        column.FilterType = FilterType.DynamicFilter;
                        DynamicFilter dynamic = new DynamicFilter();
                        column.Filter = dynamic;
                        DynamicFilterType type;
                        // A type attribute that is missing or unknown (parsed ignoring case)
                        // leaves the filter's default type in place.
                        if (System.Enum.TryParse(reader.GetAttribute("type"), true, out type))
                            dynamic.DynamicFilterType = type;
                        string value = reader.GetAttribute("val");
                        if (value != null)
                            dynamic.Value = ParseDouble(value);
                        value = reader.GetAttribute("maxVal");
                        if (value != null)
                            dynamic.MaxValue = ParseDouble(value);
                        reader.Skip();
                        break;
                    }
                    case "colorFilter":
                    {
                        column = new FilterColumn(autoFilter.FilterColumnCollection, index, hideArrow, showButton);
                        column.FilterType = FilterType.ColorFilter;
                        ColorFilter color = new ColorFilter(column);
                        column.Filter = color;
                        // Filters by fill colour unless cellColor is "0".
                        color.FilterByFillColor = reader.GetAttribute("cellColor") != "0";
                        // A missing or unparsable dxfId is passed to method_2 as -1.
                        color.method_2(ParseInt(reader.GetAttribute("dxfId"), -1));
                        reader.Skip();
                        break;
                    }
                    case "iconFilter":
                    {
                        column = new FilterColumn(autoFilter.FilterColumnCollection, index, hideArrow, showButton);
                        column.FilterType = FilterType.IconFilter;
                        IconFilter icon = new IconFilter(column);
                        column.Filter = icon;
                        // An icon set named with its count first (as "3Arrows") is the type
                        // named with the count last.
                        string name = reader.GetAttribute("iconSet");
                        IconSetType iconSet;
                        // Example: "3Arrows" is tried as "Arrows3", ignoring case. Names too short
                        // or not starting with a digit leave the default icon set type.
                        if (name != null && name.Length > 1 && char.IsDigit(name[0]) && System.Enum.TryParse(name.Substring(1) + name[0], true, out iconSet))
                            icon.IconSetType = iconSet;
                        // A missing or unparsable iconId becomes 0.
                        icon.IconId = ParseInt(reader.GetAttribute("iconId"), 0);
                        reader.Skip();
                        break;
                    }
                    default:
                        reader.Skip();
                        break;
                }
            }
            // Consumes the filterColumn closing tag before the column is registered.
            reader.ReadEndElement();
            // The column built last, if any, is handed to the collection's dxHNOSgKe.
            if (column != null)
                autoFilter.FilterColumnCollection.dxHNOSgKe(column);
        }

        private static void ReadMultipleFilters(XmlTextReader reader, MultipleFilterCollection filters)
        {
            // Blank cells match only when blank is "1". calendarType is stored as read, including
            // null.
            filters.MatchBlank = reader.GetAttribute("blank") == "1";
            filters.sCRmfENIp = reader.GetAttribute("calendarType");
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "filter")
                {
                    string value = reader.GetAttribute("val");
                    // A filter without val is ignored; each other value goes to kZdHBbPyg.
                    if (value != null)
                        filters.kZdHBbPyg(value);
                    reader.Skip();
                }
                else if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "dateGroupItem")
                {
                    DateTimeGroupItem item = new DateTimeGroupItem();
                    // Missing or unparsable date parts become 0.
                    item.Year = ParseInt(reader.GetAttribute("year"), 0);
                    item.Month = ParseInt(reader.GetAttribute("month"), 0);
                    item.Day = ParseInt(reader.GetAttribute("day"), 0);
                    item.Hour = ParseInt(reader.GetAttribute("hour"), 0);
                    item.Minute = ParseInt(reader.GetAttribute("minute"), 0);
                    item.Second = ParseInt(reader.GetAttribute("second"), 0);
                    DateTimeGroupingType grouping;
                    // A grouping that is missing or unknown leaves the item's default grouping.
                    if (System.Enum.TryParse(reader.GetAttribute("dateTimeGrouping"), true, out grouping))
                        item.DateTimeGroupingType = grouping;
                    // Each date group item is passed to bku95D15i after all of its fields are set.
                    filters.bku95D15i(item);
                    reader.Skip();
                }
                else
                {
                    reader.Skip();
                }
            }
            reader.ReadEndElement();
        }

        private static void ReadCustomFilters(XmlTextReader reader, CustomFilterCollection filters)
        {
            // Conditions are combined with AND only when the attribute is "1".
            filters.And = reader.GetAttribute("and") == "1";
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "customFilter")
                {
                    CustomFilter filter = new CustomFilter();
                    // The filter is handed to FBQZ7myd9 before its operator and criterion are set
                    // below.
                    filters.FBQZ7myd9(filter);
                    // The operators are named as the filter operator types, with "ThanOrEqual"
                    // for "OrEqual"; a filter without one tests equality.
                    string name = reader.GetAttribute("operator");
                    FilterOperatorType type = FilterOperatorType.Equal;
                    if (name != null)
                        System.Enum.TryParse(name.Replace("ThanOrEqual", "OrEqual"), true, out type);
                    filter.FilterOperatorType = type;
                    string value = reader.GetAttribute("val");
                    double number;
                    // The criterion is a double when val parses as an invariant number, so "10.5"
                    // gives 10.5. Otherwise it is the raw string, such as "abc*", or null when val
                    // is absent.
                    if (value != null && double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
                        filter.Criteria = number;
                    else
                        filter.Criteria = value;
                    reader.Skip();
                }
                else
                {
                    reader.Skip();
                }
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Reads a sort state element into the sorter: whether it sorts left to right and one
        /// criterion for each sort condition (its column, or row, and its order).
        /// </summary>
        internal static void ReadSortState(XmlTextReader reader, DataSorter sorter)
        {
            // Only "1" selects left-to-right sorting; it must be read before the conditions, which
            // depend on it.
            sorter.SortLeftToRight = reader.GetAttribute("columnSort") == "1";
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element && reader.LocalName == "sortCondition")
                {
                    Sorting.SortCriterion criterion = new Sorting.SortCriterion(sorter);
                    string range = reader.GetAttribute("ref");
                    if (range != null)
                    {
                        CellArea area = EnumConverters.ParseCellArea(range);
                        // When sorting left to right, the criterion takes the start row of its
                        // ref; otherwise it takes the start column. Example: "C2:C10" sorted top
                        // to bottom gives index 2.
                        criterion.SetColumnIndex(sorter.SortLeftToRight ? area.StartRow : area.StartColumn);
                    }
                    // Ascending unless descending is exactly "1".
                    criterion.SetSortOrder(reader.GetAttribute("descending") == "1" ? SortOrder.Descending : SortOrder.Ascending);
                    sorter.GetCriteria().Add(criterion);
                    reader.Skip();
                }
                else
                {
                    reader.Skip();
                }
            }
            reader.ReadEndElement();
        }

        /// <summary>
        /// Parses with invariant culture; null or unparsable text returns defaultValue.
        /// </summary>
        private static int ParseInt(string text, int defaultValue)
        {
            int value;
            if (text != null && int.TryParse(text, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out value))
                return value;
            return defaultValue;
        }

        /// <summary>
        /// Unparsable text returns 0, since TryParse sets the out value to 0 on failure.
        /// </summary>
        private static double ParseDouble(string text)
        {
            double value;
            double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value);
            return value;
        }

        private void CheckNamespace(XmlTextReader reader)
        {
            // Whitespace that is not significant is dropped, so the element loops don't stop on
            // it.
            reader.WhitespaceHandling = WhitespaceHandling.Significant;

            //Move to content node.
            reader.MoveToContent();
            //Check the Namespace
            string nsSheet = reader.NamespaceURI;
            // Raises InvalidData when IsNameAccepted rejects the root's namespace.
            if(EnumConverters.IsNameAccepted(nsSheet) == false)
            {
                throw new CellsException(ExceptionType.InvalidData,
                    "namespace of the sheet in Excel 2007 file is wrong namespace=" + nsSheet);
            }

            // The root must be a worksheet element; anything else is rejected as InvalidData.
            if (reader.NodeType != XmlNodeType.Element || reader.LocalName != "worksheet")
            {
                throw new CellsException(ExceptionType.InvalidData, "Format errors of the sheet in Excel 2007 file");
            }

            //Acquire name table from reader.
            XmlNameTable nametable = reader.NameTable;

            //Set NameSpace and Prefix.
            m_NameSpace = nametable.Add(nsSheet);
            m_Prefix = nametable.Add("x");
        }

        private static void GetArrayDimensions(string area, out int rows, out int columns)
        {
            // An area without a colon is a single cell, so the defaults of 1 by 1 are returned.
            rows = 1; columns = 1;
            int index = 0;
            for (; index < area.Length; index++)
            {
                if (area[index] == ':') break;
            }
            if (index == area.Length) return;
            int row1 = 0, col1 = 0;
            int row2 = 0, col2 = 0;

            CellsHelper.CellNameToIndex(area.Substring(0, index), out row1, out col1);
            CellsHelper.CellNameToIndex(area.Substring(index + 1), out row2, out col2);
            // Both ends are inclusive. Example: "B2:D5" gives rows 1 and 4 and columns 1 and 3, so
            // 4 rows and 3 columns.
            rows = row2 - row1 + 1;
            columns = col2 - col1 + 1;
        }
	}
}
