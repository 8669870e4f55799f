using Aspose.Cells;
using System;
using LookupFunctions;
using FormulaNode = FormulaTokens3.FormulaNode;
using ErrorValue = ErrorValues2.ErrorValue;
using ValueConverter = Conversions.ValueConverter;
using FeatureFlags = Resources2.FeatureFlags;
using FormulaTextFunctions;
using FormulaNumberConversion;

namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		private object Min(FormulaNode a, Cell cell)
		{
			if (a.GetArguments() == null || a.GetArguments().Count == 0 || a.GetArguments().Count > 30)
			{
				throw new CellsException(ExceptionType.Formula, "函数的参数数量错误!单元格：" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
			}
			double num = 0.0;
			bool flag = true;
			for (int i = 0; i < a.GetArguments().Count; i++)
			{
				FormulaNode node = (FormulaNode)a.GetArguments()[i];
				object obj = this.EvaluateCell(node, cell);
				if (obj == null)
				{
					continue;
				}
				if (obj is ErrorValue)
				{
					return obj;
				}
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
								// Inside an array only doubles take part; text, booleans and empty
								// entries are skipped without raising an error.
								if (value != null && value is double)
								{
									double num2 = (double)value;
									if (flag)
									{
										num = num2;
										flag = false;
									}
									else if (num2 < num)
									{
										num = num2;
									}
								}
							}
						}
					}
					continue;
				}

				switch (Type.GetTypeCode(obj.GetType()))
				{
					case TypeCode.Boolean:
						{
							if (node.GetTokenBytes() != null)
							{
								switch (node.GetTokenBytes()[0])
								{
									case 9:
									case 10:
									case 11:
									case 12:
									case 13:
									case 14:
									case 29:
									case 33:
									// Only a boolean produced by one of these token kinds counts
									// toward the minimum; a boolean from any other argument is
									// ignored. TRUE counts as 1 and FALSE as 0, so with MIN(5,
									// TRUE) the result is 1.
									case 34:
										{
											if ((bool)obj)
											{
												if (num > 1.0 || flag)
												{
													num = 1.0;
												}
											}
											else if (num > 0.0)
											{
												num = 0.0;
											}
											if (flag)
											{
												flag = false;
											}
											break;
										}
								}
							}

							break;
						}
					case TypeCode.DateTime:
						{
							double num2 = (double)Aspose.Cells.CellsHelper
								.GetDoubleFromDateTime((DateTime)obj, this.Workbook.Settings.Date1904);
							if (flag)
							{
								num = num2;
								flag = false;
							}
							else if (num2 < num)
							{
								num = num2;
							}

							break;
						}
					case TypeCode.Double:
						{
							double num2 = (double)obj;
							if (flag)
							{
								num = num2;
								flag = false;
							}
							else if (num2 < num)
							{
								num = num2;
							}

							break;
						}
					case TypeCode.String:
						{
							// A text argument is only rejected when its token kind is 23; any
							// other text argument is ignored rather than converted to a number.
							if (node.GetTokenBytes() != null && node.GetTokenBytes()[0] == 23)
							{
								return ErrorValue.Value;
							}

							break;
						}
				}
			}

			if (flag)
			{
				return 0.0;
			}

			return num;
		}

		private object Max(FormulaNode a, Cell cell)
		{
			if (a.GetArguments() == null || a.GetArguments().Count == 0 || a.GetArguments().Count > 30)
			{
				throw new CellsException(ExceptionType.Formula, "函数的参数数量错误!单元格：" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
			}
			double num = 0.0;
			bool flag = true;
			for (int i = 0; i < a.GetArguments().Count; i++)
			{
				FormulaNode node = (FormulaNode)a.GetArguments()[i];
				object obj = this.EvaluateCell(node, cell);
				if (obj != null)
				{
					if (obj is ErrorValue)
					{
						return obj;
					}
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
									// Unlike Min, Max converts every array entry to a number, so a
									// single entry that cannot be converted makes the whole result
									// that error value.
									value = ValueConverter.ConvertToNumber(value, this.Workbook.Settings.Date1904);
									if (value is ErrorValue)
									{
										return value;
									}
									double num2 = (double)value;
									if (flag)
									{
										num = num2;
										flag = false;
									}
									else if (num2 > num)
									{
										num = num2;
									}
								}
							}
						}
					}
					else
					{
						obj = ValueConverter.ConvertToNumber(obj, this.Workbook.Settings.Date1904);
						if (obj is ErrorValue)
						{
							return obj;
						}
						double num2 = (double)obj;
						if (flag)
						{
							num = num2;
							flag = false;
						}
						else if (num2 > num)
						{
							num = num2;
						}
					}
				}
			}
			if (flag)
			{
				return 0.0;
			}
			return num;
		}

		private object MinOfRange(FormulaNode a, Cell cell)
		{
			if (a.GetArguments() == null || a.GetArguments().Count == 0 || a.GetArguments().Count > 30)
			{
				throw new CellsException(ExceptionType.Formula, "函数的参数数量错误!单元格：" + cell.GetCells().GetWorksheet().Name + "!" + cell.Name);
			}
			double num = 0.0;
			bool flag = true;
			for (int i = 0; i < a.GetArguments().Count; i++)
			{
				FormulaNode node = (FormulaNode)a.GetArguments()[i];
				object obj = this.EvaluateCell(node, cell);
				if (obj != null)
				{
					if (obj is ErrorValue)
					{
						return obj;
					}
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
									value = ValueConverter.ConvertToNumber(value, this.Workbook.Settings.Date1904);
									if (value is ErrorValue)
									{
										return value;
									}
									double num2 = (double)value;
									if (flag)
									{
										num = num2;
										flag = false;
									}
									else if (num2 < num)
									{
										num = num2;
									}
								}
							}
						}
					}
					else
					{
						obj = ValueConverter.ConvertToNumber(obj, this.Workbook.Settings.Date1904);
						if (obj is ErrorValue)
						{
							return obj;
						}
						double num2 = (double)obj;
						if (flag)
						{
							num = num2;
							flag = false;
						}
						else if (num2 < num)
						{
							num = num2;
						}
					}
				}
			}
			if (flag)
			{
				return 0.0;
			}
			return num;
		}

		private object Mod(FormulaNode node, Cell cell)
		{
			object obj;
			object obj2;
			if (((node.GetArguments() != null) && (node.GetArguments().Count == 2)))
			{
				FormulaNode a2 = ((FormulaNode)(node.GetArguments()[0]));
				obj = this.EvaluateCell(a2, cell);
				a2 = ((FormulaNode)(node.GetArguments()[1]));
				obj2 = this.EvaluateCell(a2, cell);
				// An empty divisor is treated as division by zero before an empty dividend is
				// checked, so MOD(empty, empty) gives the divide-by-zero error and not 0.
				if ((obj2 == null))
				{
					return ErrorValue.DivideByZero;
				}

				if ((obj == null))
				{
					return 0.0;
				}

				obj = ValueConverter.ToNumber(obj, this.Workbook.Settings.Date1904);
				obj2 = ValueConverter.ToNumber(obj2, this.Workbook.Settings.Date1904);
			}
			else
			{
				throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
			}
			// When conversion does not produce a double, the converted value is passed back
			// unchanged, which is normally an error value.
			if (!(obj is double))
			{
				return obj;
			}
			if (!(obj2 is double))
			{
				return obj2;
			}
			double num = ((double)(obj));
			double num2 = ((double)(obj2));
			if ((Math.Abs(num2) < double.Epsilon))
			{
				return ErrorValue.DivideByZero;
			}

			// A zero dividend returns 0 straight away, because Math.Sign(0) is 0 and would
			// otherwise wrongly trigger the sign adjustment below.
			if ((Math.Abs(num) < double.Epsilon))
			{
				return 0.0;
			}

			double num3 = (num % num2);
			// The % operator takes the sign of the dividend, so when the signs differ the divisor
			// is added to give the result the divisor's sign. For example, -7 % 3 is -1, and
			// adding 3 gives 2.
			if ((Math.Sign(num) != Math.Sign(num2)) && (num3 != 0.0))
			{
				num3 += num2;
			}

			return num3;
		}

		private object MRound(FormulaNode node, Cell cell)
		{
			object obj;
			object obj2;
			if (((node.GetArguments() != null) && (node.GetArguments().Count == 2)))
			{
				FormulaNode a2 = ((FormulaNode)(node.GetArguments()[0]));
				obj = this.EvaluateCell(a2, cell);
				obj = ValueConverter.ToNumber(obj, this.Workbook.Settings.Date1904);
				if ((obj is ErrorValue))
				{
					return obj;
				}

				a2 = ((FormulaNode)(node.GetArguments()[1]));
				obj2 = this.EvaluateCell(a2, cell);
				obj2 = ValueConverter.ToNumber(obj2, this.Workbook.Settings.Date1904);
			}
			else
			{
				throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
			}
			if ((obj2 is ErrorValue))
			{
				return obj2;
			}

			// This cast assumes ToNumber returned a double once error values have been ruled out.
			double num = ((double)(obj));
			double num2 = ((double)(obj2));
			if (((num != 0.0) && (num2 != 0.0)))
			{
				// The value and the multiple must have the same sign; mixed signs give the #NUM!
				// error.
				if (((num * num2) < 0.0))
				{
					return ErrorValue.Num;
				}

				// Adding 0.5 and then truncating rounds half away from zero for positive
				// quotients. For example, 7 and 2 give int(4.0) = 4, which returns 8. A zero in
				// either argument skips this step and returns 0.
				int num3 = ((int)((num / num2) + 0.5));
				return (num2 * num3);
			}
			return 0.0;
		}

		private object EvaluateWithHelper(FormulaNode node, Cell cell)
		{
			MatchFunction matchFunction = new MatchFunction(this, this.Workbook);
			return matchFunction.EvaluateMatch(node, cell);
		}

		/// <summary>
		/// When c is true, length is counted with TextFunctions.ByteLength instead of in UTF-16
		/// characters. An array argument produces an array of lengths of the same shape, with 0 for
		/// empty entries.
		/// </summary>
		private object TextLengths(FormulaNode node, Cell cell, bool c)
		{
			if (node.GetArguments() != null)
			{
				if (node.GetArguments().Count == 1)
				{
					object obj = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
					if (obj == null)
					{
						return 0.0;
					}

					if (obj is ErrorValue)
					{
						return obj;
					}

					if (obj is Array array)
					{
						object[][] array2 = new object[array.Length][];
						for (int i = 0; i < array.Length; i++)
						{
							Array array3 = (Array)array.GetValue(i);
							if (array3 != null)
							{
								array2[i] = new object[array3.Length];
								for (int j = 0; j < array3.Length; j++)
								{
									obj = array3.GetValue(j);
									if (obj == null)
									{
										array2[i][j] = 0.0;
									}
									else
									{
										if (c)
										{
											array2[i][j] = (double)TextFunctions.ByteLength(obj.ToString());
											continue;
										}

										array2[i][j] = (double)obj.ToString().Length;
									}
								}
							}
						}
						return array2;
					}
					// A date is measured by the length of its serial number text, so a date and
					// its serial number give the same length.
					if (obj is DateTime)
					{
						obj = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)obj, this.Workbook.Settings.Date1904);
					}
					string text = obj.ToString();
					if (c)
					{
						return (double)TextFunctions.ByteLength(text);
					}
					return (double)text.Length;
				}
			}
			throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
		}

		private object Left(FormulaNode node, Cell cell, bool c)
		{
			if (node.GetArguments() == null || (node.GetArguments().Count != 1 && node.GetArguments().Count != 2))
			{
				throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
			}
			if (node.GetArguments().Count == 1)
			{
				object obj = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
				obj = ValueConverter.ToText(obj);
				if (obj is ErrorValue)
				{
					return obj;
				}

				string text = obj.ToString();
				if (c)
				{
					return TextFunctions.LeftByte(text);
				}

				if (text.Length <= 0)
				{
					return "";
				}

				return text.Substring(0, 1);
			}
			object obj2 = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			obj2 = ValueConverter.ToText(obj2);
			if (obj2 is ErrorValue)
			{
				return obj2;
			}

			object value = this.EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			value = ValueConverter.ToNumber(value, this.Workbook.Settings.Date1904);
			if (value is ErrorValue)
			{
				return value;
			}
			string text2 = obj2.ToString();
			int num = (int)NumberConverter.ToDouble(value);
			// In byte mode, negative counts and counts past the end are handled by TextFunctions;
			// only the character path below rejects a negative count.
			if (c)
			{
				return TextFunctions.LeftBytes(text2, num);
			}
			if (num < 0)
			{
				return ErrorValue.Value;
			}
			// A count at or beyond the length returns the whole text instead of letting Substring
			// throw.
			if (num >= text2.Length)
			{
				return text2;
			}
			return text2.Substring(0, num);
		}

		private object Right(FormulaNode node, Cell cell, bool c)
		{
			if (node.GetArguments() == null || (node.GetArguments().Count != 1 && node.GetArguments().Count != 2))
			{
				throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
			}
			if (node.GetArguments().Count == 1)
			{
				object obj = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
				obj = ValueConverter.ToText(obj);
				if (obj is ErrorValue)
				{
					return obj;
				}

				string text = obj.ToString();
				if (c)
				{
					return TextFunctions.RightByte(text);
				}

				if (text.Length <= 0)
				{
					return "";
				}

				return text.Substring(text.Length - 1, 1);
			}
			object obj2 = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			obj2 = ValueConverter.ToText(obj2);
			if (obj2 is ErrorValue)
			{
				return obj2;
			}

			// This is a direct cast, unlike Left, which uses ToString; it relies on ToText
			// returning a string whenever it does not return an error.
			string text2 = (string)obj2;
			object value = this.EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			value = ValueConverter.ToNumber(value, this.Workbook.Settings.Date1904);
			if (value is ErrorValue)
			{
				return value;
			}
			int num = (int)NumberConverter.ToDouble(value);
			if (c)
			{
				return TextFunctions.RightBytes(text2, num);
			}
			if (num < 0)
			{
				return ErrorValue.Value;
			}
			if (num >= text2.Length)
			{
				return text2;
			}
			// Taking the last num characters: with "13800" and num 2, Substring(3, 2) gives "00".
			return text2.Substring(text2.Length - num, num);
		}

		private object Mid(FormulaNode node, Cell cell, bool c)
		{
			if (node.GetArguments() == null || node.GetArguments().Count != 3)
			{
				throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
			}
			object value = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			object value2 = this.EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			object value3 = this.EvaluateCell((FormulaNode)node.GetArguments()[2], cell);
			// An empty start or an empty length gives the #VALUE! error before the text argument
			// is looked at, so MID(empty, empty, 1) gives #VALUE! and not "".
			if (value2 == null || value3 == null)
			{
				return ErrorValue.Value;
			}
			string text;
			if (value == null)
			{
				return "";
			}
			if (value is ErrorValue)
			{
				return value;
			}
			TypeCode typeCode = Type.GetTypeCode(value.GetType());
			if (typeCode != TypeCode.Boolean)
			{
				// An array text argument must hold exactly one value; a larger array gives the
				// #VALUE! error. A missing or empty inner array also gives #VALUE!.
				if (value is Array)
				{
					Array array = (Array)value;
					if (array.Length > 1)
					{
						return ErrorValue.Value;
					}
					array = (Array)array.GetValue(0);
					if (array == null || array.Length == 0 || array.Length > 1)
					{
						return ErrorValue.Value;
					}
					value = array.GetValue(0);
					if (value == null)
					{
						return "";
					}
					if (value is bool)
					{
						if ((bool)value)
						{
							text = FeatureFlags.GetString(336872);
						}
						else
						{
							text = FeatureFlags.GetString(336884);
						}
					}
					else
					{
						text = value.ToString();
					}
				}
				else
				{
					text = value.ToString();
				}
			}
			else if ((bool)value)
			{
				text = FeatureFlags.GetString(336846);
			}
			else
			{
				text = FeatureFlags.GetString(336858);
			}
			int num = 0;
			value2 = ValueConverter.ToNumber(value2, this.Workbook.Settings.Date1904);
			if (value2 is double)
			{
				// The start position is 1-based in the formula and 0-based here. A start of 0 or
				// less gives the #VALUE! error.
				num = (int)NumberConverter.ToDouble(value2) - 1;
				if (num < 0)
				{
					return ErrorValue.Value;
				}
				int num2 = 0;
				value3 = ValueConverter.ToNumber(value3, this.Workbook.Settings.Date1904);
				if (value3 is double)
				{
					num2 = (int)NumberConverter.ToDouble(value3);
					// Byte mode gets the 1-based start back and handles the length with
					// TextFunctions, so the negative-length check below does not apply to it.
					if (c)
					{
						return TextFunctions.MidBytes(text, num + 1, num2);
					}
					if (num2 < 0)
					{
						return ErrorValue.Value;
					}
					if (num >= text.Length)
					{
						return "";
					}
					// Whenever the requested span runs past the end, the rest of the text from the
					// start is returned. For example, "12345" with start 4 and length 9 gives
					// "45".
					if (num2 + num <= text.Length && num2 <= text.Length)
					{
						return text.Substring(num, num2);
					}
					return text.Substring(num);
				}
				return value3;
			}
			return value2;
		}

		private object FindOrSearch(FormulaNode node, Cell cell, bool c)
		{
			if (node.GetArguments() != null && node.GetArguments().Count >= 2)
			{
				object obj = this.EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
				if (obj == null)
				{
					// An empty or blank search text matches at position 1, as in spreadsheet FIND,
					// even before the text being searched is evaluated.
					return 1;
				}
				if (obj is ErrorValue)
				{
					return obj;
				}
				string text = obj.ToString();
				if (text == "")
				{
					return 1;
				}
				object obj2 = this.EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
				if (obj2 == null)
				{
					// Searching within an empty value, an empty string, or an array of more than
					// one value gives the #VALUE! error.
					return ErrorValue.Value;
				}
				if (obj2 is Array)
				{
					Array array = (Array)obj2;
					if (array.Length > 1)
					{
						return ErrorValue.Value;
					}
					array = (Array)array.GetValue(0);
					if (array.Length > 1)
					{
						return ErrorValue.Value;
					}
					obj2 = array.GetValue(0);
					if (obj2 == null)
					{
						return ErrorValue.Value;
					}
				}
				if (obj2 is ErrorValue)
				{
					return obj2;
				}
				string text2 = obj2.ToString();
				if (text2 == "")
				{
					return ErrorValue.Value;
				}
				if (node.GetArguments().Count == 2)
				{
					if (c)
					{
						return ValueConverter.ToNumber(TextFunctions.FindBytes(text, text2), false);
					}
					// IndexOf(string) compares using the current culture, and the 0-based index is
					// turned into a 1-based position. For example, finding "8" in "138" returns 3.
					int num = text2.IndexOf(text);
					if (num == -1)
					{
						return ErrorValue.Value;
					}
					num++;
					return (double)num;
				}
				else
				{
					object obj3 = this.EvaluateCell((FormulaNode)node.GetArguments()[2], cell);
					if (obj3 == null)
					{
						return ErrorValue.Value;
					}
					// The 1-based start value is turned into a 0-based index for IndexOf, and 1
					// is added back for the byte path.
					int num2 = ValueConverter.ToInteger(this.Workbook, obj3, true) - 1;
					if (num2 < 0)
					{
						return ErrorValue.Value;
					}
					if (c)
					{
						return TextFunctions.FindBytesFrom(text, text2, num2 + 1);
					}
					// A start at or past the end gives the #VALUE! error, which also keeps IndexOf
					// from throwing when the start is beyond the length.
					if (num2 >= text2.Length)
					{
						return ErrorValue.Value;
					}
					int num3 = text2.IndexOf(text, num2);
					if (num3 == -1)
					{
						return ErrorValue.Value;
					}
					num3++;
					return (double)num3;
				}
			}
			throw new CellsException(ExceptionType.Formula,  ("函数的参数数量错误!单元格：" + (cell.GetCells().GetWorksheet().Name + ("!" + cell.Name))));
		}
	}
}
