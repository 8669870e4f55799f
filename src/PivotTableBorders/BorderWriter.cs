using System.Collections;
using Aspose.Cells;

namespace PivotTableBorders
{
	/// <summary>
	/// Applies the borders of a pivot table's style to its cells, and works out the conditional
	/// format of a cell.
	/// </summary>
	internal static class BorderWriter
	{
		/// <summary>
		/// Merges the settings that a style of a pivot table element sets into the style of one
		/// cell of the table: its number format, font, alignment and fill, and its borders. A side
		/// that the options mark as an outer edge of the element's area takes the style's border of
		/// that side, an inner side the style's inner border. Each side that gets a border records
		/// the element type in the cell's tag, keyed by the border type, so that shared edges of
		/// neighbouring cells can be weighed against each other later.
		/// </summary>
		internal static void LurKb2KQL(Style cellStyle, Style style, PivotCells.BorderOptions options, int elementType, Hashtable tag)
		{
			if (cellStyle == null || style == null)
				return;
			if (style.IsModified(StyleModifyFlag.NumberFormat))
			{
				if (style.Custom != null && style.Custom.Length != 0)
					cellStyle.Custom = style.Custom;
				else
					cellStyle.Number = style.Number;
			}
			Font font = style.GetFontIfSet();
			if (font != null && font.IsModified(StyleModifyFlag.Font))
				cellStyle.Font.TakeSetValues(font);
			if (style.IsModified(StyleModifyFlag.HorizontalAlignment))
				cellStyle.HorizontalAlignment = style.HorizontalAlignment;
			if (style.IsModified(StyleModifyFlag.VerticalAlignment))
				cellStyle.VerticalAlignment = style.VerticalAlignment;
			if (style.IsModified(StyleModifyFlag.Indent))
				cellStyle.IndentLevel = style.IndentLevel;
			if (style.IsModified(StyleModifyFlag.Rotation))
				cellStyle.RotationAngle = style.RotationAngle;
			if (style.IsModified(StyleModifyFlag.WrapText))
				cellStyle.IsTextWrapped = style.IsTextWrapped;
			if (style.IsModified(StyleModifyFlag.Pattern))
				cellStyle.Pattern = style.Pattern;
			if (style.IsModified(StyleModifyFlag.ForegroundColor))
			{
				cellStyle.InternalForegroundColor.CopyFrom(style.InternalForegroundColor);
				cellStyle.SetModifyFlag(StyleModifyFlag.ForegroundColor);
			}
			if (style.IsModified(StyleModifyFlag.BackgroundColor))
			{
				cellStyle.InternalBackgroundColor.CopyFrom(style.InternalBackgroundColor);
				cellStyle.SetModifyFlag(StyleModifyFlag.BackgroundColor);
			}
			if (style.GetBordersIfSet() == null)
				return;
			bool left = options != null && options.LeftEdge;
			bool right = options != null && options.RightEdge;
			bool top = options != null && options.TopEdge;
			bool bottom = options != null && options.BottomEdge;
			ApplySide(cellStyle, style, left ? BorderType.LeftBorder : BorderType.Vertical, BorderType.LeftBorder, StyleModifyFlag.LeftBorder, elementType, tag);
			ApplySide(cellStyle, style, right ? BorderType.RightBorder : BorderType.Vertical, BorderType.RightBorder, StyleModifyFlag.RightBorder, elementType, tag);
			ApplySide(cellStyle, style, top ? BorderType.TopBorder : BorderType.Horizontal, BorderType.TopBorder, StyleModifyFlag.TopBorder, elementType, tag);
			ApplySide(cellStyle, style, bottom ? BorderType.BottomBorder : BorderType.Horizontal, BorderType.BottomBorder, StyleModifyFlag.BottomBorder, elementType, tag);
			ApplySide(cellStyle, style, BorderType.DiagonalDown, BorderType.DiagonalDown, StyleModifyFlag.DiagonalDownBorder, elementType, tag);
			ApplySide(cellStyle, style, BorderType.DiagonalUp, BorderType.DiagonalUp, StyleModifyFlag.DiagonalUpBorder, elementType, tag);
		}

		/// <summary>
		/// Works out the conditional formats that apply to a cell of a sheet. Of the conditions of
		/// every format whose areas hold the cell, those that the cell's own value decides are
		/// tested: value comparisons with constant operands, text that the value contains, begins
		/// or ends with, and blank or error values; a condition that stops others ends the test.
		/// The result holds the style of the first matching condition, null when none matches,
		/// and the cell's style; when merge is set, a copy of it with the matching conditions'
		/// settings laid over it, a condition of higher priority winning where two set the same.
		/// </summary>
		internal static ConditionalFormatResults.ConditionalFormatResult dqj(Worksheet worksheet, Cell cell, Style style, bool merge)
		{
			ConditionalFormatResults.ConditionalFormatResult result = new ConditionalFormatResults.ConditionalFormatResult();
			result.BnoZQKGn4 = style;
			ConditionalFormattingCollection formattings = worksheet == null ? null : worksheet.ConditionalFormatsOrNull;
			if (formattings == null || cell == null)
				return result;
			ArrayList matched = new ArrayList();
			bool stop = false;
			for (int i = 0; i < formattings.Count && !stop; i++)
			{
				FormatConditionCollection conditions = formattings[i];
				if (!Covers(conditions, cell.Row, cell.Column))
					continue;
				for (int j = 0; j < conditions.Count && !stop; j++)
				{
					FormatCondition condition = conditions[j];
					if (!Matches(condition, cell))
						continue;
					matched.Add(condition.Style);
					stop = condition.StopIfTrue;
				}
			}
			if (matched.Count == 0)
				return result;
			result.O2WNIQFKr = (Style)matched[0];
			if (merge)
			{
				Style merged = new Style(style == null ? null : style.GetWorksheets());
				merged.Copy(style);
				PivotCells.BorderOptions edges = new PivotCells.BorderOptions();
				edges.LeftEdge = edges.RightEdge = edges.TopEdge = edges.BottomEdge = true;
				for (int i = matched.Count - 1; i >= 0; i--)
					LurKb2KQL(merged, (Style)matched[i], edges, 0, null);
				result.BnoZQKGn4 = merged;
			}
			return result;
		}

		private static bool Covers(FormatConditionCollection conditions, int row, int column)
		{
			ArrayList areas = conditions.CellAreaList;
			for (int i = 0; areas != null && i < areas.Count; i++)
			{
				CellArea area = (CellArea)areas[i];
				if (row >= area.StartRow && row <= area.EndRow && column >= area.StartColumn && column <= area.EndColumn)
					return true;
			}
			return false;
		}

		private static bool Matches(FormatCondition condition, Cell cell)
		{
			object value = cell.Value;
			string text = value == null ? "" : cell.StringValue;
			string wanted = condition.Text == null ? "" : condition.Text;
			switch (condition.Type)
			{
				case FormatConditionType.CellValue:
					return Compare(condition.Operator, value, Constant(condition.Formula1), Constant(condition.Formula2));
				case FormatConditionType.ContainsText:
					return text.IndexOf(wanted, System.StringComparison.OrdinalIgnoreCase) >= 0;
				case FormatConditionType.NotContainsText:
					return text.IndexOf(wanted, System.StringComparison.OrdinalIgnoreCase) < 0;
				case FormatConditionType.BeginsWith:
					return text.StartsWith(wanted, System.StringComparison.OrdinalIgnoreCase);
				case FormatConditionType.EndsWith:
					return text.EndsWith(wanted, System.StringComparison.OrdinalIgnoreCase);
				case FormatConditionType.ContainsBlanks:
					return text.Trim().Length == 0;
				case FormatConditionType.NotContainsBlanks:
					return text.Trim().Length != 0;
				case FormatConditionType.ContainsErrors:
					return cell.Type == CellValueType.IsError;
				case FormatConditionType.NotContainsErrors:
					return cell.Type != CellValueType.IsError;
			}
			return false;
		}

		/// <summary>
		/// The constant that a condition's formula stands for: a number, or a quoted text without
		/// its quotes; null for a formula that is no constant, which no value matches.
		/// </summary>
		private static object Constant(string formula)
		{
			if (formula == null)
				return null;
			string text = formula.Trim();
			if (text.StartsWith("="))
				text = text.Substring(1).Trim();
			if (text.Length >= 2 && text[0] == '"' && text[text.Length - 1] == '"')
				return text.Substring(1, text.Length - 2).Replace("\"\"", "\"");
			double number;
			if (double.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number))
				return number;
			return null;
		}

		private static bool Compare(OperatorType type, object value, object first, object second)
		{
			if (first == null)
				return false;
			if (type == OperatorType.Between || type == OperatorType.NotBetween)
			{
				if (second == null)
					return false;
				object low = first, high = second;
				if (CompareValues(first, second) > 0)
				{
					low = second;
					high = first;
				}
				int above = CompareValues(value, low), below = CompareValues(value, high);
				bool inside = above != int.MinValue && below != int.MinValue && above >= 0 && below <= 0;
				return type == OperatorType.Between ? inside : !inside;
			}
			int c1 = CompareValues(value, first);
			if (c1 == int.MinValue)
				return type == OperatorType.NotEqual;
			switch (type)
			{
				case OperatorType.Equal: return c1 == 0;
				case OperatorType.NotEqual: return c1 != 0;
				case OperatorType.GreaterThan: return c1 > 0;
				case OperatorType.GreaterOrEqual: return c1 >= 0;
				case OperatorType.LessThan: return c1 < 0;
				case OperatorType.LessOrEqual: return c1 <= 0;
			}
			return false;
		}

		/// <summary>
		/// Orders two values: numbers (dates and booleans as numbers) by value, texts without
		/// regard to case; int.MinValue when a number meets a text.
		/// </summary>
		private static int CompareValues(object a, object b)
		{
			if (a is System.DateTime)
				a = CellsHelper.GetDoubleFromDateTime((System.DateTime)a, false);
			if (a is bool)
				a = (bool)a ? 1.0 : 0.0;
			if (a == null)
				a = b is string ? (object)"" : 0.0;
			bool aNumber = !(a is string) && a is System.IConvertible;
			bool bNumber = !(b is string) && b is System.IConvertible;
			if (aNumber && bNumber)
				return System.Convert.ToDouble(a).CompareTo(System.Convert.ToDouble(b));
			if (!aNumber && !bNumber)
				return string.Compare(a.ToString(), b.ToString(), System.StringComparison.OrdinalIgnoreCase);
			return int.MinValue;
		}

		private static void ApplySide(Style cellStyle, Style style, BorderType from, BorderType to, StyleModifyFlag flag, int elementType, Hashtable tag)
		{
			Border border = style.GetBordersIfSet()[from];
			if (border.LineStyle == CellBorderType.None)
				return;
			cellStyle.Borders[to].CopyFrom(border);
			cellStyle.SetModifyFlag(flag);
			if (tag != null)
				tag[to] = elementType;
		}
	}
}
