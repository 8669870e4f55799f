using System;
using System.Collections;
using Aspose.Cells;
using FormulaTokens3;

namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Multiplies every numeric argument, returning the first error value met, and 0 as soon as
		/// any factor is zero so later arguments are never evaluated.
		/// </summary>
		private object Product(FormulaNode node, Cell cell)
		{
			double num;
			num = 1.0;
			bool flag;
			// Stays true until at least one number has been multiplied in; with no numbers at all
			// the result is 0.0 rather than the running product of 1.0.
			flag = true;
			int i;
			for (i = 0; i < node.GetArguments().Count; i++)
			{
				FormulaNode argument;
				argument = (FormulaNode)node.GetArguments()[i];
				object obj;
				obj = EvaluateCell(argument, cell);
				if (obj != null)
				{
					if (obj is ErrorValues2.ErrorValue)
					{
						return obj;
					}
					switch (Type.GetTypeCode(obj.GetType()))
					{
					case TypeCode.Double:
					{
						double num2;
						num2 = (double)obj;
						// A zero factor short-circuits with a boxed int 0, not a double, so
						// callers must not assume the result is always a double.
						if (num2 == 0.0)
						{
							return 0;
						}
						num *= num2;
						if (!flag)
						{
							continue;
						}
						flag = false;
						continue;
					}
					case TypeCode.DateTime:
					{
						double doubleFromDateTime;
						// Dates are turned into serial day numbers under the workbook's 1900 or
						// 1904 date system before multiplying.
						doubleFromDateTime = CellsHelper.GetDoubleFromDateTime((DateTime)obj, Workbook.Settings.Date1904);
						if (doubleFromDateTime == 0.0)
						{
							return 0;
						}
						num *= doubleFromDateTime;
						if (!flag)
						{
							continue;
						}
						flag = false;
						continue;
					}
					case TypeCode.String:
					{
						// Text is only counted when the argument's first token is 23; other text,
						// such as text reached through a reference, is skipped.
						if (argument.GetTokens()[0] != 23)
						{
							continue;
						}
						// Literal text that is not numeric makes the whole product a #VALUE! error
						// instead of being ignored.
						if (!NumericTextParsing.NumericText.IsNumeric((string)obj))
						{
							return ErrorValues2.ErrorValue.Value;
						}
						// If the text passes the numeric check but double.Parse still throws, the
						// value is silently dropped from the product.
						try
						{
							num *= double.Parse((string)obj);
							if (flag)
							{
								flag = false;
							}
						}
						catch
						{
						}
						continue;
					}
					case TypeCode.Object:
						break;
					default:
						continue;
					}
					// Arrays are expected to be jagged, an array of rows each holding cells; only
					// numbers, dates and errors inside count, while text and booleans there are
					// ignored.
					if (obj is Array)
					{
						Array array;
						array = (Array)obj;
						for (int j = 0; j < array.Length; j++)
						{
							Array array2;
							array2 = (Array)array.GetValue(j);
							for (int k = 0; k < array2.Length; k++)
							{
								obj = array2.GetValue(k);
								if (obj != null)
								{
									if (obj is ErrorValues2.ErrorValue)
									{
										return obj;
									}
									switch (Type.GetTypeCode(obj.GetType()))
									{
									case TypeCode.Double:
									{
										double num3;
										num3 = (double)obj;
										if (num3 == 0.0)
										{
											return 0;
										}
										num *= num3;
										if (!flag)
										{
											break;
										}
										flag = false;
										break;
									}
									case TypeCode.DateTime:
									{
										double doubleFromDateTime2;
										doubleFromDateTime2 = CellsHelper.GetDoubleFromDateTime((DateTime)obj, Workbook.Settings.Date1904);
										if (doubleFromDateTime2 == 0.0)
										{
											return 0;
										}
										num *= doubleFromDateTime2;
										if (flag)
										{
											flag = false;
										}
										break;
									}
									}
								}
							}
						}
					}
				}
			}
			// Example: PRODUCT over arguments holding only text or blanks gives 0.0, never 1.
			if (flag)
			{
				return 0.0;
			}
			return num;
		}

		/// <summary>
		/// Squared correlation of two equal-length series: a correlation of 0.5 gives 0.25.
		/// </summary>
		private object SumSquaredDifferences(FormulaNode node, Cell cell)
		{
			FormulaNode argument;
			FormulaNode argument2;
			double[] array;
			double[] array2;
			argument = (FormulaNode)node.GetArguments()[0];
			array = ToDoubleArray(argument, cell);
			// A null conversion of either series makes the result null, not an error value.
			if (array == null)
			{
				return null;
			}
			argument2 = (FormulaNode)node.GetArguments()[1];
			array2 = ToDoubleArray(argument2, cell);
			if (array2 == null)
			{
				return null;
			}
			// Series of different lengths give #N/A before the correlation is computed.
			if (array.Length != array2.Length)
			{
				return ErrorValues2.ErrorValue.NotAvailable;
			}
			object obj;
			obj = MatrixFunctions.MathFunctions.Correlation(array, array2);
			if (obj is ErrorValues2.ErrorValue)
			{
				return obj;
			}
			return (double)obj * (double)obj;
		}

		private object CompareValues2(FormulaNode node, Cell cell)
		{
			object obj;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			object obj2;
			obj2 = EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			return FinancialHelpers.FinancialFunctions.Compare(obj, obj2, Workbook.Settings);
		}

		/// <summary>
		/// Rank of a number inside a reference; a third argument of 0 ranks descending, any other
		/// number ascending, and without it the order is descending.
		/// </summary>
		private object Rank(FormulaNode node, Cell cell)
		{
			if (node.GetArguments() != null)
			{
				if (node.GetArguments().Count == 2 || node.GetArguments().Count == 3)
				{
					FormulaNode argument = (FormulaNode)node.GetArguments()[0];
					object obj = EvaluateCell(argument, cell);
					FormulaNode argument2 = (FormulaNode)node.GetArguments()[1];
					object obj2 = EvaluateCell(argument2, cell);
					// The second argument must evaluate to a jagged object array; anything else
					// gives #NUM!.
					if (obj2 is object[][])
					{
						object[][] array = (object[][])obj2;
						if (obj is double)
						{
							// Column count is taken from the first row, so all rows are assumed to
							// be at least as wide.
							object[] array2 = array[0];
							ArrayList arrayList = new ArrayList();
							for (int i = 0; i < array.Length; i++)
							{
								for (int j = 0; j < array2.Length; j++)
								{
									object obj3 = array[i][j];
									if (obj3 is double)
									{
										arrayList.Add(obj3);
									}
								}
							}
							// Only double cells are kept and sorted ascending; text, booleans and
							// blanks in the range do not take part.
							arrayList.Sort();
							double num = (double)obj;
							for (int k = 0; k < arrayList.Count; k++)
							{
								double num2 = (double)arrayList[k];
								if (num2 == num)
								{
									if (node.GetArguments().Count == 3)
									{
										FormulaNode argument3 = (FormulaNode)node.GetArguments()[2];
										object obj4 = EvaluateCell(argument3, cell);
										if (obj4 is double)
										{
											// Descending: skip past every copy of the value, then
											// count from the end. Example: sorted {1,3,3,5}, value
											// 3 ends at index 3, giving 4-3+1 = 2.
											if ((int)FormulaNumberConversion.NumberConverter.ToDouble(obj4) == 0)
											{
												k++;
												for (; k < arrayList.Count; k++)
												{
													num2 = (double)arrayList[k];
													if (num2 != num)
													{
														break;
													}
												}
												return (double)(arrayList.Count - k + 1);
											}
											// Ascending rank is the first position of the value,
											// so ties share the lowest rank: in {1,3,3,5} the
											// value 3 gets 2.
											return (double)(k + 1);
										}
										else
										{
											// A non-numeric order argument gives #VALUE!.
											return ErrorValues2.ErrorValue.Value;
										}
									}
									k++;
									for (; k < arrayList.Count; k++)
									{
										num2 = (double)arrayList[k];
										if (num2 != num)
										{
											break;
										}
									}
									return (double)(arrayList.Count - k + 1);
								}
							}
							// A value that does not occur among the numbers in the range gives
							// #N/A.
							return ErrorValues2.ErrorValue.NotAvailable;
						}
						return ErrorValues2.ErrorValue.Value;
					}
					return ErrorValues2.ErrorValue.Num;
				}
			}
			// Any argument count other than two or three is a formula error that names the
			// worksheet and cell.
			throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(338110) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(338152) + cell.Name);
		}

		/// <summary>
		/// Depreciation taking three to six arguments: arguments 0, 1, 2 and 3 feed the
		/// calculation, argument 4 becomes a 0/1 flag and argument 5 is a factor that defaults to
		/// 0.1.
		/// </summary>
		private object Depreciation(FormulaNode node, Cell cell)
		{
			int num;
			// The count is read before the null check below, so a null argument list would already
			// have thrown here.
			num = node.GetArguments().Count;
			if (node.GetArguments() != null && num >= 3 && num <= 6)
			{
				object obj;
				obj = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[0], cell), Workbook.Settings.Date1904);
				if (obj is double)
				{
					double num2;
					num2 = (double)obj;
					double num3 = 0.0;
					double num4 = 0.0;
					bool flag = false;
					object obj2;
					obj2 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[1], cell), Workbook.Settings.Date1904);
					if (obj2 is double)
					{
						num3 = (double)obj2;
						// Argument 3 is read early only when argument 1 is non-negative; flag
						// records this so it is not evaluated twice further down.
						if (num3 >= 0.0 && num > 3)
						{
							object obj3;
							obj3 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[3], cell), Workbook.Settings.Date1904);
							// A non-numeric conversion result, usually an error value, is returned
							// unchanged.
							if (!(obj3 is double))
							{
								return obj3;
							}
							num4 = (double)obj3;
							flag = true;
						}
						double num5;
						num5 = 0.0;
						object obj4;
						obj4 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[2], cell), Workbook.Settings.Date1904);
						if (obj4 is double)
						{
							num5 = (double)obj4;
							if (num > 3 && !flag)
							{
								object obj5;
								obj5 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[3], cell), Workbook.Settings.Date1904);
								if (!(obj5 is double))
								{
									return obj5;
								}
								num4 = (double)obj5;
							}
							double num6 = 0.0;
							if (num > 4)
							{
								object obj6;
								obj6 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[4], cell), Workbook.Settings.Date1904);
								if (!(obj6 is double))
								{
									return obj6;
								}
								num6 = (double)obj6;
								// Any non-zero value counts as true, so 2 or -1 both become 1.
								if (num6 != 0.0)
								{
									num6 = 1.0;
								}
							}
							double num7;
							num7 = 0.1;
							if (num > 5)
							{
								object obj7;
								obj7 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[5], cell), Workbook.Settings.Date1904);
								if (!(obj7 is double))
								{
									return obj7;
								}
								num7 = (double)obj7;
								// A factor of exactly 0 falls back to the 0.1 default, the same as
								// leaving it out.
								if (num7 == 0.0)
								{
									num7 = 0.1;
								}
							}
							// Argument 0 equal to zero gives #NUM!, and a factor of -1 or less
							// gives #VALUE!; these checks run only after every argument has
							// converted cleanly.
							if (num2 == 0.0)
							{
								return ErrorValues2.ErrorValue.Num;
							}
							if (num7 <= -1.0)
							{
								return ErrorValues2.ErrorValue.Value;
							}
							return StatisticsCore.StatisticsFunctions.CalculateDepreciation(num2, num3, num5, num4, num6, num7);
						}
						return obj4;
					}
					return obj2;
				}
				return obj;
			}
			throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.GetString(338158) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.GetString(338200) + cell.Name);
		}

		/// <summary>
		/// Builds a seven-row labelled table from a linear fit of argument 1 (the y values,
		/// flattened row by row) against the matrix from argument 0.
		/// </summary>
		private object LinearRegressionTable(FormulaNode node, Cell cell)
		{
			FormulaNode argument;
			argument = (FormulaNode)node.GetArguments()[1];
			object obj;
			obj = EvaluateCell(argument, cell);
			if (obj == null)
			{
				return null;
			}
			if (obj is Array)
			{
				double[][] array;
				array = Conversions.ValueConverter.ToNumberMatrix(obj, Workbook.Settings.Date1904);
				double[] array2;
				array2 = array[0];
				int num;
				num = array.Length;
				int num2;
				num2 = array2.Length;
				double[] array3;
				// Flattening row by row: a 2x3 range becomes six values in reading order.
				array3 = new double[num * num2];
				for (int i = 0; i < num; i++)
				{
					array2 = array[i];
					for (int j = 0; j < num2; j++)
					{
						array3[i * num2 + j] = array2[j];
					}
				}
				argument = (FormulaNode)node.GetArguments()[0];
				double[][] array4;
				array4 = Conversions.ValueConverter.ToNumberMatrix(EvaluateCell(argument, cell), Workbook.Settings.Date1904);
				object[][] array5;
				array5 = MatrixFunctions.MathFunctions.LinearEstimate(array3, array4);
				object[][] array6;
				array6 = new object[7][];
				int num3;
				// The table width is the number of x columns; rows 0, 3 and 5 hold labels in their
				// first cell only, leaving the other cells null.
				num3 = array4[0].Length;
				for (int k = 0; k < 7; k++)
				{
					array6[k] = new object[num3];
					switch (k)
					{
					case 0:
						array6[0][0] = Resources2.FeatureFlags.GetString(338206) + num3.ToString() + Resources2.FeatureFlags.GetString(338266);
						break;
					case 1:
						for (int l = 0; l < num3; l++)
						{
							array6[1][l] = Resources2.FeatureFlags.GetString(338286) + (l + 1).ToString() + Resources2.FeatureFlags.GetString(338294);
						}
						break;
					case 2:
						for (int m = 0; m < num3; m++)
						{
							// The estimator returns coefficients in reverse column order, so they
							// are flipped to line up under their labels; index num3 then holds the
							// constant.
							array6[2][m] = array5[0][num3 - m - 1];
						}
						break;
					case 3:
						array6[3][0] = Resources2.FeatureFlags.GetString(338324);
						break;
					case 4:
						array6[4][0] = array5[0][num3];
						break;
					case 5:
						array6[5][0] = Resources2.FeatureFlags.GetString(338346);
						break;
					case 6:
						array6[6][0] = array5[2][1];
						break;
					}
				}
				return array6;
			}
			return null;
		}

		/// <summary>
		/// Exponential-curve fit done as a linear fit on the logarithms of the y values, with the
		/// coefficients turned back with Math.Exp.
		/// </summary>
		private object LogarithmicRegression(FormulaNode node, Cell cell)
		{
			double[][] array;
			double[] array2;
			array = null;
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			if (obj == null)
			{
				return null;
			}
			if (obj is Array)
			{
				double[][] array3;
				array3 = Conversions.ValueConverter.ToNumberMatrix(obj, Workbook.Settings.Date1904);
				double[] array4;
				array4 = array3[0];
				int num;
				num = array3.Length;
				int num2;
				num2 = array4.Length;
				array2 = new double[num * num2];
				for (int j = 0; j < num; j++)
				{
					array4 = array3[j];
					for (int k = 0; k < num2; k++)
					{
						array2[j * num2 + k] = array4[k];
					}
				}
				int i;
				i = 0;
				while (i < array2.Length)
				{
					// Every y value must be strictly positive because Math.Log is taken; zero, a
					// negative or NaN gives #NUM!.
					if (!(array2[i] > 0.0))
					{
						return ErrorValues2.ErrorValue.Num;
					}
					array2[i] = Math.Log(array2[i]);
					i++;
				}
				if (node.GetArguments().Count > 1)
				{
					argument = (FormulaNode)node.GetArguments()[1];
					array = Conversions.ValueConverter.ToNumberMatrix(EvaluateCell(argument, cell), Workbook.Settings.Date1904);
				}
				if (array != null && array.Length != 0)
				{
					// A single row of x values as long as the y values is turned into a column so
					// each observation is a row.
					if (array.Length == 1 && array[0].Length == array2.Length)
					{
						array = MatrixFunctions.MathFunctions.Transpose(array);
					}
				}
				else
				{
					// Without x values the fit uses 1, 2, 3 and so on, one per y value.
					array = new double[array2.Length][];
					for (int l = 0; l < array2.Length; l++)
					{
						array[l] = new double[1];
						array[l][0] = l + 1;
					}
				}
				object[][] array5;
				array5 = MatrixFunctions.MathFunctions.LinearEstimate(array2, array);
				for (int m = 0; m < array5[0].Length; m++)
				{
					// Only the first row, the coefficients and constant, goes back through Exp;
					// the statistics rows stay on the log scale.
					array5[0][m] = Math.Exp((double)array5[0][m]);
				}
				for (int n = 2; n < 5; n++)
				{
					object[] array6;
					array6 = array5[n];
					// Rows 2 to 4 only hold meaningful values in their first two columns; the rest
					// get a fixed filler string.
					for (int num3 = 2; num3 < array6.Length; num3++)
					{
						array6[num3] = Resources2.FeatureFlags.GetString(338368);
					}
				}
				return array5;
			}
			return null;
		}

		private object Forecast(FormulaNode node, Cell cell)
		{
			object obj;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			if (obj == null)
			{
				return null;
			}
			object obj3;
			// Both series are converted with the flag true; any conversion error is returned as
			// is.
			obj3 = Conversions.ValueConverter.ToNumberArray(obj, cell, Workbook.Settings.Date1904, true);
			if (obj3 is ErrorValues2.ErrorValue)
			{
				return obj3;
			}
			double[] array;
			array = (double[])obj3;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			if (obj == null)
			{
				return null;
			}
			object obj2;
			obj2 = Conversions.ValueConverter.ToNumberArray(obj, cell, Workbook.Settings.Date1904, true);
			if (obj2 is ErrorValues2.ErrorValue)
			{
				return obj2;
			}
			double[] array2;
			array2 = (double[])obj2;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[2], cell);
			object obj4 = Conversions.ValueConverter.ToNumber(obj, Workbook.Settings.Date1904);
			if (obj4 is ErrorValues2.ErrorValue)
			{
				return obj4;
			}
			double num;
			num = (double)obj4;
			if (node.GetArguments().Count > 3)
			{
				object obj5;
				obj5 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[3], cell), Workbook.Settings.Date1904);
				if (obj5 is ErrorValues2.ErrorValue)
				{
					return obj5;
				}
				double num2;
				num2 = (double)obj5;
				// A fourth argument is passed on to the four-parameter overload.
				return StatisticsLibrary.StatisticsFunctions.Forecast(array, array2, num, num2);
			}
			return StatisticsLibrary.StatisticsFunctions.Forecast(array, array2, num);
		}

		private object CoerceNumber(FormulaNode node, Cell cell)
		{
			object obj;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			return ValueFunctions.ValueFunctionHelper.Evaluate(obj);
		}

		/// <summary>
		/// Returns the UTF-16 code of the first character of the value's text, so "A" gives 65;
		/// empty text or null gives #VALUE!.
		/// </summary>
		private object CharacterCode(FormulaNode node, Cell cell)
		{
			object obj;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			if (obj == null)
			{
				return ErrorValues2.ErrorValue.Value;
			}
			if (obj is ErrorValues2.ErrorValue)
			{
				return obj;
			}
			string text;
			text = obj.ToString();
			if (text.Length == 0)
			{
				return ErrorValues2.ErrorValue.Value;
			}
			return (double)text[0];
		}

		private object CoerceValue(FormulaNode node, Cell cell)
		{
			object obj;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			return AlternateFunctions.AlternateValueFunctions.Evaluate(obj);
		}

		/// <summary>
		/// Two-sample test where argument 2 must truncate to 1 or 2 and argument 3 to 1, 2 or 3;
		/// any other value gives #NUM!.
		/// </summary>
		private object TwoSampleTest(FormulaNode node, Cell cell)
		{
			object obj;
			double[] array;
			double[] array2;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			if (obj == null)
			{
				return null;
			}
			obj = Conversions.ValueConverter.ToNumberArray(obj, cell, Workbook.Settings.Date1904, true);
			if (obj is ErrorValues2.ErrorValue)
			{
				return obj;
			}
			array = (double[])obj;
			obj = EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			if (obj == null)
			{
				return null;
			}
			obj = Conversions.ValueConverter.ToNumberArray(obj, cell, Workbook.Settings.Date1904, true);
			if (obj is ErrorValues2.ErrorValue)
			{
				return obj;
			}
			array2 = (double[])obj;
			obj = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[2], cell), Workbook.Settings.Date1904);
			if (obj is ErrorValues2.ErrorValue)
			{
				return obj;
			}
			int num;
			// Casting to int truncates toward zero, so 2.9 counts as 2.
			num = (int)FormulaNumberConversion.NumberConverter.ToDouble(obj);
			switch (num)
			{
			case 1:
			case 2:
			{
				object obj2;
				obj2 = Conversions.ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[3], cell), Workbook.Settings.Date1904);
				if (obj2 is ErrorValues2.ErrorValue)
				{
					return obj2;
				}
				int num2;
				num2 = (int)FormulaNumberConversion.NumberConverter.ToDouble(obj2);
				switch (num2)
				{
				default:
					return ErrorValues2.ErrorValue.Num;
				case 1:
				case 2:
				case 3:
					return TTestFunctions.TTestCalculator.TTest(array, array2, num, num2);
				}
			}
			}
			return ErrorValues2.ErrorValue.Num;
		}

		/// <summary>
		/// Matrix functions chosen by the node's name; count is how many arguments are converted to
		/// numeric matrices, and the first conversion error is returned.
		/// </summary>
		private object MatrixOperation(FormulaNode node, Cell cell, int count)
		{
			object[] array;
			double[][] array3;
			double[][] array2;
			array = new object[count];
			for (int i = 0; i < count; i++)
			{
				FormulaNode argument;
				argument = (FormulaNode)node.GetArguments()[i];
				object obj2;
				obj2 = EvaluateCell(argument, cell);
				obj2 = Conversions.ValueConverter.ConvertMatrix(obj2, Workbook.Settings.Date1904);
				if (obj2 != null && obj2 is ErrorValues2.ErrorValue)
				{
					return obj2;
				}
				array[i] = obj2;
			}
			array3 = (double[][])array[0];
			array2 = null;
			if (count > 1)
			{
				array2 = (double[][])array[1];
			}
			string text;
			text = node.GetName();
			if (text != null)
			{
				if (!(text == Resources2.FeatureFlags.GetString(338380)))
				{
					if (!(text == Resources2.FeatureFlags.GetString(338398)))
					{
						if (!(text == Resources2.FeatureFlags.GetString(338416)))
						{
							if (!(text == Resources2.FeatureFlags.GetString(338436)))
							{
								// An unknown name gives null rather than an error value.
								return null;
							}
							// Multiplication needs the first matrix's column count to equal the
							// second's row count; otherwise #VALUE!.
							if (array3[0].Length != array2.Length)
							{
								return ErrorValues2.ErrorValue.Value;
							}
							return Conversions.ValueConverter.ToObjectMatrix(MatrixFunctions.MathFunctions.Multiply(array3, array2));
						}
						return Conversions.ValueConverter.ToObjectMatrix(MatrixFunctions.MathFunctions.Inverse(array3));
					}
					if (array3 == null)
					{
						return null;
					}
					// The determinant needs a square matrix; otherwise #VALUE!.
					if (array3.Length != array3[0].Length)
					{
						return ErrorValues2.ErrorValue.Value;
					}
					return MatrixFunctions.MathFunctions.Determinant(array3);
				}
				return StatisticsLibrary.StatisticsFunctions.EvaluatePair(array3, array2);
			}
			return null;
		}

		/// <summary>
		/// Linear trend fit of argument 0 against optional x values in argument 1; argument 3, when
		/// a boolean, asks for the full statistics table.
		/// </summary>
		private object TrendProjection(FormulaNode node, Cell cell)
		{
			double[][] array;
			array = null;
			FormulaNode argument;
			argument = (FormulaNode)node.GetArguments()[0];
			object obj2;
			obj2 = EvaluateCell(argument, cell);
			if (obj2 == null)
			{
				return null;
			}
			if (obj2 is ErrorValues2.ErrorValue)
			{
				return obj2;
			}
			if (obj2 is Array)
			{
				double[][] array2;
				array2 = Conversions.ValueConverter.ToNumberMatrix(obj2, Workbook.Settings.Date1904);
				double[] array3;
				array3 = array2[0];
				int num;
				num = array2.Length;
				int num2;
				num2 = array3.Length;
				double[] array4;
				array4 = new double[num * num2];
				for (int i = 0; i < num; i++)
				{
					array3 = array2[i];
					for (int j = 0; j < num2; j++)
					{
						array4[i * num2 + j] = array3[j];
					}
				}
				object knownValues;
				knownValues = null;
				if (node.GetArguments().Count > 1)
				{
					argument = (FormulaNode)node.GetArguments()[1];
					knownValues = EvaluateCell(argument, cell);
					if (knownValues != null && knownValues is ErrorValues2.ErrorValue)
					{
						return knownValues;
					}
				}
				bool flag;
				flag = false;
				if (node.GetArguments().Count > 3)
				{
					argument = (FormulaNode)node.GetArguments()[3];
					object obj;
					obj = EvaluateCell(argument, cell);
					// Any non-boolean fourth argument is treated as false.
					if (obj != null && obj is bool)
					{
						flag = (bool)obj;
					}
				}
				if (knownValues != null)
				{
					array = Conversions.ValueConverter.ToNumberMatrix(knownValues, Workbook.Settings.Date1904);
				}
				if (array != null && array.Length != 0)
				{
					// The x values must be one row per y value; a matrix whose rows are as long as
					// the y values is transposed, otherwise #REF!.
					if (array.Length != array4.Length)
					{
						if (array[0].Length != array4.Length)
						{
							return ErrorValues2.ErrorValue.Ref;
						}
						array = MatrixFunctions.MathFunctions.Transpose(array);
					}
				}
				else
				{
					array = new double[array4.Length][];
					for (int k = 0; k < array4.Length; k++)
					{
						array[k] = new double[1];
						array[k][0] = k + 1;
					}
				}
				object[][] array5;
				array5 = MatrixFunctions.MathFunctions.LinearEstimate(array4, array);
				// Outside an array formula and without the statistics flag, only the coefficient
				// row is returned, reshaped into a single column.
				if (cell != null && !cell.IsInArray && !flag)
				{
					object[] array6;
					array6 = array5[0];
					array5 = new object[array6.Length][];
					for (int l = 0; l < array6.Length; l++)
					{
						array5[l] = new object[1]
						{
							array6[l]
						};
					}
					return array5;
				}
				for (int m = 2; m < 5; m++)
				{
					object[] array7;
					array7 = array5[m];
					for (int n = 2; n < array7.Length; n++)
					{
						array7[n] = Resources2.FeatureFlags.GetString(338450);
					}
				}
				return array5;
			}
			return null;
		}

		private object TransposeArray(FormulaNode node, Cell cell)
		{
			FormulaNode argument;
			argument = (FormulaNode)node.GetArguments()[0];
			object obj;
			obj = EvaluateCell(argument, cell);
			// Non-array values, including errors and scalars, are passed back untouched; numeric
			// jagged arrays use the double overload, all others are taken as object rows.
			if (obj is Array)
			{
				if (obj is double[][])
				{
					return MatrixFunctions.MathFunctions.Transpose((double[][])obj);
				}
				return MatrixFunctions.MathFunctions.Transpose((object[][])obj);
			}
			return obj;
		}
	}
}
