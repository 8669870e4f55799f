using System;
using System.Collections;
using System.Globalization;
using System.Text;
using Aspose.Cells;
using ErrorValue = ErrorValues2.ErrorValue;
using FormulaNode = FormulaTokens3.FormulaNode;

namespace NativeTextResolution
{
	/// <summary>
	/// Resolves the text of a cell from the workbook's own data.
	/// </summary>
	/// <remarks>
	/// Turns formula bytes of the extended layout back into formula text (without the leading
	/// '='). The token reader builds the tree: operator and function names are the texts it gives
	/// its nodes; operands are written from their token bytes. A row takes four bytes and a column
	/// two, whose high byte holds the flags 0x80 (row relative) and 0x40 (column relative).
	/// </remarks>
	internal class NativeTextResolver
	{
		private WorksheetCollection sheets;

		private FormulaParsing.FormulaTokenReader reader;

		internal NativeTextResolver(WorksheetCollection sheets)
		{
			this.sheets = sheets;
			this.reader = new FormulaParsing.FormulaTokenReader(sheets);
		}

		/// <summary>
		/// The text of the formula in formula. With offset -1 the data begins with the four-byte
		/// length of its tokens (followed by the array constants); otherwise the tokens begin at
		/// offset and take length bytes (-1: to the end of the data). References relative to the
		/// formula's cell (the N tokens, and with offsetForm also the plain ones, as shared formulas
		/// keep them) are taken from row and column. Null when the data points at another cell's
		/// formula.
		/// </summary>
		internal string LCDZOkd0D(int offset, int length, byte[] formula, int row, int column, bool offsetForm)
		{
			if (formula == null)
			{
				return null;
			}
			byte[] data = formula;
			if (offset != -1)
			{
				int end = length < 0 ? formula.Length : offset + length;
				data = new byte[formula.Length - offset + 8];
				Array.Copy(BitConverter.GetBytes(end - offset), 0, data, 0, 4);
				Array.Copy(formula, offset, data, 4, end - offset);
				Array.Copy(BitConverter.GetBytes(formula.Length - end), 0, data, 4 + end - offset, 4);
				Array.Copy(formula, end, data, 8 + end - offset, formula.Length - end);
			}
			if (BitConverter.ToInt32(data, 0) <= 0)
			{
				return string.Empty;
			}
			if (data[4] == 0x01 || data[4] == 0x02)
			{
				return null;
			}
			FormulaNode root = this.reader.ReadTokens(null, data, -1);
			if (root == null)
			{
				return null;
			}
			StringBuilder builder = new StringBuilder();
			this.AppendNode(builder, root, row, column, offsetForm);
			return builder.ToString();
		}

		internal void AppendNode(StringBuilder builder, FormulaNode node, int row, int column, bool offsetForm)
		{
			if (node == null)
			{
				return;
			}
			byte[] token = node.method_9();
			ArrayList children = node.method_7();
			if (token == null)
			{
				// Attribute nodes (a one-argument sum, a choice) read like functions.
				builder.Append(node.GetText());
				if (children != null)
				{
					this.AppendArguments(builder, children, row, column, offsetForm);
				}
				return;
			}
			switch (token[0])
			{
				case 0x03:
				case 0x04:
				case 0x05:
				case 0x06:
				case 0x07:
				case 0x08:
				case 0x09:
				case 0x0A:
				case 0x0B:
				case 0x0C:
				case 0x0D:
				case 0x0E:
				case 0x0F:
				case 0x10:
				case 0x11:
					this.AppendNode(builder, (FormulaNode)children[0], row, column, offsetForm);
					builder.Append(node.GetText());
					this.AppendNode(builder, (FormulaNode)children[1], row, column, offsetForm);
					return;
				case 0x12:
				case 0x13:
					builder.Append(node.GetText());
					this.AppendNode(builder, (FormulaNode)children[0], row, column, offsetForm);
					return;
				case 0x14:
					this.AppendNode(builder, (FormulaNode)children[0], row, column, offsetForm);
					builder.Append(node.GetText());
					return;
				case 0x15:
					builder.Append('(');
					this.AppendNode(builder, (FormulaNode)children[0], row, column, offsetForm);
					builder.Append(')');
					return;
				case 0x16:
					// A missing argument.
					return;
				case 0x17:
					AppendString(builder, Encoding.Unicode.GetString(token, 3, BitConverter.ToUInt16(token, 1) * 2));
					return;
				case 0x18:
					this.AppendTableReference(builder, token, row, column);
					return;
				case 0x1C:
					builder.Append(ErrorValues.AlignmentConverter.GetErrorText(token[1]));
					return;
				case 0x1D:
					builder.Append(token[1] != 0 ? "TRUE" : "FALSE");
					return;
				case 0x1E:
					builder.Append(BitConverter.ToUInt16(token, 1).ToString(CultureInfo.InvariantCulture));
					return;
				case 0x1F:
					builder.Append(App.CellFormatting.EnumConverters.DoubleToString(BitConverter.ToDouble(token, 1)));
					return;
				case 0x20:
				case 0x40:
				case 0x60:
					if (children != null && children.Count != 0)
					{
						AppendArray(builder, (object[][])children[0]);
					}
					return;
				case 0x21:
				case 0x22:
					builder.Append(node.GetText());
					this.AppendArguments(builder, children, row, column, offsetForm);
					return;
			}
			this.AppendOperand(builder, token, row, column, offsetForm);
		}

		private void AppendArguments(StringBuilder builder, ArrayList arguments, int row, int column, bool offsetForm)
		{
			builder.Append('(');
			for (int i = 0; arguments != null && i < arguments.Count; i++)
			{
				if (i != 0)
				{
					builder.Append(',');
				}
				this.AppendNode(builder, arguments[i] as FormulaNode, row, column, offsetForm);
			}
			builder.Append(')');
		}

		/// <summary>
		/// Names and references; the class bits (0x20 reference, 0x40 value, 0x60 array) do not
		/// change the text.
		/// </summary>
		private void AppendOperand(StringBuilder builder, byte[] token, int row, int column, bool offsetForm)
		{
			switch (token[0] & 0x1F)
			{
				case 0x03:
					this.AppendDefinedName(builder, BitConverter.ToUInt16(token, 1) - 1);
					return;
				case 0x04:
				case 0x0C:
					this.AppendArea(builder, token, 1, 5, 1, 5, row, column, offsetForm || (token[0] & 0x1F) == 0x0C);
					return;
				case 0x05:
				case 0x0D:
					this.AppendArea(builder, token, 1, 9, 5, 11, row, column, offsetForm || (token[0] & 0x1F) == 0x0D);
					return;
				case 0x0A:
				case 0x0B:
					builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Ref));
					return;
				case 0x19:
					this.AppendExternalName(builder, BitConverter.ToUInt16(token, 1), BitConverter.ToUInt16(token, 3) - 1);
					return;
				case 0x1A:
					if (this.AppendSheet(builder, BitConverter.ToUInt16(token, 1)))
					{
						this.AppendArea(builder, token, 3, 7, 3, 7, row, column, offsetForm);
					}
					return;
				case 0x1B:
					if (this.AppendSheet(builder, BitConverter.ToUInt16(token, 1)))
					{
						this.AppendArea(builder, token, 3, 11, 7, 13, row, column, offsetForm);
					}
					return;
				case 0x1C:
				case 0x1D:
					if (this.AppendSheet(builder, BitConverter.ToUInt16(token, 1)))
					{
						builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Ref));
					}
					return;
			}
			builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Ref));
		}

		/// <summary>
		/// A cell (first and last at the same offsets) or an area; an area over all rows is written
		/// as columns (A:B), one over all columns as rows (1:2).
		/// </summary>
		private void AppendArea(StringBuilder builder, byte[] token, int firstRowAt, int firstColumnAt, int lastRowAt, int lastColumnAt, int row, int column, bool relativeToCell)
		{
			int[] first = ReadCell(token, firstRowAt, firstColumnAt, row, column, relativeToCell);
			if (firstRowAt == lastRowAt)
			{
				AppendCell(builder, first, true, true);
				return;
			}
			int[] last = ReadCell(token, lastRowAt, lastColumnAt, row, column, relativeToCell);
			int maxRow = this.sheets.GetSettings().MaxRow;
			int maxColumn = this.sheets.GetSettings().IsExtendedGrid ? 16383 : 255;
			bool wholeColumns = first[0] == 0 && last[0] == maxRow;
			bool wholeRows = !wholeColumns && first[1] == 0 && last[1] == maxColumn;
			AppendCell(builder, first, !wholeRows, !wholeColumns);
			builder.Append(':');
			AppendCell(builder, last, !wholeRows, !wholeColumns);
		}

		/// <summary>
		/// Row, column, row relative (1/0) and column relative (1/0) of the cell at the offsets.
		/// </summary>
		private static int[] ReadCell(byte[] token, int rowAt, int columnAt, int row, int column, bool relativeToCell)
		{
			byte flags = token[columnAt + 1];
			int cellRow = BitConverter.ToInt32(token, rowAt);
			int cellColumn = Codecs.ByteReader.ReadColumn(token, columnAt);
			if (relativeToCell)
			{
				cellRow = Codecs.ByteReader.ReadRelativeRow(token, rowAt, row, flags);
				cellColumn = Codecs.ByteReader.ReadRelativeColumn(token, columnAt, column, flags);
			}
			return new int[] { cellRow, cellColumn, (flags & 0x80) != 0 ? 1 : 0, (flags & 0x40) != 0 ? 1 : 0 };
		}

		private static void AppendCell(StringBuilder builder, int[] cell, bool withColumn, bool withRow)
		{
			if (withColumn)
			{
				if (cell[3] == 0)
				{
					builder.Append('$');
				}
				builder.Append(CellsHelper.ColumnIndexToName(cell[1]));
			}
			if (withRow)
			{
				if (cell[2] == 0)
				{
					builder.Append('$');
				}
				builder.Append((cell[0] + 1).ToString(CultureInfo.InvariantCulture));
			}
		}

		/// <summary>
		/// The sheet part of a reference ("Sheet1!", "'Sheet 1:Sheet 3'!", "'[book.xlsx]Data'!")
		/// from an entry of the extern sheet table; false (with the reference error written) when
		/// the entry or its sheets are gone.
		/// </summary>
		private bool AppendSheet(StringBuilder builder, int index)
		{
			Protocol.Headers.PacketHeader entry = this.sheets.GetExternSheets() == null ? null : this.sheets.GetExternSheets().GetEntry(index);
			string text = null;
			if (entry != null)
			{
				if (entry.Flags == this.sheets.GetSelfBookIndex())
				{
					text = this.GetSheetName(entry.Length);
					if (text != null && entry.Kind != entry.Length)
					{
						string last = this.GetSheetName(entry.Kind);
						text = last == null ? null : text + ":" + last;
					}
				}
				else
				{
					LinkModel.LinkTarget link = this.GetLink(entry.Flags);
					string[] names = link == null ? null : link.SheetNames();
					if (names != null && entry.Length < names.Length)
					{
						text = "[" + link.FilePath() + "]" + names[entry.Length];
					}
				}
			}
			if (text == null)
			{
				builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Ref));
				return false;
			}
			AppendSheetName(builder, text);
			builder.Append('!');
			return true;
		}

		private static void AppendSheetName(StringBuilder builder, string text)
		{
			if (NumericTextParsing.NumericText.NeedsQuoting(text))
			{
				builder.Append('\'').Append(text.Replace("'", "''")).Append('\'');
				return;
			}
			builder.Append(text);
		}

		private string GetSheetName(int index)
		{
			return index >= 0 && index < this.sheets.Count ? this.sheets[index].Name : null;
		}

		private LinkModel.LinkTarget GetLink(int index)
		{
			ExternalLinkTargets.LinkTargetCollection links = this.sheets.GetExternalLinks();
			return links != null && index >= 0 && index < links.Count ? links.Get(index) : null;
		}

		private void AppendDefinedName(StringBuilder builder, int index)
		{
			if (index >= 0 && index < this.sheets.Names.Count)
			{
				builder.Append(this.sheets.Names[index].Text);
				return;
			}
			builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Name));
		}

		/// <summary>
		/// A name through the extern sheet table: a name of this workbook, of an add-in (the name
		/// alone) or of another workbook ("[book.xlsx]!Name").
		/// </summary>
		private void AppendExternalName(StringBuilder builder, int index, int nameIndex)
		{
			Protocol.Headers.PacketHeader entry = this.sheets.GetExternSheets() == null ? null : this.sheets.GetExternSheets().GetEntry(index);
			if (entry != null && entry.Flags == this.sheets.GetSelfBookIndex())
			{
				this.AppendDefinedName(builder, nameIndex);
				return;
			}
			LinkModel.LinkTarget link = entry == null ? null : this.GetLink(entry.Flags);
			if (link == null || nameIndex < 0 || nameIndex >= link.Names().Count)
			{
				builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Name));
				return;
			}
			if (!link.IsAddIn())
			{
				AppendSheetName(builder, "[" + link.FilePath() + "]");
				builder.Append('!');
			}
			builder.Append(((NameModels.LinkedExternalName)link.Names()[nameIndex]).ouu8e7pcq());
		}

		/// <summary>
		/// A table reference is written as the cells it stands for on its sheet.
		/// </summary>
		private void AppendTableReference(StringBuilder builder, byte[] token, int row, int column)
		{
			int[] area = token[1] == 0x19 ? ReferenceEncoder.AreaTokenEncoder.DecodeArea(this.sheets, token, 0, row, column) : null;
			if (area == null)
			{
				builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N(ErrorValue.Ref));
				return;
			}
			if (this.AppendSheet(builder, area[0]))
			{
				AppendCell(builder, new int[] { area[1], area[2], 1, 1 }, true, true);
				builder.Append(':');
				AppendCell(builder, new int[] { area[3], area[4], 1, 1 }, true, true);
			}
		}

		private static void AppendString(StringBuilder builder, string text)
		{
			builder.Append('"').Append(text.Replace("\"", "\"\"")).Append('"');
		}

		/// <summary>
		/// An array constant: items split by ',', rows by ';'.
		/// </summary>
		private static void AppendArray(StringBuilder builder, object[][] values)
		{
			builder.Append('{');
			for (int i = 0; i < values.Length; i++)
			{
				if (i != 0)
				{
					builder.Append(';');
				}
				for (int j = 0; j < values[i].Length; j++)
				{
					if (j != 0)
					{
						builder.Append(',');
					}
					object value = values[i][j];
					if (value is double)
					{
						builder.Append(App.CellFormatting.EnumConverters.DoubleToString((double)value));
					}
					else if (value is string)
					{
						AppendString(builder, (string)value);
					}
					else if (value is bool)
					{
						builder.Append((bool)value ? "TRUE" : "FALSE");
					}
					else if (value is ErrorValue)
					{
						builder.Append(ErrorValues.AlignmentConverter.YaH9VX74N((ErrorValue)value));
					}
				}
			}
			builder.Append('}');
		}
	}
}
