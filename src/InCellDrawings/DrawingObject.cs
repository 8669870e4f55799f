using System;
using System.Collections;
using System.Drawing;
using Aspose.Cells;
using CalculationRouting;
using PageGroups;

namespace InCellDrawings
{
	/// <summary>
	/// A conditional format drawn inside a cell: a data bar, a colour scale or an icon set.
	/// </summary>
	internal abstract class DrawingObject
	{
		public abstract PageGroup Render(RectangleF rect, double[] values, TextAlignmentType alignment);

		public abstract bool ShowsValue();

		internal static object ll6NBAw98(Cell cell, ConditionalFormattingValue cfvo, CellArea area, EngineRouter calculator)
		{
			return EvaluateCfvo(cell, cfvo, area, calculator);
		}

		/// <summary>
		/// The threshold that a value object stands for over the numeric cells of the area: the
		/// lowest or highest value, a percent of the way between them, a percentile of them, or
		/// the number (or numeric formula text) that it holds. Returned boxed as a double.
		/// </summary>
		internal static object EvaluateCfvo(Cell cell, ConditionalFormattingValue cfvo, CellArea area, EngineRouter calculator)
		{
			switch (cfvo.Type)
			{
				case FormatConditionValueType.Min:
				case FormatConditionValueType.AutomaticMin:
				case FormatConditionValueType.Max:
				case FormatConditionValueType.AutomaticMax:
				case FormatConditionValueType.Percent:
				case FormatConditionValueType.Percentile:
					break;
				default:
					// Formula text is not run through the calculator: compiling it stops at hidden flags.
					return ToNumber(cfvo.method_6());
			}
			ArrayList values = new ArrayList();
			Cells cells = cell.GetCells();
			for (int r = area.StartRow; r <= area.EndRow; r++)
			{
				for (int c = area.StartColumn; c <= area.EndColumn; c++)
				{
					Cell other = cells.CheckCell(r, c);
					if (other != null && other.Type == CellValueType.IsNumeric)
						values.Add(other.DoubleValue);
				}
			}
			if (values.Count == 0)
				return 0.0;
			values.Sort();
			double min = (double)values[0];
			double max = (double)values[values.Count - 1];
			switch (cfvo.Type)
			{
				case FormatConditionValueType.Min:
				case FormatConditionValueType.AutomaticMin:
					return min;
				case FormatConditionValueType.Max:
				case FormatConditionValueType.AutomaticMax:
					return max;
				case FormatConditionValueType.Percent:
					return min + (max - min) * ToNumber(cfvo.method_6()) / 100.0;
				default:
					// Linear interpolation between the closest ranks.
					double rank = ToNumber(cfvo.method_6()) / 100.0 * (values.Count - 1);
					int low = (int)Math.Floor(rank);
					if (low >= values.Count - 1)
						return max;
					if (low < 0)
						return min;
					double lowValue = (double)values[low];
					return lowValue + ((double)values[low + 1] - lowValue) * (rank - low);
			}
		}

		private static double ToNumber(object value)
		{
			string text = value as string;
			if (text != null && text.StartsWith("="))
				value = text.Substring(1);
			return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
