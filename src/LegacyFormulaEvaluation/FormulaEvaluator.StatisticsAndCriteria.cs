using System;

namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		private object EvaluateTrend(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object current = node.method_7()[0];
			FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)current;
			object knownYs = EvaluateCell(argument, cell);
			if (knownYs == null) {
				return null;
			} else if (knownYs is ErrorValues2.ErrorValue) {
				return knownYs;
			}
			if (knownYs is Array) {
				// The y values are flattened row by row, with every row taken as wide as row 0. A
				// 2 x 3 block puts cell (r, c) at index r * 3 + c.
				double[][] rows = Conversions.ValueConverter.VMEKY5qJI(knownYs, Workbook.Settings.Date1904);
				double[] row = rows[0];
				int rowCount = rows.Length;
				int columnCount = row.Length;
				double[] values = new double[rowCount * columnCount];
				int rowIndex = 0;
				while (rowIndex < rowCount) {
					row = rows[rowIndex];
					int columnIndex = 0;
					while (columnIndex < columnCount) {
						values[rowIndex * columnCount + columnIndex] = row[columnIndex];
						columnIndex += 1;
					}
					rowIndex += 1;
				}

				double[][] newXs = null;
				// The arguments are evaluated in the order 2, 3, 1, so an error in new_x is
				// returned before an error in known_x.
				if (node.method_7().Count > 2) {
					object item = node.method_7()[2];
					current = (FormulaTokens3.FormulaNode)item;
					object newXsValue = EvaluateCell((FormulaTokens3.FormulaNode)current, cell);
					if (newXsValue != null && newXsValue is ErrorValues2.ErrorValue) {
						return newXsValue;
					}
					newXs = Conversions.ValueConverter.VMEKY5qJI(newXsValue, Workbook.Settings.Date1904);
				}
				// The constant flag changes only when argument 3 evaluates to a bool; any other
				// value leaves it true.
				bool useConstant = true;
				if (node.method_7().Count > 3) {
					object item = node.method_7()[3];
					current = (FormulaTokens3.FormulaNode)item;
					object constantValue = EvaluateCell((FormulaTokens3.FormulaNode)current, cell);
					if (constantValue != null && constantValue is bool) {
						useConstant = (bool)constantValue;
					}
				}
				double[][] knownXs = null;
				if (node.method_7().Count > 1) {
					object item = node.method_7()[1];
					current = (FormulaTokens3.FormulaNode)item;
					object knownXsValue = EvaluateCell((FormulaTokens3.FormulaNode)current, cell);
					if (knownXsValue != null && knownXsValue is ErrorValues2.ErrorValue) {
						return knownXsValue;
					}
					knownXs = Conversions.ValueConverter.VMEKY5qJI(knownXsValue, Workbook.Settings.Date1904);
				}
				double[] xValues;
				if (knownXs != null && knownXs.Length > 0) {
					// When the known x values form a single column with one row per y value, they
					// go through EbH9tV6oj first, because only the first row is read as x values
					// below.
					if (knownXs.Length == values.Length && knownXs[0].Length == 1) {
						knownXs = MatrixFunctions.MathFunctions.EbH9tV6oj(knownXs);
					}
					xValues = knownXs[0];
					if (xValues == null || xValues.Length == 0) {
						xValues = new double[values.Length];
						int index = 0;
						while (index < values.Length) {
							xValues[index] = index + 1;
							index += 1;
						}
					}
				} else {
					// With no usable known x values, the x values default to 1, 2, 3 and so on.
					// They also become the output grid, so the trend is evaluated at the known
					// points.
					xValues = new double[values.Length];
					int index = 0;
					while (index < values.Length) {
						xValues[index] = index + 1;
						index += 1;
					}
					knownXs = new double[1][];
					knownXs[0] = xValues;
				}
				// The x values and the flattened y values must pair one to one; any other length
				// gives #REF! rather than a partial fit.
				if (xValues.Length != values.Length) {
					return ErrorValues2.ErrorValue.Reference;
				}
				double[] coefficients = MatrixFunctions.MathFunctions.LCDZOkd0D(values, xValues, useConstant);
				rows = newXs;
				// Without new_x, the result has the same shape as known_x.
				if (rows == null) {
					rows = knownXs;
				}
				object[][] result = new object[rows.Length][];
				int resultRow = 0;
				while (resultRow < rows.Length) {
					if (rows != null && rows.Length > 0) {
						result[resultRow] = new object[rows[resultRow].Length];
						int resultColumn = 0;
						while (resultColumn < rows[resultRow].Length) {
							// Each output cell is coefficients[0] * x + coefficients[1]; for
							// example, coefficients {2, 1} and x = 3 give 7.
							result[resultRow][resultColumn] = coefficients[0] * rows[resultRow][resultColumn] + coefficients[1];
							resultColumn += 1;
						}
					}
					resultRow += 1;
				}
				return result;
			}

			return null;
		}

		private object EvaluateGrowth(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object current = node.method_7()[0];
			FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)current;
			object knownYs = EvaluateCell(argument, cell);
			if (knownYs == null) {
				return null;
			} else if (knownYs is ErrorValues2.ErrorValue) {
				return knownYs;
			}
			if (knownYs is Array) {
				double[][] rows = Conversions.ValueConverter.VMEKY5qJI(knownYs, Workbook.Settings.Date1904);
				double[] row = rows[0];
				int rowCount = rows.Length;
				int columnCount = row.Length;
				double[] values = new double[rowCount * columnCount];
				int rowIndex = 0;
				while (rowIndex < rowCount) {
					row = rows[rowIndex];
					int columnIndex = 0;
					while (columnIndex < columnCount) {
						values[rowIndex * columnCount + columnIndex] = row[columnIndex];
						columnIndex += 1;
					}
					rowIndex += 1;
				}

				// Known x is evaluated before new_x so that its error takes precedence, but it is
				// converted only after the constant flag has been read.
				object knownXsValue = null;
				if (node.method_7().Count > 1) {
					object item = node.method_7()[1];
					current = (FormulaTokens3.FormulaNode)item;
					knownXsValue = EvaluateCell((FormulaTokens3.FormulaNode)current, cell);
					if (knownXsValue != null && knownXsValue is ErrorValues2.ErrorValue) {
						return knownXsValue;
					}
				}
				double[][] newXs = null;
				if (node.method_7().Count > 2) {
					object item = node.method_7()[2];
					current = (FormulaTokens3.FormulaNode)item;
					object newXsValue = EvaluateCell((FormulaTokens3.FormulaNode)current, cell);
					if (newXsValue != null && newXsValue is ErrorValues2.ErrorValue) {
						return newXsValue;
					}
					newXs = Conversions.ValueConverter.VMEKY5qJI(newXsValue, Workbook.Settings.Date1904);
				}
				bool useConstant = true;
				if (node.method_7().Count > 3) {
					object item = node.method_7()[3];
					current = (FormulaTokens3.FormulaNode)item;
					object constantValue = EvaluateCell((FormulaTokens3.FormulaNode)current, cell);
					if (constantValue != null && constantValue is bool) {
						useConstant = (bool)constantValue;
					}
				}
				double[][] knownXs = null;
				if (knownXsValue != null) {
					knownXs = Conversions.ValueConverter.VMEKY5qJI(knownXsValue, Workbook.Settings.Date1904);
				}
				double[] xValues;
				if (knownXs != null && knownXs.Length > 0) {
					if (knownXs.Length == values.Length && knownXs[0].Length == 1) {
						knownXs = MatrixFunctions.MathFunctions.EbH9tV6oj(knownXs);
					}
					xValues = knownXs[0];
					if (xValues == null || xValues.Length == 0) {
						xValues = new double[values.Length];
						int index = 0;
						while (index < values.Length) {
							xValues[index] = index + 1;
							index += 1;
						}
					}
				} else {
					xValues = new double[values.Length];
					int index = 0;
					while (index < values.Length) {
						xValues[index] = index + 1;
						index += 1;
					}
				}
				if (xValues.Length != values.Length) {
					return ErrorValues2.ErrorValue.Reference;
				}
				int logIndex = 0;
				while (logIndex < values.Length) {
					// The fit is done on ln(y), so every y must be strictly positive. Zero, a
					// negative value or NaN gives #NUM! before any value is fitted.
					if (!(values[logIndex] > 0)) {
						return ErrorValues2.ErrorValue.Number;
					}
					// For example, y values 1, e and e² become 0, 1 and 2 here.
					values[logIndex] = System.Math.Log(values[logIndex]);
					logIndex += 1;
				}

				double[] coefficients = MatrixFunctions.MathFunctions.LCDZOkd0D(values, xValues, useConstant);
				double[][] targets = newXs;
				if (targets == null) {
					targets = knownXs;
					// Unlike the trend path, the 1..n default grid is built here only when known_x
					// is absent.
					if (targets == null) {
						targets = new double[1][];
						targets[0] = new double[values.Length];
						int index = 0;
						while (index < values.Length) {
							targets[0][index] = index + 1;
							index += 1;
						}
					}
				}
				object[][] result = new object[targets.Length][];
				int resultRow = 0;
				while (resultRow < targets.Length) {
					if (targets != null && targets.Length > 0) {
						result[resultRow] = new object[targets[resultRow].Length];
						int resultColumn = 0;
						while (resultColumn < targets[resultRow].Length) {
							// The linear result is turned back with Exp. For example, coefficients
							// {1, 0} and x = 2 give e² ≈ 7.389.
							result[resultRow][resultColumn] = System.Math.Exp(coefficients[0] * targets[resultRow][resultColumn] + coefficients[1]);
							resultColumn += 1;
						}
					}
					resultRow += 1;
				}
				return result;
			}
			return null;
		}

		/// <summary>
		/// With one argument, this returns the sum of the numeric cells, or the value itself when
		/// it is not an array. With several arguments, each becomes a numeric matrix, and all
		/// matrices must have the same row count.
		/// </summary>
		private object CollectNumericMatrix(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			double[][][] matrices = new double[node.method_7().Count][][];
			int argumentIndex = 0;
			while (argumentIndex < node.method_7().Count) {
				FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[argumentIndex];
				object value = EvaluateCell(argument, cell);
				// The single-argument case returns from inside the loop, so the matrix code below
				// runs only for two or more arguments.
				if (node.method_7().Count != 1) {
					if (value is Array) {
						Array outer = (Array)value;
						object firstItem = outer.GetValue(0);
						if (firstItem is Array) {
							Array inner = (Array)firstItem;
							matrices[argumentIndex] = new double[outer.Length][];
							int rowIndex = 0;
							while (rowIndex < outer.Length) {
								matrices[argumentIndex][rowIndex] = new double[inner.Length];
								inner = (Array)outer.GetValue(rowIndex);
								int columnIndex = 0;
								while (columnIndex < inner.Length) {
									object item = inner.GetValue(columnIndex);
									if (item != null) {
										if (item is ErrorValues2.ErrorValue) {
											return item;
										}
										// Dates become serial numbers that follow the workbook's
										// 1904 setting. True becomes 1, false becomes 0, and text,
										// empty cells and other types count as 0.
										switch (System.Type.GetTypeCode(item.GetType())) {
											case System.TypeCode.Double:
												matrices[argumentIndex][rowIndex][columnIndex] = System.Convert.ToDouble((double)item);
												break;
											case System.TypeCode.DateTime:
												matrices[argumentIndex][rowIndex][columnIndex] = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)item, Workbook.Settings.Date1904);
												break;
											case System.TypeCode.Boolean:
												if ((bool)item) {
													matrices[argumentIndex][rowIndex][columnIndex] = 1;
												} else {
													matrices[argumentIndex][rowIndex][columnIndex] = 0;
												}
												break;
											default:
												matrices[argumentIndex][rowIndex][columnIndex] = 0;
												break;
										}
									} else {
										matrices[argumentIndex][rowIndex][columnIndex] = 0;
									}
									columnIndex += 1;
								}
								rowIndex += 1;
							}
						} else {
							matrices[argumentIndex] = new double[1][];
							// An array whose first item is not an array is taken to be a flat
							// double[] row.
							matrices[argumentIndex][0] = (double[])outer;
						}
					} else if (value is ErrorValues2.ErrorValue) {
						return value;
					} else if (value is double) {
						matrices[argumentIndex] = new double[1][];
						matrices[argumentIndex][0] = new double[]{(double)value};
					} else {
						// A scalar that is neither a double nor an error makes the whole result
						// #VALUE!.
						return ErrorValues2.ErrorValue.Value;
					}
				} else {
					if (value is Array) {
						Array rows = (Array)value;
						double sum = 0;
						int rowIndex = 0;
						while (rowIndex < rows.Length) {
							Array row = (Array)rows.GetValue(rowIndex);
							int columnIndex = 0;
							while (columnIndex < row.Length) {
								if (row.GetValue(columnIndex) is double) {
									sum += (double)row.GetValue(columnIndex);
								}
								columnIndex += 1;
							}
							rowIndex += 1;
						}
						return sum;
					}
					return value;
				}
				argumentIndex += 1;
			}
			int expectedRows = -1;
			int matrixIndex = 0;
			while (matrixIndex < matrices.Length) {
				double[][] matrix = matrices[matrixIndex];
				if (matrixIndex == 0) {
					expectedRows = matrix.Length;
				} else {
					// Every matrix must have the same number of rows as the first; otherwise
					// #VALUE!.
					if (expectedRows != matrix.Length) {
						return ErrorValues2.ErrorValue.Value;
					}
				}
				matrixIndex += 1;
			}

			return MatrixFunctions.MathFunctions.PeYA3e5J8(matrices);
		}

		private object EvaluateCorrelation(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object first = node.method_7()[0];
			FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)first;
			double[] firstValues = ToDoubleArray(argument, cell);
			if (firstValues == null) {
				return null;
			}
			object second = node.method_7()[1];
			argument = (FormulaTokens3.FormulaNode)second;
			double[] secondValues = ToDoubleArray(argument, cell);
			if (secondValues == null) {
				return null;
			}
			bool failed = false;

			return Conversions.ValueConverter.aqERall6L(StatisticsLibrary.StatisticsFunctions.kS9AGlaHK(firstValues, secondValues, out failed));
		}

		private object EvaluateGeometricMean(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			double product = 1;
			int count = 0;
			int argumentIndex = 0;
			while (argumentIndex < node.method_7().Count) {
				object item = node.method_7()[argumentIndex];
				FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)item;
				object value = EvaluateCell(argument, cell);
				if (value is Array) {
					System.Collections.ArrayList numbers = new System.Collections.ArrayList();
					// Array arguments are reduced to their numbers through gDZcE7ada, which fills
					// the numbers list. Its error result, if any, ends the evaluation.
					value = Conversions.ValueConverter.gDZcE7ada(numbers, value, cell, false, false, false, false, Workbook.Settings.Date1904, false);
					if (value is ErrorValues2.ErrorValue) {
						return value;
					}
					int index = 0;
					while (index < numbers.Count) {
						if ((double)numbers[index] < 0) {
							return ErrorValues2.ErrorValue.Number;
						}
						product = product * (double)numbers[index];
						index += 1;
					}
					count += numbers.Count;
				} else {
					// An empty scalar counts as 0, so the result is 0 just as for an explicit
					// zero.
					if (value == null) {
						value = 0d;
					} else {
						value = Conversions.ValueConverter.BQYpk0n6i(Workbook, value, false);
					}
					if (value is ErrorValues2.ErrorValue) {
						return value;
					}
					double number = (double)value;
					// Any zero factor forces a result of 0 right away. A negative factor gives
					// #NUM!.
					if (number == 0) {
						return 0d;
					}
					if (number >= 0) {
						product = product * number;
						count += 1;
					} else {
						return ErrorValues2.ErrorValue.Number;
					}
				}
				argumentIndex += 1;
			}
			// With no numbers at all, the result is #NUM! rather than a division by zero in the
			// exponent.
			if (count == 0) {
				return ErrorValues2.ErrorValue.Number;
			}
			// The result is the count-th root of the product. For example, 2 and 8 give a product
			// of 16 and a count of 2, so the result is 4.
			return System.Math.Pow(product, 1d / count);
		}

		private object EvaluateForecast(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object targetValue = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
			object target = Conversions.ValueConverter.UakMmRXli(targetValue, Workbook.Settings.Date1904);
			if (target == null) {
				target = 0d;
			} else if (target is ErrorValues2.ErrorValue) {
				return target;
			}
			object knownYs = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell);
			object knownXs = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], cell);
			object pairs = Conversions.ValueConverter.dyy(knownYs, knownXs, Workbook.Settings);
			if (pairs is ErrorValues2.ErrorValue) {
				return pairs;
			}
			object[] series = (object[])pairs;
			return StatisticsLibrary.StatisticsFunctions.Lh5iRBIxQ((double)target, (double[])series[0], (double[])series[1]);
		}

		private object EvaluateSampleStdDev(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			double result = 0;
			double sumOfSquares = 0;
			double sum = 0;
			int count = 0;
			int argumentIndex;
			for (argumentIndex = 0; argumentIndex < node.method_7().Count; argumentIndex++) {
				object item = node.method_7()[argumentIndex];
				FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)item;
				object value = EvaluateCell(argument, cell);
				// Inside arrays, only double cells count. Scalars that are neither a double nor an
				// error are skipped.
				if (value is ErrorValues2.ErrorValue) {
					return value;
				} else if (value is double) {
					double number = (double)value;
					sum += number;
					sumOfSquares += number * number;
					count += 1;
				} else if (value is Array) {
					Array rows = (Array)value;
					System.Collections.IEnumerator enumerator = rows.GetEnumerator();
					while (enumerator.MoveNext()) {
						object row = enumerator.Current;
						if (row is Array) {
							Array cells = (Array)row;
							foreach (object entry in cells) {
								if (entry is double) {
									double number = (double)entry;
									sum += number;
									sumOfSquares += number * number;
									count += 1;
								}
							}
						}
					}
				}
			}
			// The sample formula divides by n(n - 1), so at least two numbers are needed.
			if (count < 2) {
				return ErrorValues2.ErrorValue.DivideByZero;
			}
			// For example, 1, 2 and 3 give n = 3, sum = 6 and sum of squares = 14. Then (42 - 36)
			// / 6 = 1, so the result is 1.
			result = System.Math.Sqrt((count * sumOfSquares - sum * sum) / (count * (count - 1)));
			return result;
		}

		private object EvaluatePopulationStdDev(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			double result = 0;
			double sumOfSquares = 0;
			double sum = 0;
			int count = 0;
			int argumentIndex;
			for (argumentIndex = 0; argumentIndex < node.method_7().Count; argumentIndex++) {
				object item = node.method_7()[argumentIndex];
				FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)item;
				object value = EvaluateCell(argument, cell);
				if (value is ErrorValues2.ErrorValue) {
					return value;
				} else if (value is double) {
					double number = (double)value;
					sum += number;
					sumOfSquares += number * number;
					count += 1;
				} else if (value is Array) {
					Array rows = (Array)value;
					System.Collections.IEnumerator enumerator = rows.GetEnumerator();
					while (enumerator.MoveNext()) {
						object row = enumerator.Current;
						if (row is Array) {
							Array cells = (Array)row;
							foreach (object entry in cells) {
								if (entry is double) {
									double number = (double)entry;
									sum += number;
									sumOfSquares += number * number;
									count += 1;
								}
							}
						}
					}
				}
			}
			// The population formula divides by n², so one number is enough.
			if (count < 1) {
				return ErrorValues2.ErrorValue.DivideByZero;
			}
			// The same values 1, 2 and 3 give (42 - 36) / 9 ≈ 0.667, whose square root is ≈ 0.816.
			result = System.Math.Sqrt((count * sumOfSquares - sum * sum) / (count * count));
			return result;
		}

		private object EvaluateSum(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			double sum = 0;
			int argumentIndex = 0;
			while (argumentIndex < node.method_7().Count) {
				FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[argumentIndex];
				object value = EvaluateCell(argument, cell);
				// Empty arguments add nothing. The first error ends the sum.
				if (value != null) {
					if (value is ErrorValues2.ErrorValue) {
						return value;
					}
					// convertText is the third argument to BQYpk0n6i. It is turned off for tokens
					// of kind Value and for the listed leading token codes, and left on otherwise.
					bool convertText = true;
					if (argument.method_9() != null) {
						FormulaNodeKinds.TokenKind kind = argument.GetState();
						if (kind == FormulaNodeKinds.TokenKind.Value) {
							convertText = false;
						} else {
							byte code = argument.method_9()[0];
							switch (code) {
								case 11:
								case 23:
								case 29:
								case 33:
								case 34:
									convertText = false;
									break;
							}
						}
					}
					value = Conversions.ValueConverter.BQYpk0n6i(Workbook, value, convertText);
					if (value is ErrorValues2.ErrorValue) {
						return value;
					} else {
						sum += (double)value;
					}
				}
				argumentIndex += 1;
			}

			return sum;
		}

		private object EvaluateConditionalAggregate(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			// A name that is not listed keeps kind 0.
			int functionKind = 0;
			string functionName;
			switch ((functionName = node.GetText())) {
				case "COUNTIF":
					functionKind = 0;
					break;
				case "COUNTIFS":
					functionKind = 1;
					break;
				case "SUMIF":
					functionKind = 2;
					break;
			}

			// The per-entry criteria path is used only when the cell is part of an array formula
			// or VHtuSwddH reports true for the node.
			bool arrayMode = cell != null && cell.IsInArray;
			if (!arrayMode && node.GetParent() != null) {
				arrayMode = References.CircularityChecker.VHtuSwddH(node);
			}
			FormulaTokens3.FormulaNode argument = (FormulaTokens3.FormulaNode)node.method_7()[0];
			object range = EvaluateCell(argument, cell);
			if (range is ErrorValues2.ErrorValue) {
				return range;
			}
			object valueRange = range;
			// With three arguments, the third supplies the values to aggregate. Otherwise the
			// criteria range itself is used.
			if (node.method_7().Count == 3) {
				valueRange = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[2], cell);
				if (valueRange is ErrorValues2.ErrorValue)
				{
					return valueRange;
				}
			}
			object[] ranges = new object[]{range};
			string[] operators = new string[1];
			object[] operands = new object[1];
			object criteria = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[1], cell);
			if (criteria == null)
			{
				// An empty criterion gives 0 without scanning the range.
				return 0d;
			}
			if (criteria is ErrorValues2.ErrorValue) {
				criteria = ErrorValues.AlignmentConverter.YaH9VX74N((ErrorValues2.ErrorValue)criteria);
				object[] parsedError = FunctionCriteria.CriteriaHelper.yOhfrQelX((string)criteria);
				operators[0] = (string)parsedError[0];
				operands[0] = parsedError[1];
			}
			else
			{
				// In array mode, each criteria entry is parsed on its own into an operator and
				// operand. A null row leaves its slots null.
				if (arrayMode && criteria is System.Array) {
					System.Array criteriaRows = (System.Array)criteria;
					string[][] rowOperators = new string[criteriaRows.Length][];
					object[][] rowOperands = new object[criteriaRows.Length][];
					int rowIndex = 0;
					while (rowIndex < criteriaRows.Length) {
						object rowValue = criteriaRows.GetValue(rowIndex);
						if (rowValue != null) {
							if (rowValue is System.Array) {
								System.Array criteriaRow = (System.Array)rowValue;
								rowOperators[rowIndex] = new string[criteriaRow.Length];
								rowOperands[rowIndex] = new object[criteriaRow.Length];
								int columnIndex = 0;
								while (columnIndex < criteriaRow.Length) {
									object entry = criteriaRow.GetValue(columnIndex);
									entry = Conversions.ValueConverter.d1n5m9ip3(entry);
									if (entry is ErrorValues2.ErrorValue) {
										return entry;
									}
									string text = (string)entry;
									object[] parsed = FunctionCriteria.CriteriaHelper.yOhfrQelX(text);
									rowOperators[rowIndex][columnIndex] = (string)parsed[0];
									rowOperands[rowIndex][columnIndex] = parsed[1];
									columnIndex += 1;
								}
							}
							else
							{
								rowOperators[rowIndex] = new string[1];
								rowOperands[rowIndex] = new object[1];
								object entry = Conversions.ValueConverter.d1n5m9ip3(rowValue);
								if (entry is ErrorValues2.ErrorValue) {
									return entry;
								}
								string text = (string)entry;
								object[] parsed = FunctionCriteria.CriteriaHelper.yOhfrQelX(text);
								rowOperators[rowIndex][0] = (string)parsed[0];
								rowOperands[rowIndex][0] = parsed[1];
							}
						}
						rowIndex += 1;
					}
					return SwitchFunction.SwitchEvaluator.I9w8lyaWr(this, Workbook.Worksheets, cell, valueRange, ranges, rowOperators, rowOperands, functionKind);
				}
				// A numeric criterion is matched with "=" directly and is not parsed as text.
				if (criteria != null && criteria is double) {
					operators[0] = "=";
					operands[0] = criteria;
				}
				else
				{
					object entry = Conversions.ValueConverter.d1n5m9ip3(criteria);
					if (entry is ErrorValues2.ErrorValue) {
						return entry;
					}
					string text = (string)entry;
					object[] parsed = FunctionCriteria.CriteriaHelper.yOhfrQelX(text);
					operators[0] = (string)parsed[0];
					operands[0] = parsed[1];
				}
			}
			string aggregateName;
			switch ((aggregateName = node.GetText())) {
				case "COUNTIF":
					return SwitchFunction.SwitchEvaluator.a5GSiQIxO(node, this, Workbook.Worksheets, cell, valueRange, ranges, operators, operands, 0);
				case "COUNTIFS":
					return SwitchFunction.SwitchEvaluator.a5GSiQIxO(node, this, Workbook.Worksheets, cell, valueRange, ranges, operators, operands, 1);
				case "SUMIF":
					return SwitchFunction.SwitchEvaluator.a5GSiQIxO(node, this, Workbook.Worksheets, cell, valueRange, ranges, operators, operands, 2);
			}

			return null;
		}

		private object EvaluateCountIfs(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object valueRange = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
			if (valueRange is ErrorValues2.ErrorValue) {
				return valueRange;
			}
			int offset = 1;
			// Argument 0 is the value range, and the rest come in range and criteria pairs. For
			// example, 5 arguments give 2 pairs at (1, 2) and (3, 4); an odd trailing argument is
			// ignored.
			int pairCount = (node.method_7().Count - 1) / 2;
			object[] ranges = new object[pairCount];
			string[] operators = new string[pairCount];
			object[] operands = new object[pairCount];
			int pairIndex = 0;
			while (pairIndex < pairCount) {
				ranges[pairIndex] = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[pairIndex * 2 + offset], cell);
				object criteria = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[pairIndex * 2 + offset + 1], cell);
				criteria = Conversions.ValueConverter.d1n5m9ip3(criteria);
				if (criteria is ErrorValues2.ErrorValue) {
					return criteria;
				}
				string text = (string)criteria;
				object[] parsed = FunctionCriteria.CriteriaHelper.yOhfrQelX(text);
				operators[pairIndex] = (string)parsed[0];
				operands[pairIndex] = parsed[1];
				pairIndex += 1;
			}

			return SwitchFunction.SwitchEvaluator.a5GSiQIxO(node, this, Workbook.Worksheets, cell, valueRange, ranges, operators, operands, 0);
		}

		private object EvaluateAverageIfs(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			int offset = 0;
			// Pairs start at argument 0, so the first range serves as both the value range and the
			// first criteria range. For example, 4 arguments give pairs (0, 1) and (2, 3).
			int pairCount = node.method_7().Count / 2;
			object[] ranges = new object[pairCount];
			string[] operators = new string[pairCount];
			object[] operands = new object[pairCount];
			int pairIndex = 0;
			while (pairIndex < pairCount) {
				ranges[pairIndex] = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[pairIndex * 2 + offset], cell);
				object criteria = EvaluateCell((FormulaTokens3.FormulaNode)node.method_7()[pairIndex * 2 + offset + 1], cell);
				criteria = Conversions.ValueConverter.d1n5m9ip3(criteria);
				if (criteria is ErrorValues2.ErrorValue) {
					return criteria;
				}
				string text = (string)criteria;
				object[] parsed = FunctionCriteria.CriteriaHelper.yOhfrQelX(text);
				operators[pairIndex] = (string)parsed[0];
				operands[pairIndex] = parsed[1];
				pairIndex += 1;
			}

			// Kind 2 is passed here, the same code that SUMIF uses above.
			return SwitchFunction.SwitchEvaluator.a5GSiQIxO(node, this, Workbook.Worksheets, cell, ranges[0], ranges, operators, operands, 2);
		}
	}
}
