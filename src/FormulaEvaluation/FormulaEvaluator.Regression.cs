/*
 * Evaluates a group of worksheet functions on parsed formula nodes: a product, a squared
 * correlation, a comparison, a rank, a rate solver, regression and growth fits, a t-test, matrix
 * operations and transposition. Each method reads its arguments by fixed position from
 * node.GetArguments(), evaluates them through EvaluateFormula2 against the calling cell, and
 * converts the results with ValueConverter using the Date1904 flag from tXQulkerJN.Settings. The
 * numbers then go to the math, statistics or t-test helpers. Most methods return error values from
 * their arguments as the result, and return null when a required argument evaluates to null.
 */
using System;
using System.Collections;
using Aspose.Cells;
using FinancialHelpers;
using Conversions;
using TTestFunctions;
using NumericTextParsing;
using ErrorValues2;
using FormulaTokens3;
using Resources2;
using MatrixFunctions;
using FormulaNumberConversion;

namespace FormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Multiplies every numeric value found in the arguments. Doubles and dates count, and so
		/// do strings only when the argument's first token byte is 23. Arrays are walked cell by
		/// cell. Example: arguments 2, the string "3" under token 23, and a range {4, "x"} give
		/// 2*3*4 = 24.
		/// </summary>
		private object ProductOfValues(FormulaNode node, Cell cell)
		{
			// Starts at 1 so that the first number multiplied in becomes the product.
			double product = 1;
			// Stays true until a number is multiplied in, so an argument list holding no numbers
			// returns 0 instead of the starting 1.
			bool empty = true;
			int i = 0;
			FormulaNode argument;
			object value;
			while (i < node.GetArguments().Count)
			{
				argument = (FormulaNode)node.GetArguments()[i];
				value = EvaluateFormula2(argument, cell);
				if (value != null)
				{
					// The first error found, in argument order, becomes the result, and the
					// remaining arguments are not evaluated.
					if (value is ErrorValue)
					{
						return value;
					}
					switch (Type.GetTypeCode(value.GetType()))
					{
					case TypeCode.Double:
					{
						double number = (double)value;
						// A zero makes the product 0 whatever follows, so the method returns at
						// once without evaluating later arguments.
						if (number == 0)
						{
							return 0d;
						}
						product *= number;
						if (empty)
						{
							empty = false;
						}
						break;
					}
					case TypeCode.DateTime:
					{
						// Dates are multiplied as their serial numbers, which depend on the
						// workbook's Date1904 flag.
						double number = CellsHelper.GetDoubleFromDateTime((DateTime)value, tXQulkerJN.Settings.Date1904);
						if (number == 0)
						{
							return 0d;
						}
						product *= number;
						if (empty)
						{
							empty = false;
						}
						break;
					}
					case TypeCode.String:
						// Strings are parsed only for this token kind. Strings from any other
						// argument fall through to the break and are ignored.
						if (argument.GetTokenData()[0] == 23)
						{
							if (NumericText.IsNumeric((string)value))
							{
								try
								{
									// A string that passes IsNumeric but still fails double.Parse
									// is caught below and also yields the Value error.
									product *= double.Parse((string)value);
									if (empty)
									{
										empty = false;
									}
								}
								catch
								{
									return ErrorValue.Value;
								}
							}
							else
							{
								return ErrorValue.Value;
							}
						}
						break;
					// Besides arrays, other object values and any type code without a case here
					// (booleans, for example) are skipped.
					case TypeCode.Object:
						if (value is Array)
						{
							// The array is treated as jagged: an outer array of rows, each of
							// which is itself an Array.
							Array rows = (Array)value;
							for (int j = 0; j < rows.Length; j++)
							{
								Array row = (Array)rows.GetValue(j);
								for (int k = 0; k < row.Length; k++)
								{
									value = row.GetValue(k);
									if (value == null)
									{
										continue;
									}
									if (value is ErrorValue)
									{
										return value;
									}
									// Inside arrays only doubles and dates count. Text, booleans
									// and other cell values are skipped silently, unlike literal
									// numeric strings at the top level.
									switch (Type.GetTypeCode(value.GetType()))
									{
									case TypeCode.Double:
									{
										double number = (double)value;
										if (number == 0)
										{
											return 0d;
										}
										product *= number;
										if (empty)
										{
											empty = false;
										}
										break;
									}
									case TypeCode.DateTime:
									{
										double number = CellsHelper.GetDoubleFromDateTime((DateTime)value, tXQulkerJN.Settings.Date1904);
										if (number == 0)
										{
											return 0d;
										}
										product *= number;
										if (empty)
										{
											empty = false;
										}
										break;
									}
									}
								}
							}
						}
						break;
					}
				}
				i++;
			}
			// Example: PRODUCT over a range holding only text multiplies nothing in, so the result
			// is 0 rather than 1.
			if (empty)
			{
				return 0d;
			}
			return product;
		}

		/// <summary>
		/// Returns the square of the correlation between two equal-length vectors built from the
		/// first two arguments. Example: a correlation of 0.5 gives 0.25.
		/// </summary>
		private object SumOfSquaredDifferences(FormulaNode node, Cell cell)
		{
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			double[] firstValues = ToDoubleVector(argument, cell);
			object result;
			if (firstValues == null)
			{
				result = null;
			}
			else
			{
				argument = (FormulaNode)node.GetArguments()[1];
				double[] secondValues = ToDoubleVector(argument, cell);
				if (secondValues == null)
				{
					result = null;
				}
				else
				{
					// Vectors are paired element by element, so a length mismatch gives
					// NotAvailable before any correlation is computed.
					if (firstValues.Length != secondValues.Length)
					{
						result = ErrorValue.NotAvailable;
					}
					else
					{
						object correlation = MathFunctions.Correlation(firstValues, secondValues);
						// An error from Correlation is returned as is. Casting it to double would
						// fail.
						if (correlation is ErrorValue)
						{
							result = correlation;
						}
						else
						{
							result = (double)correlation * (double)correlation;
						}
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Evaluates both operands first, left then right, and delegates the comparison to
		/// FinancialFunctions.Compare with the workbook settings.
		/// </summary>
		private object CompareOperands(FormulaNode node, Cell cell)
		{
			object left = EvaluateFormula2((FormulaNode)node.GetArguments()[0], cell);
			object right = EvaluateFormula2((FormulaNode)node.GetArguments()[1], cell);
			return FinancialFunctions.Compare(left, right, tXQulkerJN.Settings);
		}

		/// <summary>
		/// Ranks a number within the doubles of a reference. Non-numeric cells are skipped, so they
		/// never affect the rank. Values are sorted ascending. An optional third argument of 0, or
		/// no third argument, gives a descending rank, and any other number gives an ascending
		/// rank.
		/// </summary>
		private object RankValue(FormulaNode node, Cell cell)
		{
			// Only two or three arguments are accepted. Any other count, or no argument list,
			// throws a formula exception naming the sheet and the cell.
			if (node.GetArguments() != null && (node.GetArguments().Count == 2 || node.GetArguments().Count == 3))
			{
				FormulaNode argument = (FormulaNode)node.GetArguments()[0];
				object numberValue = EvaluateFormula2(argument, cell);
				argument = (FormulaNode)node.GetArguments()[1];
				object referenceValue = EvaluateFormula2(argument, cell);
				// Result codes: a reference that is not a jagged object array gives Num, a
				// non-double number gives Value, and a number absent from the doubles gives
				// NotAvailable.
				if (referenceValue is object[][])
				{
					object[][] rows = (object[][])referenceValue;
					if (numberValue is double)
					{
						object[] firstRow = rows[0];
						ArrayList values = new ArrayList();
						for (int i = 0; i < rows.Length; i++)
						{
							// Every row is read up to the first row's length, so the reference is
							// expected to be rectangular.
							for (int j = 0; j < firstRow.Length; j++)
							{
								object item = rows[i][j];
								if (item is double)
								{
									values.Add(item);
								}
							}
						}
						// ArrayList.Sort orders the boxed doubles ascending. The first match found
						// below is therefore the lowest index of any tie.
						values.Sort();
						double target = (double)numberValue;
						for (int k = 0; k < values.Count; k++)
						{
							double current = (double)values[k];
							if (current == target)
							{
								if (node.GetArguments().Count == 3)
								{
									FormulaNode orderArgument = (FormulaNode)node.GetArguments()[2];
									object orderValue = EvaluateFormula2(orderArgument, cell);
									if (orderValue is double)
									{
										int order = (int)NumberConverter.ToNumber(orderValue);
										if (order == 0)
										{
											// For a descending rank, k moves past the last copy of
											// the target. Example: sorted [1,3,3,5] with target 3
											// gives first k=1, then k=3, so the rank is 4-3+1 = 2.
											k++;
											while (true)
											{
												if (k >= values.Count)
												{
													break;
												}
												double next = (double)values[k];
												if (next != target)
												{
													break;
												}
												k++;
											}
											return (double)values.Count - (double)k + 1;
										}
										// Ascending rank is the first matching position plus one.
										// Example: in [1,3,3,5] the target 3 ranks 2, and ties
										// share the lowest rank.
										return (double)k + 1;
									}
									// An order argument that is not a double gives Value, even
									// though the number was found.
									return ErrorValue.Value;
								}
								// With no order argument this repeats the descending computation
								// used for order 0.
								for (k++; k < values.Count; k++)
								{
									double next = (double)values[k];
									if (next != target)
									{
										break;
									}
								}
								return (double)values.Count - (double)k + 1;
							}
						}
						return ErrorValue.NotAvailable;
					}
					return ErrorValue.Value;
				}
				return ErrorValue.Num;
			}
			throw new CellsException(ExceptionType.Formula, FeatureFlags.DecodeString(353750) + cell.GetCells().GetWorksheet().Name + FeatureFlags.DecodeString(353792) + cell.Name);
		}

		/// <summary>
		/// Solves for an interest rate from 3 to 6 arguments: periods, payment, present value,
		/// optional future value, optional type, and optional guess. The guess defaults to 0.1. A
		/// non-numeric conversion of any argument is returned as the result.
		/// </summary>
		private object ComputeDistribution(FormulaNode node, Cell cell)
		{
			int count = node.GetArguments().Count;
			if (node.GetArguments() != null && count >= 3 && count <= 6)
			{
				object periodsValue = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[0], cell), tXQulkerJN.Settings.Date1904);
				if (periodsValue is double)
				{
					double periods = (double)periodsValue;
					double payment = 0;
					double futureValue = 0;
					bool futureValueRead = false;
					object paymentValue = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[1], cell), tXQulkerJN.Settings.Date1904);
					if (paymentValue is double)
					{
						payment = (double)paymentValue;
						// When the payment is non-negative, the future value is read before the
						// present value. If both fail to convert, the future value's error is the
						// one returned. Otherwise the present value is read first.
						if (payment >= 0 && count > 3)
						{
							object futureValueObject = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[3], cell), tXQulkerJN.Settings.Date1904);
							if (futureValueObject is double)
							{
								futureValue = (double)futureValueObject;
								futureValueRead = true;
							}
							else
							{
								return futureValueObject;
							}
						}
						double presentValue = 0;
						object presentValueObject = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[2], cell), tXQulkerJN.Settings.Date1904);
						if (presentValueObject is double)
						{
							presentValue = (double)presentValueObject;
							// futureValueRead prevents the fourth argument from being evaluated
							// twice when it was already read above.
							if (count > 3 && !futureValueRead)
							{
								object futureValueObject = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[3], cell), tXQulkerJN.Settings.Date1904);
								if (futureValueObject is double)
								{
									futureValue = (double)futureValueObject;
								}
								else
								{
									return futureValueObject;
								}
							}
						}
						else
						{
							return presentValueObject;
						}
						double type = 0;
						if (count > 4)
						{
							object typeValue = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[4], cell), tXQulkerJN.Settings.Date1904);
							if (typeValue is double)
							{
								type = (double)typeValue;
								// Any non-zero type is normalised to 1, so a type of 2 or -1 acts
								// like 1.
								if (type != 0)
								{
									type = 1;
								}
							}
							else
							{
								return typeValue;
							}
						}
						double guess = 0.1;
						if (count > 5)
						{
							object guessValue = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[5], cell), tXQulkerJN.Settings.Date1904);
							if (guessValue is double)
							{
								guess = (double)guessValue;
								// A zero guess falls back to the default 0.1.
								if (guess == 0)
								{
									guess = 0.1;
								}
							}
							else
							{
								return guessValue;
							}
						}
						// Zero periods give Num. A guess of -1 or less gives Value. Only then is
						// SolveRate called.
						if (periods != 0)
						{
							if (!(guess <= -1))
							{
								return FormulaStatistics.StatisticsFunctions.SolveRate(periods, payment, presentValue, futureValue, type, guess);
							}
							return ErrorValue.Value;
						}
						return ErrorValue.Num;
					}
					return paymentValue;
				}
				return periodsValue;
			}
			throw new CellsException(ExceptionType.Formula, FeatureFlags.DecodeString(353798) + cell.GetCells().GetWorksheet().Name + FeatureFlags.DecodeString(353840) + cell.Name);
		}

		/// <summary>
		/// Builds a 7-row table from a least-squares fit. The second argument supplies the known
		/// values, flattened row by row, and the first argument supplies the predictor matrix.
		/// Every row is as wide as the predictor column count. Rows 0, 1, 3 and 5 hold text labels,
		/// and rows 2, 4 and 6 hold fitted numbers.
		/// </summary>
		private object BuildRegressionTable(FormulaNode node, Cell cell)
		{
			FormulaNode argument = (FormulaNode)node.GetArguments()[1];
			object knownValues = EvaluateFormula2(argument, cell);
			if (knownValues == null)
			{
				return null;
			}
			if (knownValues is Array)
			{
				double[][] matrix = ValueConverter.ToDoubleMatrix(knownValues, tXQulkerJN.Settings.Date1904);
				double[] row = matrix[0];
				int rowCount = matrix.Length;
				int columnCount = row.Length;
				// Flattens row-major. Example: [[1,2],[3,4]] becomes [1,2,3,4].
				double[] flattened = new double[rowCount * columnCount];
				for (int i = 0; i < rowCount; i++)
				{
					row = matrix[i];
					for (int j = 0; j < columnCount; j++)
					{
						flattened[i * columnCount + j] = row[j];
					}
				}
				argument = (FormulaNode)node.GetArguments()[0];
				object predictorValues = EvaluateFormula2(argument, cell);
				double[][] predictors = ValueConverter.ToDoubleMatrix(predictorValues, tXQulkerJN.Settings.Date1904);
				object[][] fit = MathFunctions.LeastSquaresFit(flattened, predictors);
				object[][] table = new object[7][];
				// The table width follows the first predictor row, so predictors are expected to
				// have one column per coefficient.
				int coefficientCount = predictors[0].Length;
				for (int k = 0; k < 7; k++)
				{
					table[k] = new object[coefficientCount];
					switch (k)
					{
					case 0:
						table[0][0] = FeatureFlags.DecodeString(353846) + coefficientCount.ToString() + FeatureFlags.DecodeString(353906);
						break;
					case 1:
						for (int l = 0; l < coefficientCount; l++)
						{
							table[1][l] = FeatureFlags.DecodeString(353926) + (l + 1).ToString() + FeatureFlags.DecodeString(353934);
						}
						break;
					case 2:
						for (int m = 0; m < coefficientCount; m++)
						{
							// Coefficients are written in reverse. Example: with 2 coefficients,
							// row 2 holds fit[0][1] then fit[0][0].
							table[2][m] = fit[0][coefficientCount - m - 1];
						}
						break;
					case 3:
						table[3][0] = FeatureFlags.DecodeString(353964);
						break;
					case 4:
						// Takes the entry of fit's first row that follows the coefficientCount
						// coefficients.
						table[4][0] = fit[0][coefficientCount];
						break;
					case 5:
						table[5][0] = FeatureFlags.DecodeString(353986);
						break;
					case 6:
						table[6][0] = fit[2][1];
						break;
					}
				}
				return table;
			}
			return null;
		}

		/// <summary>
		/// Fits an exponential curve by taking the natural log of every known value, running a
		/// linear least-squares fit on the logs, and then exponentiating the first row of the fit.
		/// The first argument gives the known values, and an optional second argument gives the
		/// predictors.
		/// </summary>
		private object ExponentialGrowthFit(FormulaNode node, Cell cell)
		{
			double[][] predictors = null;
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object knownValues = EvaluateFormula2(argument, cell);
			if (knownValues == null)
			{
				return null;
			}
			if (knownValues is Array)
			{
				double[][] matrix = ValueConverter.ToDoubleMatrix(knownValues, tXQulkerJN.Settings.Date1904);
				double[] row = matrix[0];
				int rowCount = matrix.Length;
				int columnCount = row.Length;
				double[] logValues = new double[rowCount * columnCount];
				for (int i = 0; i < rowCount; i++)
				{
					row = matrix[i];
					for (int j = 0; j < columnCount; j++)
					{
						logValues[i * columnCount + j] = row[j];
					}
				}
				for (int index = 0; index < logValues.Length; index++)
				{
					// Written as !(x > 0), so zero, negatives and NaN all give Num before any log
					// is taken.
					if (!(logValues[index] > 0))
					{
						return ErrorValue.Num;
					}
					logValues[index] = Math.Log(logValues[index]);
				}
				if (node.GetArguments().Count > 1)
				{
					argument = (FormulaNode)node.GetArguments()[1];
					object predictorValues = EvaluateFormula2(argument, cell);
					predictors = ValueConverter.ToDoubleMatrix(predictorValues, tXQulkerJN.Settings.Date1904);
				}
				// Without predictors, the x values default to 1..n, one per row. Example: four
				// known values give [[1],[2],[3],[4]].
				if (predictors == null || predictors.Length <= 0)
				{
					predictors = new double[logValues.Length][];
					for (int k = 0; k < logValues.Length; k++)
					{
						predictors[k] = new double[1];
						predictors[k][0] = k + 1;
					}
				}
				else if (predictors.Length == 1 && predictors[0].Length == logValues.Length)
				{
					// A single predictor row with one entry per known value is turned into a
					// column, matching the one-row-per-observation shape used by the default
					// predictors.
					predictors = MathFunctions.Transpose(predictors);
				}
				object[][] fit = MathFunctions.LeastSquaresFit(logValues, predictors);
				for (int l = 0; l < fit[0].Length; l++)
				{
					// Exponentiates every entry of the first fit row, turning the log-scale
					// coefficients back into multiplicative factors.
					fit[0][l] = Math.Exp((double)fit[0][l]);
				}
				// In fit rows 2 through 4, every column from index 2 onward is overwritten with
				// the same decoded string.
				for (int m = 2; m < 5; m++)
				{
					object[] fitRow = fit[m];
					for (int n = 2; n < fitRow.Length; n++)
					{
						fitRow[n] = FeatureFlags.DecodeString(354008);
					}
				}
				return fit;
			}
			return null;
		}

		/// <summary>
		/// Evaluates two data arguments as double arrays, then a numeric third argument. If there
		/// is a fourth argument, it calls FitWithOption. Otherwise it calls Fit. A null first or
		/// second argument gives null, and any conversion error is returned unchanged.
		/// </summary>
		private object LinearRegressionFit(FormulaNode node, Cell cell)
		{
			object value = EvaluateFormula2((FormulaNode)node.GetArguments()[0], cell);
			if (value == null)
			{
				return null;
			}
			object firstConverted = ValueConverter.ToDoubleArray(value, cell, tXQulkerJN.Settings.Date1904, true);
			if (firstConverted is ErrorValue)
			{
				return firstConverted;
			}
			double[] firstValues = (double[])firstConverted;
			value = EvaluateFormula2((FormulaNode)node.GetArguments()[1], cell);
			if (value == null)
			{
				return null;
			}
			object secondConverted = ValueConverter.ToDoubleArray(value, cell, tXQulkerJN.Settings.Date1904, true);
			if (secondConverted is ErrorValue)
			{
				return secondConverted;
			}
			double[] secondValues = (double[])secondConverted;
			object parameter = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[2], cell), tXQulkerJN.Settings.Date1904);
			if (parameter is ErrorValue)
			{
				return parameter;
			}
			// The cast is safe only because ToNumericValue yields either an ErrorValue, returned
			// just above, or a double.
			double number = (double)parameter;
			if (node.GetArguments().Count > 3)
			{
				parameter = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[3], cell), tXQulkerJN.Settings.Date1904);
				if (parameter is ErrorValue)
				{
					return parameter;
				}
				double option = (double)parameter;
				return StatisticsLibrary.StatisticsFunctions.FitWithOption(firstValues, secondValues, number, option);
			}
			return StatisticsLibrary.StatisticsFunctions.Fit(firstValues, secondValues, number);
		}

		/// <summary>
		/// Runs a t-test on two arrays. The third argument is the tail count, and it must truncate
		/// to 1 or 2. The fourth argument is the test mode, and it must truncate to 1, 2 or 3. Any
		/// other value gives Num. The mode argument is evaluated only after the tails value is
		/// accepted.
		/// </summary>
		private object ComputeByMode(FormulaNode node, Cell cell)
		{
			object value = EvaluateFormula2((FormulaNode)node.GetArguments()[0], cell);
			if (value == null)
			{
				return null;
			}
			value = ValueConverter.ToDoubleArray(value, cell, tXQulkerJN.Settings.Date1904, true);
			if (value is ErrorValue)
			{
				return value;
			}
			double[] firstValues = (double[])value;
			value = EvaluateFormula2((FormulaNode)node.GetArguments()[1], cell);
			if (value == null)
			{
				return null;
			}
			value = ValueConverter.ToDoubleArray(value, cell, tXQulkerJN.Settings.Date1904, true);
			if (value is ErrorValue)
			{
				return value;
			}
			double[] secondValues = (double[])value;
			object parameter = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[2], cell), tXQulkerJN.Settings.Date1904);
			if (parameter is ErrorValue)
			{
				return parameter;
			}
			int tails = (int)NumberConverter.ToNumber(parameter);
			switch (tails)
			{
			case 1:
			case 2:
			{
				parameter = ValueConverter.ToNumericValue(EvaluateFormula2((FormulaNode)node.GetArguments()[3], cell), tXQulkerJN.Settings.Date1904);
				if (parameter is ErrorValue)
				{
					return parameter;
				}
				int mode = (int)NumberConverter.ToNumber(parameter);
				switch (mode)
				{
				case 1:
				case 2:
				case 3:
					return TTestCalculator.Compute(firstValues, secondValues, tails, mode);
				default:
					return ErrorValue.Num;
				}
			}
			default:
				return ErrorValue.Num;
			}
		}

		/// <summary>
		/// Evaluates the first argumentCount arguments as numeric matrices and dispatches on the
		/// function name to one of four operations. An unmatched name gives null. The first
		/// argument error found is returned before any dispatch.
		/// </summary>
		private object DispatchMatrixFunction(FormulaNode node, Cell cell, int argumentCount)
		{
			object[] values = new object[argumentCount];
			for (int i = 0; i < argumentCount; i++)
			{
				FormulaNode argument = (FormulaNode)node.GetArguments()[i];
				object value = EvaluateFormula2(argument, cell);
				value = ValueConverter.ToNumericMatrix(value, tXQulkerJN.Settings.Date1904);
				if (value != null)
				{
					if (value is ErrorValue)
					{
						return value;
					}
				}
				values[i] = value;
			}
			double[][] firstMatrix = (double[][])values[0];
			double[][] secondMatrix = null;
			if (argumentCount > 1)
			{
				secondMatrix = (double[][])values[1];
			}
			string functionName;
			if ((functionName = node.GetFunctionName()) != null)
			{
				if (functionName == FeatureFlags.DecodeString(354020))
				{
					// The first branch passes both matrices to PairedStatistic, including the case
					// where the second matrix is null.
					return StatisticsLibrary.StatisticsFunctions.PairedStatistic(firstMatrix, secondMatrix);
				}
				if (functionName == FeatureFlags.DecodeString(354038))
				{
					if (firstMatrix == null)
					{
						return null;
					}
					// The determinant branch requires a square matrix. Example: a 2x3 input gives
					// Value.
					if (firstMatrix.Length != firstMatrix[0].Length)
					{
						return ErrorValue.Value;
					}
					return MathFunctions.Determinant(firstMatrix);
				}
				if (functionName == FeatureFlags.DecodeString(354056))
				{
					return ValueConverter.ToObjectMatrix(MathFunctions.Inverse(firstMatrix));
				}
				if (functionName == FeatureFlags.DecodeString(354076))
				{
					// The product branch requires the first matrix's column count to equal the
					// second matrix's row count. Example: 2x3 times 3x4 proceeds, while 2x3 times
					// 2x3 gives Value.
					if (firstMatrix == null || secondMatrix == null || firstMatrix[0].Length != secondMatrix.Length)
					{
						return ErrorValue.Value;
					}
					return ValueConverter.ToObjectMatrix(MathFunctions.Multiply(firstMatrix, secondMatrix));
				}
			}
			return null;
		}

		/// <summary>
		/// Performs a linear least-squares fit. The first argument gives the known values,
		/// flattened row-major. The optional second argument gives the predictors, and the optional
		/// fourth argument is a statistics flag. Errors from either of the first two arguments are
		/// returned.
		/// </summary>
		private object ForecastTable(FormulaNode node, Cell cell)
		{
			double[][] predictors = null;
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object knownValues = EvaluateFormula2(argument, cell);
			if (knownValues == null)
			{
				return null;
			}
			if (knownValues is ErrorValue)
			{
				return knownValues;
			}
			if (knownValues is Array)
			{
				double[][] matrix = ValueConverter.ToDoubleMatrix(knownValues, tXQulkerJN.Settings.Date1904);
				double[] row = matrix[0];
				int rowCount = matrix.Length;
				int columnCount = row.Length;
				double[] flattened = new double[rowCount * columnCount];
				for (int i = 0; i < rowCount; i++)
				{
					row = matrix[i];
					for (int j = 0; j < columnCount; j++)
					{
						flattened[i * columnCount + j] = row[j];
					}
				}
				object predictorValues = null;
				if (node.GetArguments().Count > 1)
				{
					argument = (FormulaNode)node.GetArguments()[1];
					predictorValues = EvaluateFormula2(argument, cell);
					if (predictorValues is ErrorValue)
					{
						return predictorValues;
					}
				}
				bool statistics = false;
				if (node.GetArguments().Count > 3)
				{
					argument = (FormulaNode)node.GetArguments()[3];
					object statisticsValue = EvaluateFormula2(argument, cell);
					// The statistics flag counts only when the fourth argument evaluates to a
					// boolean. Any other value leaves it false.
					if (statisticsValue != null && statisticsValue is bool)
					{
						statistics = (bool)statisticsValue;
					}
				}
				if (predictorValues != null)
				{
					predictors = ValueConverter.ToDoubleMatrix(predictorValues, tXQulkerJN.Settings.Date1904);
				}
				if (predictors != null && predictors.Length != 0)
				{
					// Predictors must be either one row with an entry per observation, which is
					// then transposed, or one row per observation. Any other shape gives Ref.
					if (predictors.Length == 1 && predictors[0].Length == flattened.Length)
					{
						predictors = MathFunctions.Transpose(predictors);
					}
					else
					{
						if (predictors.Length != flattened.Length)
						{
							return ErrorValue.Ref;
						}
					}
				}
				else
				{
					// Without predictors, the x values default to 1..n. Example: three known
					// values give [[1],[2],[3]].
					predictors = new double[flattened.Length][];
					for (int k = 0; k < flattened.Length; k++)
					{
						predictors[k] = new double[1];
						predictors[k][0] = k + 1;
					}
				}
				object[][] fit = MathFunctions.LeastSquaresFit(flattened, predictors);
				// For a cell outside an array formula with statistics off, only the coefficients
				// are returned, each in its own row as a one-column table. A null cell always gets
				// the full table.
				if (cell != null && !cell.IsInArray && !statistics)
				{
					object[] coefficients = fit[0];
					fit = new object[coefficients.Length][];
					for (int l = 0; l < coefficients.Length; l++)
					{
						fit[l] = new object[1] { coefficients[l] };
					}
					return fit;
				}
				// In the full table, fit rows 2 through 4 have every column from index 2 onward
				// overwritten with the same decoded string.
				for (int m = 2; m < 5; m++)
				{
					object[] fitRow = fit[m];
					for (int n = 2; n < fitRow.Length; n++)
					{
						fitRow[n] = FeatureFlags.DecodeString(354090);
					}
				}
				return fit;
			}
			return null;
		}

		/// <summary>
		/// Transposes an array result. A double[][] is passed to Transpose, and any other array is
		/// cast to object[][] for TransposeObjects. A non-array value, including null or an error,
		/// is returned unchanged.
		/// </summary>
		private object NormalizeArrayValue(FormulaNode node, Cell cell)
		{
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object value = EvaluateFormula2(argument, cell);
			object result;
			if (value is Array)
			{
				if (value is double[][])
				{
					result = MathFunctions.Transpose((double[][])value);
				}
				else
				{
					result = MathFunctions.TransposeObjects((object[][])value);
				}
			}
			else
			{
				result = value;
			}
			return result;
		}
	}
}
