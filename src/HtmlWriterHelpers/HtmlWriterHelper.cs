using System;
using System.IO;
using System.Text;
using Aspose.Cells;

namespace HtmlWriterHelpers
{
	/// <summary>
	/// Helpers of the HTML writers: style text, escaped names and numbers.
	/// </summary>
	internal static class HtmlWriterHelper
	{
		#region Numbers and names

		/// <summary>
		/// The number with leading zeros up to the given count of digits: 3 and 3 give "003".
		/// </summary>
		internal static string PadNumber(int value, int digits)
		{
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture).PadLeft(digits, '0');
		}

		internal static string FormatIndex(int value, int digits) => PadNumber(value, digits);

		internal static string AMUZ69TPn(int value, int digits) => PadNumber(value, digits);

		/// <summary>
		/// The name of an area, "B3" for one cell and "B3:D5" for more.
		/// </summary>
		internal static string aGJX1gXEW(CellArea area) => App.CellFormatting.EnumConverters.CellAreaToReference(area);

		/// <summary>
		/// Pixels of a column width as 1/256 of the width of a digit, which is 7 pixels wide in
		/// the standard font: 64 pixels give 2340.
		/// </summary>
		internal static long ConvertPixels(int pixels)
		{
			return (long)pixels * 256 / 7;
		}

		/// <summary>
		/// A width in points at the given resolution in whole pixels, rounded.
		/// </summary>
		internal static int Q3rkSKpyf(int dpi, float points)
		{
			return (int)(points * dpi / 72f + 0.5f);
		}

		/// <summary>
		/// The name with every character that a file name may not hold replaced by '_'.
		/// </summary>
		internal static string ToSafeFileName(string name)
		{
			if (name == null)
				return null;
			char[] invalid = Path.GetInvalidFileNameChars();
			StringBuilder builder = new StringBuilder(name.Length);
			foreach (char c in name)
				builder.Append(Array.IndexOf(invalid, c) >= 0 ? '_' : c);
			return builder.ToString();
		}

		internal static string MakeSafeFileName(string name) => ToSafeFileName(name);

		#endregion

		#region Escaping

		/// <summary>
		/// Text made safe for XML and HTML markup and attribute values.
		/// </summary>
		internal static string fnx(string text)
		{
			if (text == null)
				return "";
			StringBuilder builder = new StringBuilder(text.Length + 16);
			foreach (char c in text)
			{
				switch (c)
				{
					case '&': builder.Append("&amp;"); break;
					case '<': builder.Append("&lt;"); break;
					case '>': builder.Append("&gt;"); break;
					case '"': builder.Append("&quot;"); break;
					case '\'': builder.Append("&#39;"); break;
					default: builder.Append(c); break;
				}
			}
			return builder.ToString();
		}

		internal static string Encode(string text) => fnx(text);

		internal static string EscapeFormula(string formula) => fnx(formula);

		/// <summary>
		/// Text of a cell as page content: escaped, line breaks as breaks; with parseHtmlTag the
		/// text is markup already and stays as it is.
		/// </summary>
		internal static string foc(string text, bool parseHtmlTag)
		{
			if (text == null)
				return "";
			if (parseHtmlTag)
				return text;
			return fnx(text).Replace("\r\n", "\n").Replace("\n", "<br>");
		}

		/// <summary>
		/// Text made safe inside a quoted script string.
		/// </summary>
		internal static string EscapeScript(string text)
		{
			if (text == null)
				return "";
			StringBuilder builder = new StringBuilder(text.Length + 8);
			foreach (char c in text)
			{
				switch (c)
				{
					case '\\': builder.Append("\\\\"); break;
					case '"': builder.Append("\\\""); break;
					case '\'': builder.Append("\\'"); break;
					case '\n': builder.Append("\\n"); break;
					case '\r': builder.Append("\\r"); break;
					case '<': builder.Append("\\x3C"); break;
					default: builder.Append(c); break;
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// A number format as the value of a quoted style property: backslashes doubled, quotes
		/// as the escaped character \0022.
		/// </summary>
		internal static string ETxAcrDgl(string format)
		{
			if (format == null)
				return null;
			return format.Replace("\\", "\\\\").Replace("\"", "\\0022");
		}

		#endregion

		#region Style text

		/// <summary>
		/// The horizontal alignment as a style property; the side starts at character 11.
		/// </summary>
		internal static string caknsuUSr(TextAlignmentType alignment)
		{
			switch (alignment)
			{
				case TextAlignmentType.Left: return "text-align:left";
				case TextAlignmentType.Right: return "text-align:right";
				case TextAlignmentType.Center: return "text-align:center";
				case TextAlignmentType.CenterAcross: return "text-align:center-across";
				case TextAlignmentType.Justify: return "text-align:justify";
				case TextAlignmentType.Distributed: return "text-align:distributed";
				case TextAlignmentType.Fill: return "text-align:fill";
				default: return "text-align:general";
			}
		}

		/// <summary>
		/// The vertical alignment as a style property.
		/// </summary>
		internal static string foa(TextAlignmentType alignment)
		{
			switch (alignment)
			{
				case TextAlignmentType.Top: return "vertical-align:top";
				case TextAlignmentType.Center: return "vertical-align:middle";
				case TextAlignmentType.Justify: return "vertical-align:justify";
				case TextAlignmentType.Distributed: return "vertical-align:distributed";
				default: return "vertical-align:bottom";
			}
		}

		/// <summary>
		/// The underline of a font as style properties.
		/// </summary>
		internal static string AX3tYyyIV(FontUnderlineType underline)
		{
			switch (underline)
			{
				case FontUnderlineType.None: return "text-decoration:none;";
				case FontUnderlineType.Double: return "text-decoration:underline;text-underline-style:double;";
				case FontUnderlineType.Accounting: return "text-decoration:underline;text-underline-style:single-accounting;";
				case FontUnderlineType.DoubleAccounting: return "text-decoration:underline;text-underline-style:double-accounting;";
				default: return "text-decoration:underline;text-underline-style:single;";
			}
		}

		/// <summary>
		/// Whether a style looks different from the default style in any group of settings.
		/// </summary>
		internal static bool IsStyleChanged(Style style, Style defaultStyle)
		{
			return !style.FormatsLike(defaultStyle, 0xFC);
		}

		#endregion

		#region Conditional formats

		/// <summary>
		/// The name of the operator of a cell-value condition; null for none.
		/// </summary>
		internal static string GetOperatorName(FormatCondition condition)
		{
			switch (condition.Operator)
			{
				case OperatorType.Between: return "Between";
				case OperatorType.NotBetween: return "NotBetween";
				case OperatorType.Equal: return "Equal";
				case OperatorType.NotEqual: return "NotEqual";
				case OperatorType.GreaterThan: return "Greater";
				case OperatorType.LessThan: return "Less";
				case OperatorType.GreaterOrEqual: return "GreaterOrEqual";
				case OperatorType.LessOrEqual: return "LessOrEqual";
				default: return null;
			}
		}

		/// <summary>
		/// The settings that a condition's style sets, as style properties.
		/// </summary>
		internal static string GetStyleCss(FormatCondition condition)
		{
			Style style = condition.Style;
			StringBuilder css = new StringBuilder();
			if (style == null)
				return "";
			if (style.IsModified(StyleModifyFlag.FontColor))
				css.Append("color:#").Append(App.CellFormatting.EnumConverters.ColorToRgbHex(style.Font.Color)).Append(';');
			if (style.IsModified(StyleModifyFlag.FontWeight))
				css.Append("font-weight:").Append(style.Font.IsBold ? "700" : "400").Append(';');
			if (style.IsModified(StyleModifyFlag.FontItalic))
				css.Append("font-style:").Append(style.Font.IsItalic ? "italic" : "normal").Append(';');
			if (style.IsModified(StyleModifyFlag.FontUnderline))
				css.Append(AX3tYyyIV(style.Font.Underline));
			if (style.IsModified(StyleModifyFlag.FontStrike) && style.Font.IsStrikeout)
				css.Append("text-decoration:line-through;");
			if (style.Pattern != BackgroundType.None && (style.IsModified(StyleModifyFlag.CellShading) || style.IsModified(StyleModifyFlag.ForegroundColor) || style.IsModified(StyleModifyFlag.BackgroundColor)))
			{
				System.Drawing.Color fill = style.Pattern == BackgroundType.Solid ? style.ForegroundColor : style.BackgroundColor;
				if (!fill.IsEmpty)
					css.Append("background:#").Append(App.CellFormatting.EnumConverters.ColorToRgbHex(fill)).Append(';');
			}
			return css.ToString();
		}

		#endregion

		#region Cells and links

		/// <summary>
		/// What a cell holds for the page: its kind ("s" text, "n" number or date, "b" boolean,
		/// "e" error), the text it shows, and its raw value for numbers, booleans and errors
		/// (null for text). Null for an empty cell.
		/// </summary>
		internal static string[] rwOfJ5R9f(Cell cell)
		{
			string shown = cell.StringValue;
			switch (cell.Type)
			{
				case CellValueType.IsString:
					return new string[] { "s", shown, null };
				case CellValueType.IsNumeric:
				case CellValueType.IsDateTime:
					return new string[] { "n", shown, App.CellFormatting.EnumConverters.DoubleToString(cell.DoubleValue) };
				case CellValueType.IsBool:
					return new string[] { "b", shown, cell.BoolValue ? "TRUE" : "FALSE" };
				case CellValueType.IsError:
					return new string[] { "e", shown, shown };
				default:
					return null;
			}
		}

		/// <summary>
		/// Reads the target of a link into a workbook sheet, such as "Sheet2!B3:C4" or
		/// "#'My sheet'!A1": false when the address names no sheet of the workbook or no area.
		/// </summary>
		internal static bool TryResolveLink(WorksheetCollection worksheets, Hyperlink link, out string sheetName, out CellArea area)
		{
			sheetName = null;
			area = default(CellArea);
			string address = link == null ? null : link.Address;
			if (address == null)
				return false;
			address = address.Trim();
			if (address.StartsWith("#"))
				address = address.Substring(1);
			int bang = address.LastIndexOf('!');
			if (bang <= 0 || bang == address.Length - 1)
				return false;
			string sheet = address.Substring(0, bang);
			if (sheet.Length > 1 && sheet[0] == '\'' && sheet[sheet.Length - 1] == '\'')
				sheet = sheet.Substring(1, sheet.Length - 2).Replace("''", "'");
			if (worksheets[sheet] == null)
				return false;
			string[] corners = address.Substring(bang + 1).Split(':');
			if (corners.Length > 2)
				return false;
			try
			{
				CellsHelper.CellNameToIndex(corners[0], out area.StartRow, out area.StartColumn);
				area.EndRow = area.StartRow;
				area.EndColumn = area.StartColumn;
				if (corners.Length == 2)
					CellsHelper.CellNameToIndex(corners[1], out area.EndRow, out area.EndColumn);
			}
			catch (CellsException)
			{
				return false;
			}
			sheetName = sheet;
			return true;
		}

		internal static bool WTTRXGMbY(WorksheetCollection worksheets, Hyperlink link, out string sheetName, out CellArea area)
			=> TryResolveLink(worksheets, link, out sheetName, out area);

		#endregion
	}
}
