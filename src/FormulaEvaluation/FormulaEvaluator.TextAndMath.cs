/*
 * Evaluates spreadsheet functions for MIN and MAX, modulus, rounding to a multiple, text length,
 * LEFT, RIGHT, MID and FIND, as private members of the partial FormulaEvaluator. Most methods read
 * the operand nodes from method_7(), evaluate each with EvaluateFormula2 against the current cell,
 * convert the results through the ValueConverter helpers, and return early with any ErrorValue
 * they meet. Range results arrive as an array of row arrays and are walked row by row. Date
 * conversions all read the Date1904 setting of tXQulkerJN. A wrong operand count throws a
 * CellsException that names the worksheet and cell.
 */
using System;
using System.Data;
using System.Drawing.Text;
using System.Windows.Forms;
using Asp = System.Web;
using Aspose.Cells;
using Microsoft.Win32;
using FormulaTextFunctions;
using FormulaNumberConversion;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Takes the minimum over all operands. Numbers and dates count. Only double elements of
		/// ranges count. Text and booleans are kept or rejected by the first entry of the operand's
		/// method_9(). A null operand is skipped. The first ErrorValue met is returned at once.
		/// </summary>
		private object EvaluateMinDirect(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell b)
		{
			// Requires between 1 and 255 operands; zero, more than 255 or a null list throws
			// instead of returning an error value.
			if(node.method_7() == null || node.method_7().Count == 0 || node.method_7().Count > 255)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + b.GetCells().GetWorksheet().Name + "/" + b.Name);
			}

			// bFirst stays true until some value is taken. The first value replaces d instead of
			// being compared with it, so the starting 0.0 cannot beat a list of positive numbers.
			double d = 0.0;
			bool bFirst = true;
			for (int i = 0; i < node.method_7().Count; i++)
			{
				//Get value from SHEET
				object val = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[i], b);
				if(val == null) continue;
				if(val is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)val;
				// In a range, only double elements count. Text, booleans, dates and other types
				// are ignored, and null rows are skipped.
				if(val is System.Array)
				{
					System.Array r = (System.Array)val;
					for(int j=0; j<r.Length; j++)
					{
						System.Array c = (System.Array)r.GetValue(j);
						if(c == null) continue;
						for(int k=0; k<c.Length; k++)
						{
							object o = c.GetValue(k);
							if(o != null && o is double)
							{
								double dbl = (double)o;
								if(bFirst) {d = dbl; bFirst = false;}
								else if (dbl < d) d = dbl;
							}
						}
					}
					continue;
				}
				// Type codes without a case here, such as Int32 or Decimal, are ignored like null.
				switch(System.Type.GetTypeCode(val.GetType()))
				{
					case System.TypeCode.Double:
						double dvalue = (double)val;
						if(bFirst) {d = dvalue; bFirst = false; break;}
						if (dvalue < d) d = dvalue;
						break;

					case System.TypeCode.DateTime:
						// A date becomes its serial number under the workbook's 1900 or 1904 date
						// system before it is compared.
						double vDouble = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)val, this.tXQulkerJN.Settings.Date1904);
						if(bFirst) {d = vDouble; bFirst = false; break;}
						if (vDouble < d) d = vDouble;
						break;

					case System.TypeCode.String :
						// Text gives #VALUE! only when the operand node's first method_9() entry
						// is 23. Otherwise the text is ignored.
						if(((FormulaTokens3.FormulaNode)node.method_7()[i]).method_9() != null && ((FormulaTokens3.FormulaNode)node.method_7()[i]).method_9()[0] == 23)
						{
							return ErrorValues2.ErrorValue.Value;
						}
						break;

					case System.TypeCode.Boolean :
						if(((FormulaTokens3.FormulaNode)node.method_7()[i]).method_9() != null)
						{
							switch(((FormulaTokens3.FormulaNode)node.method_7()[i]).method_9()[0])
							{
								case 9 :
								case 10 :
								case 11 :
								case 12 :
								case 13 :
								case 14 :
								case 29 :
								case 33 :
								case 34 :
									// For the listed method_9() codes, TRUE counts as 1 and FALSE
									// as 0. For example, 5 then FALSE gives d = 0. A TRUE that
									// comes first sets d = 1, while a FALSE that comes first
									// leaves the initial 0.0.
									if((bool)val)
									{
										if (d > 1.0 || bFirst)  d = 1.0;
									}
									else
									{
										if (d > 0.0) d = 0.0;
									}
									if(bFirst) bFirst = false;
									break;
							}
						}
						break;
					case TypeCode.Decimal:
						break;
				}
			}

			// If all cells formula reference are empty then returns zero value (MIN Function)
			if(bFirst) return 0.0;

			return d;
		}

		/// <summary>
		/// Takes the maximum over all operands. Unlike EvaluateMinDirect, each non-range value goes
		/// through THYQ5jx2G and then must be a double, unless an ErrorValue comes back and is
		/// returned.
		/// </summary>
		private object EvaluateMax2(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			if(node.method_7() == null || node.method_7().Count == 0|| node.method_7().Count > 255)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}

			double d = 0.0;
			bool bFirst = true;
			for (int i = 0; i < node.method_7().Count; i++)
			{
				//Get value from SHEET
				object val = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[i], cell);
				if(val == null) continue;
				if(val is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)val;
				if(val is System.Array)
				{
					// Each outer element is cast to System.Array, so a range must be a set of row
					// arrays.
					foreach(System.Array c in (System.Array)val)
					{
						if(c == null) continue;
						foreach(object o in c)
						{
							if(o is string) continue;
							object obj = Conversions.ValueConverter.THYQ5jx2G(o, this.tXQulkerJN.Settings.Date1904);
							if(obj is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)obj;
							// Text in a range is skipped; every other array element goes through
							// the converter, so unlike EvaluateMinDirect, booleans in a range either
							// convert to a number or stop evaluation with an error.
							double dbl = (double)obj;
							if(bFirst) {d = (double)dbl; bFirst = false;}
							else if (dbl > d) d = dbl;
						}
					}
					continue;
				}
				// A value given directly, text included, is not skipped: it is converted, and any
				// ErrorValue that comes back ends the evaluation.
				val = Conversions.ValueConverter.THYQ5jx2G(val, this.tXQulkerJN.Settings.Date1904);
				if(val is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)val;
				double dval = (double)val;
				if(bFirst){ d = dval;  bFirst = false;}
				else if (dval > d) d = dval;
			}

			// If all cells formula reference are empty then returns zero value (MAX Function)
			if(bFirst) return 0.0;

			return d;
		}

		/// <summary>
		/// Works like EvaluateMax2 with the comparison reversed. Text inside ranges is skipped,
		/// other values are converted, and an empty result is 0.0. This differs from
		/// EvaluateMinDirect, which ignores booleans in ranges.
		/// </summary>
		private object EvaluateMin(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			if(node.method_7() == null || node.method_7().Count == 0|| node.method_7().Count > 255)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}

			double d = 0.0;
			bool bFirst = true;
			for (int i = 0; i < node.method_7().Count; i++)
			{
				//Get value from SHEET
				object val = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[i], cell);
				if(val == null) continue;
				if(val is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)val;
				if(val is System.Array)
				{
					foreach(System.Array c in (System.Array)val)
					{
						if(c == null) continue;
						foreach(object o in c)
						{
							if(o is string) continue;
							object obj = Conversions.ValueConverter.THYQ5jx2G(o, this.tXQulkerJN.Settings.Date1904);
							if(obj is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)obj;
							double dbl = (double)obj;
							if(bFirst) {d = (double)dbl; bFirst = false;}
							else if (dbl < d) d = dbl;
						}
					}
					continue;
				}
				val = Conversions.ValueConverter.THYQ5jx2G(val, this.tXQulkerJN.Settings.Date1904);
				if(val is ErrorValues2.ErrorValue) return (ErrorValues2.ErrorValue)val;
				double dval = (double)val;
				if(bFirst){ d = dval;  bFirst = false;}
				else if (dval < d) d = dval;
			}

			// If all cells formula reference are empty then returns zero value (MIN Function)
			if(bFirst) return 0.0;

			return d;
		}

		/// <summary>
		/// Computes a modulus whose result takes the sign of the divisor. Exactly two operands are
		/// required, and any other count throws.
		/// </summary>
		private object EvaluateMod2(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object vFirst = null, vSecond = null;
			if(node.method_7() != null && node.method_7().Count == 2)
			{
				//Get value from SHEET
				FormulaTokens3.FormulaNode ga = (FormulaTokens3.FormulaNode)node.method_7()[0];
				vFirst = EvaluateFormula2(ga, cell);
				ga = (FormulaTokens3.FormulaNode)node.method_7()[1];
				vSecond = EvaluateFormula2(ga, cell);
				// The divisor is checked first, so an empty divisor gives #DIV/0! even when the
				// dividend is empty as well. An empty dividend alone gives 0.0.
				if(vSecond == null) return ErrorValues2.ErrorValue.Div0;
				if(vFirst == null) return 0.0;
				vFirst = Conversions.ValueConverter.UakMmRXli(vFirst, this.tXQulkerJN.Settings.Date1904);
				vSecond = Conversions.ValueConverter.UakMmRXli(vSecond, this.tXQulkerJN.Settings.Date1904);
			}
			else
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}
			// If UakMmRXli gives back something other than a double, such as an error value, that
			// value is returned as the result.
			if(!(vFirst is double)) return vFirst;
			if(!(vSecond is double)) return vSecond;
			double v1 = (double)vFirst;
			double v2 = (double)vSecond;
			// double.Epsilon is the smallest positive double, so this test only matches a zero
			// divisor (including -0.0).
			if (Math.Abs(v2) < double.Epsilon) return ErrorValues2.ErrorValue.Div0;
			double result;
			if (Math.Abs(v1) < double.Epsilon) return 0.0;
			else result = v1 % v2;
			// C#'s % keeps the dividend's sign, so a nonzero result is shifted by the divisor when
			// the signs differ. For example, -7 % 3 = -1, and -1 + 3 = 2. Likewise 7 % -3 = 1, and
			// 1 - 3 = -2.
			if (result != 0 && Math.Sign(v1) != Math.Sign(v2)) result += v2;
			return result;
		}
		
		/// <summary>
		/// Rounds the first operand to the nearest multiple of the second. Both operands are
		/// converted with UakMmRXli, and an error in either one is returned.
		/// </summary>
		private object EvaluateMultipleRound(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			object vFirst = null, vSecond;
			if(node.method_7() != null && node.method_7().Count == 2)
			{
				//Get value from SHEET
				FormulaTokens3.FormulaNode ga = (FormulaTokens3.FormulaNode)node.method_7()[0];
				vFirst = EvaluateFormula2(ga, cell);
				vFirst = Conversions.ValueConverter.UakMmRXli(vFirst, this.tXQulkerJN.Settings.Date1904);
				if(vFirst is ErrorValues2.ErrorValue) return vFirst;
				ga = (FormulaTokens3.FormulaNode)node.method_7()[1];
				vSecond = Conversions.ValueConverter.UakMmRXli(EvaluateFormula2(ga, cell), this.tXQulkerJN.Settings.Date1904);

			}
			else
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}
			if(vSecond is ErrorValues2.ErrorValue) return vSecond;
			// These casts expect both converted values to be doubles once the error checks have
			// passed.
			double d1 = (double)vFirst;
			double d2 = (double)vSecond;

			if(d1 == 0 || d2 == 0) return 0.0;
			// A number and a multiple of opposite signs give #NUM!. A zero in either gives 0.0.
			if (d1 * d2 < 0) return ErrorValues2.ErrorValue.Num;
            // Adding 0.5 and truncating to int rounds the quotient half up. For example, 10 and 3
            // give 3.33 + 0.5, which truncates to 3, so the result is 9. With -10 and -3 the
            // quotient is also 3.33, so the result is -9.
            int v = (int)(d1 / d2 + 0.5);
            return d2*v;
		}

		private object EvaluateRangeFunction(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell)
		{
			// Creates a new MatchFunction for each call, sharing this evaluator and tXQulkerJN,
			// and hands the whole node to it.
			ExcelLookup.MatchFunction p = new ExcelLookup.MatchFunction(this, this.tXQulkerJN);
			
			return p.Evaluate(node, cell);
		}

		/// <summary>
		/// Returns a length as a double for a single operand. When c is true the length comes from
		/// TextFunctions.VHtuSwddH. Otherwise it is the string length, so "abc" gives 3.0. An empty
		/// operand gives 0.0.
		/// </summary>
		private object EvaluateTextLength(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool c)
		{
			object d = null;
			if(node.method_7() == null || node.method_7().Count != 1)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}

			//Get value from SHEET
			d = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
			if(d == null) return 0.0;
			if(d is ErrorValues2.ErrorValue) return d;
			if(d is System.Array)
			{
				System.Array arr1d = (System.Array)d;
				// A range gives back a jagged array of the same shape holding one length per
				// element. Null rows stay null, and null elements become 0.0.
				object[][] arr = new object[arr1d.Length][];
				for(int i=0; i<arr1d.Length; i++)
				{
					System.Array arr2d = (System.Array)arr1d.GetValue(i);
					if(arr2d == null)
						continue;
					arr[i] = new object[arr2d.Length];
					for(int j=0; j<arr2d.Length; j++)
					{
						d = arr2d.GetValue(j);
						if(d == null)
							arr[i][j] = 0.0;
						else
							if(c)
								arr[i][j] = (double)TextFunctions.VHtuSwddH(d.ToString());
							else
								arr[i][j] = (double)d.ToString().Length;
					}
				}
				return arr;
			}
			// Outside ranges, a date is measured by the length of its serial number's text rather
			// than a formatted date.
			if(d is System.DateTime) d = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)d, this.tXQulkerJN.Settings.Date1904);
			string temp = d.ToString();
			if(c)
				return (double)TextFunctions.VHtuSwddH(temp);
			else
				return (double)temp.Length;
		}

		/// <summary>
		/// With one operand, returns the first character. With two, returns the first pos
		/// characters. When d is true, both cases go to TextFunctions helpers instead. The first
		/// operand is converted with d1n5m9ip3, the count with UakMmRXli, and errors from either
		/// are returned.
		/// </summary>
		private object EvaluateLeft(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool d)
		{
			if(node.method_7() == null || (node.method_7().Count != 1 && node.method_7().Count != 2))
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}
			
			int vCnt = node.method_7().Count;
			if(vCnt == 1)
			{
				//Get value from SHEET
				object vFirst = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
				vFirst = Conversions.ValueConverter.d1n5m9ip3(vFirst);
				if(vFirst is ErrorValues2.ErrorValue) return vFirst;
				string sText = vFirst.ToString();
				if(d)
					return TextFunctions.a5GSiQIxO(sText);
				else
				{
					// Empty text gives an empty string rather than an error.
					if(sText.Length > 0) return sText.Substring(0,1); else return "";
				}
			}
			else if(vCnt == 2) 
			{
				//Get value from SHEET
				object vFirst = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
				vFirst = Conversions.ValueConverter.d1n5m9ip3(vFirst);
				if(vFirst is ErrorValues2.ErrorValue) return vFirst;
				object vSecond = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell);
				vSecond = Conversions.ValueConverter.UakMmRXli(vSecond, this.tXQulkerJN.Settings.Date1904);
				if(vSecond is ErrorValues2.ErrorValue) return vSecond;
				string text = vFirst.ToString();
				int pos = (int)NumberConverter.dqh(vSecond);

				if(d)
					return TextFunctions.I9w8lyaWr(text, pos);
				else
				{
					// A negative count gives #VALUE!. A count at or past the end returns the whole
					// text. For example, "hello" with 2 gives "he", and with 9 gives "hello".
					if(pos < 0) return ErrorValues2.ErrorValue.Value;
					if(pos < text.Length) return text.Substring(0, pos); else return text;
				}

			}
			else
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Invalid number of operands.");
			}
		}

		/// <summary>
		/// Mirrors EvaluateLeft but takes characters from the end, with the same operand checks,
		/// conversions and d routing.
		/// </summary>
		private object EvaluateRight(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool d)
		{
			if(node.method_7() == null || (node.method_7().Count != 1 && node.method_7().Count != 2))
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}
			
			int vCnt = node.method_7().Count;
			if(vCnt == 1)
			{
				//Get value from SHEET
				object vFirst = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
				vFirst = Conversions.ValueConverter.d1n5m9ip3(vFirst);
				if(vFirst is ErrorValues2.ErrorValue) return vFirst;
				string sText = vFirst.ToString();
				if(d)
					return TextFunctions.EYiP5KyOP(sText);
				else
				{
					if(sText.Length > 0) return sText.Substring(sText.Length-1,1); else return "";
				}

			}
			else if(vCnt == 2)
			{
				//Get value from SHEET
				object vFirst = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[0], cell);
				vFirst = Conversions.ValueConverter.d1n5m9ip3(vFirst);
				if(vFirst is ErrorValues2.ErrorValue) return vFirst;
				// This path casts directly instead of calling ToString, so the value returned by
				// d1n5m9ip3 must be a string here.
				string text = (string)vFirst;
				object vSecond = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7()[1], cell);
				vSecond = Conversions.ValueConverter.UakMmRXli(vSecond, this.tXQulkerJN.Settings.Date1904);
				if(vSecond is ErrorValues2.ErrorValue) return vSecond;

				int pos = (int)NumberConverter.dqh(vSecond);

				if(d)
					return TextFunctions.g9bKuX5Ne(text, pos);
				else
				{
					if(pos < 0) return ErrorValues2.ErrorValue.Value;
					// The substring starts at Length - pos. For example, "hello" with 3 starts at
					// 2 and gives "llo". A count of 0 gives "", and a negative count gives
					// #VALUE!.
					if(pos < text.Length) return text.Substring(text.Length - pos, pos); else return text;
				}
			}
			else
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}
		}

		/// <summary>
		/// Returns l characters starting at a 1-based position. Exactly three operands are
		/// required. When d is true, the work goes to TextFunctions.HHJk4T5HY with the 1-based
		/// start.
		/// </summary>
		private object EvaluateMid(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell b, bool d)
		{
			if(node.method_7() == null || node.method_7().Count != 3)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + b.GetCells().GetWorksheet().Name + "/" + b.Name);
			}

			//Get value from SHEET
			object vV, vS, vL;
			FormulaTokens3.FormulaNode oO = (FormulaTokens3.FormulaNode)node.method_7()[0];
			vV = EvaluateFormula2(oO, b);
			oO = (FormulaTokens3.FormulaNode)node.method_7()[1];
			vS = EvaluateFormula2(oO, b);
			oO = (FormulaTokens3.FormulaNode)node.method_7()[2];
			vL = EvaluateFormula2(oO, b);

			// An empty start or length gives #VALUE! even when the text is empty. Only after that
			// does empty text give "".
			if(vS == null || vL == null) return ErrorValues2.ErrorValue.Value;
			if(vV == null) return "";
			if(vV is ErrorValues2.ErrorValue) return vV;

			TypeCode t = Type.GetTypeCode(vV.GetType());
			string text;
			// Booleans become "TRUE" or "FALSE" before slicing, instead of their .NET ToString
			// form.
			if(t == TypeCode.Boolean)
			{
				if((bool)vV)
					text = "TRUE";
				else
					text = "FALSE";
			}
			else if(vV is System.Array)
			{
				System.Array _aV = (System.Array)vV;
				// A range is accepted only as one row holding one value. Anything larger gives
				// #VALUE!, and an empty single cell gives "".
				if(_aV.Length > 1) return ErrorValues2.ErrorValue.Value;
				_aV = (System.Array)_aV.GetValue(0);
				if(_aV.Length > 1) return ErrorValues2.ErrorValue.Value;
				vV = _aV.GetValue(0);
				if(vV == null) return "";
				if(vV is bool)
					if((bool)vV)
						text = "TRUE";
					else 
						text = "FALSE";
				else
					text = vV.ToString();
			}
			else
				text = vV.ToString();
			int st=0;
			vS = Conversions.ValueConverter.UakMmRXli(vS, this.tXQulkerJN.Settings.Date1904);
			if(vS is double)
			{
				// The start is made 0-based, so a start below 1 after NumberConverter.dqh gives
				// #VALUE!. A start or length that does not convert to a double is returned as it
				// is.
				st = (int)NumberConverter.dqh(vS) - 1;
				if(st < 0) return ErrorValues2.ErrorValue.Value;
				int l = 0;
				vL = Conversions.ValueConverter.UakMmRXli(vL, this.tXQulkerJN.Settings.Date1904);
				if(vL is double)
				{
					l = (int)NumberConverter.dqh(vL);
					if(l < 0) return ErrorValues2.ErrorValue.Value;

					if(d)
						return TextFunctions.HHJk4T5HY(text, st + 1, l);
					
					if(st >= text.Length) return "";
					// If the requested span runs past the end, the rest of the text is returned.
					// For example, "abcdef" with start 2 and length 3 gives "bcd", with length 10
					// it gives "bcdef", and with start 7 it gives "".
					if(l + st <= text.Length && l <= text.Length)
						return text.Substring(st, l);
					else
						return text.Substring(st);	
				}
				else
					return vL;
			}
			else
				return vS;
		}

		/// <summary>
		/// Returns the 1-based position of the first operand's text within the second, optionally
		/// searching from a third operand. At least two operands are required. When d is true, the
		/// search goes to TextFunctions helpers.
		/// </summary>
		private object EvaluateFind(FormulaTokens3.FormulaNode node, Aspose.Cells.Cell cell, bool d)
		{
			if(node.method_7() == null || node.method_7().Count < 2)
			{
				throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Information for the data (" + cell.GetCells().GetWorksheet().Name + "/" + cell.Name);
			}
			
			//Get value from SHEET
			object vF, vN;
			FormulaTokens3.FormulaNode oO = (FormulaTokens3.FormulaNode)node.method_7()[0];
			vF = EvaluateFormula2(oO, cell);
			// An empty or blank search text matches at position 1. Note that this path returns a
			// boxed int, not a double.
			if(vF == null) return 1;
			if(vF is ErrorValues2.ErrorValue) return vF;

			string fText = vF.ToString();
			if(fText == "") return 1;

			oO = (FormulaTokens3.FormulaNode)node.method_7()[1];
			vN = EvaluateFormula2(oO, cell);
			if(vN == null) return ErrorValues2.ErrorValue.Value;
			// A range is reduced to its single value. More than one row or column gives #VALUE!,
			// and so does an empty cell.
			if(vN is System.Array)
			{
				System.Array _aV = (System.Array)vN;
				if(_aV.Length > 1) return ErrorValues2.ErrorValue.Value;
				_aV = (System.Array)_aV.GetValue(0);
				if(_aV.Length > 1) return ErrorValues2.ErrorValue.Value;
				vN = _aV.GetValue(0);
				if(vN == null) return ErrorValues2.ErrorValue.Value;
			}
			if(vN is ErrorValues2.ErrorValue) 
				return vN;

			string nText = vN.ToString();
			if(nText == "") return ErrorValues2.ErrorValue.Value;

			if(node.method_7().Count == 2)
			{
				if(d)
					return Conversions.ValueConverter.UakMmRXli(TextFunctions.P6Dj1TbrM(fText, nText), false);
				// string.IndexOf(string) compares using the current culture. The 0-based index is
				// made 1-based, so "c" in "abc" gives 2 + 1 = 3.0, and no match gives #VALUE!.
				int at = nText.IndexOf(fText);
				if(at == -1) return ErrorValues2.ErrorValue.Value;
				at++;
				return (double)at;
			}
			else
			{
				// More the 2 operands
				oO = (FormulaTokens3.FormulaNode)node.method_7()[2];
				object vS2;
				vS2 = EvaluateFormula2(oO, cell);
				if(vS2 == null) return ErrorValues2.ErrorValue.Value;
				// The start comes from ZxcjsPgt3. A negative value, or one at or past the end of
				// the text, gives #VALUE!. The helper branch receives s + 1.
				int s = Conversions.ValueConverter.ZxcjsPgt3(this.tXQulkerJN, vS2, true);
				if(s < 0) return ErrorValues2.ErrorValue.Value;
				if(d)
					return TextFunctions.soP3LMELq(fText, nText, s + 1);
				if(s >= nText.Length) return ErrorValues2.ErrorValue.Value;

				// The search runs from index s. For example, "a" in "abcabc" with s = 2 is found
				// at index 3 and returns 4.0.
				int at = nText.IndexOf(fText, s);
				if(at == -1) return ErrorValues2.ErrorValue.Value;
				at++;
				return (double)at;
			}
		}
	} // end of class
}// end of namespace
