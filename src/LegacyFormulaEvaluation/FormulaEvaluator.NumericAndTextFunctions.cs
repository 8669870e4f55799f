using System.Collections.Generic;
using System.Collections;
using Aspose.Cells;

namespace LegacyFormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Evaluates every argument as a number and dispatches on the function name to a date-based
		/// routine. Any error value met while gathering arguments is returned at once, so later
		/// arguments are not evaluated.
		/// </summary>
		private object EvaluateNumericFunction(FormulaTokens3.FormulaNode a, Cell b)
		{
			double[] array = new double[a.method_7().Count];
			for (int i = 0; i < a.method_7().Count; i++)
			{
				object obj = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[i], b);
				if (obj == null)
				{
					// A missing argument counts as zero, except in the two positions checked
					// below, which default to 1000.
					array[i] = 0.0;
					string name = a.GetText();
					if (name == Resources2.FeatureFlags.IUuZohKNx(340092))
					{
						if (i == 4)
						{
							array[i] = 1000.0;
						}
					}
					else if (name == Resources2.FeatureFlags.IUuZohKNx(340110))
					{
						if (i == 3)
						{
							array[i] = 1000.0;
						}
					}
					continue;
				}
				if (obj is ErrorValues2.ErrorValue)
				{
					return obj;
				}
				object obj2 = Conversions.ValueConverter.BQYpk0n6i(Workbook, obj, false);
				if (obj2 is ErrorValues2.ErrorValue)
				{
					return obj2;
				}
				array[i] = (double)obj2;
			}
			string functionName = a.GetText();
			if (functionName == Resources2.FeatureFlags.IUuZohKNx(340130))
			{
				// Arguments 0 to 2 are read as date serials, honouring the workbook's 1904 date
				// setting. At least six arguments must be present. A missing seventh becomes 0.
				return FormulaStatistics.StatisticsFunctions.ZArSFHUGm(CellsHelper.GetDateTimeFromDouble(array[0], Workbook.Settings.Date1904), CellsHelper.GetDateTimeFromDouble(array[1], Workbook.Settings.Date1904), CellsHelper.GetDateTimeFromDouble(array[2], Workbook.Settings.Date1904), array[3], array[4], (int)array[5], (int)((array.Length > 6) ? array[6] : 0.0));
			}
			if (functionName == Resources2.FeatureFlags.IUuZohKNx(340148))
			{
				// The first two arguments are date serials. When the fourth or fifth argument is
				// omitted entirely, it defaults to 1000 and 0, matching the null handling above.
				return FormulaStatistics.StatisticsFunctions.YbWcppqbL(CellsHelper.GetDateTimeFromDouble(array[0], Workbook.Settings.Date1904), CellsHelper.GetDateTimeFromDouble(array[1], Workbook.Settings.Date1904), array[2], (array.Length > 3) ? array[3] : 1000.0, (array.Length > 4) ? ((int)array[4]) : 0);
			}
			return null;
		}

		/// <summary>
		/// Gathers at most c arguments, skipping nulls, so the joined list holds only the values
		/// that are present. An error in any argument is returned before the join runs.
		/// </summary>
		private object EvaluateListFunction(FormulaTokens3.FormulaNode a, Cell b, int c)
		{
			ArrayList arrayList = new ArrayList();
			for (int num = 0; num < c && num < a.method_7().Count; num++)
			{
				object obj = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[num], b);
				if (obj == null)
				{
					continue;
				}
				if (obj is ErrorValues2.ErrorValue)
				{
					return obj;
				}
				// This converter may add several entries for a single argument. The cast below
				// expects every entry to be a string.
				Conversions.ValueConverter.BPaiaB1fS(arrayList, obj);
			}
			string[] array = new string[arrayList.Count];
			for (int i = 0; i < array.Length; i++)
			{
				array[i] = (string)arrayList[i];
			}
			string functionName = a.GetText();
			if (functionName == Resources2.FeatureFlags.IUuZohKNx(340168))
			{
				return FormulaTextFunctions.TextFunctions.JIhYoaMJN(array);
			}
			if (functionName == Resources2.FeatureFlags.IUuZohKNx(340190))
			{
				return FormulaTextFunctions.TextFunctions.a5GSiQIxO(array);
			}
			return null;
		}

		/// <summary>
		/// Returns the first argument only when it is a string or an error. Null and every other
		/// type give an empty string.
		/// </summary>
		private object EvaluateTextArgument(FormulaTokens3.FormulaNode a, Cell b)
		{
			object obj = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[0], b);
			if (obj != null)
			{
				if (obj is ErrorValues2.ErrorValue)
				{
					return obj;
				}
				if (obj is string)
				{
					return obj;
				}
			}
			return "";
		}

		/// <summary>
		/// The first c arguments are stringified up front, with null becoming an empty string. The
		/// node must therefore hold at least c arguments, or indexing fails.
		/// </summary>
		private object EvaluateTextFunction(FormulaTokens3.FormulaNode a, Cell b, int c)
		{
			string[] array = new string[c];
			for (int num = 0; num < c; num++)
			{
				object obj = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[num], b);
				if (obj == null)
				{
					array[num] = "";
				}
				else
				{
					if (obj is ErrorValues2.ErrorValue)
					{
						return obj;
					}
					array[num] = obj.ToString();
				}
			}
			string functionName = a.GetText();
			if (functionName == null)
			{
				return null;
			}
			// The name-to-case table is built once and shared through a static field. The build is
			// not locked, so concurrent first calls may each build it. Adding a name here needs a
			// matching case below.
			if (Caches.LookupCache.tB8Ki5byQc == null)
			{
				Dictionary<string, int> dictionary = new Dictionary<string, int>(18);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340204), 0);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340222), 1);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340240), 2);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340258), 3);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340272), 4);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340294), 5);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340318), 6);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340344), 7);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340358), 8);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340372), 9);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340386), 10);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340398), 11);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340416), 12);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340432), 13);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340450), 14);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340466), 15);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340480), 16);
				dictionary.Add(Resources2.FeatureFlags.IUuZohKNx(340496), 17);
				Caches.LookupCache.tB8Ki5byQc = dictionary;
			}
			int value;
			if (!Caches.LookupCache.tB8Ki5byQc.TryGetValue(functionName, out value))
			{
				return null;
			}
			switch (value)
			{
			case 0:
				// The second argument is optional. It is converted to a number, and a blank counts
				// as 0.
				if (a.method_7().Count > 1)
				{
					object obj2 = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[1], b);
					if (obj2 != null)
					{
						obj2 = Conversions.ValueConverter.BQYpk0n6i(Workbook, obj2, false);
						if (obj2 is ErrorValues2.ErrorValue)
						{
							return obj2;
						}
					}
					else
					{
						obj2 = 0.0;
					}
					return FormulaTextFunctions.TextFunctions.TDUtyf5hy(array[0], (int)FormulaNumberConversion.NumberConverter.dqh(obj2));
				}
				return FormulaTextFunctions.TextFunctions.BQJLZj16s(array[0]);
			case 1:
				return FormulaTextFunctions.TextFunctions.DZTQP5e9p(array[0]);
			case 2:
				if (a.method_7().Count > 1)
				{
					object obj3 = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[1], b);
					if (obj3 != null)
					{
						obj3 = Conversions.ValueConverter.BQYpk0n6i(Workbook, obj3, false);
						if (obj3 is ErrorValues2.ErrorValue)
						{
							return obj3;
						}
					}
					else
					{
						obj3 = 0.0;
					}
					return FormulaTextFunctions.TextFunctions.ewj(array[0], (int)FormulaNumberConversion.NumberConverter.dqh(obj3));
				}
				return FormulaTextFunctions.TextFunctions.ewi(array[0]);
			case 3:
				return FormulaTextFunctions.TextFunctions.ewc(array[0]);
			case 4:
				return FormulaTextFunctions.TextFunctions.fx3HAF3jb(array[0]);
			case 5:
				return FormulaTextFunctions.TextFunctions.al37KhKQK(array[0]);
			case 6:
				return FormulaTextFunctions.TextFunctions.kS9AGlaHK(array[0]);
			case 7:
				return FormulaTextFunctions.TextFunctions.sOvmKXOsp(array[0]);
			case 8:
				// Cases 8 and 17 read array[1], so c must be at least 2 for these names.
				return FormulaTextFunctions.TextFunctions.iTRpWyws2(array[0], array[1]);
			case 9:
				return FormulaTextFunctions.TextFunctions.EZZGEJAMZ(array[0]);
			case 10:
				return FormulaTextFunctions.TextFunctions.P6Dj1TbrM(array[0]);
			case 11:
				return FormulaTextFunctions.TextFunctions.uhlvpC0ok(array[0]);
			case 12:
				return FormulaTextFunctions.TextFunctions.soP3LMELq(array[0]);
			case 13:
			{
				// Unlike cases 0 and 2, this reads the second argument without a count check. The
				// converted value is cast straight to double.
				object obj4 = EvaluateCell((FormulaTokens3.FormulaNode)a.method_7()[1], b);
				if (obj4 != null)
				{
					obj4 = Conversions.ValueConverter.BQYpk0n6i(Workbook, obj4, false);
					if (obj4 is ErrorValues2.ErrorValue)
					{
						return obj4;
					}
				}
				else
				{
					obj4 = 0.0;
				}
				return FormulaTextFunctions.TextFunctions.Z63THlELQ(array[0], (double)obj4);
			}
			case 14:
				return FormulaTextFunctions.TextFunctions.EYiP5KyOP(array[0]);
			case 15:
				return FormulaTextFunctions.TextFunctions.tZUBF714C(array[0]);
			case 16:
				return FormulaTextFunctions.TextFunctions.ewd(array[0]);
			case 17:
				return FormulaTextFunctions.TextFunctions.g9bKuX5Ne(array[0], array[1]);
			}
			return null;
		}
	}
}
