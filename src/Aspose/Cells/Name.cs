using System;
using System.Collections;
using System.Text;

namespace Aspose.Cells
{
	/// <summary>
	/// A defined name of the workbook or of one sheet.
	/// </summary>
	/// <remarks>
	/// The name keeps the fields of the binary NAME record: option flags (0x01 hidden, 0x02
	/// function, 0x04 VBA, 0x08 command, 0x20 built-in), keyboard shortcut, the one-based sheet
	/// (0 the workbook), the text (a built-in name is "_xlnm." and its built-in name), the formula
	/// data (a 4-byte token length, the tokens, a 4-byte extra length and the extra data) and the
	/// comment, menu, description, help and status texts.
	/// </remarks>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class Name
	{
		private const string BuiltInPrefix = "_xlnm.";

		private WorksheetCollection worksheets;

		private string text;

		private int options;

		private byte keyboardShortcut;

		private int sheetIndex;

		private byte builtInCode = 0xFF;

		private byte[] formulaData;

		private string refersTo;

		private string comment;

		private string menuText;

		private string description;

		private string helpTopic;

		private string statusText;

		private bool isReferred;

		private NameVisibility.ReferenceMode referenceMode;

		private DefinedNameExtras.NameExtras extras;

		internal Name(WorksheetCollection worksheets)
		{
			Runtime3.Bootstrap.Initialize();
			this.worksheets = worksheets;
		}

		internal Name(WorksheetCollection worksheets, string text)
		{
			Runtime3.Bootstrap.Initialize();
			this.worksheets = worksheets;
			this.text = text;
			if (text != null && text.StartsWith(BuiltInPrefix, StringComparison.OrdinalIgnoreCase))
			{
				int code = BinaryRecordEnumConversion.EnumConverter.TViknTksF(text);
				if (code != -1)
				{
					this.SetBuiltIn(code);
				}
			}
		}

		// ----- text, scope and options -----

		/// <summary>
		/// The name's text; a built-in name gives "_xlnm." and its built-in name.
		/// </summary>
		public string Text
		{
			get { return this.text; }
		}

		internal string GetFullText()
		{
			return this.text;
		}

		internal string ho7Z6qjDO()
		{
			return this.text;
		}

		/// <summary>
		/// Renames the name; the collection's lookup follows the new text.
		/// </summary>
		internal void M5VupUCZG(string value)
		{
			if (this.text != null && value != null && this.worksheets != null)
			{
				this.worksheets.Names.RenameEntry(this, value);
			}
			this.text = value;
		}

		/// <summary>
		/// Makes the name the built-in name of the given text (with or without "_xlnm.").
		/// </summary>
		internal void aENNXZB04(string builtInText)
		{
			int code = BinaryRecordEnumConversion.EnumConverter.TViknTksF(builtInText);
			if (code == -1)
			{
				return;
			}
			this.SetBuiltIn(code);
			this.M5VupUCZG(BuiltInPrefix + BinaryRecordEnumConversion.EnumConverter.GetBuiltInName(code));
		}

		private void SetBuiltIn(int code)
		{
			this.builtInCode = (byte)code;
			this.options |= 0x20;
		}

		/// <summary>
		/// The sheet the name belongs to, one-based; 0 for a workbook name.
		/// </summary>
		public int SheetIndex
		{
			get { return this.sheetIndex; }
			set { this.sheetIndex = value; }
		}

		internal void DecrementSheetIndex()
		{
			this.sheetIndex--;
		}

		internal int GetOptionFlags()
		{
			return this.options;
		}

		internal void SetOptions(ushort flags)
		{
			this.options = flags;
			if ((flags & 0x20) == 0)
			{
				this.builtInCode = 0xFF;
			}
		}

		internal void SetOption(int flags)
		{
			this.options |= flags;
		}

		internal byte GetKeyboardShortcut()
		{
			return this.keyboardShortcut;
		}

		internal void SetKeyboardShortcut(byte shortcut)
		{
			this.keyboardShortcut = shortcut;
		}

		internal bool IsHidden()
		{
			return (this.options & 0x01) != 0;
		}

		internal void SetHidden(bool hidden)
		{
			if (hidden)
			{
				this.options |= 0x01;
			}
			else
			{
				this.options &= ~0x01;
			}
		}

		internal bool IsFunction()
		{
			return (this.options & 0x02) != 0;
		}

		internal bool IsBuiltIn()
		{
			return (this.options & 0x20) != 0;
		}

		/// <summary>
		/// 0 for a built-in name, 1 for a name of the user.
		/// </summary>
		internal int GetKind()
		{
			return this.IsBuiltIn() ? 0 : 1;
		}

		internal NameVisibility.Kind GetVisibility()
		{
			return (NameVisibility.Kind)this.GetKind();
		}

		/// <summary>
		/// The code of a built-in name (6 print area, 7 print titles, 13 filter database); 0xFF
		/// for any other name.
		/// </summary>
		internal byte GetBuiltInCode()
		{
			return this.IsBuiltIn() ? this.builtInCode : (byte)0xFF;
		}

		/// <summary>
		/// True while a formula, chart or drawing of the workbook uses the name: removing it then
		/// only invalidates it.
		/// </summary>
		public bool IsReferred
		{
			get { return this.isReferred; }
		}

		internal void SetReferred(bool referred)
		{
			this.isReferred = referred;
		}

		internal void XTfsiZBaA(NameVisibility.ReferenceMode mode)
		{
			this.referenceMode = mode;
		}

		// ----- texts -----

		public string Comment
		{
			get { return this.comment; }
			set { this.comment = value; }
		}

		internal string GetMenuText()
		{
			return this.menuText;
		}

		internal void SetMenuText(string value)
		{
			this.menuText = value;
		}

		internal string GetDescription()
		{
			return this.description;
		}

		internal void SetDescription(string value)
		{
			this.description = value;
		}

		internal string GetHelpTopic()
		{
			return this.helpTopic;
		}

		internal void SetHelpTopic(string value)
		{
			this.helpTopic = value;
		}

		internal string GetStatusText()
		{
			return this.statusText;
		}

		internal void SetStatusText(string value)
		{
			this.statusText = value;
		}

		/// <summary>
		/// The hint and help texts of the workbook part's defined name; null when it had none.
		/// </summary>
		internal DefinedNameExtras.NameExtras SF9q1prHW
		{
			get { return this.extras; }
			set { this.extras = value; }
		}

		// ----- formula -----

		/// <summary>
		/// The formula the name refers to, with its leading '='; kept as set, or made from the
		/// formula data.
		/// </summary>
		public string RefersTo
		{
			get
			{
				if (this.refersTo == null && this.formulaData != null && this.worksheets != null)
				{
					string formula = this.worksheets.method_4().ResolveTextAt(-1, -1, this.formulaData, 0, 0, false);
					if (formula != null && !formula.StartsWith("="))
					{
						formula = "=" + formula;
					}
					this.refersTo = formula;
				}
				return this.refersTo;
			}
			set
			{
				this.refersTo = value;
				this.ParseRefersTo(value);
			}
		}

		internal string qmYh75wiK
		{
			get { return this.RefersTo; }
			set { this.RefersTo = value; }
		}

		/// <summary>
		/// Compiles the formula text into the name's formula data; a text that does not compile
		/// (a sheet or name not there yet) leaves the name with its text alone, which the
		/// evaluator parses when the name is used.
		/// </summary>
		internal void ParseRefersTo(string formula)
		{
			this.formulaData = null;
			if (formula == null || formula.Length == 0 || (formula.Length == 1 && formula[0] == '='))
			{
				return;
			}
			try
			{
				this.formulaData = this.worksheets.GetFormulaManager().CompileFormula(formula, 0, 0, FormulaParseContexts.ParseContext.DefinedName, FormulaTokenClasses.TokenClass.Reference, false, true);
			}
			catch (CellsException)
			{
				this.formulaData = null;
			}
		}

		internal void SetRefersToFormula(string formula)
		{
			this.RefersTo = formula;
		}

		/// <summary>
		/// Keeps the formula text as it is, without compiling it.
		/// </summary>
		internal void SetText(string formula)
		{
			this.refersTo = formula;
			this.formulaData = null;
		}

		internal byte[] FormulaData
		{
			get { return this.formulaData; }
		}

		internal byte[] GetFormulaData()
		{
			return this.formulaData;
		}

		internal void SetFormulaData(byte[] data)
		{
			this.formulaData = data;
			this.refersTo = null;
		}

		/// <summary>
		/// The formula data changed (references moved): the text is made again from it.
		/// </summary>
		internal void Refresh(Cell cell)
		{
			if (this.formulaData != null)
			{
				this.refersTo = null;
			}
		}

		/// <summary>
		/// The name's reference is gone: it refers to #REF! from now on.
		/// </summary>
		internal void Invalidate()
		{
			// A 2-byte error token (0x1C) of #REF! (0x17) and an empty extra part.
			byte[] data = new byte[4 + 2 + 4];
			data[0] = 2;
			data[4] = 0x1C;
			data[5] = 0x17;
			this.formulaData = data;
			this.refersTo = "=#REF!";
		}

		internal void ShiftRows(int sheetIndex, int startIndex, int totalCount)
		{
			if (this.formulaData == null)
			{
				return;
			}
			FormulaReferenceShifting.FormulaEvaluator.ShiftReferences(this.worksheets[sheetIndex], false, startIndex, 0, true, totalCount, -1, -1, this.formulaData);
			this.Refresh(null);
		}

		internal void ShiftColumns(int sheetIndex, int startIndex, int totalCount)
		{
			if (this.formulaData == null)
			{
				return;
			}
			FormulaReferenceShifting.FormulaEvaluator.ShiftReferences(this.worksheets[sheetIndex], false, 0, startIndex, false, totalCount, -1, -1, this.formulaData);
			this.Refresh(null);
		}

		// ----- areas -----

		/// <summary>
		/// The one area that the name refers to: extern sheet index, first row, first column, last
		/// row, last column; null when its formula is not a single 3-D reference. Relative parts
		/// resolve against row and column unless absoluteOnly, which then gives null.
		/// </summary>
		internal int[] GetArea(int row, int column, bool absoluteOnly)
		{
			byte[] data = this.formulaData;
			if (data == null || data.Length < 5)
			{
				return null;
			}
			int position = 4;
			int end = BitConverter.ToInt32(data, 0) + 4;
			if (end > data.Length)
			{
				return null;
			}
			// Leading attribute tokens (other than a jump) carry no reference.
			while (position + 4 <= end && data[position] == 0x19 && data[position + 1] != 4)
			{
				position += 4;
			}
			if (position >= end)
			{
				return null;
			}
			int maxRow = this.IsExtendedGrid() ? 0xFFFFF : 0xFFFF;
			int maxColumn = this.IsExtendedGrid() ? 0x3FFF : 0xFF;
			int firstRow, lastRow, firstColumn, lastColumn;
			byte firstFlags, lastFlags;
			switch (data[position])
			{
				case 0x3A:
				case 0x5A:
				case 0x7A:
					if (position + 9 != end)
					{
						return null;
					}
					firstFlags = lastFlags = data[position + 8];
					firstRow = lastRow = BitConverter.ToInt32(data, position + 3);
					firstColumn = lastColumn = Codecs.ByteReader.ReadColumn(data, position + 7);
					break;
				case 0x3B:
				case 0x5B:
				case 0x7B:
					if (position + 15 != end)
					{
						return null;
					}
					firstRow = BitConverter.ToInt32(data, position + 3);
					lastRow = BitConverter.ToInt32(data, position + 7);
					firstColumn = Codecs.ByteReader.ReadColumn(data, position + 11);
					lastColumn = Codecs.ByteReader.ReadColumn(data, position + 13);
					firstFlags = data[position + 12];
					lastFlags = data[position + 14];
					break;
				default:
					return null;
			}
			if (((firstFlags | lastFlags) & 0xC0) != 0)
			{
				if (absoluteOnly)
				{
					return null;
				}
				if ((firstFlags & 0x80) != 0)
				{
					firstRow = (row + firstRow) & maxRow;
				}
				if ((lastFlags & 0x80) != 0)
				{
					lastRow = (row + lastRow) & maxRow;
				}
				if ((firstFlags & 0x40) != 0)
				{
					firstColumn = (column + firstColumn) & maxColumn;
				}
				if ((lastFlags & 0x40) != 0)
				{
					lastColumn = (column + lastColumn) & maxColumn;
				}
			}
			return new int[] { BitConverter.ToUInt16(data, position + 1), firstRow, firstColumn, lastRow, lastColumn };
		}

		internal int[] GetReferenceArea(int row, int column, bool absoluteOnly)
		{
			return this.GetArea(row, column, absoluteOnly);
		}

		/// <summary>
		/// True when the name refers to a single area.
		/// </summary>
		internal bool IsReference()
		{
			return this.GetArea(0, 0, false) != null;
		}

		/// <summary>
		/// True when the area of the name lies in another workbook.
		/// </summary>
		internal bool IsExternalLink()
		{
			int[] area = this.GetArea(0, 0, false);
			if (area == null)
			{
				return false;
			}
			Protocol.Headers.PacketHeader entry = this.worksheets.GetExternSheets().GetEntry(area[0]);
			return entry != null && entry.Flags != this.worksheets.GetSelfLinkIndex();
		}

		/// <summary>
		/// The index of the sheet of this workbook that the name's area lies on; -1 when none.
		/// </summary>
		internal int GetAreaSheetIndex()
		{
			int[] area = this.GetArea(0, 0, false);
			return area == null ? -1 : this.GetLocalSheet(area[0]);
		}

		private int GetLocalSheet(int externIndex)
		{
			Protocol.Headers.PacketHeader entry = this.worksheets.GetExternSheets().GetEntry(externIndex);
			if (entry == null || entry.Flags != this.worksheets.GetSelfLinkIndex() || entry.Length != entry.Kind)
			{
				return -1;
			}
			return entry.Length < this.worksheets.Count ? entry.Length : -1;
		}

		/// <summary>
		/// The range of this workbook that the name refers to; null when it refers to no single
		/// area here.
		/// </summary>
		internal Range GetRange()
		{
			int[] area = this.GetArea(0, 0, false);
			if (area == null)
			{
				return null;
			}
			int sheet = this.GetLocalSheet(area[0]);
			if (sheet == -1)
			{
				return null;
			}
			return new Range(area[1], area[2], area[3] - area[1] + 1, area[4] - area[2] + 1, this.worksheets[sheet].Cells);
		}

		internal Range GetLocalRange()
		{
			return this.GetRange();
		}

		internal Range GetReferredRange()
		{
			return this.GetRange();
		}

		/// <summary>
		/// Every area of this workbook that the name's formula refers to.
		/// </summary>
		internal Range[] GetRanges()
		{
			if (this.formulaData == null)
			{
				return null;
			}
			Cells cells = this.sheetIndex > 0 && this.sheetIndex <= this.worksheets.Count ? this.worksheets[this.sheetIndex - 1].Cells : null;
			ArrayList list = FormulaTokenRewriting.BiffRecordCodec.ExtractRangeReferences(this.formulaData, -1, -1, this.worksheets, cells);
			if (list == null || list.Count == 0)
			{
				return null;
			}
			Range[] ranges = new Range[list.Count];
			list.CopyTo(ranges);
			return ranges;
		}

		/// <summary>
		/// Makes the name refer to one area of a sheet (absolute references).
		/// </summary>
		internal void SetArea(int sheetIndex, CellArea area)
		{
			byte[] data = new byte[4 + 15 + 4];
			data[0] = 15;
			this.WriteAreaToken(data, 4, sheetIndex, area);
			this.SetFormulaData(data);
		}

		/// <summary>
		/// Makes the name refer to the areas of an A1 reference list of a sheet, such as
		/// "$A$1:$C$5,$E:$F" or "$1:$2"; message is the text of the error for a list that does not
		/// read.
		/// </summary>
		internal void SetReference(WorksheetCollection sheets, int sheetIndex, string reference, string message)
		{
			this.worksheets = sheets;
			string[] parts = reference.Split(',');
			int tokenLength = parts.Length * 15 + (parts.Length - 1);
			byte[] data = new byte[4 + tokenLength + 4];
			Array.Copy(BitConverter.GetBytes(tokenLength), 0, data, 0, 4);
			int position = 4;
			for (int i = 0; i < parts.Length; i++)
			{
				CellArea area;
				bool[] absolute;
				if (!this.TryParseArea(parts[i].Trim(), out area, out absolute))
				{
					throw new CellsException(ExceptionType.InvalidData, message);
				}
				this.WriteAreaToken(data, position, sheetIndex, area);
				// Relative parts keep their flags: 0x80 in the row's, 0x40 in the column's high byte.
				data[position + 12] = (byte)((absolute[0] ? 0 : 0x80) | (absolute[2] ? 0 : 0x40));
				data[position + 14] = (byte)((absolute[1] ? 0 : 0x80) | (absolute[3] ? 0 : 0x40));
				position += 15;
				if (i > 0)
				{
					// The union operator joins each area after the first to the ones before.
					data[position++] = 0x10;
				}
			}
			this.SetFormulaData(data);
		}

		private void WriteAreaToken(byte[] data, int position, int sheetIndex, CellArea area)
		{
			int externIndex = this.worksheets.GetExternSheets().FindOrAddRangeEntry(this.worksheets.GetSelfLinkIndex(), sheetIndex, sheetIndex);
			data[position] = 0x3B;
			Array.Copy(BitConverter.GetBytes((ushort)externIndex), 0, data, position + 1, 2);
			Array.Copy(BitConverter.GetBytes(area.StartRow), 0, data, position + 3, 4);
			Array.Copy(BitConverter.GetBytes(area.EndRow), 0, data, position + 7, 4);
			Array.Copy(BitConverter.GetBytes((ushort)area.StartColumn), 0, data, position + 11, 2);
			Array.Copy(BitConverter.GetBytes((ushort)area.EndColumn), 0, data, position + 13, 2);
		}

		/// <summary>
		/// Reads "A1", "$A$1:$C$5", "$A:$C" or "$1:$3"; absolute gives the '$' of the first row,
		/// last row, first column and last column.
		/// </summary>
		private bool TryParseArea(string text, out CellArea area, out bool[] absolute)
		{
			area = new CellArea();
			absolute = new bool[4];
			int bang = text.LastIndexOf('!');
			if (bang != -1)
			{
				text = text.Substring(bang + 1);
			}
			string[] ends = text.Split(':');
			if (ends.Length > 2 || text.Length == 0)
			{
				return false;
			}
			int[] first = this.ParseCellPart(ends[0]);
			int[] last = ends.Length == 2 ? this.ParseCellPart(ends[1]) : first;
			if (first == null || last == null)
			{
				return false;
			}
			int maxRow = this.IsExtendedGrid() ? 1048575 : 65535;
			int maxColumn = this.IsExtendedGrid() ? 16383 : 255;
			// A part without a row (a column) spans every row, one without a column every column.
			area.StartRow = first[0] == -1 ? 0 : first[0];
			area.EndRow = last[0] == -1 ? maxRow : last[0];
			area.StartColumn = first[1] == -1 ? 0 : first[1];
			area.EndColumn = last[1] == -1 ? maxColumn : last[1];
			absolute[0] = first[0] == -1 || first[2] == 1;
			absolute[1] = last[0] == -1 || last[2] == 1;
			absolute[2] = first[1] == -1 || first[3] == 1;
			absolute[3] = last[1] == -1 || last[3] == 1;
			return area.StartRow <= area.EndRow && area.StartColumn <= area.EndColumn;
		}

		/// <summary>
		/// Row (-1 none), column (-1 none), row absolute (1), column absolute (1) of one end of an
		/// A1 area; null when it does not read.
		/// </summary>
		private int[] ParseCellPart(string part)
		{
			int[] result = new int[] { -1, -1, 0, 0 };
			int i = 0;
			if (i < part.Length && part[i] == '$')
			{
				result[3] = 1;
				i++;
			}
			int column = 0;
			int start = i;
			while (i < part.Length && char.IsLetter(part[i]))
			{
				column = column * 26 + (char.ToUpperInvariant(part[i]) - 'A' + 1);
				i++;
			}
			if (i > start)
			{
				result[1] = column - 1;
			}
			else if (result[3] == 1)
			{
				// The '$' stood before a row number.
				result[3] = 0;
				result[2] = 1;
			}
			if (i < part.Length && part[i] == '$')
			{
				result[2] = 1;
				i++;
			}
			int row = 0;
			start = i;
			while (i < part.Length && char.IsDigit(part[i]))
			{
				row = row * 10 + (part[i] - '0');
				i++;
			}
			if (i > start)
			{
				result[0] = row - 1;
			}
			if (i != part.Length || (result[0] == -1 && result[1] == -1))
			{
				return null;
			}
			return result;
		}

		private bool IsExtendedGrid()
		{
			return this.worksheets != null && this.worksheets.GetSettings().IsExtendedGrid;
		}

		// ----- records and copies -----

		/// <summary>
		/// Reads a binary NAME record: option flags, shortcut, text length, token length, sheet,
		/// the lengths of the menu, description, help and status texts, the text (a one-character
		/// code for a built-in name), the tokens and the texts.
		/// </summary>
		internal void Read(byte[] record)
		{
			this.options = BitConverter.ToUInt16(record, 0);
			this.keyboardShortcut = record[2];
			int textLength = record[3];
			int tokenLength = BitConverter.ToUInt16(record, 4);
			this.sheetIndex = BitConverter.ToUInt16(record, 8);
			int menuLength = record[10];
			int descriptionLength = record[11];
			int helpLength = record[12];
			int statusLength = record[13];
			int position = 14;
			if (this.IsBuiltIn())
			{
				bool wide = (record[position++] & 1) != 0;
				this.builtInCode = record[position];
				position += wide ? textLength * 2 : textLength;
				this.text = BuiltInPrefix + BinaryRecordEnumConversion.EnumConverter.GetBuiltInName(this.builtInCode);
			}
			else
			{
				this.text = ReadRecordText(record, ref position, textLength);
			}
			byte[] data = new byte[4 + tokenLength + 4];
			Array.Copy(BitConverter.GetBytes(tokenLength), 0, data, 0, 4);
			Array.Copy(record, position, data, 4, Math.Min(tokenLength, record.Length - position));
			position += tokenLength;
			this.SetFormulaData(data);
			this.menuText = ReadRecordText(record, ref position, menuLength);
			this.description = ReadRecordText(record, ref position, descriptionLength);
			this.helpTopic = ReadRecordText(record, ref position, helpLength);
			this.statusText = ReadRecordText(record, ref position, statusLength);
		}

		/// <summary>
		/// A text of a NAME record: an option byte (1 for two-byte characters) and the characters;
		/// null for length 0.
		/// </summary>
		private static string ReadRecordText(byte[] record, ref int position, int length)
		{
			if (length == 0 || position >= record.Length)
			{
				return null;
			}
			bool wide = (record[position++] & 1) != 0;
			int byteCount = Math.Min(wide ? length * 2 : length, record.Length - position);
			string value = wide ? Encoding.Unicode.GetString(record, position, byteCount) : Encoding.GetEncoding(28591).GetString(record, position, byteCount);
			position += byteCount;
			return value;
		}

		internal void CopyFrom(Name source)
		{
			this.text = source.text;
			this.options = source.options;
			this.keyboardShortcut = source.keyboardShortcut;
			this.sheetIndex = source.sheetIndex;
			this.builtInCode = source.builtInCode;
			this.formulaData = source.formulaData == null ? null : (byte[])source.formulaData.Clone();
			this.refersTo = source.refersTo;
			this.comment = source.comment;
			this.menuText = source.menuText;
			this.description = source.description;
			this.helpTopic = source.helpTopic;
			this.statusText = source.statusText;
			this.referenceMode = source.referenceMode;
			this.extras = source.extras;
		}

		/// <summary>
		/// Takes the content of a name of another workbook; its scope and text stay.
		/// </summary>
		internal void f60nenXeL(Name source)
		{
			string ownText = this.text;
			int ownSheet = this.sheetIndex;
			this.CopyFrom(source);
			this.text = ownText;
			this.sheetIndex = ownSheet;
			if (source.worksheets != this.worksheets)
			{
				// Tokens of another workbook's extern sheet table mean nothing here: the formula is
				// compiled again from its text.
				this.RefersTo = source.RefersTo;
			}
		}
	}
}
