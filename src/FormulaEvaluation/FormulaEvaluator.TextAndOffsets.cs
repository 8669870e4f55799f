/*
 * Evaluates several kinds of function nodes from a parsed formula: two three-number helpers, a
 * two-argument comparison chosen by a mode, word capitalisation, text repetition, a reference
 * shift with resizing, a boolean aggregate and a maximum. Each method checks how many argument
 * nodes method_7() holds, evaluates them with EvaluateFormula2 against the current cell, and
 * throws a CellsException naming the sheet and cell when the count does not fit. Numeric coercion
 * goes through ValueConverter.UakMmRXli using the workbook's Date1904 setting from tXQulkerJN.
 * Error values from arguments are mostly passed back unchanged rather than raised. The shift
 * method also writes diagnostic text onto the node with SetText.
 */
using System;
using System.Text;
using Aspose.Cells;
using FinancialHelpers;
using Conversions;
using NumericTextParsing;
using ErrorValues2;
using FormulaNodeKinds;
using FormulaTokens3;
using ArrayOperators;
using FormulaComparisons;
using ReferenceModels;
using FormulaNumberConversion;

namespace FormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Needs exactly three arguments, evaluated left to right. Each one is coerced by
		/// UakMmRXli, and the first result that is not a double is returned as it is, for example
		/// an error value. Later arguments are then never evaluated. Only when all three are
		/// doubles are they passed to FinancialFunctions.eyy.
		/// </summary>
		private object EvaluateNumericThree(FormulaNode node, Cell cell)
		{
			double first, second;
			object third;
			if (node.method_7() != null && node.method_7().Count == 3)
			{
				object obj = ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), this.tXQulkerJN.Settings.Date1904);
				if (obj is double)
				{
					first = (double)obj;
					object obj2 = ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), this.tXQulkerJN.Settings.Date1904);
					if (obj2 is double)
					{
						second = (double)obj2;
						third = ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), this.tXQulkerJN.Settings.Date1904);
						if (third is double)
						{
							double num = (double)third;
							return FinancialFunctions.eyy(first, second, num);
						}
						return third;
					}
					return obj2;
				}
				return obj;
			}
			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// Has the same argument handling and early return as EvaluateNumericThree. The only
		/// difference is that the three doubles go to FinancialFunctions.P6Dj1TbrM.
		/// </summary>
		private object EvaluateNumericThreeChecked(FormulaNode node, Cell cell)
		{
			double first, second;
			object third;
			if (node.method_7() != null && node.method_7().Count == 3)
			{
				object obj = ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[0], cell), this.tXQulkerJN.Settings.Date1904);
				if (obj is double)
				{
					first = (double)obj;
					object obj2 = ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[1], cell), this.tXQulkerJN.Settings.Date1904);
					if (obj2 is double)
					{
						second = (double)obj2;
						third = ValueConverter.UakMmRXli(EvaluateFormula2((FormulaNode)node.method_7()[2], cell), this.tXQulkerJN.Settings.Date1904);
						if (third is double)
						{
							double num = (double)third;
							return FinancialFunctions.P6Dj1TbrM(first, second, num);
						}
						return third;
					}
					return obj2;
				}
				return obj;
			}
			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// Both arguments are always evaluated before any dispatch, and neither is coerced. A
		/// jagged-array left operand is handed whole to ArrayOperations.Nbo9ntjrn together with
		/// mode.
		/// </summary>
		private object EvaluateLookupComparison(FormulaNode node, Cell cell, int mode)
		{
			object left = null, right = null;

			if (node.method_7() != null && node.method_7().Count == 2)
			{
				FormulaNode argument = (FormulaNode)node.method_7()[0];
				left = EvaluateFormula2(argument, cell);

				argument = (FormulaNode)node.method_7()[1];
				right = EvaluateFormula2(argument, cell);

				if (left != null && left is object[][])
					return ArrayOperations.Nbo9ntjrn((object[][])left, right, this.tXQulkerJN, mode);

				// For scalars, mode 1, 0 and -1 each pick a different ComparisonOperators routine.
				// Any other mode value falls through and returns null.
				switch (mode)
				{
					case 1:
						return ComparisonOperators.dyv(left, right, this.tXQulkerJN);
					case 0:
						return ComparisonOperators.bCMnFRfql(left, right, this.tXQulkerJN);
					case -1:
						return ComparisonOperators.VMEKY5qJI(left, right, this.tXQulkerJN);
				}

				return null;
			}

			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// Capitalises words in ASCII text. The flag marks that the current word has already
		/// received its first letter.
		/// </summary>
		private object EvaluateProper(FormulaNode node, Cell cell)
		{
			if (node.method_7() != null)
			{
				if (node.method_7().Count == 1)
				{
					FormulaNode argument = (FormulaNode)node.method_7()[0];

					object obj = EvaluateFormula2(argument, cell);

					obj = ValueConverter.d1n5m9ip3(obj);

					// Errors from the text conversion are returned before the cast to string.
					if (obj is ErrorValue) return obj;

					string text = (string)obj;
					StringBuilder stringBuilder = new StringBuilder();
					bool flag = false;
					for (int i = 0; i < text.Length; i++)
					{
						char c = text[i];
						// A word's first letter is kept upper case, and every later upper-case
						// letter is lowered by adding 32 (the space character). For example "hELLO
						// wORLD" becomes "Hello World".
						if (c >= 'A' && c <= 'Z')
						{
							if (flag)
							{
								stringBuilder.Append((char)(c + ' '));
							}
							else
							{
								stringBuilder.Append(c);
								flag = true;
							}
						}
						else
						{
							if (c >= 'a' && c <= 'z')
							{
								if (!flag)
								{
									stringBuilder.Append((char)(c - ' '));
									flag = true;
								}
								else
								stringBuilder.Append(c);
							}
							else
							{
								// Any non-ASCII-letter character, including digits, ends the word.
								// So "2nd" becomes "2Nd" and "o'neil" becomes "O'Neil".
								stringBuilder.Append(c);

								flag = false;
							}
						}
					}

					return stringBuilder.ToString();
				}
			}

			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// The first argument is converted to text and the second to a number. The count is
		/// truncated to an int.
		/// </summary>
		private object EvaluateRepeat(FormulaNode node, Cell cell)
		{
			if (node.method_7() != null && node.method_7().Count == 2)
			{
				FormulaNode argument = (FormulaNode)node.method_7()[0];

				object obj = EvaluateFormula2(argument, cell);

				obj = ValueConverter.d1n5m9ip3(obj);

				if (obj is ErrorValue) return obj;

				argument = (FormulaNode)node.method_7()[1];

				object obj2 = EvaluateFormula2(argument, cell);

				// The null check comes after the text conversion and error check, so a null first
				// argument here means the conversion itself produced null.
				if (obj == null || obj2 == null) return null;

				obj2 = ValueConverter.UakMmRXli(obj2, this.tXQulkerJN.Settings.Date1904);

				if (obj2 is ErrorValue) return obj2;

				int num = (int)NumberConverter.dqh(obj2);

				// A count of zero gives an empty string even for long text. Negative counts give
				// #VALUE.
				if (num == 0) return "";

				if (num < 0) return ErrorValue.Value;

				// The length product is computed in long so a large count cannot overflow int
				// before the 32767-character limit is tested. For example "ab" times 20000 is
				// 40000, which gives #VALUE, while "ab" times 3 gives "ababab".
				if ((long)((string)obj).Length * num > 32767)
					return ErrorValue.Value;

				StringBuilder stringBuilder = new StringBuilder();

				for (int i = 0; i < num; i++)
					stringBuilder.Append((string)obj);

				return stringBuilder.ToString();
			}
			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// Takes a reference plus row and column offsets, with optional height and width. It moves
		/// and resizes the reference's CellArea, checks the worksheet bounds, then returns either
		/// the moved reference or the values it covers.
		/// </summary>
		private object EvaluateOffset(FormulaNode node, Cell cell)
		{
			if (node.method_7() != null && node.method_7().Count >= 3 && node.method_7().Count <= 5)
			{
				FormulaNode argument = (FormulaNode)node.method_7()[0];

				object obj = EvaluateFormula2(argument, cell);

				if (obj != null && obj is ErrorValue) return obj;

				// Clears any diagnostic text left on the node by an earlier evaluation, so only
				// messages from this run remain.
				node.SetText("");
				argument = (FormulaNode)node.method_7()[1];

				object rowValue = EvaluateFormula2(argument, cell);
				argument = (FormulaNode)node.method_7()[2];

				object columnValue = EvaluateFormula2(argument, cell);

				if (obj is RangeReference)
				{
					RangeReference reference = (RangeReference)obj;
					CellArea area = reference.sWWc4RHLu;

					int rowOffset;

					// A null offset counts as zero. Doubles are truncated, dates become their
					// serial number, and text is parsed only if NumericText.yjHc20JTn accepts it.
					// Any other type gives #VALUE.
					if (rowValue == null) rowOffset = 0;
					else
					{
						if (rowValue is ErrorValue)
						{
							node.SetText("引用类型转换错误");
							return rowValue;
						}


						switch (Type.GetTypeCode(rowValue.GetType()))
						{
							case TypeCode.Double:
								{
									rowOffset = (int)NumberConverter.dqh(rowValue);
									break;
								}
							case TypeCode.DateTime:
								{
									rowOffset = (int)CellsHelper.GetDoubleFromDateTime((DateTime)rowValue, this.tXQulkerJN.Settings.Date1904);
									break;
								}
							case TypeCode.String:
								{
									string text = (string)rowValue;
									if (NumericText.yjHc20JTn(text))
									{
										try
										{
											rowOffset = (int)double.Parse(text);
											break;
										}
										catch
										{
											node.SetText("位移行参数无效");
											return ErrorValue.Value;
										}
									}
									node.SetText("位移行参数无效");
									return ErrorValue.Value;
								}
							default:
								node.SetText("引用类型转换错误");
								return ErrorValue.Value;
						}
					}

					int columnOffset;

					// The column offset follows the same rules as the row offset, except that text
					// is checked with NumericText.kOm1K1CHu instead.
					if (columnValue == null) columnOffset = 0;
					else
					{
						if (columnValue is ErrorValue)
						{
							node.SetText("位移列参数无效");
							return columnValue;
						}

						switch (Type.GetTypeCode(columnValue.GetType()))
						{
							case TypeCode.Double:
								{
									columnOffset = (int)NumberConverter.dqh(columnValue);
									break;
								}
							case TypeCode.DateTime:
								{
									columnOffset = (int)CellsHelper.GetDoubleFromDateTime((DateTime)columnValue, this.tXQulkerJN.Settings.Date1904);
									break;
								}
							case TypeCode.String:
								{
									string text2 = (string)columnValue;
									if (NumericText.kOm1K1CHu(text2))
									{
										try
										{
											columnOffset = (int)double.Parse(text2);
											break;
										}
										catch
										{
											node.SetText("位移列参数无效");
											return ErrorValue.Value;
										}
									}
									node.SetText("位移列参数无效");
									return ErrorValue.Value;
								}
							default:
								node.SetText("位移列参数无效");
								return ErrorValue.Value;
						}
					}

					// Both corners move by the same amount, so the size is unchanged until the
					// optional height and width are applied.
					area.StartRow = area.StartRow + rowOffset;
					area.EndRow = area.EndRow + rowOffset;
					area.EndColumn = area.EndColumn + columnOffset;
					area.StartColumn = area.StartColumn + columnOffset;

					// A missing or absent height keeps the shifted rows. A positive height h sets
					// EndRow to StartRow+h-1. A negative h keeps EndRow and moves StartRow up by
					// |h|-1. For example, rows 5..5 with height -3 become rows 3..5. Zero gives
					// #REF, and a value that is not numeric is returned unchanged.
					if (node.method_7().Count > 3)
					{
						FormulaNode heightArgument = (FormulaNode)node.method_7()[3];
						if (!heightArgument.IsMissingArgument())
						{
							object heightValue = EvaluateFormula2(heightArgument, cell);

							heightValue = ValueConverter.UakMmRXli(heightValue, this.tXQulkerJN.Settings.Date1904);

							if (heightValue is double)
							{
								int height = (int)NumberConverter.dqh(heightValue);

								if (height == 0)
								{
									node.SetText("返回区域有效行列数不能为0");
									return ErrorValue.Reference;
								}

								if (height > 0)
								{
									area.EndRow = area.StartRow + (height - 1);
								}
								else
								{
									if (height < 0)
									{
										area.StartRow = area.StartRow + (height + 1);
									}
									else
									{
										return ErrorValue.Reference;
									}
								}
							}
							else
							{
								node.SetText("返回区域有效行列参数无效");
								return heightValue;
							}
						}
					}
					// Width is applied to the columns in the same way that height is applied to
					// the rows.
					if (node.method_7().Count > 4)
					{
						FormulaNode widthArgument = (FormulaNode)node.method_7()[4];
						if (!widthArgument.IsMissingArgument())
						{
							object widthValue = EvaluateFormula2(widthArgument, cell);

							widthValue = ValueConverter.UakMmRXli(widthValue, this.tXQulkerJN.Settings.Date1904);

							if (widthValue is double)
							{
								int width = (int)NumberConverter.dqh(widthValue);

								if (width == 0)
								{
									node.SetText("返回区域有效行列数不能为0");
									return ErrorValue.Reference;
								}
								if (width > 0)
								{
									area.EndColumn = area.StartColumn + (width - 1);
								}
								else
								{
									if (width < 0)
									{
										area.StartColumn = area.StartColumn + (width + 1);
									}
									else
									{
										return ErrorValue.Reference;
									}
								}
							}
							else
							{
								node.SetText("返回区域有效行列参数无效");
								return widthValue;
							}
						}
					}

					// The bounds are zero-based, up to 16384 columns and 1048576 rows. The test
					// runs before the swap below, so any negative index from a shift or negative
					// size gives #REF.
					if (area.StartColumn >= 0 && area.StartColumn <= 16383 && area.EndColumn >= 0 && area.EndColumn <= 16383 && area.StartRow >= 0 && area.StartRow <= 1048575 && area.EndRow >= 0 && area.EndRow <= 1048575)
					{
						// After a negative size the start can pass the end. Swapping restores the
						// order start ≤ end.
						int swapRow;
						if (area.StartRow > area.EndRow)
						{
							swapRow = area.StartRow;
							area.StartRow = area.EndRow;
							area.EndRow = swapRow;
						}

						int swapColumn;
						if (area.StartColumn > area.EndColumn)
						{
							swapColumn = area.StartColumn;
							area.StartColumn = area.EndColumn;
							area.EndColumn = swapColumn;
						}

						// The moved reference itself is returned when any of three cases holds.
						// The parent is a SUM, MAX, MIN, COUNT or AVERAGE call, or a
						// three-argument IF whose third argument is this node. The parent is not a
						// function but its method_9() code is 17. There is no parent and no cell.
						// Because && binds tighter than ||, the argument-count and position tests
						// apply only to IF.
						if ((node.GetParent() != null && node.GetParent().GetState() == TokenKind.Function &&
							(node.GetParent().GetText() == "SUM" || node.GetParent().GetText() == "MAX" ||
							node.GetParent().GetText() == "MIN" || node.GetParent().GetText() == "COUNT" ||
							node.GetParent().GetText() == "AVERAGE" || node.GetParent().GetText() == "IF" &&
							node.GetParent().method_7().Count == 3 && node.GetParent().method_7()[2] == (object)node)) || 
							(node.GetParent() != null && node.GetParent().GetState() != TokenKind.Function && node.GetParent().method_9() != null && node.GetParent().method_9()[0] == 17) || 
							(node.GetParent() == null && cell == null))
						{
							reference.sWWc4RHLu = area;
							return reference;
						}

						// In every other case the area is dereferenced on the sheet at index
						// reference.cnsZcMBPg. A single cell goes to ResolveCellValue, unless the
						// parent code is 17, in which case the reference is kept. Larger areas go
						// to EvaluateFallback.
						object result;
						if (area.StartRow == area.EndRow && area.StartColumn == area.EndColumn)
						{
							if (node.GetParent() != null && node.GetParent().method_9() != null && node.GetParent().method_9().Length > 0 && node.GetParent().method_9()[0] == 17)
							{
								node.SetText("引用区域被当成数值引用");
								reference.sWWc4RHLu = area;
								return reference;
							}
							else
							{
								result = ResolveCellValue(node, this.tXQulkerJN.Worksheets[reference.cnsZcMBPg], cell, area.StartRow, area.StartColumn);
								node.SetText("引用单元格");
								return result;
							}
						}
						else
						{
							result = EvaluateFallback(node, this.tXQulkerJN.Worksheets[reference.cnsZcMBPg], cell, area.StartRow, area.EndRow, area.StartColumn, area.EndColumn);
							node.SetText("引用区域返回二维数组");
							return result;
						}
					}
					else
					{
						node.SetText("表达式表示的引用区域无效");
						return ErrorValue.Reference;
					}
				}
				else
				{
					// A first argument that is neither an error nor a RangeReference yields null,
					// not an error value.
					node.SetText("位移引用参数类型错误");
					return null;
				}
			}

			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// Arguments are scanned in order and nulls are skipped. The method returns true as soon as
		/// any argument is a nonzero number, true, or an array holding true. Any text argument
		/// gives #VALUE, and an error argument is returned at once.
		/// </summary>
		private object EvaluateAnd(FormulaNode node, Cell cell)
		{
			if (node.method_7() != null && node.method_7().Count > 0 && node.method_7().Count <= 255)
			{
				bool flag = true;
				for (int i = 0; i < node.method_7().Count; i++)
				{
					FormulaNode argument = (FormulaNode)node.method_7()[i];
					object obj = EvaluateFormula2(argument, cell);
					if (obj == null)
					{
						continue;
					}

					if (obj is ErrorValue)
					{
						return obj;
					}

					switch (Type.GetTypeCode(obj.GetType()))
					{
						case TypeCode.Double:
							{
								double num = (double)obj;
								// Magnitudes below double.Epsilon count as zero, so only an exact
								// 0 or a denormal is treated as false here.
								if (!(Math.Abs(num) < double.Epsilon))
								{
									return true;
								}
								flag = false;
								break;
							}
						case TypeCode.Boolean:
							{
								if ((bool)obj)
								{
									// After a true boolean, the remaining arguments are still
									// evaluated so that a later error value takes priority over
									// the true result. The nonzero-number path does not do this.
									for (int j = i + 1; j < node.method_7().Count; j++)
									{
										object rest = EvaluateFormula2((FormulaNode)node.method_7()[j], cell);
										if (rest != null && rest is ErrorValue)
										{
											return rest;
										}
									}
									return true;
								}
								flag = false;
								break;
							}
						case TypeCode.String:
							{
								return ErrorValue.Value;
							}
						default:
							{
								// Arrays are searched one or two levels deep, and only bool
								// elements count. Numbers and text inside arrays are ignored.
								if (obj is Array)
								{
									Array array = (Array)obj;
									for (int j = 0; j < array.Length; j++)
									{
										object item = array.GetValue(j);
										if (item == null)
										{
											continue;
										}

										if (item is Array)
										{
											Array array2 = (Array)item;
											for (int k = 0; k < array2.Length; k++)
											{
												object value = array2.GetValue(k);
												if (value != null && value is bool)
												{
													if ((bool)value)
													{
														return true;
													}
													flag = false;
												}
											}
										}
										else
										{
											if (item is bool)
											{
												if ((bool)item)
												{
													return true;
												}

												flag = false;
											}
										}
									}
								}
								break;
							}
					}
				}

				// Returns false only if some false or zero was seen. If every argument was null or
				// had no counted value, the result is #VALUE.
				if (!flag)
				{
					return false;
				}

				return ErrorValue.Value;
			}
			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}

		/// <summary>
		/// flag stays true until the first counted value, which seeds the maximum, so negative
		/// values compare correctly. If nothing is counted the result is 0.0.
		/// </summary>
		private object EvaluateMax(FormulaNode node, Cell cell)
		{
			if (node.method_7() != null && node.method_7().Count > 0 && node.method_7().Count <= 255)
			{
				double num = 0.0;
				bool flag = true;
				for (int i = 0; i < node.method_7().Count; i++)
				{
					FormulaNode argument = (FormulaNode)node.method_7()[i];
					object obj = EvaluateFormula2(argument, cell);
					if (obj != null)
					{
						if (!(obj is ErrorValue))
						{
						// Every element of an array argument is cast to Array, so only arrays of
						// arrays are scanned, and only double elements inside them count.
						if (obj is Array)
						{
							Array array = (Array)obj;
							for (int j = 0; j < array.Length; j++)
							{
								Array array2 = (Array)array.GetValue(j);
								if (array2 != null)
								{
									for (int k = 0; k < array2.Length; k++)
									{
										object value = array2.GetValue(k);
										if (value != null && value is double)
										{
											double num4 = (double)value;
											if (flag)
											{
												num = num4;
												flag = false;
											}
											else if (num4 > num)
											{
												num = num4;
											}
										}
									}
								}
							}
							continue;
						}
						switch (Type.GetTypeCode(obj.GetType()))
						{
							case TypeCode.Double:
								{
									double num2 = (double)obj;
									if (flag)
									{
										num = num2;
										flag = false;
									}
									else
									{
										if (num2 > num)
										{
											num = num2;
										}
									}
									break;
								}
							// A boolean counts only when the argument node's first method_9() code
							// is one of the listed values; otherwise it is ignored. True raises
							// the maximum to at least 1, and false to at least 0. For example, MAX
							// over -5 and false gives 0.
							case TypeCode.Boolean:
								{
									if (((FormulaNode)node.method_7()[i]).method_9() != null)
									{
										switch (((FormulaNode)node.method_7()[i]).method_9()[0])
										{
											case 9:
											case 10:
											case 11:
											case 12:
											case 13:
											case 14:
											case 29:
											case 33:
											case 34:
												if ((bool)obj)
												{
													if (num < 1.0 || flag)
													{
														num = 1.0;
													}
												}
												else
												{
													if (num < 0.0)
													{
														num = 0.0;
													}
												}
												if (flag)
												{
													flag = false;
												}
												break;
										}
									}
									break;
								}
							case TypeCode.DateTime:
								{
									double num3 = (double)CellsHelper.GetDoubleFromDateTime((DateTime)obj, this.tXQulkerJN.Settings.Date1904);
									if (flag)
									{
										num = num3;
										flag = false;
										break;
									}
									if (num3 > num)
									{
										num = num3;
										break;
									}
									break;
								}
							// Text is ignored unless the argument node's first method_9() code is
							// 23, in which case the result is #VALUE.
							case TypeCode.String:
								{
									if (((FormulaNode)node.method_7()[i]).method_9() == null || ((FormulaNode)node.method_7()[i]).method_9()[0] != 23)
									{
										break;
									}
									return ErrorValue.Value;
								}
						}
						}
						else
						{
							return obj;
						}
					}
				}

				if (!flag) return num;

				return 0.0;
			}

			throw new CellsException(ExceptionType.Formula, "函数调用错误，发生于" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
		}
	}
}
