namespace LegacyFormulaEvaluation {

	using System;
	using System.Collections;
	using System.Collections.Generic;
	using Aspose.Cells;
	using FormulaTokens3;
	using ErrorValues2;
	using Resources2;
	using Caches;
	using Conversions;
	using ConversionLibrary;
	using ArrayOperators;
	using FormulaStatistics;
	using YearFractions;
	using MatrixFunctions;
	using FinancialHelpers;
	using InformationFunctions;
	using FormulaNumberConversion;
	using FormulaArrayHelpers;

	internal partial class FormulaEvaluator {

		private object IsErrorExceptNA(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			// An array argument counts as true when any element is an error other than #N/A.
			// Only the six listed errors give true for scalars, so #N/A gives false.
			if (obj is Array) {
				return ContainsErrorExceptNA(obj);
			}
			if (obj is ErrorValue) {
				switch ((ErrorValue)obj) {
					case ErrorValue.Div0:
					case ErrorValue.Name:
					case ErrorValue.Null:
					case ErrorValue.Num:
					case ErrorValue.Ref:
					case ErrorValue.Value:
						return Convert.ToBoolean(1);
				}
			}
			return false;
		}


		private static bool ContainsErrorExceptNA(object value) {
			if (value is ErrorValue) {
				return (ErrorValue)value != ErrorValue.NA;
			}
			if (value is Array) {
				foreach (object item in (Array)value) {
					if (ContainsErrorExceptNA(item)) {
						return true;
					}
				}
			}
			return false;
		}


		private object IsSpecificError(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			if (obj is ErrorValue) {
				return (ErrorValue)obj == ErrorValue.NA;
			}
			return false;
		}


		private object IsNumeric(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			if (obj == null) {
				return false;
			}
			if (obj is Array) {
				return ArrayOperations.ContainsNumber(obj);
			}
			TypeCode typeCode = Type.GetTypeCode(obj.GetType());
			switch (typeCode) {
				case TypeCode.Double:
				// DateTime values count as numbers, like doubles. Any other type, including
				// numeric text, does not.
				case TypeCode.DateTime:
					return true;
				default:
					return false;
			}
		}


		private object CountOrValue(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			// The result depends on the first token-data byte. One token type is evaluated,
			// another returns its argument count, and anything else counts as a single value.
			switch (argument.GetTokenData()[0]) {
				case 17:
					return EvaluateCell(argument, cell);
				case 21:
					return argument.GetArguments().Count;
				default:
					return 1.0;
			}
		}


		private object RunFunctionByName(FormulaNode node, Cell cell) {
			object refg = null;
			string text = null;
			if (!FeatureFlags.IsDisabled(15212)) {
				refg = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
				if ((text = node.GetName()) == null) {
					return null;
				}
				// The name-to-index table is built once and stored in the shared LookupCache, so
				// later calls reuse it. The case numbers below must match the values assigned
				// here.
				if (LookupCache.InfoFunctionIndex == null) {
					var value = new Dictionary<string, int>(8) {
						{
							FeatureFlags.GetString(337844),
							0
						},
						{
							FeatureFlags.GetString(337866),
							1
						},
						{
							FeatureFlags.GetString(337882),
							2
						},
						{
							FeatureFlags.GetString(337904),
							3
						},
						{
							FeatureFlags.GetString(337920),
							4
						},
						{
							FeatureFlags.GetString(337934),
							5
						},
						{
							FeatureFlags.GetString(337958),
							6
						},
						{
							FeatureFlags.GetString(337964),
							7
						}
					};
					LookupCache.InfoFunctionIndex = value;
				}
			}
			int num;
			if (LookupCache.InfoFunctionIndex.TryGetValue(text, out num)) {
				switch (num) {
					case 0:
						// For index 0 an error argument is answered with false, like the other
						// cases.
						if (refg is ErrorValue) {
							return false;
						}
						if (refg != null) {
							return refg is bool;
						}
						return false;
					case 1:
						return ScalarFunctions.IsErrorValue(refg);
					case 2:
						return ScalarFunctions.IsErrValue(refg);
					case 3:
						return ScalarFunctions.IsEvenValue(refg, Workbook.Settings.Date1904);
					case 4:
						return ScalarFunctions.IsOddValue(refg, Workbook.Settings.Date1904);
					case 5:
						return ScalarFunctions.IsNonTextValue(refg);
					case 6:
						return ScalarFunctions.IsNumberValue(refg, Workbook.Settings.Date1904);
					case 7:
						return ScalarFunctions.IsTextValue(refg);
				}
			}
			return null;
		}


		private object IsReference(FormulaNode a, Cell cell) {
			FormulaNode node = null;
			byte tokenType = 0;
			object obj;
			if (!FeatureFlags.IsDisabled(15216)) {
				node = (FormulaNode)a.GetArguments()[0];
				// A node without token data is judged by its evaluated value and its name only.
				// The token-type switch below is never reached in that case.
				if (node.GetTokenData() == null || node.GetTokenData().Length == 0) {
					obj = EvaluateCell(node, cell);
					if (obj == null) {
						return false;
					}
					if (obj is string) {
						if (node.GetName() == FeatureFlags.GetString(337976)) {
							return true;
						}
						return false;
					}
					if (obj is CellArea) {
						return true;
					}
					if (node.GetName() == FeatureFlags.GetString(337990)) {
						return true;
					}
					return false;
				}
				tokenType = node.GetTokenData()[0];
			}
			switch (tokenType) {
				case 22:
				case 23:
				case 28:
				case 29:
				case 30:
				case 31:
				case 32:
				case 64:
				case 96:
					return false;
				case 35:
				case 67:
				case 99:
					// With no defined names the lookup below could not succeed, so an empty name
					// collection gives false before any index is read.
					if (Workbook.Worksheets.Names.Count == 0) {
						return false;
					}
					// The name index is read as two little-endian bytes after the token type byte.
					// It is 1-based, hence the index - 1 below.
					ushort index = BitConverter.ToUInt16(node.GetTokenData(), 1);
					Name name = Workbook.Worksheets.Names[index - 1];
					if (name.GetArea(0, 0, false) != null) {
						return true;
					}
					return false;
				case 36:
				case 37:
				case 44:
				case 45:
				case 58:
				case 59:
				case 68:
				case 69:
				case 76:
				case 77:
				case 90:
				case 91:
				case 100:
				case 101:
				case 108:
				case 109:
				case 122:
				case 123:
					return true;
			}
			// Token types not listed above fall back to evaluation. Only a CellArea result counts
			// as a reference.
			obj = EvaluateCell(node, cell);
			if (obj != null) {
				if (obj is CellArea) {
					return true;
				}
				return false;
			}
			return false;
		}


		private object IsBlank(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			if (obj == null) {
				return true;
			}
			return false;
		}


		private object ToDateSerial(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			// A blank argument yields 0.0 rather than an error.
			if (obj == null) {
				return 0.0;
			}
			if (obj is ErrorValue) {
				return obj;
			}
			TypeCode typeCode = Type.GetTypeCode(obj.GetType());
			if (typeCode == TypeCode.String) {
				string str = (string)obj;
				try {
					DateTime fromDateTime = DateTime.Parse(str);
					// The serial is floored to drop the time of day, so 45000.75 becomes 45000.
					double num = Math.Floor(CellsHelper.GetDoubleFromDateTime(fromDateTime, Workbook.Settings.Date1904));
					// Any text that DateTime.Parse rejects, and any serial that is not positive,
					// both give #VALUE!.
					if (num > 0.0) {
						return num;
					}
					return ErrorValue.Value;
				} catch (Exception) {
					return ErrorValue.Value;
				}
			}
			return ErrorValue.Value;
		}


		private object GetTimeFraction(FormulaNode node, Cell cell) {
			FormulaNode argument = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(argument, cell);
			if (obj == null) {
				return 0.0;
			}
			if (obj is ErrorValue) {
				return obj;
			}
			TypeCode typeCode = Type.GetTypeCode(obj.GetType());
			if (typeCode == TypeCode.String) {
				string str = (string)obj;
				try {
					DateTime fromDateTime = DateTime.Parse(str);
					double num = CellsHelper.GetDoubleFromDateTime(fromDateTime, Workbook.Settings.Date1904);
					if (num > 0.0) {
						// Only the fractional day is kept. For example, a serial of 45000.75
						// returns 0.75.
						return num - (int)num;
					}
					return ErrorValue.Value;
				} catch (Exception) {
					return ErrorValue.Value;
				}
			}
			return ErrorValue.Value;
		}


		private object FormatValueWithPattern(FormulaNode node, Cell cell) {
			object obj;
			object obj2;
			if (FeatureFlags.IsDisabled(15220)) {
				return null;
			}
			obj = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[0], cell), Workbook.Settings.Date1904);
			if (!(obj is double)) {
				return obj;
			}
			double num = (double)obj;
			obj2 = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[1], cell), Workbook.Settings.Date1904);
			if (!(obj2 is double)) {
				return obj2;
			}
			double num2 = (double)obj2;
			object refg = EvaluateCell((FormulaNode)node.GetArguments()[2], cell);
			// A missing or non-text pattern gives #NUM!, not #VALUE!.
			if (refg == null) {
				return ErrorValue.Num;
			}
			if (!(refg is string)) {
				return ErrorValue.Num;
			}
			return ArrayFunctions.FormatPattern(num, num2, (string)refg, Workbook.Settings.Date1904);
		}


		private object CollectThreeArguments(FormulaNode node, Cell cell) {
			if (FeatureFlags.IsDisabled(15224)) {
				return null;
			}
			var array = new object[3];
			for (int num = 0; num < 3; num++) {
				var arg = (FormulaNode)node.GetArguments()[num];
				array[num] = EvaluateCell(arg, cell);
				// A blank argument counts as 0.0. The first error found is returned at once, so
				// the remaining arguments are never evaluated.
				if (array[num] is null) {
					array[num] = 0.0;
				}
				else
				{
					if (array[num] is ErrorValue) {
						return array[num];
					}
				}
			}
			// The array path is taken only inside an array formula, and only when all three
			// arguments evaluated to jagged arrays. Otherwise the values are treated as scalars.
			if (cell.IsInArray && array[0] is object[][] && array[1] is object[][] && array[2] is object[][]) {
				return ArrayFunctions.EvaluateArrays(array, Workbook);
			}
			return ArrayFunctions.EvaluateValues(array, Workbook);
		}


		private object CalculateYearFraction(FormulaNode node, Cell cell) {
			if (FeatureFlags.IsDisabled(15228)) {
				return null;
			}
			object obj = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[0], cell), Workbook.Settings.Date1904);
			if (!(obj is double)) {
				return obj;
			}
			double num = (double)obj;
			object obj2 = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[1], cell), Workbook.Settings.Date1904);
			if (!(obj2 is double)) {
				return obj2;
			}
			double num2 = (double)obj2;
			var flag = false;
			if (node.GetArguments().Count > 2) {
				object obj3 = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[2], cell), Workbook.Settings.Date1904);
				if (!(obj3 is double)) {
					return obj3;
				}
				// Any non-zero third argument turns the flag on. A missing third argument leaves
				// it off.
				if ((double)obj3 != 0.0) {
					flag = true;
				}
			}
			return FinanceFunctions.YearFraction(num, num2, flag, Workbook.Settings.Date1904);
		}


		private object FormatFixed(FormulaNode node, Cell cell) {
			var flag = false;
			var num = 2;
			if (FeatureFlags.IsDisabled(15232)) {
				return null;
			}
			object obj = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[0], cell), Workbook.Settings.Date1904);
			if (obj is ErrorValue) {
				return obj;
			}
			double num2 = (double)obj;
			if (node.GetArguments().Count >= 2) {
				obj = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[1], cell), Workbook.Settings.Date1904);
				if (obj is ErrorValue) {
					return obj;
				}
				// The digit count is truncated toward zero, so 2.9 becomes 2 and -1.5 becomes -1.
				num = (int)NumberConverter.ToNumber(obj);
			}
			// Only the upper bound is checked here. Negative digit counts are valid and are
			// handled by the rounding branch below.
			if (num > 127) {
				return ErrorValue.Value;
			}
			// The sign is removed before formatting and a negative value is shown through the
			// separate prefix and suffix strings. The format pattern therefore only ever sees
			// non-negative numbers.
			if (num2 < 0.0) {
				flag = true;
				num2 = Math.Abs(num2);
			}
			if (num >= 0) {
				string text = ((num == 0) ? FeatureFlags.GetString(338004) : (FeatureFlags.GetString(338018) + new string('0', num)));
				if (flag) {
					return FeatureFlags.GetString(338034) + num2.ToString(text) + FeatureFlags.GetString(338042);
				}
				return FeatureFlags.GetString(338048) + num2.ToString(text);
			}
			// With negative digits the value is rounded to the left of the decimal point. For
			// example, num = -2 and num2 = 1234 give 1234 / 100 + 0.5 = 12.84, truncated to 12,
			// then times 100 = 1200. The (int) cast limits this to magnitudes that fit in an int.
			num2 = (int)(num2 / Math.Pow(10.0, (double)(-num)) + 0.5) * Math.Pow(10.0, (double)(-num));
			if (flag) {
				return FeatureFlags.GetString(338054) + num2.ToString() + FeatureFlags.GetString(338062);
			}
			return FeatureFlags.GetString(338068) + num2.ToString();
		}


		private double[][] ToJaggedDoubleArray(FormulaNode node, Cell cell) {
			object obj = EvaluateCell(node, cell);
			if (obj == null) {
				return null;
			}
			if (obj is Array) {
				return ValueConverter.ToNumberMatrix(obj, Workbook.Settings.Date1904);
			}
			return null;
		}


		private double[] ToDoubleArray(FormulaNode node, Cell cell) {
			object obj = EvaluateCell(node, cell);
			if (obj == null) {
				return null;
			}
			obj = ValueConverter.ToNumberArray(obj, cell, Workbook.Settings.Date1904, true);
			if (obj is double[]) {
				return (double[])obj;
			}
			return null;
		}


		private object ComputeMatrixOperation(FormulaNode a, Cell cell) {
			var node = (FormulaNode)a.GetArguments()[0];
			double[][] arr = ToJaggedDoubleArray(node, cell);
			if (arr == null) {
				return null;
			}
			return ValueConverter.ToResultArray(MathFunctions.MatrixOperation(arr));
		}


		private object ComputeStatistic(FormulaNode a, Cell cell) {
			if (FeatureFlags.IsDisabled(15236)) {
				return null;
			}
			var refg = new ArrayList();
			for (int num3 = 0; num3 < a.GetArguments().Count; num3++) {
				var node = (FormulaNode)a.GetArguments()[num3];
				object obj = EvaluateCell(node, cell);
				if (obj != null) {
					// CollectNumbers appends into refg. The first error it reports ends the whole
					// call, so arguments after it are never evaluated.
					obj = ValueConverter.CollectNumbers(refg, obj, cell, Workbook.Settings.Date1904);
					if (obj != null && obj is ErrorValue) {
						return obj;
					}
				}
			}
			var array = new double[refg.Count];
			for (int num = 0; num < array.Length; num++) {
				array[num] = (double)refg[num];
			}
			string text = a.GetName();
			if (text == FeatureFlags.GetString(338074)) {
				return ConversionFunctions.ComputeStatisticA(array);
			}
			if (text == FeatureFlags.GetString(338084)) {
				return ConversionFunctions.ComputeStatisticB(array);
			}
			if (text == FeatureFlags.GetString(338094)) {
				int count = refg.Count;
				// With no numbers collected this branch returns #NUM! instead of dividing by zero
				// or indexing an empty list.
				if (count == 0) {
					return ErrorValue.Num;
				}
				refg.Sort();
				// For an even count the two middle values are averaged. For example, sorted {1, 2,
				// 3, 4} reads indices 1 and 2 and gives 2.5. For an odd count, {1, 5, 9} returns
				// the item at index 1, which is 5.
				if (count % 2 == 0) {
					double num10 = (double)refg[count / 2 - 1];
					double num11 = (double)refg[count / 2];
					return (num10 + num11) / 2.0;
				}
				return refg[count / 2];
			}
			return ErrorValue.Name;
		}


		private object ComputeDeviationSum(FormulaNode node, Cell cell) {
			if (FeatureFlags.IsDisabled(15240)) {
				return null;
			}
			FormulaNode a2 = (FormulaNode)node.GetArguments()[0];
			object obj = EvaluateCell(a2, cell);
			if (obj == null) {
				return ErrorValue.Value;
			}
			FormulaNode a3 = (FormulaNode)node.GetArguments()[1];
			object obj2 = EvaluateCell(a3, cell);
			if (obj2 == null) {
				return ErrorValue.Value;
			}
			if (obj is Array) {
				if (!(obj2 is Array)) {
					return ErrorValue.NA;
				}
				var array = (Array)obj;
				var array2 = (Array)obj2;
				if (!ArrayOperations.HaveSameShape(array, array2)) {
					return ErrorValue.NA;
				}
				var array3 = new ArrayList();
				var array4 = new ArrayList();
				// A non-null result from CollectPairs is an error value and is returned as is.
				obj = ArrayOperations.CollectPairs(Workbook, array, array2, array3, array4);
				if (obj != null) {
					return obj;
				}
				// At least two pairs are needed. Fewer gives #DIV/0!.
				if (array3.Count < 2) {
					return ErrorValue.Div0;
				}
				return MathFunctions.SumOfDeviations(array3, array4);
			}
			// In the scalar path a single pair can never reach two points. After both values
			// convert cleanly, the result is always #DIV/0!.
			obj = ValueConverter.ToNumber(obj, Workbook.Settings.Date1904);
			if (obj is ErrorValue) {
				return obj;
			}
			// Mixing a scalar with an array gives #N/A. This check runs only after the first value
			// has converted without error.
			if (obj2 is Array) {
				return ErrorValue.NA;
			}
			obj2 = ValueConverter.ToNumber(obj2, Workbook.Settings.Date1904);
			if (obj2 is ErrorValue) {
				return obj2;
			}
			return ErrorValue.Div0;
		}


		private object ComputeSumOfProducts(FormulaNode node, Cell cell) {
			FormulaNode a2 = (FormulaNode)node.GetArguments()[0];
			double[] array = ToDoubleArray(a2, cell);
			// A non-array or non-numeric operand gives null rather than an error value.
			if (array == null) {
				return null;
			}
			FormulaNode a3 = (FormulaNode)node.GetArguments()[1];
			var arr = ToDoubleArray(a3, cell);
			if (arr == null) {
				return null;
			}
			// Both operands must flatten to the same number of values. Otherwise the result is
			// #N/A.
			if (array.Length != arr.Length) {
				return ErrorValue.NA;
			}
			return MathFunctions.SumOfProducts(array, arr);
		}


		private object CompareValues(FormulaNode node, Cell cell) {
			object value = EvaluateCell((FormulaNode)node.GetArguments()[0], cell);
			object value2 = EvaluateCell((FormulaNode)node.GetArguments()[1], cell);
			return FinancialFunctions.Compare(value, value2, Workbook.Settings);
		}


		private object ComputeInterestPeriod(FormulaNode node, Cell cell) {
			if (FeatureFlags.IsDisabled(15244)) {
				return null;
			}
			int count = node.GetArguments().Count;
			object refg = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[0], cell), Workbook.Settings.Date1904);
			if (!(refg is double)) {
				return refg;
			}
			double num = (double)refg;
			refg = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[1], cell), Workbook.Settings.Date1904);
			if (!(refg is double)) {
				return refg;
			}
			double num2 = (double)refg;
			refg = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[2], cell), Workbook.Settings.Date1904);
			if (!(refg is double)) {
				return refg;
			}
			double num3 = (double)refg;
			// The period must lie in 1..num3. The negated comparison also rejects NaN, because NaN
			// <= x is false.
			if (num2 < 1.0 || !(num2 <= num3)) {
				return ErrorValue.Num;
			}
			refg = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[3], cell), Workbook.Settings.Date1904);
			if (!(refg is double)) {
				return refg;
			}
			double num4 = (double)refg;
			var num5 = 0.0;
			var num6 = 0.0;
			// The fifth and sixth arguments are optional and default to 0.0. The sixth is read
			// only when the fifth is present.
			if (count > 4) {
				refg = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[4], cell), Workbook.Settings.Date1904);
				if (!(refg is double)) {
					return refg;
				}
				num5 = (double)refg;
				if (count > 5) {
					refg = ValueConverter.ToNumber(EvaluateCell((FormulaNode)node.GetArguments()[5], cell), Workbook.Settings.Date1904);
					if (!(refg is double)) {
						return refg;
					}
					num6 = (double)refg;
					// Any non-zero value of the last argument is collapsed to exactly 1.0.
					// InterestPayment therefore only receives 0 or 1 here.
					if (num6 != 0.0) {
						num6 = 1.0;
					}
				}
			}
			return StatisticsFunctions.InterestPayment(num, num2, num3, num4, num5, num6);
		}
	}
}
