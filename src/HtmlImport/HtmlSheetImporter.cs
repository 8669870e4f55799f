/*
 * Turns a stream of HTML parse events into cells of an Aspose.Cells workbook. An outside parser
 * calls the public methods as it meets rows, column definitions, cells, links, images, styled runs
 * and text, and this class keeps the cursor (currentRow, currentColumn) and the pending text
 * between those calls. Row and cell starts move the cursor, stepping over columns that earlier row
 * or column spans cover through the areas kept in rowRanges, and turn style declarations into
 * Aspose styles, borders and merges. Text gathers in pendingText through AppendText and is written
 * by CommitCellValue, which may store it as a boolean, number or date, or by CommitCellText, which
 * stores it as text; the character runs gathered meanwhile are applied by ApplyRichTextRuns.
 * Column widths read from declarations wait in columnWidths until FlushColumnWidths or EndSheet
 * writes them, and ResetSheetPosition puts the cursor back before the first row and column.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Aspose.Cells;
using Aspose.Cells.Drawing;
using Aspose.Cells.Properties;
using CellFontStyles;
using NameValues;
using PlainTextSinks;
using StyleDeclarationParsing;
using ShapePlacement;
using HtmlStyleColors;
using BorderStyleParsing;
using Q1EbJrFNuTPAvjHp0hi;
using HtmlEntityDecoding;
using CellReferenceHelpers;
namespace HtmlImport
{
	/// <summary>
	/// HTML 转换为  Microsoft Excel的转换器
	/// </summary>
	internal class HtmlSheetImporter
	{	
		#region	值存贮
		/// <summary>
		/// 代表 EXCEL工作簿。
		/// </summary>
		private Workbook workbook = null;

		/// <summary>
		/// EXCEL 工作簿里的工作表集合
		/// </summary>
		private WorksheetCollection worksheets = null;
		
		/// <summary>
		/// 在Excel中 代表 一个工作表.
		/// </summary>
		private Worksheet currentWorksheet = null;
		
		/// <summary>
		/// 当前工作表中的单元格
		/// </summary>
		private Aspose.Cells.Cells currentCells = null;

		/// <summary>
		/// 格式列表.
		/// </summary>
		private Hashtable namedStyleIds = null;

		/// <summary>
		/// 图片信息表
		/// </summary>
		private Hashtable pictureInfos = null;

		/// <summary>
		/// 单元格格式.
		/// </summary>
		private Style cellStyle = null;

		/// <summary>
		/// 缺省的格式. 
		/// </summary>
		private Style defaultStyle = null;

		/// <summary>
		/// 用来存储合并区域的范围.
		/// </summary>
		private ArrayList rowRanges = new ArrayList();
		/// <summary>
		/// Number of entries rowRanges held when SkipMergedColumns last sorted it; the list is
		/// sorted again only after it has grown past this count.
		/// </summary>
		private int sortedRangeCount = 0;
		
		/// <summary>
		/// 存放部分字段样式的列表
		/// </summary>
		private ArrayList textRuns = new ArrayList();

		/// <summary>
		/// 部分字段格式.
		/// </summary>
		private FontSettings currentTextRun = null;

		/// <summary>
		/// 缺省的表格宽度
		/// </summary>
		private string fallbackWidth = "";

		/// <summary>
		/// 转换选项
		/// </summary>
		private HTMLLoadOptions loadOptions = null;

		/// <summary>
		/// 行
		/// </summary>	
		private int currentRow = -1;

		/// <summary>
		/// 列
		/// </summary>
		private int currentColumn = -1;

		/// <summary>
		/// 设置列宽的列索引
		/// </summary>
		private int columnWidthIndex = 0;

		/// <summary>
		/// rowspan 合并行
		/// </summary>
		private int rowSpan = 0;

		/// <summary>
		/// colspan 合并列
		/// </summary>
		private int colSpan = 0;

		/// <summary>
		/// ResetIndentCounters sets this and trailingIndent back to zero.
		/// </summary>
		private int leadingIndent = 0;

		private int trailingIndent = 0;

		/// <summary>
		/// Set by ReadRowRange to the given end value as written, while rowRangeStart gets the
		/// given start minus one; ResetRowRange sets both to 0.
		/// </summary>
		private int rowRangeEnd = 0;

		private int rowRangeStart = 0;

		/// <summary>
		/// Controls spans: 0 merges the spanned cells and records their area, 2 records the area
		/// without merging, and 1 neither merges nor records. It is set by the "string" declaration
		/// in ApplyCellStyleDeclaration or by SetMergeMode.
		/// </summary>
		private int mergeMode = 0;

		/// <summary>
		/// While true, AppendText keeps text for the current cell; outside a cell, text that is not
		/// title, plain text or a styled run is dropped.
		/// </summary>
		private bool insideCell = false;
		/// <summary>
		/// When set, the next AppendText call becomes the workbook title and clears this flag, so
		/// only the first text piece counts.
		/// </summary>
		private bool captureTitle = false;
		/// <summary>
		/// When set, AppendText sends all text to plainTextSink and nothing reaches the cells.
		/// </summary>
		private bool capturePlainText = false;
		/// <summary>
		/// Set together with isNumericType by ApplyValueType from the cell's value-type attribute.
		/// </summary>
		private bool isStringType = false;
		/// <summary>
		/// Set when a hyperlink is added to the current cell and cleared by the first text that
		/// arrives afterwards inside the cell.
		/// </summary>
		private bool hyperlinkAdded = false;
		private bool isNumericType = false;
		/// <summary>
		/// True when the current cell got a formula attribute or already holds a formula;
		/// ApplyValueType then leaves the cell value alone.
		/// </summary>
		private bool hasFormula = false;
		private bool preserveSpaces = false;
		private bool isMerged = false;
		private bool insideLink = false; 
		private bool isHeaderRow = false; 
		private bool isFooterRow = false; 
		/// <summary>
		/// Strikeout waiting for the next named-style run in ApplyTextRunFont, which consumes and
		/// clears it.
		/// </summary>
		private bool pendingStrikeout = false; 
		private bool noWrap = false; 
		/// <summary>
		/// Set by BeginSkippingText and cleared by StopSkippingText.
		/// </summary>
		private bool skippingText = false; 
		/// <summary>
		/// Makes the next commit of text that ends in a space store it untrimmed; that commit
		/// clears the flag.
		/// </summary>
		private bool keepTrailingSpace = false; 
		/// <summary>
		/// While true, ApplyHyperlinkAndBookmark adds neither links nor names.
		/// </summary>
		private bool suppressHyperlinks = false; 
		/// <summary>
		/// Set by BeginStyledRun and BeginRun so that the next AppendText records its text as a run
		/// with runStyle's font.
		/// </summary>
		private bool startRun = false;

		/// <summary>
		/// 自定义样式格式
		/// </summary>
		private Style runStyle = null;
		
		/// <summary>
		/// 宽度哈稀表
		/// </summary>
		private Hashtable columnWidths = new Hashtable();
		
		/// <summary>
		/// 自定义的解析对象
		/// </summary>
		private ICustomParser dateTimeParser;

		/// <summary>
		/// 自定义的解析对象
		/// </summary>
		private ICustomParser numericParser;

		/// <summary>
		/// 待写入单元格的文本.
		/// </summary>
		private string pendingText = "";

		/// <summary>
		/// Receives the text of AppendText while capturePlainText is set.
		/// </summary>
		private PlainTextSink plainTextSink = null;

		/// <summary>
		/// Colour given to all four borders by the "__all" declaration when its third word equals a
		/// fixed resource string.
		/// </summary>
		private readonly string defaultBorderColor;
		#endregion 存储变量

		/// <summary>
		/// A converter that fills the workbook's sheets, starting at the first one, with the
		/// default load options until SetLoadOptions gives others; numbers are read in the
		/// current culture, as the text importer reads them.
		/// </summary>
		internal HtmlSheetImporter(Workbook workbook)
		{
			this.workbook = workbook;
			this.worksheets = workbook.Worksheets;
			this.loadOptions = new HTMLLoadOptions();
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			// Numbers are recognised with the current culture's symbols, and GetFormat of this
			// parser supplies the number format for cells that have none.
			this.numericParser = new Parsing.NumberParser(culture, new FormatSymbols.NumberFormatSymbols(culture), new CalendarData.NumberSettings());
			// Both tables start empty so lookups work before SetNamedStyleIds or SetPictureInfos
			// replace them.
			this.namedStyleIds = new Hashtable();
			this.pictureInfos = new Hashtable();
		}

		#region	外部程序的接口函数
		/// <summary>
		/// ApplyImage asks this provider for the image stream of a picture info that carries no
		/// stream of its own, so it must be set before such images arrive.
		/// </summary>
		public void SetStreamProvider(IStreamProvider streamProvider)
		{
			this.streamProvider = streamProvider; 
		}
		private IStreamProvider streamProvider = null;

		/// <summary>
		/// 开始新的行.
		/// </summary>
		/// <param name="keywords">行元素的属性表.</param>
		public void StartRow(Hashtable keywords)
		{
			// Moves to the next row and sets the column to -1, so the first cell call's increment
			// lands on column 0; the first StartRow turns row -1 into row 0.
			this.currentRow++;
			this.currentColumn = -1;

			// Rows without attributes keep their default height.
			if (keywords != null && keywords.Count > 0)
				this.ParseRowAttributes(keywords);
		}

		/// <summary>
		/// 解析行的属性
		/// </summary>
		private void ParseRowAttributes(Hashtable keywords)
		{
			// The first attribute is read as a length; when it is absent, fallbackWidth is read
			// instead.
			string text = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(127442)];
			if (text == null)
				text = this.fallbackWidth;
			// The pixel value becomes the height used for the declaration in the second attribute;
			// without that attribute the row height is not touched.
			int num = HtmlStyleLengths.StyleLengthReader.ToPixels(text);
			string text2 = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(127458)];
			if (text2 != null)
				this.ApplyRowHeight(text2, num);
		}

		/// <summary>
		/// 设置行高度.
		/// </summary>
		/// <param name="declaration">the height.</param>
		/// <param name="height">The character length.</param>
		private void ApplyRowHeight(string declaration, int height)
		{
			// Records whether a "relative" pair already spread the height over several rows, so
			// the single-row height below is skipped.
			bool flag = false;
			StyleDeclarationParser parser = new StyleDeclarationParser();
			parser.ParseDeclarations(declaration);
			ArrayList arrayList = parser.GetPairs();
			foreach (NameValuePair pair in arrayList)
			{
				string text = pair.Name;
				if (text == null)
					continue;
				// A "relative" pair with value N gives each of N rows from currentRow the height
				// divided by N with integer division, then moves currentRow to the last of them so
				// the next StartRow continues after it. Example: height 60 and N 3 give rows r,
				// r+1 and r+2 20 pixels each, and currentRow becomes r+2.
				if (!(text == "relative"))
				{
					// An "int" pair sets the height on the first worksheet only while currentCells
					// is still null; "gridrows" pairs change nothing.
					if (!(text == "gridrows") && text == "int" && this.currentCells == null)
						this.workbook.Worksheets[0].Cells.SetRowHeightPixel(this.currentRow, height);
				}
				else
				{
					flag = true;
					int num = Convert.ToInt32(pair.Value);
					for (int num2 = 0; num2 < num; num2++)
						this.currentCells.SetRowHeightPixel(this.currentRow + num2, height / num);
					this.currentRow += num - 1;
				}
			}
			//未按行数设置高度时，设置当前行的高度
			if (!flag && this.currentCells != null)
				this.currentCells.SetRowHeightPixel(this.currentRow, height);
		}

		/// <summary>
		/// 设置列宽度.
		/// </summary>
		/// <param name="keywords"></param>
		public void ApplyColumnWidths(Hashtable keywords)
		{
			// Handles one column definition: the first attribute is a pixel width (-1 when
			// absent), the second a span count (0 when absent). Widths go to the column at
			// columnWidthIndex, which advances once per column handled, while currentColumn is
			// moved to the last column the definition covers.
			this.currentColumn++;
			int num = -1;
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127556)];
			if (obj != null)
				num = System.Convert.ToInt32((string)obj);
			int num2 = 0;
			obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127570)];
			if (obj != null)
				num2 = System.Convert.ToInt32((string)obj);
			// With a span of 3, currentColumn advances by 3 in all: one above and two here.
			if (num2 > 0)
				this.currentColumn += num2 - 1;
			// A width of 0 hides the columns instead of sizing them: span 3 hides three columns
			// from columnWidthIndex on, no span hides one.
			if (num == 0)
			{
				if (num2 > 0)
				{
					for (int i = 0; i < num2; i++)
					{
						this.currentCells.HideColumn(this.columnWidthIndex);
						this.columnWidthIndex++;
					}
				}
				else
				{
					this.currentCells.HideColumn(this.columnWidthIndex);
					this.columnWidthIndex++;
				}
			}
			else if (num2 > 0)
			{
				// Example: span 3 and width 80 give columns i, i+1 and i+2 80 pixels each and
				// leave columnWidthIndex at i+3. Columns are sized only while currentCells is set.
				for (int j = 0; j < num2; j++)
				{
					if (this.currentCells != null)
					{
						this.currentCells.SetColumnWidthPixel(this.columnWidthIndex, num);
						this.columnWidthIndex++;
					}
				}
			}
			else
			{
				// Without a span, one column gets the width through method_2, including -1 when no
				// width attribute was given.
				this.currentCells.Columns[this.columnWidthIndex].method_2(num);
				this.columnWidthIndex++;
			}
		}
		/// <summary>
		/// Shorter cell start: it reads the spans, sets a named style and merges, with no inline
		/// declaration, width, alignment, formula or value type.
		/// </summary>
		public void BeginCellWithSpan(Hashtable keywords)
		{
			this.insideCell = true;
			this.currentColumn++;
			// The cursor skips columns covered by earlier spans only when such areas were
			// recorded.
			if (this.rowRanges.Count > 0)
				this.SkipMergedColumns();

			// Span attributes pass through StripSpanBrackets before integer conversion; an absent
			// attribute leaves 0, which the merge methods take as no span on that axis.
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127582)];
			if (obj != null)
				this.colSpan = System.Convert.ToInt32(this.StripSpanBrackets((string)obj));
			else
				this.colSpan = 0;
			obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127600)];
			if (obj != null)
				this.rowSpan = System.Convert.ToInt32(this.StripSpanBrackets((string)obj));
			else
				this.rowSpan = 0;

			//获取当前单元格
			Cell cell = this.GetCurrentCell();
			if (cell == null)
				return;

			//设置默认样式
			obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127618)];
			if (obj != null)
			{
				// Style index 15 is used when the name is not in namedStyleIds. Without a style
				// attribute cellStyle keeps whatever the previous cell left in it.
				int num = 15;
				if (this.namedStyleIds != null && this.namedStyleIds.ContainsKey((string) obj))
					num = (int)this.namedStyleIds[(string) obj];
				this.cellStyle = this.GetWorksheets().GetStyles().StyleAt(num);
			}
			// The style is set before the merge so that the first cell of a merged area carries
			// it.
			cell.SetCellStyle(this.cellStyle);
			this.MergeSpannedCells();
		}
		/// <summary>
		/// Values of the form "[,…px]" lose every occurrence of a fixed resource substring; all
		/// other values come back unchanged.
		/// </summary>
		private string StripSpanBrackets(string value)
		{
			if (value.StartsWith("[,") && value.EndsWith("px]"))
				return value.Replace(Resources2.FeatureFlags.IUuZohKNx(127644), "");
			return value;
		}
		/// <summary>
		/// Main cell start. The steps run in this order: advance and skip covered columns, read
		/// spans, choose a style index, set the style, apply the inline declaration or the width,
		/// merge, align, set a formula and finally the value type, which depends on the formula
		/// step.
		/// </summary>
		public void ProcessCellElement(Hashtable keywords)
		{
			//为当前单元格分配空间
			this.insideCell = true;

			this.currentColumn++;
			if (this.rowRanges.Count > 0)
				this.SkipMergedColumns();
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127650)];
			if (obj != null)
				this.colSpan = System.Convert.ToInt32(this.StripSpanBrackets((string)obj));
			else
				this.colSpan = 0;
			obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127668)];
			if (obj != null)
				this.rowSpan = System.Convert.ToInt32(this.StripSpanBrackets((string)obj));
			else
				this.rowSpan = 0;

			//设置默认样式
			object styleKey = keywords[Resources2.FeatureFlags.IUuZohKNx(127686)];
			// A second attribute serves as the style name when the first is absent; with neither,
			// a default entry of namedStyleIds is used when it is registered.
			if (styleKey == null)
				styleKey = keywords[Resources2.FeatureFlags.IUuZohKNx(127700)];
			// Index 15 remains when no name resolves to an entry of namedStyleIds.
			int num = 15;
			if (styleKey != null)
			{
				if (this.namedStyleIds != null && this.namedStyleIds.ContainsKey((string) styleKey))
					num = (int)this.namedStyleIds[(string) styleKey];
			}
			else if (this.namedStyleIds != null && this.namedStyleIds.ContainsKey(Resources2.FeatureFlags.IUuZohKNx(127714)))
				num = (int)this.namedStyleIds[Resources2.FeatureFlags.IUuZohKNx(127722)];
			this.cellStyle = this.GetWorksheets().GetStyles().StyleAt(num);
			// A fresh Style gives the later steps a base when the style collection has nothing at
			// that index.
			if (this.cellStyle == null)
				this.cellStyle = new Style();

			//获取当前单元格
			Cell cell = this.GetCurrentCell();
			if (cell == null)
				return;

			// The style index is set first and a default style from ApplyDefaultStyle then
			// overrides it for every following cell.
			cell.SetStyleIndex(num);
			if (this.defaultStyle != null)
				cell.SetCellStyle(this.defaultStyle);

			//获取宽度
			object obj2 = keywords[Resources2.FeatureFlags.IUuZohKNx(127730)];
			obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127744)];
			Style style = null;
			if (obj != null)
			{
				string text = (string) obj;
				// The declaration is skipped only when it starts with "[" or "tm" and ends with
				// "]"; any other value is parsed.
				if ((!text.StartsWith("[") && !text.StartsWith("tm")) || !text.EndsWith("]"))
				{
					style = this.ApplyCellStyleDeclaration(text, this.cellStyle, cell);
					// mergeMode 1 can have just been set by the "string" pair of this declaration;
					// TViknTksF then gets the style index over a range one row tall and colSpan
					// columns wide.
					if (this.mergeMode == 1)
					{
						Aspose.Cells.Range range = new Aspose.Cells.Range(this.currentRow, this.currentColumn, 1, this.colSpan, this.currentCells);
						range.TViknTksF(num);
					}
				}
			}
			else if(obj2 != null && obj2.ToString().IndexOf("%") == -1)
			{
				//将宽度值转为整数
				int num2 = HtmlStyleLengths.StyleLengthReader.ToPixels(obj2.ToString());
				// A width attribute counts only when there is no declaration and it is not a
				// percentage; it is written to the column right away, not gathered in
				// columnWidths.
				this.currentCells.SetColumnWidthPixel(this.currentColumn, num2);
			}
			// The merge range takes the style built from the declaration when there is one,
			// otherwise the named style.
			if (style == null)
				this.ApplySpanStyleAndMerge(styleKey, this.cellStyle);
			else
				this.ApplySpanStyleAndMerge(styleKey, style);

			//水平对齐方式
			object obj3 = keywords[Resources2.FeatureFlags.IUuZohKNx(127802)];
			Style style2;
			if (obj3 != null)
			{
				style2 = cell.GetStyle();
				// ParseAlignment maps the attribute text; values it does not list give Right.
				style2.HorizontalAlignment = this.ParseAlignment(obj3.ToString());
				cell.SetCellStyle(style2);
			}

			//垂直对齐方式
			object obj4 = keywords[Resources2.FeatureFlags.IUuZohKNx(127816)];
			if (obj4 != null)
			{
				Style style3 = cell.GetStyle();
				style3.VerticalAlignment = this.ParseAlignment(obj4.ToString());
				cell.SetCellStyle(style3);
			}
			this.ApplyCellOptions(styleKey, cell);
			//是否解析公式
			if (this.loadOptions.LoadFormulas)
			{
				// The formula attribute is read only when the load options allow formulas, so
				// hasFormula keeps its previous value otherwise.
				obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127832)];
				this.ApplyFormula(obj, cell, keywords);
			}
			obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127848)];
			// Runs after the formula step because ApplyValueType reads hasFormula to decide
			// whether to put a value.
			this.ApplyValueType(obj, cell);
		}
		/// <summary>
		/// Picks the style that ProcessCellElement applies to every later cell; a name not in
		/// namedStyleIds leaves the previous default in place.
		/// </summary>
		public void ApplyDefaultStyle(Hashtable keywords)
		{
			if (this.namedStyleIds == null)
				return;
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(127906)];
			string text = (string) obj;
			if (text != null)
			{
				int num = 15;
				if (this.namedStyleIds.ContainsKey(text))
				{
					num = (int)this.namedStyleIds[text];
					this.defaultStyle = this.GetWorksheets().GetStyles().StyleAt(num);
				}
			}
		}
		/// <summary>
		/// Builds a new Style copied from baseStyle, walks the name/value pairs the parser returns
		/// and writes the result to the cell. Colours and patterns are only collected in the loop
		/// and resolved after it, because a pattern and a colour may come in either order.
		/// </summary>
		private Style ApplyCellStyleDeclaration(string declaration, Style baseStyle, Cell cell)
		{
			Style style = new Style(this.worksheets);
			if (baseStyle != null)
				style.Copy(baseStyle);
			StyleDeclarationParser parser = new StyleDeclarationParser();
			parser.ParseDeclarations(declaration);
			ArrayList arrayList = parser.GetPairs();
			// cellColor comes from "int" pairs and wins over fallbackColor from "__background"
			// when both are present.
			string cellColor = null;
			string fallbackColor = null;
			string backgroundPattern = null;
			string horizontalBorder = null;
			string verticalBorder = null;
			foreach (NameValuePair pair in arrayList)
			{
				string text = pair.Name;
				if (text != null)
				{
					switch (text)
					{
						case "string":
						{
							// The value is compared with two resource strings: a match sets
							// mergeMode 1 or 2, anything else sets 0.
							if (pair.Value.Equals(Resources2.FeatureFlags.IUuZohKNx(128576)))
							{
								this.mergeMode = 1; //把文本放在多个单元格中
							}
							else if (pair.Value.Equals(Resources2.FeatureFlags.IUuZohKNx(128594)))
							{
								this.mergeMode = 2;
							}
							else
							{
								this.mergeMode = 0;
							}
							continue;
						}
						case "int":
						{
							// The value "[0,0,0]" is ignored, so an earlier "int" colour in the
							// same declaration stays.
							string text2 = pair.Value;
							if (text2 == "[0,0,0]")
								continue;
							cellColor = text2;
							continue;
						}
						case "gridrows":
						{
							backgroundPattern = pair.Value;
							continue;
						}
						case "extends":
						{
							// Sets the right border. Three words "x y z" give the line style of
							// "x_y" and the colour z; two words pass the whole value to the
							// line-style parser; any other count gives no line.
							string text3 = pair.Value;
							string[] array = text3.Split(new char[]
							{
								' '
							});
							//设置样式中的右边线
							Border border = style.Borders[BorderType.RightBorder];
							if (array.Length == 3)
							{
								string text4 = array[0];
								string text5 = array[1];
								string text6 = array[2];
								border.Color = ColorConverter.dycngAB8d(text6);
								Aspose.Cells.CellBorderType lineStyle = BorderStyleParser.ParseBorderLine(text4 + "_" + text5);
								border.LineStyle = lineStyle;
							}
							else if(array.Length == 2)
							{
								Aspose.Cells.CellBorderType lineStyle = BorderStyleParser.ParseBorderLine(pair.Value);
								border.LineStyle = lineStyle;
							}
							else
								border.LineStyle = Aspose.Cells.CellBorderType.None;
							continue;
						}
						case "short_border_top_extends":
						{
							// This pair writes the bottom border of the style. With three words, a
							// value containing a resource marker takes the colour from the first
							// word and the line style from the second and third; otherwise the
							// words are read as in "extends".
							string text2 = pair.Value;
							string[] array = text2.Split(new char[]
							{
								' '
							});
							//设置样式中边线的属性
							Border border = style.Borders[BorderType.BottomBorder];
							if (array.Length == 3)
							{
								string text3;
								string text4;
								string text5;
								Aspose.Cells.CellBorderType lineStyle;
								if (pair.Value.IndexOf(Resources2.FeatureFlags.IUuZohKNx(128646)) > -1)
								{
									text3 = array[1];
									text4 = array[2];
									text5 = array[0];
									border.Color = ColorConverter.dycngAB8d(text5);
									lineStyle = BorderStyleParser.ParseBorderLine(text3 + "_" + text4);
									border.LineStyle = lineStyle;
								}
								else
								{
									string text6 = array[0];
									string text7 = array[1];
									string text8 = array[2];
									border.Color = ColorConverter.dycngAB8d(text8);
									lineStyle = BorderStyleParser.ParseBorderLine(text6 + "_" + text7);
									border.LineStyle = lineStyle;
								}
							}
							else if(array.Length == 2)
							{
								Aspose.Cells.CellBorderType lineStyle2 = BorderStyleParser.ParseBorderLine(pair.Value);
								border.LineStyle = lineStyle2;
							}
							else
								border.LineStyle = Aspose.Cells.CellBorderType.None;
							continue;
						}
						case "short_color_top_extends":
						{
							// Changes only the colour of the bottom border and leaves its line
							// style as it is.
							Border border = style.Borders[BorderType.BottomBorder];
							border.Color = ColorConverter.dycngAB8d(pair.Value);
							continue;
						}
						case "hCellBorderType":
						{
							// Horizontal and vertical values are only stored; they shape the
							// bottom border after the loop, and only when both are present.
							horizontalBorder = pair.Value;
							continue;
						}
						case "vCellBorderType":
						{
							verticalBorder = pair.Value;
							continue;
						}
						case "__all":
						{
							// Exactly three words are needed; any other count skips the pair. The
							// first two words give one line style for all four borders and the
							// third gives their colour.
							string text9 = pair.Value;
							string[] array2 = text9.Split(new char[]
							{
								' '
							});
							if (array2.Length != 3)
							{
								continue;
							}
							Aspose.Cells.CellBorderType lineStyle3 = BorderStyleParser.ParseBorderLine(array2[0] + "_" + array2[1]);
							style.Borders[BorderType.BottomBorder].LineStyle = lineStyle3;
							style.Borders[BorderType.TopBorder].LineStyle = lineStyle3;
							style.Borders[BorderType.LeftBorder].LineStyle = lineStyle3;
							style.Borders[BorderType.RightBorder].LineStyle = lineStyle3;
							string text10 = array2[2];
							System.Drawing.Color color;
							// When the third word equals a fixed resource string, all borders take
							// defaultBorderColor instead of a colour parsed from the word.
							if (text10 == Resources2.FeatureFlags.IUuZohKNx(128672))
							{
								color = ColorConverter.dycngAB8d(this.defaultBorderColor);
								style.Borders[BorderType.BottomBorder].Color = color;
								style.Borders[BorderType.TopBorder].Color = color;
								style.Borders[BorderType.LeftBorder].Color = color;
								style.Borders[BorderType.RightBorder].Color = color;
								continue;
							}
							System.Drawing.Color color2 = ColorConverter.dycngAB8d(text10);
							style.Borders[BorderType.BottomBorder].Color = color2;
							style.Borders[BorderType.TopBorder].Color = color2;
							style.Borders[BorderType.LeftBorder].Color = color2;
							style.Borders[BorderType.RightBorder].Color = color2;
							continue;
						}
						case "__size":
						{
							// DoubleSize takes the size read by ToFontSize, so fractional point
							// sizes survive.
							style.Font.DoubleSize = HtmlStyleLengths.StyleLengthReader.ToFontSize(pair.Value);
							continue;
						}
						case "__textFamily":
						{
							HtmlStyleLengths.StyleLengthReader.SetFontName(pair.Value, style.Font);
							continue;
						}
						case "__fontWeight":
						{
							// "bold" in any letter case sets IsBold; any other value goes through
							// ToFontWeight to SetWeight.
							if (pair.Value.ToLower() == "bold")
							{
								style.Font.IsBold = true;
								continue;
							}
							style.Font.SetWeight(HtmlStyleLengths.StyleLengthReader.ToFontWeight(pair.Value));
							continue;
						}
						case "__color":
						{
							style.Font.Color = ColorConverter.dycngAB8d(pair.Value);
							continue;
						}
						case "__background":
						{
							string text11 = pair.Value;
							// "none" is ignored; any other value is a background colour used only
							// when no "int" colour was given.
							if (text11 != "none")
							{
								fallbackColor = text11;
								continue;
							}
							continue;
						}
						case "__strColWidth":
						{
							string text12 = pair.Value;
							// Percentages are skipped because only pixel widths can be gathered.
							if (text12.IndexOf("%") != -1)
								continue;
							int num = HtmlStyleLengths.StyleLengthReader.ToPixels(text12);
							object obj = this.columnWidths[this.currentColumn];
							// Only cells that span at most one column count, and the largest width
							// per column is kept. Example: 80 then 120 for column 2 keep 120, and
							// a later 100 leaves 120; FlushColumnWidths writes the result.
							if (this.colSpan <= 1)
							{
								if (obj == null)
									this.columnWidths.Add(this.currentColumn, num);
								else if ((int)obj < num)
									this.columnWidths[this.currentColumn] = num;
								continue;
							}
							continue;
						}
						case "short_border_bottom_extends":
						{
							string text13 = pair.Value;
							string[] array3 = text13.Split(new char[]
							{
								' '
							});
							// This pair writes the top border, with the same word rules as
							// "extends".
							Border border2 = style.Borders[BorderType.TopBorder];
							Aspose.Cells.CellBorderType lineStyle4;
							if (array3.Length == 3)
							{
								string text14 = array3[0];
								string text15 = array3[1];
								string text16 = array3[2];
								border2.Color = ColorConverter.dycngAB8d(text16);
								lineStyle4 = BorderStyleParser.ParseBorderLine(text14 + "_" + text15);
								border2.LineStyle = lineStyle4;
							}
							else if(array3.Length == 2)
							{
								Aspose.Cells.CellBorderType lineStyle5 = BorderStyleParser.ParseBorderLine(pair.Value);
								border2.LineStyle = lineStyle5;
							}
							else
								border2.LineStyle = Aspose.Cells.CellBorderType.None;
							
							continue;
						}
						case "short_color_bottom_extends":
						{
							// Changes only the colour of the top border.
							Border border3 = style.Borders[BorderType.TopBorder];
							border3.Color = ColorConverter.dycngAB8d(pair.Value);
							continue;
						}
						case "short_border_left_extends":
						{
							string text17 = pair.Value;
							string[] array4 = text17.Split(new char[]
							{
								' '
							});
							// Left border, with the same word rules as "extends".
							Border border4 = style.Borders[BorderType.LeftBorder];
							Aspose.Cells.CellBorderType lineStyle6;
							if (array4.Length == 3)
							{
								string text18 = array4[0];
								string text19 = array4[1];
								string text20 = array4[2];
								border4.Color = ColorConverter.dycngAB8d(text20);
								lineStyle6 = BorderStyleParser.ParseBorderLine(text18 + "_" + text19);
								border4.LineStyle = lineStyle6;
							}
							else if(array4.Length == 2)
							{
								Aspose.Cells.CellBorderType lineStyle7 = BorderStyleParser.ParseBorderLine(pair.Value);
								border4.LineStyle = lineStyle7;
							}
							else
								border4.LineStyle = Aspose.Cells.CellBorderType.None;
							
							continue;
						}
						case "short_color_left_extends":
						{
							Border border5 = style.Borders[BorderType.LeftBorder];
							border5.Color = ColorConverter.dycngAB8d(pair.Value);
							continue;
						}
						case "fTextDecoration":
						{
							// The trimmed value decides: "underline" passes the value to AVLODwHv4
							// for the underline type, "line-through" sets strikeout, anything else
							// changes nothing.
							if (pair.Value.Trim() == "underline")
								style.Font.Underline = ColorConverter.AVLODwHv4(pair.Value);
							else if (pair.Value.Trim() == "line-through")
								style.Font.IsStrikeout = true;
							continue;
						}
					}
				}
			}
			// The bottom border's line style is parsed from vertical + "_" + horizontal and
			// overrides any earlier bottom-border line style from this declaration.
			if (horizontalBorder != null && verticalBorder != null)
				style.Borders[BorderType.BottomBorder].LineStyle = BorderStyleParser.ParseBorderLine(verticalBorder + "_" + horizontalBorder);
			// A colour without a pattern gives a solid fill; the "int" colour is preferred over
			// the background colour.
			if (cellColor != null || fallbackColor != null)
				if (backgroundPattern == null)
				{
					style.Pattern = BackgroundType.Solid;
					style.ForegroundColor = 
						ColorConverter.dycngAB8d(cellColor ?? fallbackColor);
				}
			// A pattern without any colour is applied through MVx6IxqYA alone.
			if (cellColor == null && fallbackColor == null && backgroundPattern != null)
				ColorConverter.MVx6IxqYA(backgroundPattern, style);
			// A pattern with a colour goes to QM0wZBEgM together with the colour, again preferring
			// the "int" colour.
			if (cellColor != null || fallbackColor != null)
				if (backgroundPattern != null)
				{
					System.Drawing.Color patternColor = ColorConverter.dycngAB8d(cellColor ?? fallbackColor);
					ColorConverter.QM0wZBEgM(backgroundPattern, style, patternColor);
				}
			// The style is also returned so that ProcessCellElement can apply the same style to
			// the whole merge range.
			cell.SetCellStyle(style);
			return style;
		}
		/// <summary>
		/// Serves both horizontal and vertical alignment: "absCenter" means Center, and every value
		/// not listed here, "top" included, gives Right.
		/// </summary>
		private TextAlignmentType ParseAlignment(string value)
		{
			if (value == "left")
				return TextAlignmentType.Left;
			if (value == "center")
				return TextAlignmentType.Center;
			if (value == "absCenter")
				return TextAlignmentType.Center;
			if (value == "right")
				return TextAlignmentType.Right;
			if (value == "bottom")
				return TextAlignmentType.Bottom;
			return TextAlignmentType.Right;
		}

		/// <summary>
		/// 获得当前单元格.
		/// </summary>
		/// <returns></returns>
		public Cell GetCurrentCell()
		{
			//为空则获取工作表的指针
			if (this.currentCells == null)
				this.currentCells = this.GetWorksheets()[0].Cells;
			//返回当前单元格
			if (this.currentCells != null && this.currentRow != -1 && this.currentColumn != -1)
				return this.currentCells[this.currentRow, this.currentColumn];
			// Reached while the row or column is still -1, for example before the first StartRow
			// or before a cell call in the row; callers that use the result directly need a cell
			// first.
			return null;
		}

		/// <summary>
		/// 对合并区域应用样式并合并单元格
		/// </summary>
		/// <param name="styleKey">The style key.</param>
		/// <param name="style">The style.</param>
		private void ApplySpanStyleAndMerge(object styleKey, Style style)
		{
			// With mergeMode 1 nothing is styled, merged or recorded, and isMerged ends false. A
			// span of 0 means no span on that axis, while 1 already counts as spanning and records
			// a one-cell area.
			if (this.mergeMode != 1)
				if (this.rowSpan > 0 || this.colSpan > 0)
				{
					//创建range，并把特定单元格应用于range
					if (styleKey != null)
					{
						StyleFlag styleFlag = new StyleFlag();
						styleFlag.All = true;
						// Example: row 4, column 2, colSpan 3 and rowSpan 0 give a range of one
						// row and columns 2 to 4; rowSpan 2 with colSpan 0 gives rows 4 and 5 of
						// column 2.
						if (this.rowSpan == 0)
						{
							Aspose.Cells.Range range = this.currentCells.CreateRange(this.currentRow, this.currentColumn, 1, this.colSpan);
							range.ApplyStyle(style, styleFlag);
						}
						else if(this.colSpan == 0)
						{
							Aspose.Cells.Range range2 = this.currentCells.CreateRange(this.currentRow, this.currentColumn, this.rowSpan, 1);
							range2.ApplyStyle(style, styleFlag);
						}
						else
						{
							Aspose.Cells.Range range3 = this.currentCells.CreateRange(this.currentRow, this.currentColumn, this.rowSpan, this.colSpan);
							range3.ApplyStyle(style, styleFlag);
						}
					}
					//合并单元格
					if (this.colSpan == 0)
					{
						// The area is recorded even in mode 2, which does not merge, so
						// SkipMergedColumns still steps over the covered columns in later rows and
						// cells.
						if (this.mergeMode == 0)
							this.currentCells.Merge(this.currentRow, this.currentColumn, this.rowSpan, 1);
						CellArea item = default(CellArea);
						this.FillCellArea(this.currentRow, this.currentColumn, this.currentRow + this.rowSpan - 1, this.currentColumn, ref item);
						this.rowRanges.Add(item);
					}
					else if(this.rowSpan == 0)
					{
						// A column-only merge is skipped when MEi8hB753 returns true for the start
						// cell; the area is recorded either way.
						if (this.mergeMode == 0 && !this.currentCells.GetMergedAreas().MEi8hB753(this.currentRow, this.currentColumn))
							this.currentCells.Merge(this.currentRow, this.currentColumn, 1, this.colSpan);
						CellArea item2 = default(CellArea);
						this.FillCellArea(this.currentRow, this.currentColumn, this.currentRow, this.currentColumn + this.colSpan - 1, ref item2);
						this.rowRanges.Add(item2);
					}
					else
					{
						if (this.mergeMode == 0)
							this.currentCells.Merge(this.currentRow, this.currentColumn, this.rowSpan, this.colSpan);
						CellArea item3 = default(CellArea);
						this.FillCellArea(this.currentRow, this.currentColumn, this.currentRow + this.rowSpan - 1, this.currentColumn + this.colSpan - 1, ref item3);
						this.rowRanges.Add(item3);
					}
					// isMerged is true only when a span was handled in this call.
					this.isMerged = true;
					return;
				}
			this.isMerged = false;
		}

		/// <summary>
		/// 合并跨行或跨列的单元格
		/// </summary>
		private void MergeSpannedCells()
		{
			// Same merging and recording as ApplySpanStyleAndMerge, with no style applied to the
			// range; BeginCellWithSpan relies on it after it has styled the cell.
			if (this.mergeMode != 1)
				if (this.rowSpan > 0 || this.colSpan > 0)
				{
					//合并单元格
					if (this.colSpan == 0)
					{
						if (this.mergeMode == 0)
							this.currentCells.Merge(this.currentRow, this.currentColumn, this.rowSpan, 1);
						CellArea item = default(CellArea);
						this.FillCellArea(this.currentRow, this.currentColumn, this.currentRow + this.rowSpan - 1, this.currentColumn, ref item);
						this.rowRanges.Add(item);
					}
					else if (this.rowSpan == 0)
					{
						if (this.mergeMode == 0 && !this.currentCells.GetMergedAreas().MEi8hB753(this.currentRow, this.currentColumn))
							this.currentCells.Merge(this.currentRow, this.currentColumn, 1, this.colSpan);
						CellArea item2 = default(CellArea);
						this.FillCellArea(this.currentRow, this.currentColumn, this.currentRow, this.currentColumn + this.colSpan - 1, ref item2);
						this.rowRanges.Add(item2);
					}
					else
					{
						if (this.mergeMode == 0)
							this.currentCells.Merge(this.currentRow, this.currentColumn, this.rowSpan, this.colSpan);
						CellArea item3 = default(CellArea);
						this.FillCellArea(this.currentRow, this.currentColumn, this.currentRow + this.rowSpan - 1, this.currentColumn + this.colSpan - 1, ref item3);
						this.rowRanges.Add(item3);
					}
					this.isMerged = true;
					return;
				}
			this.isMerged = false;
		}
		/// <summary>
		/// Table start events leave all state unchanged.
		/// </summary>
		public void ProcessTableElement(Hashtable keywords)
		{
		}

		/// <summary>
		/// 重置缩进计数.
		/// </summary>
		public void ResetIndentCounters()
		{
			this.leadingIndent = 0;
			this.trailingIndent = 0;
		}
		
		public void ReadRowRange(Hashtable keywords)
		{
			// The first attribute is a one-based start turned into a zero-based row, the second an
			// end kept as given. Example: "2" and "5" store 1 and 5.
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(128862)];
			object obj2 = keywords[Resources2.FeatureFlags.IUuZohKNx(128880)];
			if (obj != null)
				this.rowRangeStart = int.Parse((string)obj) - 1;
			if (obj2 != null)
				this.rowRangeEnd = int.Parse((string)obj2);
		}

		public void ResetRowRange()
		{
			this.rowRangeStart = 0;
			this.rowRangeEnd = 0;
		}
		
		/// <summary>
		/// Parses the <a href=""></a> tag. 
		/// </summary>
		/// <param name="keywords"></param>
		public void ApplyHyperlinkAndBookmark(Hashtable keywords)
		{
			// Unlike most methods this one does not fall back to the first worksheet, so
			// SetCurrentWorksheet must have been called.
			if (this.currentWorksheet == null)
				return;
			if (this.suppressHyperlinks)
				return;
			//添加超链接
			if (keywords[Resources2.FeatureFlags.IUuZohKNx(128898)] != null && this.currentRow > -1 && this.currentColumn > -1)
			{
				// The link covers only the current cell, and its address is rewritten by
				// ConvertHyperlinkAddress.
				this.currentWorksheet.Hyperlinks.Add(this.currentRow, this.currentColumn, 1, 1, this.ConvertHyperlinkAddress((string) keywords[Resources2.FeatureFlags.IUuZohKNx(128910)]));
				this.hyperlinkAdded = true;
			}
			//是否添加命名（由HTML转换出来的命名是锚，锚跳转对应的命名）
			if (keywords[Resources2.FeatureFlags.IUuZohKNx(128922)] != null && this.currentRow > -1 && this.currentColumn > -1)
			{
				// The name refers to the current cell on the current sheet, so in-document anchors
				// can be reached through names.
				int index = this.worksheets.Names.Add((string) keywords[Resources2.FeatureFlags.IUuZohKNx(128934)]);
				Name name = this.worksheets.Names[index];
				CellArea cellArea = default(CellArea);
				cellArea.StartColumn = this.currentColumn;
				cellArea.EndColumn = this.currentColumn;
				cellArea.StartRow = this.currentRow;
				cellArea.EndRow = this.currentRow;
				name.SetArea(this.currentWorksheet.Index, cellArea);
			}
		}

		public void SetSuppressHyperlinks(bool b)
		{
			this.suppressHyperlinks = b;
		}

		/// <summary>
		/// 转换超链接地址
		/// </summary>
		/// <param name="address"></param>
		/// <returns></returns>
		private string ConvertHyperlinkAddress(string address)
		{
			// Error markers pass through unchanged.
			if (address == "#Unknown" || address == "#Error")
				return address;
			// "#cell" is rewritten only when it appears after the start of the address: "#cell"
			// becomes "#", "R0C0" becomes "A1", "R0C" is removed and "_" becomes ".".
			if (address.IndexOf("#cell") > 0)
				address = address.Replace("#cell", "#").Replace("R0C0", "A1").Replace("R0C", "").Replace("_", ".");
			// Addresses without '#': one containing '.' loses its first three characters, one
			// starting with "http" is kept, any other gets a fixed resource suffix.
			if (address.IndexOf('#') <= -1)
			{
				if (address.IndexOf(".") > -1)
					return address.Substring(3);
				if (address.StartsWith("http"))
					return address;
				return address + Resources2.FeatureFlags.IUuZohKNx(129120);
			}
			// For these prefixes the part after the first '!' is returned, so "#sheet1!B2" becomes
			// "B2"; without a '!' the address is kept.
			if (address.StartsWith("ffffffff") || address.StartsWith("#sheet"))
			{
				string[] array5 = address.Split(new char[]
				{
					'!'
				});
				if (array5.Length < 2)
					return address;
				return array5[1];
			}
			// Otherwise the file part before '#' names the sheet: its text before the first '.' is
			// split on 't' and the piece after the first 't' is a one-based sheet number. Example:
			// "sheet002.htm#x!C5" gives piece "002", index 1 and "#" + name of sheet 1 + "!C5".
			string[] array = address.Split(new char[]
			{
				'#'
			});
			if (array.Length < 2)
				return address;
			string[] array2 = array[0].Split(new char[]
			{
				'.'
			});
			string[] array3 = array2[0].Split(new char[]
			{
				't'
			});
			if (array3.Length < 2)
				return address;
			string[] array4 = array[1].Split(new char[]
			{
				'!'
			});
			if (array4.Length < 2)
				return address;
			int index = int.Parse(array3[1]) - 1;
			return "#" + this.worksheets[index].Name + "!" + array4[1];
		}

		/// <summary>
		/// 处理图片标签.
		/// </summary>
		/// <param name="keywords"></param>
		public void ApplyImage(Hashtable keywords)
		{
			// The first attribute lists picture-info keys separated by spaces; the second is the
			// image source.
			string text = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(129130)];
			string text2 = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(129150)];
			// A source that starts with "ffffffff" and contains '!' has that prefix replaced by
			// "#".
			if (text2.StartsWith("ffffffff") && text2.IndexOf("!") > -1)
				text2 = text2.Replace("ffffffff", "#");
			if (text == null)
			{
				// Without a key list, a picture info registered under a fixed resource name is
				// used first; it is removed after placement, so it serves only one image.
				DrawingOptions description = (DrawingOptions)this.pictureInfos[Resources2.FeatureFlags.IUuZohKNx(129198)];
				if (description != null)
				{
					int num = -1;
					Stream stream;
					// An info without its own stream has its image opened by streamProvider from
					// HyperlinkUrl followed by the source; when no stream comes back, nothing is
					// added.
					if (description.ImageStream == null)
					{
						stream = this.streamProvider.GetStream(ref text2, description.HyperlinkUrl + text2);
						if (stream == null)
							return;
						num = this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, stream);
					}
					else
						num = this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, description.ImageStream);
					Aspose.Cells.Drawing.Picture picture = this.currentWorksheet.Pictures[num];
					int num2 = description.Width;
					int num3 = description.Height;
					int num4 = description.Top;
					int num5 = description.Left;
					// GmMEeU8h6 and aue turn the info's Top and Left offsets, counted from the
					// current cell, into the arrays that jZYm16XqJ takes together with height and
					// width.
					int[] array = picture.GmMEeU8h6(this.currentRow, 0, num4);
					int[] array2 = picture.aue(this.currentColumn, 0, num5);
					picture.Placement = PlacementType.Move;
					picture.jZYm16XqJ(array[0], array[1], array2[0], array2[1], num3, num2);
					// Removed from pictureInfos so that RegisterPictureInfo can register another
					// one, since it only does so while the table is empty.
					this.pictureInfos.Remove(Resources2.FeatureFlags.IUuZohKNx(129228));
					return;
				}
				// Plain images fall back to the first worksheet when no sheet was set.
				if (this.currentWorksheet == null)
					this.currentWorksheet = this.worksheets[0];
				if (Path.IsPathRooted(text2))
				{
					if (!File.Exists(text2))
						return;
					this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, text2);
					return;
				}
				// A relative source is joined to AttachedFilesDirectory, with "\" added when the
				// directory lacks a trailing separator; "C:\files" and "a.png" give
				// "C:\files\a.png".
				string text3 = this.loadOptions.AttachedFilesDirectory;
				if (text3 != null && !text3.EndsWith("\\") && !text3.EndsWith("/"))
					text3 += "\\";
				if (text3 == null)
					text3 = "";
				string text4 = text3 + text2;
				if (File.Exists(text4))
				{
					this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, text3 + text2);
					return;
				}
				// A path that is not a file is tried as a data or remote URI, and any failure
				// there leaves the cell without a picture.
				try
				{
					this.AddPictureFromSource(text4);
				}
				catch (Exception)
				{
				}
				return;
			}
			// With a key list each key that has a picture info adds one picture at the current
			// cell; keys without info are skipped.
			string[] array3 = text.Split(new char[]
			{
				' '
			});
			string[] array4 = array3;
			for (int i = 0; i < array4.Length; i++)
			{
				string pictureKey = array4[i];
				DrawingOptions description2 = null;
				// Errors for one key are swallowed so that the remaining keys are still placed.
				try
				{
					description2 = (DrawingOptions)this.pictureInfos[pictureKey];
					if (description2 == null)
						continue;
					int num6 = -1;
					if (description2.ImageStream == null)
					{
						num6 = this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, this.streamProvider.GetStream(ref text2, description2.HyperlinkUrl + text2));
					}
					else
					{
						num6 = this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, description2.ImageStream);
					}
					Aspose.Cells.Drawing.Picture picture2 = this.currentWorksheet.Pictures[num6];
					int num7 = description2.Width;
					int num8 = description2.Height;
					int num9 = description2.Top;
					int num10 = description2.Left;
					int[] array5 = picture2.GmMEeU8h6(this.currentRow, 0, num9);
					int[] array6 = picture2.aue(this.currentColumn, 0, num10);
					picture2.jZYm16XqJ(array5[0], array5[1], array6[0], array6[1], num8, num7);
					picture2.Placement = description2.Placement;
					picture2.IsPrintable = description2.IsLocked;
					picture2.IsLocked = description2.IsVisible;
				}
				catch (Exception)
				{
				}
				finally
				{
					// The info's stream is closed after every attempt, successful or not.
					if (description2 != null && description2.ImageStream != null)
						description2.ImageStream.Close();
				}
			}
		}

		private void AddPictureFromSource(string source)
		{
			// The base64 text after the first comma is decoded into a memory stream; the two
			// checks are independent, and a string that fits neither adds nothing.
			if (this.IsDataUri(source))
			{
				byte[] bytes = Convert.FromBase64String(source.Substring(source.IndexOf(',') + 1));
				Stream asposeStream = new MemoryStream(bytes);
				this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, asposeStream);
			}
			// A null stream from OpenWebImage means no picture is added.
			if (this.IsRemoteUri(source))
			{
				Stream asposeStream2 = ImageStreamLoader.OpenWebImage(source);
				if (asposeStream2 != null)
					this.currentWorksheet.Pictures.Add(this.currentRow, this.currentColumn, asposeStream2);
			}
		}
		private bool IsDataUri(string source)
		{
			// Both "data:image" at the start and "base64" anywhere in the string are required.
			if (source.StartsWith("data:image") && source.IndexOf("base64") > -1)
				return true;
			return false;
		}
		private bool IsRemoteUri(string source)
		{
			// "http" also matches "https" addresses.
			if (!source.StartsWith("http") && !source.StartsWith("file") && !source.StartsWith("ftp"))
				return false;
			return true;
		}
		public void BeginSkippingText(Hashtable keywords)
		{
			// The attributes are ignored. skippingText lasts until StopSkippingText,
			// keepTrailingSpace until the next commit of text ending in a space.
			this.skippingText = true;
			this.keepTrailingSpace = true;
		}

		public void ApplyIndentFromStyle(Hashtable keywords)
		{
			// Only a "border-left" pair with four words whose fourth is "0pt" changes the copied
			// style, setting indent level 1; every other pair is ignored.
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(129368)];
			if (obj == null)
				return;
			Cell cell = this.GetCurrentCell();
			if (cell == null)
				return;

			Style style = new Style(this.worksheets);
			//将当前单元格的样式拷贝到新创建的样式中
			if (cell.GetStyle() != null)
				style.Copy(cell.GetStyle());

			StyleDeclarationParser parser = new StyleDeclarationParser();
			parser.ParseDeclarations((string)obj);
			ArrayList arrayList = parser.GetPairs();
			foreach (NameValuePair pair in arrayList)
			{
				string text = pair.Name;
				string key = text;
				if (text != null && key == "border-left")
				{
					string[] array = pair.Value.Split(new char[]
					{
						' '
					});
					if (array.Length == 4 && array[3] == "0pt")
						style.IndentLevel = 1;
				}
			}
			// The copy is written back even when no pair changed it.
			cell.SetCellStyle(style);
		}

		public void ApplyInlineFontStyle(Hashtable keywords)
		{
			// Applies font size, family, bold and vertical alignment to the whole current cell;
			// weights other than "bold" are ignored, and "text-top" sets top vertical alignment.
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(129410)];
			if (obj == null)
				return;
			Cell cell = this.GetCurrentCell();
			if (cell == null)
				return;

			Style style = new Style(this.worksheets);
			//将当前单元格的样式拷贝到新创建的样式中
			if (cell.GetStyle() != null)
				style.Copy(cell.GetStyle());

			StyleDeclarationParser parser = new StyleDeclarationParser();
			parser.ParseDeclarations((string)obj);
			ArrayList arrayList = parser.GetPairs();
			foreach (NameValuePair pair in arrayList)
			{
				string text;
				if ((text = pair.Name) != null)
				{
					if (!(text == "font-size"))
					{
						if (!(text == "font-weight"))
						{
							if (!(text == "font-family"))
							{
								if (text == "vertical-align")
								{
									if (pair.Value == "super")
										style.Font.IsSuperscript = true;
									if (pair.Value == "sub")
										style.Font.IsSubscript = true;
									if (pair.Value == "text-top")
										style.VerticalAlignment = TextAlignmentType.Top;
								}
							}
							else
								HtmlStyleLengths.StyleLengthReader.SetFontName(pair.Value, style.Font);
						}
						else
						{
							// Any letter case of "bold" matches.
							if (pair.Value.ToLower() == "bold")
								style.Font.IsBold = true;
						}
					}
					else
						style.Font.DoubleSize = HtmlStyleLengths.StyleLengthReader.ToFontSize(pair.Value);
				}
			}
			cell.SetCellStyle(style);
		}

		public void BeginStyledRun(Hashtable keywords)
		{
			this.startRun = true;
			// The column is reset to 0 before the run style is built.
			this.currentColumn = 0;
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(129576)];
			if (obj == null)
				return;
			// Called for its side effect: currentCells is bound to the first worksheet when still
			// unset.
			this.GetCurrentCell();
			// The run style starts as a copy of the cell style, so properties the declaration does
			// not name keep the cell's values. Without a declaration runStyle keeps the style of
			// an earlier run.
			this.runStyle = new Style(this.worksheets);
			if (this.cellStyle != null)
				this.runStyle.Copy(this.cellStyle);
			StyleDeclarationParser parser = new StyleDeclarationParser();
			parser.ParseDeclarations((string)obj);
			ArrayList arrayList = parser.GetPairs();
			foreach (NameValuePair pair in arrayList)
			{
				string text;
				if ((text = pair.Name) != null)
				{
					switch (text)
					{
						case "color":
						{
							this.runStyle.Font.Color = ColorConverter.dycngAB8d(pair.Value);
							continue;
						}
						case "font-size":
						{
							this.runStyle.Font.DoubleSize = HtmlStyleLengths.StyleLengthReader.ToFontSize(pair.Value);
							continue;
						}
						case "font-weight":
						{
							if (!(pair.Value.ToLower() == "bold"))
							{
								continue;
							}
							this.runStyle.Font.IsBold = true;
							continue;
						}
						case "font-family":
						{
							HtmlStyleLengths.StyleLengthReader.SetFontName(pair.Value, this.runStyle.Font);
							continue;
						}
						case "vertical-align":
						{
							if (pair.Value == "super")
								this.runStyle.Font.IsSuperscript = true;
							if (pair.Value == "sub")
								this.runStyle.Font.IsSubscript = true;
							continue;
						}
					}
				}
			}
		}
		public void BeginRun(Hashtable keywords)
		{
			// Starts a run without moving the column; runStyle becomes a plain copy of cellStyle
			// only when the attribute is present.
			this.startRun = true;
			object obj = keywords[Resources2.FeatureFlags.IUuZohKNx(129804)];
			if (obj == null)
				return;
			this.GetCurrentCell();
			this.runStyle = new Style(this.worksheets);
			if (this.cellStyle != null)
				this.runStyle.Copy(this.cellStyle);
		}
		public void RegisterPictureInfo(Hashtable keywords, string url)
		{
			string text = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(129818)];
			// Only a declaration mentioning background-image is registered, and only while no
			// picture info exists, so the first such declaration wins until ApplyImage removes it.
			if (text.IndexOf("background-image") > -1 && this.pictureInfos.Count == 0)
			{
				string[] array = text.Split(new char[]
				{
					';'
				});
				DrawingOptions description = new DrawingOptions();
				description.ShapeName = Resources2.FeatureFlags.IUuZohKNx(129850);
				description.HyperlinkUrl = url;
				for (int i = 0; i < array.Length; i++)
				{
					string[] array2 = array[i].Split(new char[]
					{
						':'
					});
					// Each "name:value" part is split on ':' and only the first two pieces are
					// used; parts without a colon are skipped.
					if (array2.Length < 2)
						continue;
					string text2 = array2[0].Trim();
					string propertyValue = array2[1].Trim();
					string text3;
					if ((text3 = text2) != null)
					{
						switch (text3)
						{
							case "z-index":
							{
								continue;
							}
							case "overflow":
							{
								continue;
							}
							case "visibility":
							{
								continue;
							}
							case "left":
							{
								description.Left = HtmlStyleLengths.StyleLengthReader.ToPixels(propertyValue);
								continue;
							}
							case "top":
							{
								description.Top = HtmlStyleLengths.StyleLengthReader.ToPixels(propertyValue);
								continue;
							}
							case "width":
							{
								description.Width = HtmlStyleLengths.StyleLengthReader.ToPixels(propertyValue);
								continue;
							}
							case "height":
							{
								description.Height = HtmlStyleLengths.StyleLengthReader.ToPixels(propertyValue);
								continue;
							}
						}
					}
				}
				// Stored under its ShapeName, a fixed resource string, for ApplyImage to look up.
				this.pictureInfos.Add(description.ShapeName, description);
			}
		}
		public void StopSkippingText()
		{
			this.skippingText = false;
		}
		public void AdvanceColumnByImageWidth(int width)
		{
			if (this.currentWorksheet == null)
				return;
			// A temporary picture is used only to call aue, which gives the column reached after
			// moving width pixels from the current column.
			Aspose.Cells.Drawing.Picture picture = new Aspose.Cells.Drawing.Picture(this.currentWorksheet.Shapes);
			int[] array = picture.aue(this.currentColumn, 0, width);
			this.currentColumn = array[0];
		}

		public void EnableTitleCapture()
		{
			this.captureTitle = true;
		}
		public void DisableTitleCapture()
		{
			this.captureTitle = false;
		}
		public void EnablePlainTextCapture()
		{
			this.capturePlainText = true;
		}
		public void DisablePlainTextCapture()
		{
			this.capturePlainText = false;
		}
		public void AppendLineBreak()
		{
			// A line break becomes one space in the pending text.
			this.pendingText += " ";
		}

		#region 读取文本内容
		/// <summary>
		/// 去掉换行
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string NormalizeLineBreaks(string value)
		{
			// Only strings containing '\r' are rebuilt; a bare '\n' without '\r' passes through
			// unchanged.
			if (value.IndexOf('\r') > -1)
			{
				int num = value.Length;
				StringBuilder stringBuilder3 = new StringBuilder();
				for (int j = 0; j < num; j++)
				{
					char c2 = value[j];
					// A '\r' at the very end is kept; one followed by anything other than '\n' is
					// dropped and the next character kept.
					if (c2 == '\r' && j + 1 < num)
					{
						char c = value[++j];
						if (c == '\n')
						{
							StringBuilder stringBuilder4 = new StringBuilder();
							// After "\r\n", following spaces are skipped. "a\r\n   b" becomes "a
							// b", while "a\r\nb" becomes "ab" because no space followed the break.
							for (; CharAt(value, ++j) > '\0'; stringBuilder4.Append(' '))
								if (CharAt(value, j) != ' ')
								{
									break;
								}
							// The first non-space character is appended here, and the outer loop's
							// increment then moves past it.
							if (stringBuilder4.Length > 0)
								stringBuilder3.Append(' ');
							if (CharAt(value, j) != '\0')
								stringBuilder3.Append(CharAt(value, j));
						}
						else
							stringBuilder3.Append(c);
					}
					else
						stringBuilder3.Append(c2);
				}
				return stringBuilder3.ToString();
			}
			return value;
		}
		private static char CharAt(string value, int index)
		{
			// Reading past the end gives '\0', which ends the space-skipping loop.
			if (index < value.Length)
				return value[index];
			return '\0';
		}
		/// <summary>
		/// 当前单元格内容的保存
		/// </summary>
		/// <param name="text"></param>
		public void AppendText(string text)
		{
			// The checks below go in a fixed order: plain text, then title, then a styled run,
			// then cell text; the first that applies takes the text.
			text = this.NormalizeLineBreaks(text);
			//纯文本内容
			if (capturePlainText)
			{
				// plainTextSink must be set before plain-text capture is turned on.
				plainTextSink.Append(text);
				return;
			}
			//添加标题
			if (captureTitle)
			{
				// Setting the title clears captureTitle, so only the first piece of title text is
				// kept.
				this.SetDocumentTitle(text);
				this.captureTitle = false;
				return;
			}
			//当前解析的对象是否要设置样式（字符）
			if (startRun)
			{
				currentTextRun = new FontSettings();
				// A run stores where its text starts in pendingText and its length. Example:
				// pendingText "Total: " (7 characters) and text "42" give Indent 7 and Margin 2,
				// later passed to cell.Characters(7, 2).
				if (this.pendingText == "")
				{
					this.currentTextRun.Indent = 0;
					this.currentTextRun.Margin = text.Length;
				}
				else
				{
					this.currentTextRun.Indent = this.pendingText.Length;
					this.currentTextRun.Margin = text.Length;
				}
				// Without runStyle the run has no font assigned here.
				if (this.runStyle != null)
				{
					Aspose.Cells.Font font = this.runStyle.Font;
					this.currentTextRun.Font = font;
				}
				this.textRuns.Add(this.currentTextRun);
				this.pendingText += text;
				this.startRun = false;
				return;
			}
			//单元格内的文本
			if (insideCell)
			{
				if (insideLink)
				{
					// Inside a link the new run is not added to textRuns; ApplyTextRunFont adds it
					// when Margin is above 0. When pendingText is empty, Indent and Margin stay at
					// FontSettings' initial values.
					this.currentTextRun = new FontSettings();
					if (this.pendingText != "")
					{
						this.currentTextRun.Indent = this.pendingText.Length;
						this.currentTextRun.Margin = text.Length;
					}
					this.pendingText = this.pendingText + text;
					return;
				}
				if (skippingText)
				{
					pendingText += text;
					return;
				}
				// The first text after a hyperlink clears hyperlinkAdded; the text itself is
				// appended as in every other case.
				if (hyperlinkAdded)
				{
					pendingText += text;
					hyperlinkAdded = false;
					return;
				}
				pendingText += text;
			}
		}
		#endregion
		/// <summary>
		/// 把待写入的文本设为最后一个超链接的显示文本
		/// </summary>
		public void FlushPendingText()
		{
			// When the collection returned by currentCells.ajs() has entries, its last entry gets
			// the decoded pending text as TextToDisplay and the text is consumed; otherwise it
			// stays pending.
			if (currentCells != null && currentCells.ajs().Count > 0)
			{
				currentCells.ajs()[currentCells.ajs().Count - 1].TextToDisplay = DecodeEntities(pendingText);
				pendingText = "";
			}
		}

		public void CommitCellValue()
		{
			//获取当前单元格
			Cell cell = this.GetCurrentCell();
			// Only an empty cell is written; when the cell already has a value, for example from
			// ApplyValueType, the pending text is discarded.
			if (cell != null && cell.Value == null && !(this.pendingText == ""))
			{
				// "true" and "false" in any letter case become booleans, "false" only in cells
				// without a formula.
				if (this.pendingText.ToLower().Equals("true"))
				{
					cell.PutValue(true);
					this.pendingText = "";
					return;
				}
				// In a formula cell "false" falls through and is stored as the formula's
				// calculated text.
				if (this.pendingText.ToLower().Equals("false") && !cell.IsFormula)
				{
					cell.PutValue(false);
					this.pendingText = "";
					return;
				}
				string text = null;
				string text2 = null;
				bool flag = true;
				// "0" is kept as is; text ending in a space while keepTrailingSpace is set is kept
				// untrimmed, then the flag clears.
				if (this.pendingText == "0")
					text2 = this.pendingText;
				else if (this.pendingText.EndsWith(" ") && this.keepTrailingSpace)
				{
					text2 = this.DecodeEntities(this.pendingText);
					this.keepTrailingSpace = false;
				}
				else
				{
					// Spaces, CR and LF are trimmed, then one space is restored at each end that
					// had one: "  12  " becomes " 12 ".
					text = this.pendingText.Trim(new char[]
					{
						' ',
						'\n',
						'\r'
					});
					if (this.pendingText.StartsWith(" "))
						text = " " + text;
					if (this.pendingText.EndsWith(" "))
						text += " ";
					text2 = this.DecodeEntities(text);
					// When entity decoding changed the text, the flag turns false and number and
					// date recognition are skipped, so decoded text is stored as a string.
					flag = (text == text2);
				}
				this.pendingText = "";
				// Text that ends up empty writes nothing, though the pending text is already
				// cleared.
				if (text2 == "")
					return;
				try
				{
					// Numbers are recognised on the trimmed text; a formula cell gets the number
					// as its calculated value.
					if (this.loadOptions.ConvertNumericData)
					{
						if (flag)
						{
							object obj = this.numericParser.ParseObject(text2.Trim());
							if (obj != null)
							{
								if (cell.IsFormula)
									cell.SetCalculatedValue(obj, 0);
								else
								{
									cell.PutValue(obj);
									Style style = cell.GetStyle();
									// The parser's format is applied only when the cell has
									// built-in number 0 and no custom format, so a format set by
									// the HTML survives.
									if (style.Number == 0 && this.IsEmptyFormat(style.Custom))
									{
										style.Custom = this.numericParser.GetFormat();
										cell.SetCellStyle(style);
									}
								}
								return;
							}
						}
					}
					if (this.loadOptions.ConvertDateTimeData)
					{
						if (flag)
						{
							Style style2 = cell.GetStyle();
							// A cell with text format "@" stores the text without date
							// recognition.
							if (style2.Custom == "@")
							{
								if (cell.IsFormula)
									cell.SetCalculatedValue(text2, 0);
								else
									cell.PutValue(text2);
								return;
							}
							object obj2 = this.dateTimeParser.ParseObject(text2.Trim());
							// A date is accepted only when its serial number under the workbook's
							// 1904 setting is not negative; otherwise the text is stored.
							if (obj2 != null && CellsHelper.GetDoubleFromDateTime((DateTime)obj2, this.workbook.Settings.Date1904) >= 0.0)
							{
								if (cell.IsFormula)
									cell.SetCalculatedValue(obj2, 0);
								else
								{
									cell.PutValue(obj2);
									style2.Custom = this.dateTimeParser.GetFormat();
									cell.SetCellStyle(style2);
								}
								return;
							}
						}
					}
					// Text that matched no type is stored as a string, or as the calculated value
					// of a formula cell.
					if (cell.IsFormula)
						cell.SetCalculatedValue(text2, 0);
					else
						cell.PutValue(text2);
				}
				catch (Exception)
				{
					// Any error during recognition falls back to storing the text.
					cell.PutValue(text2);
				}
			}
			else
				this.pendingText = "";
		}
		public void CommitCellText()
		{
			// Writes the pending text without type detection and overwrites any value the cell
			// has, using the same trimming as CommitCellValue and always decoding.
			if (this.pendingText == "")
				return;
			Cell cell = this.GetCurrentCell();
			if (cell == null)
				return;
			string text = null;
			string arg;
			if (this.pendingText == "0")
				arg = this.pendingText;
			else if (this.pendingText.EndsWith(" ") && this.keepTrailingSpace)
			{
				arg = this.pendingText;
				this.keepTrailingSpace = false;
			}
			else
			{
				text = this.pendingText.Trim(new char[]
				{
					' ',
					'\n',
					'\r'
				});
				if (this.pendingText.StartsWith(" "))
					text = " " + text;
				if (this.pendingText.EndsWith(" "))
					text += " ";
				arg = text;
			}
			cell.PutValue(this.DecodeEntities(arg));
			this.pendingText = "";
		}
		public void ApplyTextRunFont(Hashtable keywords)
		{
			// First branch: the font comes from a named style; a name unknown to namedStyleIds
			// ends the method, the second branch included.
			if (keywords[Resources2.FeatureFlags.IUuZohKNx(130152)] != null)
			{
				string text = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(130166)];
				if (this.namedStyleIds[text] == null)
					return;
				// The font flags below are set on the Font of the style that StyleAt returns.
				Style style = this.worksheets.GetStyles().StyleAt((int)this.namedStyleIds[text]);
				Aspose.Cells.Font font = style.Font;
				// A strikeout requested earlier is consumed by the first named-style run.
				if (this.pendingStrikeout)
				{
					font.IsStrikeout = true;
					this.pendingStrikeout = false;
				}
				if (keywords[Resources2.FeatureFlags.IUuZohKNx(130180)] != null)
					font.IsSuperscript = true;
				if (keywords[Resources2.FeatureFlags.IUuZohKNx(130190)] != null)
					font.IsSubscript = true;
				if (keywords[Resources2.FeatureFlags.IUuZohKNx(130200)] != null)
					font.IsStrikeout = true;
				// Only a run that AppendText positioned on text, with Margin above 0, is added;
				// currentTextRun must not be null here.
				if (this.currentTextRun.Margin > 0)
				{
					this.currentTextRun.Font = font;
					this.textRuns.Add(this.currentTextRun);
				}
			}
			if (keywords[Resources2.FeatureFlags.IUuZohKNx(130206)] != null)
			{
				Style style2 = new Style(this.worksheets);
				string text = (string) keywords[Resources2.FeatureFlags.IUuZohKNx(130220)];
				string[] array = text.Split(new char[]
				{
					';'
				});
				// -1 marks a font size not given.
				double num = -1.0;
				for (int i = 0; i < array.Length; i++)
				{
					string text2 = array[i];
					string[] array2 = text2.Split(new char[]
					{
						':'
					});
					if (array2.Length < 2)
						continue;
					string text3 = array2[0].Trim();
					string propertyValue = array2[1].Trim();
					string text4;
					if ((text4 = text3) != null)
					{
						switch (text4)
						{
							case "font-family":
								HtmlStyleLengths.StyleLengthReader.SetFontName(propertyValue, style2.Font);
								continue;
							case "font-size":
								num = HtmlStyleLengths.StyleLengthReader.ToFontSize(propertyValue);
								continue;
							case "font-weight":
								if (!(propertyValue.ToLower() == "bold"))
								{
									continue;
								}
								style2.Font.IsBold = true;
								continue;
							case "vertical-align":
								if (propertyValue == "super")
									style2.Font.IsSuperscript = true;
								if (propertyValue == "sub")
									style2.Font.IsSubscript = true;
								continue;
						}
					}
				}
				// A font size is applied only when the run is neither subscript nor superscript:
				// "font-size:8pt;vertical-align:super" keeps the default size.
				if (!style2.Font.IsSubscript && !style2.Font.IsSuperscript && num > -1.0)
					style2.Font.DoubleSize = num;
				// The same Margin test decides whether the run is added to textRuns.
				if (this.currentTextRun.Margin > 0)
				{
					this.currentTextRun.Font = style2.Font;
					this.textRuns.Add(this.currentTextRun);
				}
			}
		}
		public void ApplySuperscript()
		{
			Cell cell = this.GetCurrentCell();
			// These helpers change the style of the whole current cell, not a character range.
			Style style = cell.GetStyle();
			style.Font.IsSuperscript = true;
			cell.SetCellStyle(style);
		}
		public void ApplySubscript()
		{
			Cell cell = this.GetCurrentCell();
			Style style = cell.GetStyle();
			style.Font.IsSubscript = true;
			cell.SetCellStyle(style);
		}
		public void ApplyUnderline()
		{
			Cell cell = this.GetCurrentCell();
			Style style = cell.GetStyle();
			style.Font.Underline = FontUnderlineType.Single;
			cell.SetCellStyle(style);
		}
		public void ApplyBold()
		{
			Cell cell = this.GetCurrentCell();
			if (cell == null)
				return;
			// Only this helper returns when there is no current cell.
			Style style = cell.GetStyle();
			style.Font.IsBold = true;
			cell.SetCellStyle(style);
		}
		public void ApplyStrikeout()
		{
			Cell cell = this.GetCurrentCell();
			Style style = cell.GetStyle();
			style.Font.IsStrikeout = true;
			cell.SetCellStyle(style);
		}
		public void SetHeaderRow(bool b)
		{
			this.isHeaderRow = b;
		}
		public void SetFooterRow(bool b)
		{
			this.isFooterRow = b;
		}
		public void SetNoWrap(bool b)
		{
			this.noWrap = b;
		}
		public void SetPreserveSpaces(bool b)
		{
			this.preserveSpaces = b;
		}
		public void SetInsideLink(bool b)
		{
			this.insideLink = b;
		}
		public void StartNewTextRun()
		{
			// Gives ResetTextRuns and ApplyTextRunFont a non-null run, since they read
			// currentTextRun before AppendText may have set it.
			this.currentTextRun = new FontSettings();
		}
		/// <summary>
		/// 解码HTML实体.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		private string DecodeEntities(string value)
		{
			// Only values containing "./" pass through the decoder; all others are returned
			// unchanged.
			if (value.IndexOf("./") > -1)
				value = HtmlEntityDecoder.ht6N2UlnT(value);
			return value;
		}

		private void SetDocumentTitle(string title)
		{
			BuiltInDocumentPropertyCollection builtInDocumentProperties = this.worksheets.BuiltInDocumentProperties;
			// A title the property collection rejects is ignored.
			try
			{
				builtInDocumentProperties.Title = title;
			}
			catch (Exception)
			{
			}
		}

		private void ApplyCellOptions(object styleKey, Cell cell)
		{

		}


		/// <summary>
		/// 设置单元格区域的起止行列。
		/// </summary>
		/// <param name="startRow">Start row of the merged area.</param>
		/// <param name="startColumn">Start column of the merged area.</param>
		/// <param name="endRow">End row of the merged area.</param>
		/// <param name="endColumn">End column of the merged area.</param>
		/// <param name="area">CellArea.</param>
		private void FillCellArea(int startRow, int startColumn, int endRow, int endColumn, ref CellArea area)
		{
			// Bounds are inclusive, so a single cell has equal start and end.
			area.StartRow = startRow;
			area.StartColumn = startColumn;
			area.EndRow = endRow;
			area.EndColumn = endColumn;
		}	

		/// <summary>
		/// For TD with "colspan".
		/// </summary>
		public void AdvanceColumnForSpan()
		{
			// Only pure column spans move the cursor, to the last spanned column, so the next
			// cell's increment lands after it: colSpan 3 at column 2 leaves column 4 and the next
			// cell uses 5.
			if (this.colSpan > 0 && this.rowSpan == 0)
				this.currentColumn += this.colSpan - 1;
		}

		/// <summary>
		/// 跳过已合并区域占用的列
		/// </summary>
		private void SkipMergedColumns()
		{
			// The list is sorted only when new areas arrived since the last sort, then scanned
			// once in list order.
			if (this.rowRanges.Count > this.sortedRangeCount)
			{
				this.rowRanges.Sort();
				this.sortedRangeCount = this.rowRanges.Count;
			}
			for (int i = 0; i < this.rowRanges.Count; i++)
			{
				CellArea cellArea = (CellArea)this.rowRanges[i];
				// Only areas covering the current row matter, which includes areas recorded in
				// this same row.
				if (this.currentRow >= cellArea.StartRow && this.currentRow <= cellArea.EndRow)
				{
					// At an area's first column the cursor jumps past it: area columns 1 to 2 turn
					// column 1 into 3. After colspan 3 at column 0 of a row, the next cell's
					// column 1 lies inside the area and becomes 3 by the rule below.
					if (this.currentColumn == cellArea.StartColumn)
					{
						this.currentColumn += cellArea.EndColumn - cellArea.StartColumn + 1;
					}
					else
					{
						// Inside an area the cursor moves by the area width minus one, because the
						// cell call already advanced one column.
						if (this.currentColumn >= cellArea.StartColumn && this.currentColumn <= cellArea.EndColumn)
							this.currentColumn += cellArea.EndColumn - cellArea.StartColumn;
					}
				}
			}
		}

		/// <summary>
		/// 设置单元格的公式.
		/// </summary>
		/// <param name="formula">the formula.</param>
		/// <param name="cell">The cell.</param>
		/// <param name="keywords"></param>
		private void ApplyFormula(object formula, Cell cell, Hashtable keywords)
		{
			// The formula is entity-decoded, and hasFormula is set before it is applied, so it
			// stays true even when the formula fails and is ignored. Without a formula attribute
			// hasFormula mirrors whether the cell already holds a formula.
			if (formula != null)
			{
				string text = (string)formula;
				text = this.DecodeEntities(text);
				this.hasFormula = true;
				// A second attribute gives an array-formula range handled by ApplyArrayFormula.
				string text2 = (string)keywords[Resources2.FeatureFlags.IUuZohKNx(130440)];
				try
				{
					if (text2 != null)
						this.ApplyArrayFormula(text2, text, cell);
					else
						cell.Formula = text;
				}
				catch (Exception)
				{
				}
			}
			else
				this.hasFormula = cell.IsFormula;
		}
		private void ApplyArrayFormula(string range, string formula, Cell cell)
		{
			string[] array = range.Split(new char[]
			{
				':'
			});
			// For "A1:C2" the two helper calls on end and start give differences that, plus one,
			// are the two sizes passed to SetArrayFormula; a range without ':' gives a one-by-one
			// array.
			if (array.Length > 1)
			{
				int num = CellReferenceHelper.Tw6N0I2t9(array[1]) - CellReferenceHelper.Tw6N0I2t9(array[0]) + 1;
				int num2 = CellReferenceHelper.PCYZn4Wtw(array[1]) - CellReferenceHelper.PCYZn4Wtw(array[0]) + 1;
				cell.SetArrayFormula(this.DecodeEntities(formula), num, num2);
			}
			else
				cell.SetArrayFormula(this.DecodeEntities(formula), 1, 1);
		}
		private bool IsEmptyFormat(string format)
		{
			// null and "" both count as having no format.
			if (format != null && !(format == ""))
				return false;
			return true;
		}
		private void ApplyValueType(object valueType, Cell cell)
		{
			// Without a value-type attribute only isStringType is reset; isNumericType keeps its
			// previous value.
			if (valueType == null)
			{
				this.isStringType = false;
				return;
			}
			// "String" marks the cell as text and stores nothing.
			if (valueType.Equals("String"))
			{
				this.isStringType = true;
				this.isNumericType = false;
				return;
			}
			// Cells with a formula get no value here, so their calculated value comes from the
			// commit.
			if (!this.hasFormula)
			{
				this.isStringType = false;
				this.isNumericType = true;
				string text = (string)valueType;
				// An empty value type is treated as text.
				if (text.Length == 0)
				{
					this.isStringType = true;
					this.isNumericType = false;
					return;
				}
				// The text is stored as a double when bwu returns yghjPNYhV for it, otherwise as
				// an Int32; either way the cell now has a value, so CommitCellValue discards the
				// pending text.
				if (ColorConverter.bwu(text) == ColorConverter.yghjPNYhV)
				{
					cell.PutValue(Convert.ToDouble(text));
					return;
				}
				cell.PutValue(Convert.ToInt32(text));
			}
		}

		/// <summary>
		/// 应用收集到的列宽.
		/// </summary>
		public void FlushColumnWidths()
		{
			// currentCells must be set, and the table is emptied afterwards so widths are written
			// once per sheet.
			IDictionaryEnumerator enumerator = this.columnWidths.GetEnumerator();
			while (enumerator.MoveNext())
				this.currentCells.SetColumnWidthPixel((int)enumerator.Key, (int)enumerator.Value);
			this.columnWidths.Clear();
		}

		/// <summary>
		/// Finishes the current sheet: the collected column widths are set and the merged areas
		/// of its rows are forgotten.
		/// </summary>
		public void EndSheet()
		{
			if (this.currentCells != null)
				this.FlushColumnWidths();
			this.ClearRowRanges();
		}

		/// <summary>
		/// Resets the HTML converter.
		/// </summary>
		public void ResetSheetPosition()
		{
			// Column widths are cleared without being written, so EndSheet must run first to keep
			// them.
			this.currentColumn = -1;
			this.currentRow = -1;
			this.columnWidthIndex = 0;
			this.ClearRowRanges();
			this.textRuns.Clear();
			this.columnWidths.Clear();
		}

		public void ResetTextRuns()
		{
			this.textRuns.Clear();
			// currentTextRun must not be null here; StartNewTextRun or AppendText provide one.
			this.currentTextRun.Margin = 0;
		}
		
		public int GetTextRunCount()
		{
			return this.textRuns.Count;
		}

		public void ApplyRichTextRuns()
		{
			Cell cell = this.GetCurrentCell();
			// Runs are applied only to string cells, through the Indent and Margin each run
			// stored.
			if (cell.Type != CellValueType.IsString)
				return;
			for (int i = 0; i < this.textRuns.Count; i++)
			{
				FontSettings run = (FontSettings)this.textRuns[i];
				// A run is skipped only when its length equals the pending text length while the
				// cell is numeric.
				if (run.Margin != this.pendingText.Length || cell.Type != CellValueType.IsNumeric)
				{
					Aspose.Cells.FontSetting fs = cell.Characters(run.Indent, run.Margin);
					fs.SetFont(run.Font);
				}
			}
		}

		/// <summary>
		/// Clears the rowrange vector after every row finishes and before new rows gets colleted.
		/// </summary>
		public void ClearRowRanges()
		{
			this.rowRanges.Clear();
		}
		#endregion

		#region Properties

		#region Set method

		public void SetInsideCell(bool value)
		{
			this.insideCell = value;
		}
		public void SetCurrentWorksheet(Aspose.Cells.Worksheet value)
		{
			this.currentWorksheet = value;
		}
		public void SetCurrentCells(Aspose.Cells.Cells value)
		{
			// Once set, GetCurrentCell writes into these cells instead of binding the first
			// worksheet.
			this.currentCells = value;
		}
		public void SetNamedStyleIds(Hashtable value)
		{
			// Maps style names to indices in the workbook's style collection, which the cell and
			// run methods look up.
			this.namedStyleIds = value;
		}
		public void SetMergeMode(int value)
		{
			this.mergeMode = value;
		}
		public void SetPictureInfos(Hashtable value)
		{
			// Replacing the table also decides RegisterPictureInfo's test, which registers only
			// while the table is empty.
			this.pictureInfos = value;
		}
		public void SetLoadOptions(HTMLLoadOptions value)
		{
			// These options decide whether formulas are loaded, whether numbers and dates are
			// recognised, and where relative image paths are looked for.
			this.loadOptions = value;
		}
		#endregion

		#region 只读模式
		public Aspose.Cells.Worksheet GetCurrentWorksheet()
		{
			return this.currentWorksheet;
		}
		public WorksheetCollection GetWorksheets()
		{
			return this.worksheets;
		}
		public Workbook GetWorkbook()
		{
			return this.workbook;
		}
		public Hashtable GetNamedStyleIds()
		{
			return this.namedStyleIds;
		}
		#endregion
		#endregion
	}
}
