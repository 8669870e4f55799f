using System;
using System.Collections;
using Aspose.Cells;
using ErrorValues;
using ErrorValues2;

namespace PivotStyling
{
	/// <summary>
	/// Computes a pivot subtotal from the collected values with the data field's function.
	/// </summary>
	internal static class AggregateCalculator
	{
		/// <summary>
		/// The value of a function over the numbers collected for a pivot cell. count is the
		/// number of values that were not empty, numbers or not. When the values are source data,
		/// Count gives count and CountNums the number of numbers; when they are totals already
		/// shown in other cells, both counts add those totals up. A function that divides by the
		/// number of values gives the #DIV/0! error text when there are too few of them.
		/// </summary>
		internal static object Calculate(ConsolidationFunction function, int count, ArrayList values, bool isSourceData)
		{
			int n = values == null ? 0 : values.Count;
			double sum = 0;
			for (int i = 0; i < n; i++)
				sum += Convert.ToDouble(values[i]);
			switch (function)
			{
				case ConsolidationFunction.Count:
					return isSourceData ? (double)count : sum;
				case ConsolidationFunction.CountNums:
					return isSourceData ? (double)n : sum;
				case ConsolidationFunction.Average:
					if (n == 0)
						return AlignmentConverter.YaH9VX74N(ErrorValue.Div0);
					return sum / n;
				case ConsolidationFunction.Max:
				case ConsolidationFunction.Min:
				{
					if (n == 0)
						return 0.0;
					double best = Convert.ToDouble(values[0]);
					for (int i = 1; i < n; i++)
					{
						double value = Convert.ToDouble(values[i]);
						if (function == ConsolidationFunction.Max ? value > best : value < best)
							best = value;
					}
					return best;
				}
				case ConsolidationFunction.Product:
				{
					if (n == 0)
						return 0.0;
					double product = 1;
					for (int i = 0; i < n; i++)
						product *= Convert.ToDouble(values[i]);
					return product;
				}
				case ConsolidationFunction.StdDev:
				case ConsolidationFunction.StdDevp:
				case ConsolidationFunction.Var:
				case ConsolidationFunction.Varp:
				{
					bool sample = function == ConsolidationFunction.StdDev || function == ConsolidationFunction.Var;
					int divisor = sample ? n - 1 : n;
					if (divisor <= 0)
						return AlignmentConverter.YaH9VX74N(ErrorValue.Div0);
					double mean = sum / n;
					double squares = 0;
					for (int i = 0; i < n; i++)
					{
						double deviation = Convert.ToDouble(values[i]) - mean;
						squares += deviation * deviation;
					}
					double variance = squares / divisor;
					if (function == ConsolidationFunction.StdDev || function == ConsolidationFunction.StdDevp)
						return Math.Sqrt(variance);
					return variance;
				}
			}
			return sum;
		}

		/// <summary>
		/// Collects a source value for Calculate: an empty value is left out, any other is counted,
		/// and numbers and dates are added to the values.
		/// </summary>
		internal static void AddValue(object value, ArrayList values, ref int count)
		{
			if (value == null || (value is string && ((string)value).Length == 0))
				return;
			count++;
			if (value is DateTime)
				values.Add(CellsHelper.GetDoubleFromDateTime((DateTime)value, false));
			else if (value is double || value is int || value is float || value is decimal || value is long || value is short)
				values.Add(Convert.ToDouble(value));
		}
	}
}
