using System;
using System.Collections;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Tables;
using App.AlignmentModel;
using App.CellFormatting;
using App.Formatting;
using App.NameModel;
using App.ProtectionModel;
using App.StyleModel;
using App.Styling;
using Attributes;
using NumberFormatRecords;
using CellStyles;
using FontStateTracking;
using SheetImportRegistry;
using SheetXmlImport;
using XmlHelpers;
using ExtensionDataKeys;

namespace Spreadsheet.StylesPart
{
	class WorkbookReader
	{
		private WorksheetRegistry registry;
		private string namespaceUri;
		private WorksheetCollection worksheets;
		private ArrayList fonts;
		private ArrayList fills;
		private ArrayList borders;
		private ArrayList cellStyleFormats;
		private ArrayList cellFormats;
		private ArrayList cellStyleNames;
		
		internal WorkbookReader(WorksheetRegistry a)
		{
			registry = a;
			this.worksheets = registry.Workbook.Worksheets;
		}
		
		[Marker(true)]
		internal void ReadWorkbook(XmlTextReader a)
		{
			ReadRootElement(a);
			if (a.IsEmptyElement)
			{
				return;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
				{
					a.Skip();
				}
				else if (a.LocalName == "cellXfs")
				{
					ReadPaletteSection(a);
				}
				else
				{
					a.Skip();
				}
			}
		}

		internal void ReadStyles(XmlTextReader a)
		{
			ReadRootElement(a);
			if (a.IsEmptyElement)
			{
				return;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
				{
					a.Skip();
				}
				else if (a.LocalName == "numFmts")
				{
					ReadFormatRecords(a);
				}
				else if (a.LocalName == "fonts")
				{
					ReadFonts(a);
				}
				else if (a.LocalName == "fills")
				{
					ReadFills(a);
				}
				else if (a.LocalName == "borders")
				{
					ReadBorders(a);
				}
				else if (a.LocalName == "cellStyleXfs")
				{
					ReadCellStyleFormats(a);
				}
				else if (a.LocalName == "cellXfs")
				{
					ReadCellFormats(a);
				}
				else if (a.LocalName == "colors")
				{
					ReadCellStyleNames(a);
				}
				else if (a.LocalName == "dxfs")
				{
					ReadDifferentialFormats(a);
				}
				else if (a.LocalName == "tableStyles")
				{
					ReadTableStyles(a);
				}
				else if (a.LocalName == "indexedColors")
				{
					StoreIndexedColors(a);
				}
				else
				{
					a.Skip();
				}
			}
			// Styles can only be built after every section has been read, because cell formats
			// refer by index to fonts, fills, borders and style formats. Column widths come last
			// because they depend on the fonts that BuildStyles registers.
			BuildStyles();
			UpdateColumnWidths();
		}

		[Marker(true)]
		private void StoreIndexedColors(XmlTextReader a)
		{
			// The raw element, including its markup, is kept as text. ReadOuterXml also moves the
			// reader past the element.
			registry.Workbook.Extensions.Store.Set(ExtensionKey.IndexedColors, a.ReadOuterXml());
		}
		
		[Marker(true)]
		private void ReadTableStyles(XmlTextReader a)
		{
			TableStyleCollection pra = worksheets.TableStyles;
			// The default names are read from the attributes before the reader moves into the
			// children.
			pra.SetDefaultTableStyleName(a.GetAttribute("defaultTableStyle"));
			pra.SetDefaultPivotStyleName(a.GetAttribute("defaultPivotStyle"));
			if (!a.IsEmptyElement)
			{
				a.Read();
				while (a.NodeType != XmlNodeType.EndElement)
				{
					a.MoveToContent();
					if (a.NodeType == XmlNodeType.Element && a.LocalName == "tableStyle")
					{
						ReadTableStyle(a);
					}
					else
					{
						a.Skip();
					}
				}
				a.ReadEndElement();
			}
			else
			{
				a.Skip();
			}
		}

		[Marker(true)]
		private void ReadTableStyle(XmlTextReader a)
		{
			TableStyle tableStyle = null;
			string value = null;
			string pivot = null;
			string value2 = null;
			if (a.HasAttributes)
			{
				while (a.MoveToNextAttribute())
				{
					if (a.LocalName == "name")
					{
						value = a.Value;
					}
					else if (a.LocalName == "pivot")
					{
						pivot = a.Value;
					}
					else if (a.LocalName == "table")
					{
						value2 = a.Value;
					}
				}
				a.MoveToElement();
			}
			if (value != null)
			{
				int index = this.worksheets.TableStyles.AddTableStyle(value);
				tableStyle = this.worksheets.TableStyles[index];
				if (pivot != null)
				{
					tableStyle.SetPivotStyle(pivot == "1");
				}
				if (value2 != null)
				{
					tableStyle.SetTableStyle(value2 == "1");
				}
			}
			if (value != null && !a.IsEmptyElement)
			{
				// The element collection is created only for a named style with children. An
				// unnamed style's content is skipped because there is no style to attach it to.
				tableStyle.SetElements(new TableStyleElementCollection(tableStyle));
				a.Read();
				while (a.NodeType != XmlNodeType.EndElement)
				{
					a.MoveToContent();
					if (a.NodeType == XmlNodeType.Element && a.LocalName == "tableStyleElement")
					{
						ReadTableStyleElement(a, tableStyle);
					}
					else
					{
						a.Skip();
					}
				}
				a.ReadEndElement();
			}
			else
			{
				a.Skip();
			}
		}
		
		[Marker(true)]
		private void ReadTableStyleElement(XmlTextReader a, TableStyle b)
		{
			string value = null;
			string dxfId = null;
			string value2 = null;
			if (a.HasAttributes)
			{
				while (a.MoveToNextAttribute())
				{
					if (a.LocalName == "type")
					{
						value = a.Value;
					}
					else if (a.LocalName == "dxfId")
					{
						dxfId = a.Value;
					}
					else if (a.LocalName == "size")
					{
						value2 = a.Value;
					}
				}
				a.MoveToElement();
			}
			if (value != null)
			{
				// Any parse failure in this element, such as an unknown type or a bad number, is
				// swallowed. The element is then not added, and reading goes on at the Skip below.
				try
				{
					TableStyleElementType tableStyleElementType = EnumConverters.ParseTableStyleElement(value);
					// Pivot styles, and styles not marked as table styles, have no last column or
					// total row. Those types are mapped to their grand-total equivalents.
					if (b.IsPivotStyle() || !b.IsTableStyle())
					{
						if (tableStyleElementType == TableStyleElementType.LastColumn)
						{
							tableStyleElementType = TableStyleElementType.GrandTotalColumn;
						}
						else if (tableStyleElementType == TableStyleElementType.TotalRow)
						{
							tableStyleElementType = TableStyleElementType.GrandTotalRow;
						}
					}
					TableStyleElement tableStyleElement = new TableStyleElement(b.TableStyleElements, tableStyleElementType);
					if (value2 != null)
					{
						tableStyleElement.Size = EnumConverters.ParseInt(value2);
					}
					if (dxfId != null)
					{
						tableStyleElement.DifferentialStyleIndex = EnumConverters.ParseInt(dxfId);
					}
					b.TableStyleElements.Add(tableStyleElement);
				}
				catch
				{
				}
			}
			a.Skip();
		}
		
		private void UpdateColumnWidths()
		{
			WorksheetCollection worksheets = registry.Workbook.Worksheets;
			// The default font must be refreshed first, because the char width and padding below
			// are taken from it.
			worksheets.RefreshDefaultFont();
			// Rounds the default column width up to whole 8-pixel steps and converts it back to
			// characters. For example, a char width of 7 and padding of 5 give (56 + 5) / 8 + 1 =
			// 8, then 8 * 8 = 64 pixels, and (64 - 5) / 7 ≈ 8.43 characters.
			int num = (worksheets.GetCharWidth() * 8 + worksheets.GetCellPadding()) / 8 + 1;
			num *= 8;
			double num2 = (double)(num - worksheets.GetCellPadding()) / (double)worksheets.GetCharWidth();
			for (int i = 0; i < worksheets.Count; i++)
			{
				Cells cells = worksheets[i].Cells;
				cells.ApplyStandardWidth(num2);
			}
		}

		private string[] GetBuiltinStyleNames()
		{
			StyleCollection tableStyles = worksheets.GetStyles();
			ArrayList arrayList = new ArrayList();
			for (int i = 0; i < tableStyles.Count; i++)
			{
				Style builtinStyle = tableStyles.GetStyle(i);
				if (builtinStyle.GetName() != null)
				{
					arrayList.Add(builtinStyle.GetName());
				}
			}
			string[] array = new string[arrayList.Count];
			for (int j = 0; j < array.Length; j++)
			{
				array[j] = (string)arrayList[j];
			}
			return array;
		}

		private void BuildStyles()
		{
			RegisterFonts();
			StyleCollection tableStyles = worksheets.GetStyles();
			string[] builtinNames = GetBuiltinStyleNames();
			int count = cellStyleNames == null ? 0 : cellStyleNames.Count;
			int count2 = cellStyleFormats == null ? 0 : cellStyleFormats.Count;
			for (int i = 0; i < count; i++)
			{
				DefinedNameData nameData = (DefinedNameData)cellStyleNames[i];
				// Names that point past the style formats are ignored, so a style format may end
				// up with no name.
				if (nameData.SheetIndex < count2)
				{
					XfEntry styleInfo = (XfEntry)cellStyleFormats[nameData.SheetIndex];
					styleInfo.DefinedName = nameData;
				}
			}
			// Maps each style-format position to the index its style received in the collection.
			// Cell formats use it to resolve their parent.
			Hashtable hashtable = new Hashtable(count2);
			for (int j = 0; j < count2; j++)
			{
				XfEntry info = (XfEntry)cellStyleFormats[j];
				Style style = new Style(worksheets);
				ApplyStyleInfo(info, style, false);
				style.SetIsCellFormat(false);
				style.SetParentIndex(-1);
				string text = null;
				// The first style format always takes the name of slot 0, whatever name the file
				// gives it.
				if (j == 0)
				{
					text = "TableStyleLight1";
				}
				else if (info.DefinedName != null)
				{
					text = info.DefinedName.Name;
					// A style named "default" is renamed before it is matched against the built-in
					// names.
					if (text.Equals("default"))
					{
						text = "TableStyleMedium9";
					}
				}
				if (text != null)
				{
					style.SetName(text);
					if (text.Equals("TableStyleLight1"))
					{
						// The slot-0 style always ends up with a font. If none was applied, it
						// copies workbook font 0.
						tableStyles.SetStyle(0, style);
						hashtable[j] = 0;
						if (!style.IsFontApplied())
						{
							style.Font.CopyFrom((Font)worksheets.GetFonts()[0]);
							style.SetFontApplied(true);
						}
					}
					else
					{
						bool flag = false;
						for (int k = 0; k < builtinNames.Length; k++)
						{
							if (text == builtinNames[k])
							{
								flag = true;
							}
						}
						// A name that matches a built-in style is interned. Any other name is
						// appended as a new style and registered as a named style.
						if (flag)
						{
							hashtable[j] = worksheets.GetStyles().InternStyle(style);
						}
						else
						{
							hashtable[j] = worksheets.GetStyles().AppendStyle(style);
							worksheets.GetNamedStyles().Register(style);
						}
					}
				}
				else
				{
					hashtable[j] = worksheets.AddStyle(style);
				}
			}
			// With no named styles, slot 15 still receives a cell-format style whose parent is 0.
			if (count == 0)
			{
				Style defaultStyle = new Style(worksheets);
				defaultStyle.SetIsCellFormat(true);
				defaultStyle.SetParentIndex(0);
				tableStyles.SetStyle(15, defaultStyle);
			}
			// cellFormats must have been read; these tables map each cell-format position to a
			// style index and are filled below.
			registry.sheetCache = new Hashtable(cellFormats.Count);
			registry.lookupTable = new Hashtable(cellFormats.Count);
			int num = -1;
			for (int l = 0; l < cellFormats.Count; l++)
			{
				XfEntry cellInfo = (XfEntry)cellFormats[l];
				int num2 = 0;
				// A parent reference of 0 keeps parent 0 without a lookup. A positive reference
				// must be a key in the hashtable, or the unboxing cast fails.
				if (cellInfo.NumberFormatIndex > 0)
				{
					num2 = (int)hashtable[cellInfo.NumberFormatIndex];
				}
				Style cellStyle = new Style(worksheets);
				cellStyle.SetIsCellFormat(true);
				cellStyle.SetParentIndex(num2);
				ApplyStyleInfo(cellInfo, cellStyle, true);
				// The first cell format takes slot 15 only when both style formats and names
				// exist; otherwise it is added or found like the others.
				if (l == 0 && count2 > 0 && count > 0)
				{
					num = 0;
					tableStyles.SetStyle(15, cellStyle);
					cellStyle.SetParentIndex(0);
					registry.sheetCache.Add(0, 15);
				}
				else
				{
					int num3 = tableStyles.AddOrFind(cellStyle);
					registry.sheetCache.Add(l, num3);
					// Marks cell formats whose content equals the first cell format. This is
					// recorded only once the first format has taken slot 15 (num != -1).
					if (num != -1 && cellInfo.IsSameAs((XfEntry)cellFormats[num]))
					{
						registry.lookupTable.Add(l, true);
					}
				}
			}
		}

		private Style ApplyStyleInfo(XfEntry a, Style b, bool c)
		{
			if (a.IndentLevel != -1)
			{
				FontState font = (FontState)fonts[a.IndentLevel];
				b.Font.CopyFrom((Font)worksheets.GetFonts()[font.GetBaseline()]);
			}
			if (a.FontIndex != -1)
			{
				// A number format is set on a cell format always, but on a style format only when
				// its apply flag is set. An unknown format id falls back to an empty format
				// string.
				if (a.LeftBorder || c)
				{
					StringRecord record = worksheets.GetFormatRecord(a.FontIndex);
					if (record != null)
					{
						b.SetNumberFormat(a.FontIndex, record.Text(), record.IsPendingWrite);
					}
					else
					{
						b.SetNumberFormat(a.FontIndex, "", false);
					}
				}
			}
			if (a.BorderIndex != -1)
			{
				ApplyBorder(a, b);
			}
			if (a.FillIndex != -1)
			{
				ApplyFill(a, b);
			}
			// Bottom alignment is set before the alignment info is applied, so a value from the
			// file can override it.
			b.VerticalAlignment = TextAlignmentType.Bottom;
			if (a.Alignment != null)
			{
				if (a.TopBorder || c)
				{
					a.Alignment.Apply(b, false);
				}
			}
			if (a.Protection != null)
			{
				a.Protection.Apply(b);
			}
			// The applied flags are taken from the apply attributes. Alignment and protection also
			// count as applied when their child element was present.
			b.SetAlignmentApplied(a.TopBorder || a.Alignment != null);
			b.SetBorderApplied(a.BottomBorder);
			b.SetFontApplied(a.RightBorder);
			b.SetNumberFormatApplied(a.LeftBorder);
			b.SetFillApplied(a.DiagonalBorder);
			b.SetProtectionApplied(a.OutlineBorder || a.Protection != null);
			b.SetPivotButton(a.VerticalAlign);
			return b;
		}
		
		private void ApplyFill(XfEntry a, Style b)
		{
			if (a.FillIndex == -1)
			{
				return;
			}
			if (fills.Count <= a.FillIndex)
			{
				return;
			}
			FillInfo fill = (FillInfo)fills[a.FillIndex];
			if (fill != null)
			{
				if (fill.GradientFill != null)
				{
					GradientData.ApplyTo(fill.GradientFill, b);
				}
				else if (fill.PatternFill != null)
				{
					fill.PatternFill.ApplyToStyle(b);
				}
			}
		}
		
		private void ApplyBorder(XfEntry a, Style b)
		{
			if (a.BorderIndex == -1)
			{
				return;
			}
			if (borders != null && borders.Count != 0 && borders.Count > a.BorderIndex)
			{
				BorderSet border = (BorderSet)borders[a.BorderIndex];
				border.ApplyTo(b);
				return;
			}
		}
		
		private void RegisterFonts()
		{
			for (int i = 0; i < fonts.Count; i++)
			{
				FontState font = (FontState)fonts[i];
				RegisterFont(worksheets, font, i == 0 ? true : false);
			}
		}
		
		private static void RegisterFont(WorksheetCollection a, FontState b, bool c)
		{
			// A font entry marked as modified is not added to the list; it maps to font 0.
			if (b.IsModified)
			{
				b.SetBaseline(0);
				return;
			}
			Font font = new Font(a, null, false);
			b.ApplyToFont(font);
			if (c)
			{
				font.SetIndex(0);
				b.SetBaseline(0);
				a.GetFonts()[0] = font;
			}
			else
			{
				// Once the font list holds more than three entries, the font index skips one
				// number. For example, with 4 fonts present the new font gets index 5, while its
				// baseline (its list position) is 4.
				if (a.GetFonts().Count > 3)
				{
					font.SetIndex(a.GetFonts().Count + 1);
				}
				else
				{
					font.SetIndex(a.GetFonts().Count);
				}
				b.SetBaseline(a.GetFonts().Count);
				a.GetFonts().Add(font);
			}
		}
		
		[Marker(true)]
		private void ReadIndexedColors(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				throw new CellsException(ExceptionType.InvalidData, "Xml content error within indexedColors.");
			}
			a.Read();
			int num = 0;
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "rgbColor")
				{
					// The first eight rgbColor entries are counted but ignored. Later entries go
					// to palette slot num - 8, so the ninth entry (num 8) sets slot 0.
					if (num >= 8)
					{
						string attribute = a.GetAttribute("rgb", "");
						if (attribute != null)
						{
							// The rgb value is read as hex with the invariant culture. A malformed
							// value makes int.Parse throw and stops the read.
							int value = int.Parse(attribute, System.Globalization.NumberStyles.HexNumber, System.Globalization.CultureInfo.InvariantCulture);
							registry.Workbook.ChangePalette(System.Drawing.Color.FromArgb(value), num - 8);
						}
						num++;
						a.Skip();
					}
					else
					{
						num++;
						a.Skip();
					}
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		[Marker(true)]
		private void ReadPaletteSection(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "colors" && !a.IsEmptyElement)
				{
					ReadIndexedColors(a);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		private void ReadFormatRecords(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			EnumConverters.ReadIntAttribute(a);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "numFmt")
				{
					StringRecord record = ReadFormatRecord(a);
					if (record.GetValue() != null)
					{
						worksheets.GetFormatRecords().Add(record);
					}
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}
		
		private StringRecord ReadFormatRecord(XmlTextReader a)
		{
			StringRecord record = new StringRecord();
			if (a.HasAttributes)
			{
				ushort id = 0;
				string text = null;
				while (a.MoveToNextAttribute())
				{
					if (!(a.NamespaceURI != ""))
					{
						if (a.LocalName == "numFmtId")
						{
							id = ushort.Parse(a.Value, System.Globalization.CultureInfo.InvariantCulture);
						}
						else if (a.LocalName == "formatCode")
						{
							text = a.Value;
						}
					}
				}
				if (text != null)
				{
					record.SetText(text, id);
					// Marks the record for pending write when its text is Unicode.
					record.IsPendingWrite = StringUtility.IsUnicode(text);
					// Tracks the largest format id so that newly created formats can be numbered
					// above every id read from the file.
					if (id > this.worksheets.GetMaxFormatId())
					{
						worksheets.SetMaxFormatId(id);
					}
				}
				a.MoveToElement();
			}
			a.Skip();
			return record;
		}
		
		[Marker(true)]
		private void ReadCellStyleNames(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			int capacity = EnumConverters.ReadIntAttribute(a);
			cellStyleNames = new ArrayList(capacity);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "tableStyle")
				{
					DefinedNameData nameData = ReadCellStyleName(a);
					cellStyleNames.Add(nameData);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}
		
		[Marker(true)]
		private DefinedNameData ReadCellStyleName(XmlTextReader a)
		{
			DefinedNameData nameData = new DefinedNameData();
			if (a.HasAttributes)
			{
				while (a.MoveToNextAttribute())
				{
					if (!(a.NamespaceURI != ""))
					{
						if (a.LocalName == "name")
						{
							nameData.Name = a.Value;
						}
						else if (a.LocalName == "table")
						{
							nameData.SheetIndex = EnumConverters.ParseInt(a.Value);
						}
						else if (a.LocalName == "count")
						{
							nameData.ScopeIndex = EnumConverters.ParseInt(a.Value);
						}
					}
				}
				a.MoveToElement();
			}
			a.Skip();
			// The index refers into cellStyleFormats, so that list must already be filled when
			// this runs. An index out of range rejects the whole file.
			if (nameData.SheetIndex < 0 || nameData.SheetIndex >= cellStyleFormats.Count)
			{
				throw new CellsException(ExceptionType.InvalidData, "Reference to undefined dxf.");
			}
			return nameData;
		}

		[Marker(true)]
		private void ReadCellFormats(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			int length = EnumConverters.ReadIntAttribute(a);
			cellFormats = new ArrayList(length);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "xf")
				{
					XfEntry info = ReadFormatEntry(a, false);
					info.IsCellStyle = false;
					cellFormats.Add(info);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		[Marker(true)]
		private void ReadCellStyleFormats(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			int length = EnumConverters.ReadIntAttribute(a);
			cellStyleFormats = new ArrayList(length);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "xf")
				{
					XfEntry info = ReadFormatEntry(a, true);
					info.IsCellStyle = false;
					cellStyleFormats.Add(info);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}
		
		private XfEntry ReadFormatEntry(XmlTextReader a, bool b)
		{
			XfEntry info = new XfEntry();
			// Style formats start with every apply flag set, so attributes in the file can only
			// clear them. Cell formats start with them cleared.
			if (b)
			{
				info.LeftBorder = true;
				info.RightBorder = true;
				info.DiagonalBorder = true;
				info.BottomBorder = true;
				info.TopBorder = true;
				info.OutlineBorder = true;
			}
			if (a.HasAttributes)
			{
				while (a.MoveToNextAttribute())
				{
					switch (a.LocalName)
					{
						case "numFmtId":
							info.FontIndex = EnumConverters.ParseInt(a.Value);
							break;
						case "fontId":
							info.IndentLevel = EnumConverters.ParseInt(a.Value);
							break;
						case "borderId":
							info.BorderIndex = EnumConverters.ParseInt(a.Value);
							break;
						case "fillId":
							info.FillIndex = EnumConverters.ParseInt(a.Value);
							break;
						case "xfId":
							info.NumberFormatIndex = EnumConverters.ParseInt(a.Value);
							break;
						case "applyNumberFormat":
							info.LeftBorder = EnumConverters.IsTruthyFlag(a.Value);
							break;
						case "applyFont":
							info.RightBorder = EnumConverters.IsTruthyFlag(a.Value);
							break;
						case "applyFill":
							info.DiagonalBorder = EnumConverters.IsTruthyFlag(a.Value);
							break;
						case "applyBorder":
							info.BottomBorder = EnumConverters.IsTruthyFlag(a.Value);
							break;
						case "applyAlignment":
							info.TopBorder = EnumConverters.IsTruthyFlag(a.Value);
							break;
						case "applyProtection":
							info.OutlineBorder = EnumConverters.IsTruthyFlag(a.Value);
							break;
						case "pivotButton":
							info.VerticalAlign = EnumConverters.IsTruthyFlag(a.Value);
							break;
					}
				}
				a.MoveToElement();
			}
			if (a.IsEmptyElement)
			{
				a.Skip();
				return info;
			}
			a.Read();
			while (XmlDocumentLoader.MoveToNextChild(a))
			{
				if (a.LocalName == "alignment")
				{
					info.Alignment = ReadAlignment(a);
				}
				else if (a.LocalName == "protection")
				{
					info.Protection = ReadProtection(a);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			return info;
		}
		
		[Marker(true)]
		private AlignmentInfo ReadAlignment(XmlTextReader a)
		{
			if (!a.HasAttributes)
			{
				a.Skip();
				return null;
			}
			AlignmentInfo alignment = new AlignmentInfo();
			while (a.MoveToNextAttribute())
			{
				if (!(a.NamespaceURI != ""))
				{
					if (a.LocalName == "horizontal")
					{
						alignment.HorizontalAlignmentName = a.Value;
					}
					else if (a.LocalName == "vertical")
					{
						alignment.VerticalAlignmentName = a.Value;
					}
					else if (a.LocalName == "textRotation")
					{
						alignment.RotationAngle = EnumConverters.ParseInt(a.Value);
						// 255 is accepted alongside 0 to 180; anything else rejects the file.
						if (alignment.RotationAngle != 255 && (alignment.RotationAngle < 0 || alignment.RotationAngle > 180))
						{
							throw new CellsException(ExceptionType.InvalidData, "Text rotation angle should be between 0 and 180, or equal to 255.");
						}
					}
					else if (a.LocalName == "wrapText")
					{
						if (a.Value == "1" || a.Value.ToLower() == "true")
						{
							alignment.IsTextWrapped = true;
						}
					}
					else if (a.LocalName == "indent")
					{
						alignment.IndentLevel = EnumConverters.ParseInt(a.Value);
					}
					else if (a.LocalName == "shrinkToFit" && a.Value == "1")
					{
						alignment.ShrinkToFit = true;
					}
					else if (a.LocalName == "readingOrder")
					{
						alignment.TextDirection = EnumConverters.ParseTextDirection(a.Value);
					}
				}
			}
			a.MoveToElement();
			a.Skip();
			return alignment;
		}

		[Marker(true)]
		private ProtectionInfo ReadProtection(XmlTextReader a)
		{
			if (!a.HasAttributes)
			{
				a.Skip();
				return null;
			}
			ProtectionInfo protection = new ProtectionInfo();
			while (a.MoveToNextAttribute())
			{
				if (!(a.NamespaceURI != ""))
				{
					if (!(a.LocalName == "hidden"))
					{
						if (a.LocalName == "locked")
						{
							if (a.Value != "1")
							{
								protection.IsLocked = false;
							}
							else
							{
								protection.IsLocked = true;
							}
						}
					}
					else if (a.Value != "1")
					{
						protection.IsFormulaHidden = false;
					}
					else
					{
						protection.IsFormulaHidden = true;
					}
				}
			}
			a.MoveToElement();
			a.Skip();
			return protection;
		}
		
		private void ReadBorders(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			int capacity = EnumConverters.ReadIntAttribute(a);
			borders = new ArrayList(capacity);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "border")
				{
					BorderSet border = null;
					// An empty border element still adds an entry, so the list positions match the
					// index references.
					if (!a.IsEmptyElement)
					{
						border = ReadBorder(a, false);
					}
					else
					{
						border = new BorderSet();
						a.Skip();
					}
					borders.Add(border);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		private BorderSet ReadBorder(XmlTextReader a, bool b)
		{
			BorderSet border = new BorderSet();
			string attribute = a.GetAttribute("diagonalUp");
			string attribute2 = a.GetAttribute("diagonalDown");
			border.DiagonalUp = (attribute == "1");
			border.DiagonalDown = (attribute2 == "1");
			// An empty border element returns null, even though its diagonal flags were read.
			if (a.IsEmptyElement)
			{
				a.Skip();
				return null;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element)
				{
					ReadBorderEdge(a, border, b);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			return border;
		}

		private void ReadBorderEdge(XmlTextReader a, BorderSet b, bool c)
		{
			BorderInfo edge = new BorderInfo();
			if (a.LocalName == "left")
			{
				b.Left = edge;
			}
			else if (a.LocalName == "right")
			{
				b.Right = edge;
			}
			else if (a.LocalName == "top")
			{
				b.Top = edge;
			}
			else if (a.LocalName == "bottom")
			{
				b.Bottom = edge;
			}
			else if (a.LocalName == "diagonal")
			{
				b.Diagonal = edge;
			}
			else if (a.LocalName == "vertical")
			{
				b.Vertical = edge;
			}
			else
			{
				if (!(a.LocalName == "horizontal"))
				{
					a.Skip();
					return;
				}
				b.Horizontal = edge;
			}
			string attribute = a.GetAttribute("style", "");
			if (attribute != null)
			{
				edge.LineStyle = attribute;
			}
			else if (c)
			{
				edge.LineStyle = "none";
			}
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "color")
				{
					edge.Color = ReadColor(a, registry);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}
		
		private void ReadFills(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			int capacity = EnumConverters.ReadIntAttribute(a);
			fills = new ArrayList(capacity);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "fill" && !a.IsEmptyElement)
				{
					FillInfo fill = ReadFill(a);
					fills.Add(fill);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		private FillInfo ReadFill(XmlTextReader a)
		{
			FillInfo fill = new FillInfo();
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element)
				{
					if (a.LocalName == "patternFill")
					{
						fill.PatternFill = ReadPatternFill(a);
					}
					else if (a.LocalName == "gradientFill")
					{
						fill.GradientFill = ReadGradientFill(a);
					}
					else
					{
						a.Skip();
					}
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			// A fill with neither a pattern nor a gradient is stored as null. ApplyFill tolerates
			// null entries.
			if (fill.PatternFill == null && fill.GradientFill == null)
			{
				return null;
			}
			return fill;
		}
		
		private GradientData ReadGradientFill(XmlTextReader a)
		{
			GradientData gradient = new GradientData();
			if (a.HasAttributes)
			{
				while (a.MoveToNextAttribute())
				{
					if (!(a.NamespaceURI != ""))
					{
						if (a.LocalName == "type")
						{
							gradient.Type = a.Value;
						}
						else if (a.LocalName == "degree")
						{
							gradient.Degree = EnumConverters.ParseInt(a.Value);
						}
						else if (a.LocalName == "left")
						{
							gradient.Left = EnumConverters.ParseDouble(a.Value);
						}
						else if (a.LocalName == "right")
						{
							gradient.Right = EnumConverters.ParseDouble(a.Value);
						}
						else if (a.LocalName == "top")
						{
							gradient.Top = EnumConverters.ParseDouble(a.Value);
						}
						else if (a.LocalName == "bottom")
						{
							gradient.Bottom = EnumConverters.ParseDouble(a.Value);
						}
					}
				}
				a.MoveToElement();
			}
			if (a.IsEmptyElement)
			{
				a.Skip();
				return gradient;
			}
			ArrayList arrayList = new ArrayList(4);
			ArrayList arrayList2 = new ArrayList(4);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "stop" && !a.IsEmptyElement)
				{
					double dbl = 0.0;
					string attribute = a.GetAttribute("position");
					if (attribute != null)
					{
						dbl = EnumConverters.ParseDouble(attribute);
					}
					if (a.IsEmptyElement)
					{
						a.Skip();
					}
					a.Read();
					while (a.NodeType != XmlNodeType.EndElement)
					{
						a.MoveToContent();
						if (a.NodeType == XmlNodeType.Element && a.LocalName == "color")
						{
							CellColor stopColor = ReadColor(a, registry);
							// An automatic gradient stop colour is turned into explicit white, so
							// every stop carries a concrete RGB value.
							if (stopColor.IsAutomatic())
							{
								stopColor.SetColor(ColorType.RGB, System.Drawing.Color.White.ToArgb());
							}
							arrayList.Add(dbl);
							arrayList2.Add(stopColor);
						}
						else
						{
							a.Skip();
						}
					}
					a.ReadEndElement();
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			// Positions and colours are added in pairs, so both arrays always have the same length
			// and index i describes one stop. A gradient with no stops gets empty arrays.
			int count = arrayList.Count;
			gradient.StopPositions = new double[count];
			gradient.StopColors = new CellColor[count];
			for (int i = 0; i < count; i++)
			{
				gradient.StopPositions[i] = (double)arrayList[i];
				gradient.StopColors[i] = (CellColor)arrayList2[i];
			}
			return gradient;
		}

		private StyleFormat ReadPatternFill(XmlTextReader a)
		{
			StyleFormat pattern = new StyleFormat();
			string attribute = a.GetAttribute("patternType", "");
			if (attribute != null)
			{
				EnumConverters.ParseBackgroundType(attribute);
				pattern.PatternName = attribute;
			}
			if (a.IsEmptyElement)
			{
				a.Skip();
				return pattern;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
				{
					a.Skip();
				}
				else if (a.LocalName == "fgColor")
				{
					pattern.ForegroundColor = ReadColor(a, registry);
				}
				else if (a.LocalName == "bgColor")
				{
					pattern.BackgroundColor = ReadColor(a, registry);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			return pattern;
		}
		
		private void ReadFonts(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			int capacity = EnumConverters.ReadIntAttribute(a);
			fonts = new ArrayList(capacity);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "font")
				{
					if (a.IsEmptyElement)
					{
						FontState font = new FontState();
						font.IsModified = true;
						fonts.Add(font);
						a.Skip();
					}
					else
					{
						FontState font = ReadFont(a, registry, "name");
						fonts.Add(font);
					}
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}
		
		internal static FontState ReadFont(XmlTextReader a, WorksheetRegistry b, string c)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return null;
			}
			// The workbook style tables are prepared before any font or colour is read into them.
			b.Workbook.Worksheets.PrepareStyles();
			a.Read();
			FontState font = new FontState();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
				{
					a.Skip();
				}
				else if (a.LocalName == "sz")
				{
					string attribute = a.GetAttribute("val", "");
					if (attribute != null)
					{
						font.SetSize(EnumConverters.ParseDouble(attribute));
					}
					a.Skip();
				}
				else if (a.LocalName == c)
				{
					string attribute2 = a.GetAttribute("val", "");
					if (attribute2 != null)
					{
						font.SetFontName(EnumConverters.DecodeName(attribute2));
					}
					a.Skip();
				}
				else if (a.LocalName == "family")
				{
					string attribute3 = a.GetAttribute("val", "");
					if (attribute3 != null)
					{
						font.SetFamilyId(EnumConverters.ParseInt(attribute3));
					}
					a.Skip();
				}
				else if (a.LocalName == "b")
				{
					string attribute4 = a.GetAttribute("val", "");
					if (attribute4 == "0")
					{
						font.SetBold(false);
					}
					else
					{
						font.SetBold(true);
					}
					a.Skip();
				}
				else if (a.LocalName == "i")
				{
					string attribute5 = a.GetAttribute("val", "");
					if (attribute5 == "0")
					{
						font.SetItalic(false);
					}
					else
					{
						font.SetItalic(true);
					}
					a.Skip();
				}
				else if (a.LocalName == "u")
				{
					string attribute6 = a.GetAttribute("val", "");
					if (attribute6 != null)
					{
						font.SetUnderline(EnumConverters.ParseUnderlineType(attribute6));
					}
					else
					{
						font.SetUnderline(FontUnderlineType.Single);
					}
					a.Skip();
				}
				else if (a.LocalName == "color")
				{
					font.SetColor(ReadColor(a, b));
				}
				else if (a.LocalName == "charset")
				{
					string attribute7 = a.GetAttribute("val", "");
					if (attribute7 != null)
					{
						font.SetScale(System.Convert.ToInt16(attribute7));
					}
					a.Skip();
				}
				else if (a.LocalName == "strike")
				{
					string attribute8 = a.GetAttribute("val", "");
					if (attribute8 == "none")
					{
						font.SetStrikeout(false);
					}
					else
					{
						font.SetStrikeout(true);
					}
					a.Skip();
				}
				else if (a.LocalName == "vertAlign")
				{
					string attribute9 = a.GetAttribute("val", "");
					if (attribute9 == "subscript")
					{
						font.SetSubscript(true);
					}
					else if (attribute9 == "superscript")
					{
						font.SetSuperscript(true);
					}
					a.Skip();
				}
				else if (a.LocalName == "name")
				{
					font.SetLatinName(a.GetAttribute("val", ""));
					a.Skip();
					Workbook workbook = b.Workbook;
					// For a non-default region, the font name is replaced with a regional font.
					// Calibri requests the alternative choice (isFirst false).
					if (workbook.Settings.Region != CountryCode.Default)
					{
						bool isFirst = true;
						if (font.GetLatinName().ToLower() == "calibri")
						{
							isFirst = false;
						}
						string text = workbook.Globalization.FontSettings.GetRegionFontName(workbook.Settings.Region, isFirst);
						if (text != null)
						{
							font.SetFontName(text);
						}
					}
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			return font;
		}
		
		internal static CellColor ReadColor(XmlTextReader a, WorksheetRegistry b)
		{
			b.Workbook.Worksheets.PrepareStyles();
			CellColor cellColor = new CellColor(false);
			string attribute = a.GetAttribute("indexed");
			string attribute2 = a.GetAttribute("rgb");
			string attribute3 = a.GetAttribute("theme");
			string attribute4 = a.GetAttribute("tint");
			// All attributes are captured before Skip moves the reader past the element. Tint is
			// applied on top of whichever colour kind was chosen.
			a.Skip();
			if (attribute != null)
			{
				int num = EnumConverters.ParseInt(attribute);
				// Only indexes 0 to 63 become indexed colours. Any other index, including 64 and
				// 65, only sets the inverted flag, just as a colour element with no indexed, rgb
				// or theme attribute does.
				if (num >= 0 && num < 64)
				{
					cellColor.SetColor(ColorType.IndexedColor, num);
				}
				else if (num == 65)
				{
					cellColor.SetInvertedFlag(true);
				}
				else if (num != 64)
				{
					cellColor.SetInvertedFlag(true);
				}
				else
				{
					cellColor.SetInvertedFlag(true);
				}
			}
			else if (attribute2 != null)
			{
				System.Drawing.Color color = EnumConverters.ParseColor(attribute2);
				cellColor.SetColor(ColorType.RGB, color.ToArgb());
			}
			else if (attribute3 != null)
			{
				int num2 = EnumConverters.ParseInt(attribute3);
				cellColor.SetColor(ColorType.Theme, num2);
			}
			else
			{
				cellColor.SetInvertedFlag(true);
			}
			if (attribute4 != null)
			{
				cellColor.SetTintAmount(EnumConverters.ParseDouble(attribute4));
			}
			return cellColor;
		}

		[Marker(true)]
		private void ReadRootElement(XmlTextReader a)
		{
			// Whitespace nodes are dropped, so the read loops only meet elements and end elements.
			a.WhitespaceHandling = WhitespaceHandling.None;
			a.MoveToContent();
			string namespaceURI = a.NamespaceURI;
			if (!EnumConverters.IsNameAccepted(namespaceURI))
			{
				throw new CellsException(ExceptionType.InvalidData, "Xml namespace error in styles.xml: " + namespaceURI);
			}
			if (a.NodeType == XmlNodeType.Element && !(a.LocalName != "styleSheet"))
			{
				XmlNameTable nameTable = a.NameTable;
				// The namespace is atomized in the reader's name table so that later comparisons
				// use the shared string.
				this.namespaceUri = nameTable.Add(namespaceURI);
				if (a.HasAttributes)
				{
					ArrayList arrayList = new ArrayList();
					while (a.MoveToNextAttribute())
					{
						// Namespace declarations for the default and mc prefixes are left out.
						// Other root attributes are kept in the extension store.
						if (!(a.Name == "xmlns") && !(a.Name == "xmlns:mc"))
						{
							arrayList.Add(new XmlAttributeEntry(a.Name, a.Value));
						}
					}
					a.MoveToElement();
					if (arrayList.Count > 0)
					{
						registry.Workbook.Extensions.Store.Set(ExtensionKey.XmlNS, arrayList);
					}
					return;
				}
			}
			else
			{
				// Anything other than a styleSheet root element rejects the file.
				throw new CellsException(ExceptionType.InvalidData, "Xml content error within styles.xml.");
			}
		}
		
		private void ReadDifferentialFormats(XmlTextReader a)
		{
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			EnumConverters.ReadIntAttribute(a);
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && a.LocalName == "dxf" && !a.IsEmptyElement)
				{
					// Each non-empty dxf element adds one differential style, so list positions
					// match dxfId references. Empty elements add nothing.
					CellStyleInfo info = ReadCellStyle(a);
					Style style = new Style(worksheets);
					WorksheetXmlReader.ApplyDifferentialStyle(style, info);
					worksheets.GetDifferentialStyles().Add(style);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		internal CellStyleInfo ReadCellStyle(XmlTextReader a)
		{
			CellStyleInfo info = new CellStyleInfo();
			if (a.IsEmptyElement)
			{
				a.Skip();
				return info;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
				{
					a.Skip();
				}
				else if (a.LocalName == "font")
				{
					info.Font = ReadFont(a, registry, "name");
				}
				else if (a.LocalName == "numFmt")
				{
					info.NumberFormat = ReadFormatRecord(a);
				}
				else if (a.LocalName == "fill")
				{
					info.Fill = ReadFill(a);
				}
				else if (a.LocalName == "alignment")
				{
					info.Alignment = ReadAlignment(a);
				}
				else if (a.LocalName == "protection")
				{
					info.Protection = ReadProtection(a);
				}
				else if (a.LocalName == "border")
				{
					info.Border = ReadBorder(a, true);
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			return info;
		}
	}
}
