/*
 * Imports a sheet from an XML document into an Aspose.Cells worksheet, reading the markup forward
 * only with an XmlTextReader. LoadSheet dispatches column, row and grouping elements. Column and
 * row elements set widths, heights, styles, visibility and outline levels, and each row hands its
 * cells to ReadCell, which stores values, formulas, merges, comments, shapes and rich text. The
 * reader, the target cells and the running row, column and outline counters live in fields shared
 * by every method, so the methods must run in document order after LoadSheet has set them. Static
 * helpers rewrite formula text, scanning references while skipping quoted spans.
 */
using System;
using System.Xml;
using System.Collections;
using System.Text;
using Aspose.Cells;
using ColumnLayouts;
using RowLayouts;
using NumericTextParsing;
using XmlValues;
using ColumnWidths;
using ProtectionData;
using TextRuns;
using Attributes;
using XmlHelpers;
using WorkbookData;
using CellFormats;
using Comments;
using ExportedRowSections;
using App.ShapeImport;
using SheetPartFormats;
using Items;
using XmlReaderNavigation;



namespace SheetXml
{

	/// <summary>
	/// Keeps per-sheet state between calls; LoadSheet resets the counters each time, while the
	/// comment and shape helpers built in the constructor stay shared.
	/// </summary>
	internal class SheetXmlReader 
	{

		/// <summary>
		/// Set by LoadSheet and advanced by every read method; each method leaves it just past the
		/// element it consumed.
		/// </summary>
		private System.Xml.XmlTextReader reader = null;
		private WorkbookStore store;

		/// <summary>
		/// Supplies column and row definitions, the default column width and per-column style
		/// indexes; its Worksheet is the import target.
		/// </summary>
		private CellFormat sheetFormat;

		/// <summary>
		/// Current grouping depth: each enclosing column or row group adds one, and the value is
		/// written as the outline level of the columns and rows read inside it.
		/// </summary>
		private int outlineLevel;
		/// <summary>
		/// Zero-based index of the last row handled, -1 before the first; ReadRow advances it by
		/// the row's repeat count so the next row lands after all repeats.
		/// </summary>
		private int rowIndex = -1;
		/// <summary>
		/// Zero-based index of the last cell column handled in the current row, -1 before the
		/// first; ReadCell increments it on entry and adds the column repeat minus one on exit.
		/// </summary>
		private int columnIndex = -1;
		private Worksheet worksheet;
		private Aspose.Cells.Cells cells;

		private CommentReader commentReader;
		private ShapeImporter shapeImporter;

		/// <summary>
		/// Only wires the store into the reader and its helpers; LoadSheet must run before any read
		/// method because the reader and target fields start unset.
		/// </summary>
		internal SheetXmlReader(WorkbookStore store)
		{
			this.store = store;
			commentReader = new CommentReader(store);
			shapeImporter = new ShapeImporter(store);
		}

		/// <summary>
		/// Returns the counters to "before the first row and column" with no grouping, so state
		/// from a previous sheet cannot shift the next one.
		/// </summary>
		private void Reset()
		{
			columnIndex = -1;
			rowIndex = -1;
			outlineLevel = 0;
		}

		/// <summary>
		/// Expects the reader on the sheet element; the fields are set first because every read
		/// method uses them. An empty sheet element is skipped and no cells are written.
		/// </summary>
		internal void LoadSheet(System.Xml.XmlTextReader xmlReader, CellFormat format)
		{
			reader = xmlReader;
			sheetFormat = format;
			worksheet = format.Worksheet;
			cells = format.Worksheet.Cells;
			Reset();
			if (xmlReader.IsEmptyElement)
			{
				xmlReader.Skip();
				return;
			}
			// Steps into the first child; MoveToNextElement then walks the siblings, and each
			// branch leaves the reader past the element it handled.
			xmlReader.Read();
			while (XmlReaderHelper.MoveToNextElement(xmlReader))
			{
				string name = xmlReader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(626704))
					ReadColumn();
				else if (name == Resources2.FeatureFlags.GetString(626732))
					ReadRow();
				else if (name == Resources2.FeatureFlags.GetString(626754))
					ReadRows();
				else if (name == Resources2.FeatureFlags.GetString(626792))
					ReadColumns();
				else if (name == Resources2.FeatureFlags.GetString(626836))
					ReadColumnGroup();
				else if (name == Resources2.FeatureFlags.GetString(626876))
					ReadRowGroup();
				else
					xmlReader.Skip();
			}
		}

		/// <summary>
		/// A plain container of column elements: it recurses for nested containers and groups
		/// without changing the outline level, so only group elements deepen the outline.
		/// </summary>
		private void ReadColumns()
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (XmlReaderHelper.MoveToNextElement(reader))
			{
				string name = reader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(626910))
					ReadColumn();
				else if (name == Resources2.FeatureFlags.GetString(626938))
					ReadColumns();
				else if (name == Resources2.FeatureFlags.GetString(626982))
					ReadColumnGroup();
				else
					reader.Skip();
			}
		}

		/// <summary>
		/// Same dispatch as ReadColumns, but raises the outline level for everything nested inside
		/// and lowers it afterwards, so nested groups stack: a column inside two groups gets level
		/// 2. An empty group returns before the increment, which keeps the level balanced.
		/// </summary>
		private void ReadColumnGroup()
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			outlineLevel++;
			reader.Read();
			while (XmlReaderHelper.MoveToNextElement(reader))
			{
				string name = reader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(627022))
					ReadColumn();
				else if (name == Resources2.FeatureFlags.GetString(627050))
					ReadColumns();
				else if (name == Resources2.FeatureFlags.GetString(627094))
					ReadColumnGroup();
				else
					reader.Skip();
			}
			outlineLevel--;
		}


		/// <summary>
		/// Converts a width to character units: points times store.Scale over 72 gives whole
		/// pixels, and the workbook's maximum digit width and padding then decide the result.
		/// </summary>
		private double ToCharacterWidth(double points)
		{
			int pixels = (int) (points * store.Scale / 72.0);
			WorksheetCollection worksheets = store.Workbook.Worksheets;
			int digitWidth = worksheets.GetMaxDigitWidth();
			int paddingFactor = worksheets.GetPaddingFactor();
			int padding = worksheets.GetCellPadding();
			double width = 0;
			// Narrow columns scale linearly, e.g. 6 pixels with digit width 7 and padding 5 give
			// 6/12 = 0.5. Wider ones subtract the rounded digitWidth*paddingFactor/256 and round
			// to hundredths: 96 pixels, digit width 7 and factor 256 give (96 - 7) * 100 / 7 +
			// 0.5, truncated to 1271, so 12.71.
			if (pixels < digitWidth + padding)
				width = 1.0 * pixels / (digitWidth + padding);
			else
				width = (int) ((pixels - (int) (digitWidth * paddingFactor / 256.0 + 0.5)) * 100.0 / digitWidth + 0.5) / 100.0;
			return width;
		}

		/// <summary>
		/// Reads one column element and applies it to as many columns as its repeat count, starting
		/// one after columnIndex. Columns are written only when they differ from the defaults.
		/// </summary>
		private void ReadColumn()
		{
			string styleName = null;
			int repeat = 1;
			bool visible = true;
			bool collapsed = false;
			if (reader.HasAttributes)
			{
				// Int32.Parse throws on a non-numeric repeat value, and the exception propagates
				// out of LoadSheet.
				while (reader.MoveToNextAttribute())
				{
					string name = reader.LocalName.ToLower();
					if (name == Resources2.FeatureFlags.GetString(627134))
						styleName = reader.Value.ToLower();
					else if (name == Resources2.FeatureFlags.GetString(627158))
						repeat = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(627258))
					{
						string visibility = reader.Value;
						// Of the three recognised visibility values, one hides and collapses, one
						// shows, and one hides without collapsing; any other value keeps the
						// defaults of visible and not collapsed.
						if (visibility == Resources2.FeatureFlags.GetString(627282))
						{
							visible = false;
							collapsed = true;
						}
						else if (visibility == Resources2.FeatureFlags.GetString(627300))
						{
							visible = true;
						}
						else if (visibility == Resources2.FeatureFlags.GetString(627320))
						{
							visible = false;
							collapsed = false;
						}
					}
				}
			}
			// Skips the rest of the column element so the caller's loop resumes at the next
			// sibling; column content is not read.
			reader.Skip();
			// Width used when no style is named; this value or a style's width is compared with
			// the sheet default and passed to ToCharacterWidth.
			double width = 64.8;
			if (styleName != null)
			{
				ColumnWidth columnWidth = (ColumnWidth) store.Fonts[styleName];
				width = columnWidth.GetWidthInches();
			}
			int styleIndex = 15;
			// Raises the sheet's maximum column outline level to the deepest group seen.
			if ((outlineLevel > cells.GetMaxColumnOutlineLevel()))
				cells.SetMaxColumnOutlineLevel((byte) outlineLevel);
			for (int n = 0; n < repeat; n ++)
			{
				ColumnLayouts.ColumnDefinition definition = sheetFormat.GetColumnDefinition(((int) columnIndex + n + 1));
				styleIndex = definition.StyleIndex;
				// A column is written only when it is hidden, grouped, differs from the sheet
				// default width by more than 0.0001, or has a style index other than 15.
				if ((!visible || outlineLevel != 0 || System.Math.Abs(width - sheetFormat.DefaultColumnWidth) > 0.0001 || styleIndex != 15))
				{
					Aspose.Cells.Column column = cells.Columns[((int) columnIndex + n + 1)];
					column.Width = ToCharacterWidth(width);
					column.SetStyleIndex(styleIndex);
					column.SetOutlineLevel((byte) outlineLevel);
					column.IsHidden = !visible;
					column.SetCollapsed((bool) collapsed);
				}
			}
			// Moves past all repeated columns, e.g. from -1 with a repeat of 3 to 2, so the next
			// column element starts at index 3.
			columnIndex += repeat;
		}

		/// <summary>
		/// A plain container of rows; like ReadColumns it recurses without changing the outline
		/// level.
		/// </summary>
		private void ReadRows()
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (XmlReaderHelper.MoveToNextElement(reader))
			{
				string name = reader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(627336))
					ReadRow();
				else if (name == Resources2.FeatureFlags.GetString(627358))
					ReadRows();
				else if (name == Resources2.FeatureFlags.GetString(627396))
					ReadRowGroup();
				else
					reader.Skip();
			}
		}

		/// <summary>
		/// Row counterpart of ReadColumnGroup: rows inside get one more outline level for each
		/// enclosing group.
		/// </summary>
		private void ReadRowGroup()
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			outlineLevel++;
			reader.Read();
			while (XmlReaderHelper.MoveToNextElement(reader))
			{
				string name = reader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(627430))
					ReadRow();
				else if (name == Resources2.FeatureFlags.GetString(627452))
					ReadRows();
				else if (name == Resources2.FeatureFlags.GetString(627490))
					ReadRowGroup();
				else
					reader.Skip();
			}
			outlineLevel--;
		}

		/// <summary>
		/// Reads one row element. Its attributes format every repeated row, then each cell child is
		/// read at the same row index and is given the repeat count, so style-only cells and
		/// hyperlinks can cover the repeated rows.
		/// </summary>
		private void ReadRow()
		{
			int rowRepeat = 1;
			int styleIndex = 15;
			// Runs while rowIndex still points at the previous row, which is why ReadRowAttributes
			// addresses rowIndex + 1.
			ReadRowAttributes(out rowRepeat, out styleIndex);
			// An empty row still has its attributes applied above; here it only advances rowIndex
			// past all its repeats.
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				rowIndex += rowRepeat;
				return;
			}
			// Cell columns restart at -1 so the first cell's increment lands on column 0, and
			// rowIndex moves onto this row for ReadCell.
			columnIndex = -1;
			rowIndex ++;
			reader.Read();
			while (XmlReaderHelper.MoveToNextElement(reader))
			{
				string name = reader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(627524))
					ReadCell(rowRepeat, styleIndex, false);
				else if (name == Resources2.FeatureFlags.GetString(627548))
					ReadCell(rowRepeat, styleIndex, true);
				else
					reader.Skip();
			}
			// Together with the earlier increment this advances by the full repeat count: rowIndex
			// 4 with a repeat of 3 is 5 while the cells are read and 7 afterwards.
			rowIndex += rowRepeat - 1;
		}

		/// <summary>
		/// Parses the row attributes, returns the repeat count and the row style index, and formats
		/// every repeated row unless everything matches the defaults. The reader goes back to the
		/// element so the caller can test IsEmptyElement.
		/// </summary>
		[MarkerAttribute(true)]
		private void ReadRowAttributes(out int repeat, out int styleIndex)
		{
			string styleName = null;
			styleIndex = 15;
			repeat = 1;
			bool visible = true;
			bool collapsed = false;
			if (reader.HasAttributes)
			{
				while (reader.MoveToNextAttribute())
				{
					string name = reader.LocalName.ToLower();
					if (name == Resources2.FeatureFlags.GetString(627588))
						styleName = reader.Value;
					else if (name == Resources2.FeatureFlags.GetString(627612))
						repeat = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(627656))
					{
						string visibility = reader.Value;
						if (visibility == Resources2.FeatureFlags.GetString(627680))
						{
							visible = false;
							collapsed = true;
						}
						else if (visibility == Resources2.FeatureFlags.GetString(627698))
						{
							visible = true;
						}
						else if (visibility == Resources2.FeatureFlags.GetString(627718))
						{
							visible = false;
							collapsed = false;
						}
					}
				}
				reader.MoveToElement();
			}
			// Defaults used when no style is named or no row style matches; autoHeight is stored
			// as the row's height-matched flag.
			double height = 13.68;
			bool autoHeight = true;
			if (styleName != null && styleName != "")
			{
				ExportedRowSection rowStyle = (ExportedRowSection) store.Styles[styleName];
				if ((rowStyle != null))
				{
					height = rowStyle.GetRowHeight();
					autoHeight = rowStyle.IsAutoHeight();
				}
			}
			// The style index comes from the sheet's row definition, not from the style attribute,
			// which supplies only the height and auto-height; if the definition's name has no
			// format entry, the index stays 15.
			RowDefinition definition = sheetFormat.GetRowDefinition((rowIndex + 1));
			if ((definition != null) && (definition.StyleName != null))
			{
				object format = store.Formats[definition.StyleName];
				if ((format != null))
					styleIndex = (int) format;
			}
			if ((outlineLevel > cells.GetMaxRowOutlineLevel()))
				cells.SetMaxRowOutlineLevel((byte) outlineLevel);
			// Multiplying by 20 turns points into twips for comparison with the standard height;
			// rows are written only if grouped, off by more than one twip, styled other than 15,
			// or hidden.
			if ((outlineLevel != 0 || System.Math.Abs(height * 20 - cells.GetStandardHeightTwips()) > 1 || styleIndex != 15 || !visible))
			{
				for (int n = 0; n < repeat; n ++)
				{
					Aspose.Cells.Row row = cells.Rows.GetOrCreateRow(((int) rowIndex + n + 1), false, false);
					row.SetOutlineLevel((byte) outlineLevel);
					row.SetStyleIndex((int) styleIndex);
					// Rounds to the nearest twip: 13.68 * 20 = 273.6 becomes 274.
					row.SetHeightTwips((ushort) (height * 20 + 0.5));
					row.IsHeightMatched = autoHeight;
					row.IsHidden = !visible;
					row.SetCollapsed((bool) collapsed);
				}
			}
		}

		/// <summary>
		/// Reads one cell element at the next column. Without a value type or formula only styles
		/// are written, across all repeats; otherwise one cell gets its style, formula and value.
		/// Spans merge cells, child elements add text runs, shapes, rich text and comments, and
		/// repeated columns receive copies of the first cell.
		/// </summary>
		private void ReadCell(int rowRepeat, int rowStyleIndex, bool covered)
		{
			int columnRepeat = 1;
			string styleName = null;
			string valueType = null;
			string value = null;
			string formula = null;
			int rowSpan = 1;
			int columnSpan = 1;
			// These stay -1 unless their attributes are present, and an array formula is set only
			// when both are.
			int arrayRows = -1;
			int arrayColumns = -1;
			// Moves onto this cell's column; the repeats are accounted for by the additions at the
			// end.
			columnIndex ++;
			if (reader.HasAttributes)
			{
				while (reader.MoveToNextAttribute())
				{
					string name = reader.LocalName.ToLower();
					if (name == Resources2.FeatureFlags.GetString(627734))
						arrayColumns = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(627796))
						arrayRows = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(627852))
						columnRepeat = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(627902))
					{
						if ((reader.Value != null && reader.Value != ""))
						{
							styleName = reader.Value;
						}
					}
					else if (name == Resources2.FeatureFlags.GetString(627926))
						valueType = reader.Value;
					else if (name == Resources2.FeatureFlags.GetString(627950)
						|| name == Resources2.FeatureFlags.GetString(627974)
						|| name == Resources2.FeatureFlags.GetString(627988)
						|| name == Resources2.FeatureFlags.GetString(628012))
						value = reader.Value;
					else if (name == Resources2.FeatureFlags.GetString(628042))
						columnSpan = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(628090))
						rowSpan = System.Int32.Parse(reader.Value);
					else if (name == Resources2.FeatureFlags.GetString(628132))
						formula = reader.Value;
				}
				reader.MoveToElement();
			}
			Aspose.Cells.Cell cell = null;
			// No value type and no formula means a style-only cell; a covered cell of this kind
			// writes nothing.
			if (valueType == null && formula == null)
			{
				if (!covered)
				{
					// A missing or unknown style name falls back to index 15.
					int styleIndex = styleName == null || store.Formats[styleName] == null ? 15 : (int) store.Formats[styleName];
					int[] cellStyles = new int[columnRepeat];
					bool hasStyles = false;
					// A style is recorded for a column only when it changes what the cell would
					// otherwise show. Without a name it is recorded only under a non-15 row style,
					// so the default 15 overrides the row style. With a name it is recorded when
					// it differs from a non-15 row style or, with no row style, from the style
					// sheetFormat reports for that column.
					for (int col = 0; col < columnRepeat; col ++)
					{
						cellStyles[col] = - 1;
						if (styleName == null)
						{
							if (rowStyleIndex != 15)
							{
								cellStyles[col] = styleIndex;
								hasStyles = true;
							}
						}
						else if (rowStyleIndex != 15)
						{
							if (rowStyleIndex == styleIndex)
							{
								cellStyles[col] = - 1;
							}
							else
							{
								cellStyles[col] = styleIndex;
								hasStyles = true;
							}
						}
						else if (sheetFormat.GetCellStyleIndex(((int) columnIndex + col)) == styleIndex)
						{
							cellStyles[col] = - 1;
						}
						else
						{
							cellStyles[col] = styleIndex;
							hasStyles = true;
						}
					}
					if ((hasStyles))
					{
						// Cells are created only where a style was recorded, across every repeated
						// row and column; the top-left one, if created, becomes the cell used
						// later for merging and text.
						for (int r = 0; r < rowRepeat; r ++)
						{
							for (int c = 0; c < columnRepeat; c ++)
							{
								if (cellStyles[c] != - 1)
								{
									Aspose.Cells.Cell newCell = cells.GetOrCreateCell(((int) rowIndex + r), ((int) columnIndex + c), false);
									newCell.SetStyleIndex(styleIndex);
									if (c == 0 && r == 0)
										cell = newCell;
								}
							}
						}
					}
				}
			}
			else
			{
				// Without a style name the cell takes the column's style index from the sheet
				// format.
				int cellStyle = 15;
				if (styleName == null)
					cellStyle = sheetFormat.GetColumnStyleIndex(columnIndex);
				else
				{
					object format = store.Formats[styleName];
					if (format != null)
						cellStyle = (int) format;
				}
				cell = cells.GetOrCreateCell(rowIndex, columnIndex, false);
				cell.SetStyleIndex(cellStyle);
				bool isFormula = false;
				// Any failure while converting or setting the formula is swallowed; isFormula then
				// stays false and the value below is stored as a plain value.
				try
				{
					if (formula != null)
					{
						if ((arrayRows != - 1 && arrayColumns != - 1))
							cell.SetArrayFormula(ConvertFormulaReferences(formula, worksheet.Name), arrayRows, arrayColumns);
						else
						{
							string converted = ConvertFormulaReferences(formula, worksheet.Name);
							// A result of one character or less, such as a lone "=", is not set,
							// although isFormula is still marked true.
							if (converted != null && converted.Length > 1)
								cell.Formula = converted;
						}
						isFormula = true;
					}
					else
						isFormula = cell.IsFormula;
				}
				catch
				{
				}
				// This type is stored as a bool that is true only when the lowercased text equals
				// a fixed resource string; formula cells get it as their cached result.
				if (valueType == Resources2.FeatureFlags.GetString(628150))
				{
					if ((isFormula))
						cell.SetFormulaValue(value.ToLower() == Resources2.FeatureFlags.GetString(628266));
					else
						cell.PutValue(value.ToLower() == Resources2.FeatureFlags.GetString(628278));
				}
				else if (valueType == Resources2.FeatureFlags.GetString(628168))
				{
					// Dates are parsed with DateTime.Parse; for plain cells every 'T' is replaced
					// by a space first. A parse failure leaves the cell with only its style.
					try
					{
						if ((isFormula))
							cell.SetFormulaValue(System.DateTime.Parse(value));
						else
						{
							value = value.Replace('T', ' ');
							cell.PutValue(System.DateTime.Parse(value));
						}
					}
					catch
					{
					}
				}
				else if (valueType == Resources2.FeatureFlags.GetString(628180))
				{
					// This type goes through XmlValueConverter.ParseValue and the three below
					// through ParseNumber; parse errors are ignored in both cases.
					try
					{
						if ((isFormula))
							cell.SetFormulaValue(XmlValueConverter.ParseValue(value));
						else
							cell.PutValue(XmlValueConverter.ParseValue(value));
					}
					catch
					{
					}
				}
				else if (valueType == Resources2.FeatureFlags.GetString(628192)
					|| valueType == Resources2.FeatureFlags.GetString(628212)
					|| valueType == Resources2.FeatureFlags.GetString(628236))
				{
					try
					{
						if ((isFormula))
							cell.SetFormulaValue(XmlValueConverter.ParseNumber(value));
						else
							cell.PutValue(XmlValueConverter.ParseNumber(value));
					}
					catch
					{
					}
				}
				else if (valueType == Resources2.FeatureFlags.GetString(628250))
				{
					// This type stores the attribute text unchanged; without a value the cell
					// stays empty here, and child text may fill it later.
					if (value != null)
					{
						if ((isFormula))
							cell.SetFormulaValue(value);
						else
							cell.PutValue(value);
					}
				}
			}
			bool merged = false;
			// Any span other than 1 by 1 merges the area that starts at this cell.
			if (columnSpan != 1 || rowSpan != 1)
			{
				merged = true;
				cells.Merge(rowIndex, columnIndex, rowSpan, columnSpan);
				// When the top-left cell has a style other than -1 or 15 and that style has
				// borders, it is copied to every other merged cell so the borders show along the
				// whole area; the (r + c) != 0 test skips the top-left.
				if (cell != null && cell.GetStyleIndex() != (int) - 1 && cell.GetStyleIndex() != (int) 15)
				{
					Aspose.Cells.Style style = cell.GetSharedStyle();
					if ((style.IsBorderSet()))
					{
						for (int r = 0; r < rowSpan; r ++)
						{
							for (int c = 0; c < columnSpan; c ++)
							{
								if ((r + c) != 0)
									cells.GetOrCreateCell(((int) rowIndex + r), ((int) columnIndex + c), false).SetStyleIndex((int) cell.GetStyleIndex());
							}
						}
					}
				}
			}
			// A cell with no children is finished; columnIndex skips the repeated columns.
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				columnIndex += (columnRepeat - 1);
				return;
			}
			// Runs gathered from the cell's children; they are applied after the loop so that
			// several paragraphs and spans end up as one cell value.
			System.Collections.ArrayList runs = new System.Collections.ArrayList();
			reader.Read();
			while (XmlReaderHelper.MoveToNextElement(reader))
			{
				string name = reader.LocalName.ToLower();
				if (name == Resources2.FeatureFlags.GetString(628290))
					ReadRichTextRun(runs, null, cell, rowSpan, columnSpan);
				else if (name == Resources2.FeatureFlags.GetString(628302))
					shapeImporter.ImportShape(worksheet, Resources2.FeatureFlags.GetString(628404), rowIndex, columnIndex, reader);
				else if (name == Resources2.FeatureFlags.GetString(628314))
					shapeImporter.ImportShape(worksheet, Resources2.FeatureFlags.GetString(628416), rowIndex, columnIndex, reader);
				else if (name == Resources2.FeatureFlags.GetString(628332))
					shapeImporter.ImportShape(worksheet, Resources2.FeatureFlags.GetString(628434), rowIndex, columnIndex, reader);
				else if (name == Resources2.FeatureFlags.GetString(628360))
					shapeImporter.ImportShape(worksheet, null, rowIndex, columnIndex, reader);
				else if (name == Resources2.FeatureFlags.GetString(628374))
				{
					// A paragraph is read only when the cell has no value type or the type matched
					// here; otherwise it is skipped and the attribute value stands.
					if ((valueType != null && valueType != Resources2.FeatureFlags.GetString(628462)))
						reader.Skip();
					else
						ReadRichText(cell, runs, rowRepeat, columnRepeat);
				}
				else if (name == Resources2.FeatureFlags.GetString(628380))
				{
					// The comment is anchored at the current row and column and filled from the
					// element by CommentReader.
					int commentIndex = worksheet.Comments.Add(rowIndex, columnIndex);
					commentReader.ReadComment(worksheet.Comments[commentIndex].CommentShape, reader);
				}
				else
					reader.Skip();
			}
			// Collected runs override any value set above; if the style-only path made no cell,
			// one is created.
			if (runs.Count != 0)
			{
				if (cell == null)
					cell = cells.GetOrCreateCell(rowIndex, columnIndex, false);
				ApplyTextRuns(cell, runs);
			}
			else if (valueType == Resources2.FeatureFlags.GetString(628478) && value == null)
				if (cell.IsFormula)
					cell.SetFormulaStringValue("", (byte) 0);
				else if (cell.HasNoValue())
					cell.PutValue("");
			// When the cell is not merged, repeated columns get a copy of the first cell: a repeat
			// of 3 at column 2 fills columns 3 and 4. Only the current row is copied here.
			if ((cell != null && columnRepeat > 1 && !merged))
			{
				Aspose.Cells.Cell source = cell;
				for (int n = 1; n < columnRepeat; n ++)
				{
					cell = cells.Rows.GetOrCreateCell(rowIndex, columnIndex + n, false, false, false);
					cell.Copy(source);
				}
			}
			// Leaves columnIndex on the last repeated column so the next cell's increment moves
			// past all of them.
			columnIndex += (columnRepeat - 1);
		}

		/// <summary>
		/// Rewrites a formula in one left-to-right pass: a leading prefix may be dropped, an '=' is
		/// ensured, ';' separators become ',', quoted strings pass through unchanged, and each
		/// bracketed reference becomes a cell or range reference. Returns null when nothing is left
		/// after the prefix.
		/// </summary>
		internal static string ConvertFormulaReferences(string formula, string sheetName)
		{
			// For this prefix the rest is returned as is, cut by the length of a second resource
			// string, with none of the rewriting below.
			if (formula.StartsWith(Resources2.FeatureFlags.GetString(628494)))
				return formula.Substring(Resources2.FeatureFlags.GetString(628510).Length);
			StringBuilder result = new StringBuilder();
			int position = 0;
			// Other prefixes are skipped by a fixed count of 5 or 3 characters before rewriting
			// starts.
			if (formula.StartsWith(Resources2.FeatureFlags.GetString(628526)))
				position = 5;
			else if (formula.StartsWith(Resources2.FeatureFlags.GetString(628540)))
				position = 3;
			if (formula.Length <= position)
				return null;
			if ( (formula[position] != '='))
				result.Append('=');
			while (position < formula.Length)
			{
				char ch = formula[position];
				switch ( ch)
				{
					case ';': 
						result.Append(',');
						break;
					// A string literal is copied up to and including its closing quote, and the
					// outer increment then steps past that quote, so separators inside strings are
					// kept.
					case '"': 
						result.Append(ch);
						position++;
						while (position < formula.Length)
						{
							ch = formula[position];
							result.Append(ch);
							if (ch == '"')
							{
								break;
							}

							position++;
						}
						break;
					// A '[' with no matching unquoted ']' is copied as a plain character, and
					// scanning continues after it.
					case '[': 
						int end = IndexOfUnquoted(']', formula, position + 1);
						if (end == - 1)
						{
							result.Append(ch);
							break;
						}
						// The text between the brackets: a colon outside quotes makes it a range,
						// otherwise a single cell.
						string reference = formula.Substring(position + 1, (int) end - (position + 1));
						// A reference containing this marker is replaced whole by a fixed resource
						// string.
						if (reference.IndexOf(Resources2.FeatureFlags.GetString(628550)) != - 1)
						{
							result.Append(Resources2.FeatureFlags.GetString(628562));
						}
						else
						{
							int colon = IndexOfUnquoted(':', reference, 0);
							if (colon == - 1)
							{
								AppendCellReference(result, reference);
							}
							else
							{
								string start = reference.Substring(0, colon);
								string finish = reference.Substring(colon + 1);
								AppendRangeReference(result, sheetName, start, finish);
							}
						}
						// Jumps to the ']' so the loop's increment resumes after it; the brackets
						// themselves are never copied.
						position = end;
						break;
					default: 
						result.Append(ch);
						break;
				}
				position ++;
			}
			return result.ToString();
		}

		/// <summary>
		/// Splits at the first separator outside quotes and gives one element when there is none,
		/// two otherwise; a separator at index 0 gives an empty first element, so ".A1" on '.'
		/// yields "" and "A1".
		/// </summary>
		private static string[] SplitOnce(char separator, string text)
		{
			int index = IndexOfUnquoted(separator, text, 0);
			if (index == - 1)
				return new string[]{text};
			if (index == 0)
				return new string[]{"", text.Substring(1)};
			return new string[]{text.Substring(0, index), text.Substring((int) index + 1)};
		}

		/// <summary>
		/// Returns the index of the first target at or after index that lies outside double- or
		/// single-quoted spans, or -1. An unclosed quote consumes the rest of the text. Finding ':'
		/// in "'a:b'.A1:B2" skips the quoted colon and returns 8.
		/// </summary>
		private static int IndexOfUnquoted(char target, string text, int index)
		{
			while (index < text.Length)
			{
				char ch = text[index];
				switch ( ch)
				{
					case '"': 
						index++;
						while (index < text.Length)
						{
							ch = text[index];
							if (ch == '"')
							{
								break;
							}

							index++;
						}
						break;
					case '\'': 
						index++;
						while (index < text.Length)
						{
							ch = text[index];
							if (ch == '\'')
							{
								break;
							}

							index++;
						}
						break;
					default: 
						if (ch == target)
						{
							return index;
						}
						break;
				}
				index ++;
			}
			return - 1;
		}

		/// <summary>
		/// Writes "sheet!start:end" or "start:end". Sheet names lose a leading '$' and their
		/// surrounding quotes, and they are quoted again if NeedsQuoting is true for either name.
		/// With start "$Data.A1", end ".B2" and no quoting needed, the output is "Data!A1:B2".
		/// </summary>
		private static void AppendRangeReference(StringBuilder builder, string sheetName, string start, string end)
		{
			string[] parts = SplitOnce('.', start);
			string startSheet = parts.Length == 1 ? null : (parts[0] == "" ? null : parts[0]);
			bool quote = false;
			if (startSheet != null)
			{
				if (startSheet[0] == '$')
					startSheet = startSheet.Substring(1);
				if (startSheet[0] == '\'')
					startSheet = startSheet.Substring(1, startSheet.Length - 2);
				quote = NumericText.NeedsQuoting(startSheet);
			}
			string startCell = parts.Length == 1 ? start : parts[1];
			// The end is split on every dot, not with the quote-aware SplitOnce, and only its
			// first two pieces are used.
			parts = end.Split(new char[]{'.'});
			string endSheet = parts.Length == 1 ? null : (parts[0] == "" ? null : parts[0]);
			if (endSheet != null)
			{
				if (endSheet[0] == '$')
					endSheet = endSheet.Substring(1);
				if (endSheet[0] == '\'')
					endSheet = endSheet.Substring(1, endSheet.Length - 2);
				if (!quote)
					quote = NumericText.NeedsQuoting(endSheet);
			}
			string endCell = parts.Length == 1 ? end : parts[1];
			if (startSheet != null || endSheet != null)
			{
				if (quote)
					builder.Append('\'');
				// With only an end sheet, the current sheet name serves as the start, giving
				// "current:end" unless the two match; two different named sheets likewise give
				// "start:end".
				if (startSheet == null)
				{
					if (endSheet == sheetName)
						builder.Append(endSheet);
					else
					{
						builder.Append(sheetName);
						builder.Append(':');
						builder.Append(endSheet);
					}
				}
				else
				{
					if (endSheet != null && !(startSheet == endSheet))
					{
						builder.Append(startSheet);
						builder.Append(':');
						builder.Append(endSheet);
					}
					else
						builder.Append(startSheet);
				}
				if (quote)
					builder.Append('\'');
				builder.Append('!');
			}
			builder.Append(startCell);
			builder.Append(':');
			builder.Append(endCell);
		}

		/// <summary>
		/// Writes a single-cell reference: a leading '.' is dropped, and "sheet.cell" becomes
		/// "sheet!cell" with the sheet quoted when NeedsQuoting requires it.
		/// </summary>
		private static void AppendCellReference(StringBuilder builder, string reference)
		{
			if (reference.IndexOf(Resources2.FeatureFlags.GetString(628576)) != - 1)
			{
				builder.Append(Resources2.FeatureFlags.GetString(628588));
				return;
			}
			// Only the first dot outside quotes separates sheet from cell, so dots inside a quoted
			// sheet name stay part of the name.
			int dot = IndexOfUnquoted('.', reference, 0);
			if (dot == - 1)
			{
				builder.Append(reference);
				return;
			}
			if (dot == 0)
			{
				builder.Append(reference.Substring(1));
				return;
			}
			string[] parts = new string[2];
			parts[0] = reference.Substring(0, dot);
			parts[1] = reference.Substring(dot + 1);
			if (parts[0][0] == '$')
				parts[0] = parts[0].Substring(1);
			if (parts[0][0] != '\'')
			{
				if (NumericText.NeedsQuoting(parts[0]))
				{
					builder.Append('\'');
					builder.Append(parts[0]);
					builder.Append('\'');
				}
				else
					builder.Append(parts[0]);
			}
			else if (parts[0][parts[0].Length - 1] != '\'')
			{
				dot = parts[0].LastIndexOf('\'');
				if (dot != - 1)
				{
					builder.Append('\'');
					builder.Append('[');
					builder.Append(parts[0].Substring(1, dot - 1));
					builder.Append(']');
					if (parts[0][dot + 1] == '$')
						builder.Append(parts[0].Substring(dot + 2));
					else
						builder.Append(parts[0].Substring(dot + 3));
					builder.Append('\'');
				}
				else
					builder.Append(parts[0]);
			}
			else
				builder.Append(parts[0]);
			builder.Append('!');
			builder.Append(parts[1]);
		}

		/// <summary>
		/// Puts the collected runs into the cell. A single run becomes the plain value or the
		/// cached formula result; several runs are joined and each gets a FontSetting. Runs "ab"
		/// and "cde" give "abcde" with settings starting at 0 (length 2) and 2 (length 3).
		/// </summary>
		private void ApplyTextRuns(Aspose.Cells.Cell cell, System.Collections.ArrayList runs)
		{
			if (runs.Count == 1)
			{
				if (cell.IsFormula)
					cell.SetFormulaValue(((TextRun) runs[0]).Text);
				else
					cell.PutValue(((TextRun) runs[0]).Text);
				return;
			}
			StringBuilder text = new StringBuilder();
			System.Collections.ArrayList settings = new System.Collections.ArrayList();
			for (int n = 0; n < runs.Count; n ++)
			{
				TextRun run = (TextRun) runs[n];
				FontSetting setting = new FontSetting(text.Length, run.Text.Length, store.Workbook.Worksheets, false);
				settings.Add((Object) setting);
				text.Append(run.Text);
				// A run without its own font takes the font of the cell's shared style.
				if (run.Font == null)
					setting.Font.CopyFrom((Aspose.Cells.Font) cell.GetSharedStyle().Font);
				else
					setting.Font.CopyFrom(run.Font);
			}
			cell.SetRichText(text.ToString(), settings);
		}

		/// <summary>
		/// Reads a paragraph element into runs. When runs already exist, a fixed resource string is
		/// first appended to the last one to keep paragraphs apart; text and whitespace nodes
		/// become runs, and nested spans and hyperlinks go to their own readers until the end tag.
		/// </summary>
		[MarkerAttribute(true)]
		internal void ReadRichText(Aspose.Cells.Cell cell, System.Collections.ArrayList runs, int totalRows, int totalColumns)
		{
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			if (runs.Count != 0)
			{
				TextRun last = (TextRun) runs[runs.Count - 1];
				last.Text = last.Text + Resources2.FeatureFlags.GetString(628602);
				// Writes the run back into its slot, which keeps the change whether TextRun is a
				// class or a struct.
				runs[runs.Count - 1] = last;
			}
			reader.Read();
			while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				// A whitespace node becomes a run holding a fixed resource string, not the node's
				// own text.
				if (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
				{
					TextRun run = new TextRun();
					run.Text = Resources2.FeatureFlags.GetString(628608);
					runs.Add((Object) run);
					reader.Skip();
					continue;
				}
				else
				{
					// MoveToContent skips comments and processing instructions; text becomes a run
					// and any other non-element node is skipped.
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element)
					{
						if (reader.NodeType == System.Xml.XmlNodeType.Text)
						{
							TextRun run = new TextRun();
							run.Text = reader.Value;
							runs.Add((Object) run);
						}
						reader.Skip();
						continue;
					}
					else
					{
						string name = reader.LocalName.ToLower();
						if (name == Resources2.FeatureFlags.GetString(628614))
							ReadRichTextRun(runs, null, cell, totalRows, totalColumns);
						else if (name == Resources2.FeatureFlags.GetString(628626))
							ReadHyperlink(cell, null, totalRows, totalColumns);
						else
							reader.Skip();
					}
				}
			}
			// Consumes the end tag so the caller's loop continues at the next sibling.
			reader.ReadEndElement();
		}

		/// <summary>
		/// Reads a span: a matching attribute selects a font from store.Colors, and each text node
		/// inside becomes a run carrying that font. Nested spans recurse, and hyperlinks receive
		/// the span's font. An empty span adds nothing.
		/// </summary>
		[MarkerAttribute(true)]
		internal void ReadRichTextRun(System.Collections.ArrayList runs, Aspose.Cells.Font font, Aspose.Cells.Cell cell, int totalRows, int totalColumns)
		{
			TextRun run = new TextRun();
			if (reader.HasAttributes)
			{
				while (reader.MoveToNextAttribute())
				{
					string name = reader.LocalName;
					if (name == Resources2.FeatureFlags.GetString(628632))
						run.Font = (Aspose.Cells.Font) store.Colors[reader.Value];
				}
				reader.MoveToElement();
			}
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			reader.Read();
			while (reader.NodeType != System.Xml.XmlNodeType.EndElement)
			{
				if (reader.NodeType == System.Xml.XmlNodeType.Whitespace)
				{
					// Whitespace adds this span's own run with a fixed resource text rather than a
					// new run.
					run.Text = Resources2.FeatureFlags.GetString(628656);
					runs.Add((Object) run);
					reader.Skip();
					continue;
				}
				else
				{
					reader.MoveToContent();
					if (reader.NodeType != System.Xml.XmlNodeType.Element)
					{
						if (reader.NodeType == System.Xml.XmlNodeType.Text)
						{
							// Each text node gets a new run, so text broken up by nested elements
							// stays in order among the other runs.
							TextRun textRun = new TextRun();
							textRun.Font = run.Font;
							textRun.Text = reader.Value;
							runs.Add((Object) textRun);
						}
						reader.Skip();
						continue;
					}
					else
					{
						string name = reader.LocalName.ToLower();
						if (name == Resources2.FeatureFlags.GetString(628662))
							ReadRichTextRun(runs, run.Font, cell, totalRows, totalColumns);
						else if (name == Resources2.FeatureFlags.GetString(628674))
							ReadHyperlink(cell, run.Font, totalRows, totalColumns);
						else
							reader.Skip();
					}
				}
			}
			reader.ReadEndElement();
		}

		/// <summary>
		/// Reads a hyperlink: its text becomes the cell value and, when a target is given, a link
		/// covering totalRows by totalColumns cells at the current position. A non-null font is
		/// applied through a copy of the cell's style.
		/// </summary>
		[MarkerAttribute(true)]
		internal void ReadHyperlink(Aspose.Cells.Cell cell, Aspose.Cells.Font font, int totalRows, int totalColumns)
		{
			string target = null;
			if (reader.HasAttributes)
			{
				while (reader.MoveToNextAttribute())
				{
					string name = reader.LocalName;
					if (name == Resources2.FeatureFlags.GetString(628680))
						target = reader.Value;
				}
				reader.MoveToElement();
			}
			// ReadElementString returns the element's text and moves past it; it throws if the
			// element has child elements.
			string text = reader.ReadElementString();
			if ((target != null && target != ""))
			{
				HyperlinkCollection links = sheetFormat.Worksheet.Hyperlinks;
				// Targets starting with '#' point inside the workbook: "#Sheet2.A1" becomes
				// "Sheet2!A1", and the name of an existing sheet gets a resource string and that
				// sheet's active cell appended.
				if (target[0] == '#')
				{
					target = target.Substring(1);
					if (target.IndexOf('.') != - 1)
						target = target.Replace('.', '!');
					else if (store.Workbook.Worksheets[target] != null)
						target = target + Resources2.FeatureFlags.GetString(628692) + store.Workbook.Worksheets[target].ActiveCell;
				}
				int index = links.AddAreaLink(rowIndex, columnIndex, totalRows, totalColumns, target);
				links[index].TextToDisplay = text;
			}
			// The style-only path may have left no cell, so one is created here.
			if (cell == null)
				cell = cells.GetOrCreateCell(rowIndex, columnIndex, false);
			cell.PutValue(text);
			if (font != null)
			{
				Aspose.Cells.Style style = cell.GetStyleCopy();
				style.Font.CopyFrom((Aspose.Cells.Font) font);
				cell.ApplyStyle(style);
			}
		}
	}
}
