/*
 * Evaluates several worksheet functions for one formula node, in the context of the cell that
 * holds the formula. Each method takes its argument nodes from node.method_7() and evaluates them
 * through EvaluateFormula2. It turns the results into a value or an ErrorValues2.ErrorValue, and
 * throws CellsException when the argument count is out of range. ResolveReference decodes a
 * reference token's bytes into a [row, column, book index, sheet index] array, which
 * EvaluateCellInfo uses to find a second-argument target. EvaluateCellInfo keeps two lookup
 * dictionaries in static fields of Caches.LookupCache, built on first use, and EvaluateAverage
 * reads and resets the pendingBlankCount field, which adds to its divisor.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Aspose.Cells;

namespace FormulaEvaluation
{
	internal partial class FormulaEvaluator
	{
		/// <summary>
		/// Returns a four-slot array of row, column, book index and sheet index for the reference
		/// held in node's token bytes, or null when the first byte matches no case below or a
		/// defined name has no range. The slots are later read by position, so their order must not
		/// change.
		/// </summary>
		private int[] ResolveReference(FormulaTokens3.FormulaNode node, Cell cell)
		{
			// Stays null for any unlisted token code, and callers treat null as no usable
			// reference.
			int[] position = null;
			// Defaults used by the token groups that carry no sheet of their own: the formula
			// cell's sheet, this workbook's self-link index, and the cell's own row and column.
			int sheetIndex = 0;
			if (cell != null)
			{
				sheetIndex = cell.GetCells().GetWorksheet().Index;
			}

			int externSheetIndex = 0;
			int bookIndex = tXQulkerJN.Worksheets.GetSelfLinkIndex();
			int rowIndex = 0;
			int columnIndex = 0;
			if (cell != null)
			{
				rowIndex = cell.Row;
				columnIndex = cell.Column;
			}

			byte[] tokens = node.method_9();
			// Each group of three codes is handled the same way, so only the layout of the
			// following bytes differs between groups.
			switch (tokens [0])
			{
				case 58:
				case 90:
				case 122:
					position = new int[4];
					// Bytes 1–2 hold an extern-sheet index, which is mapped to a book index and a
					// first sheet index, so the reference can point into another workbook.
					externSheetIndex = BitConverter.ToUInt16(tokens, 1);
					bookIndex = tXQulkerJN.Worksheets.GetExternSheets().GetEntrySheet(externSheetIndex);
					sheetIndex = tXQulkerJN.Worksheets.GetExternSheets().GetEntryFirst(externSheetIndex);
					position [0] = BitConverter.ToInt32(tokens, 3);
					position [1] = Codecs.ByteReader.wHdZDarrJ(tokens, 7);
					position [2] = bookIndex;
					position [3] = sheetIndex;
					break;
				case 59:
				case 91:
				case 123:
					position = new int[4];
					position [0] = BitConverter.ToInt32(tokens, 3);
					// Same layout as the group above, except that the column is read from offset
					// 11 rather than offset 7.
					position [1] = Codecs.ByteReader.wHdZDarrJ(tokens, 11);
					externSheetIndex = BitConverter.ToUInt16(tokens, 1);
					bookIndex = tXQulkerJN.Worksheets.GetExternSheets().GetEntrySheet(externSheetIndex);
					sheetIndex = tXQulkerJN.Worksheets.GetExternSheets().GetEntryFirst(externSheetIndex);
					position [2] = bookIndex;
					position [3] = sheetIndex;
					break;
				case 44:
				case 76:
				case 108:
					position = new int[4];
					// The row and column are decoded together with the formula cell's row and
					// column and the byte at offset 6, so the result depends on where the formula
					// sits; with a null cell both default to 0.
					position [0] = Codecs.ByteReader.eig(tokens, 1, rowIndex, tokens [6]);
					position [1] = Codecs.ByteReader.iwBLUhE3S(tokens, 5, columnIndex, tokens [6]);
					position [2] = bookIndex;
					position [3] = sheetIndex;
					break;
				case 45:
				case 77:
				case 109:
					position = new int[4];
					// Same decoding as the group above, but the column and the extra byte sit at
					// offsets 9 and 10.
					position [0] = Codecs.ByteReader.eig(tokens, 1, rowIndex, tokens [10]);
					position [1] = Codecs.ByteReader.iwBLUhE3S(tokens, 9, columnIndex, tokens [10]);
					position [2] = bookIndex;
					position [3] = sheetIndex;
					break;
				case 35:
				case 67:
				case 99:
					// The stored name index is one-based, so a stored 1 selects Names[0].
					int nameIndex = BitConverter.ToUInt16(tokens, 1) - 1;
					Name definedName = tXQulkerJN.Worksheets.Names [nameIndex];
					Aspose.Cells.Range range = definedName.GetRange();
					if (range == null)
					{
						return null;
					}

					position = new int[4];
					position [0] = range.FirstRow;
					position [1] = range.FirstColumn;
					position [2] = bookIndex;
					// The sheet comes from the name's range, not from the formula cell, so a name
					// can resolve to another sheet.
					position [3] = range.Worksheet.Index;
					break;
				case 36:
				case 68:
				case 100:
					position = new int[4];
					position [0] = BitConverter.ToInt32(tokens, 1);
					position [1] = Codecs.ByteReader.wHdZDarrJ(tokens, 5);
					position [2] = bookIndex;
					position [3] = sheetIndex;
					break;
				case 37:
				case 69:
				case 101:
					position = new int[4];
					position [0] = BitConverter.ToInt32(tokens, 1);
					// Like the group above, but the column is read from offset 9 instead of offset
					// 5.
					position [1] = Codecs.ByteReader.wHdZDarrJ(tokens, 9);
					position [2] = bookIndex;
					position [3] = sheetIndex;
					break;
			}

			return position;
		}

		/// <summary>
		/// Returns information about the formula cell, or about a referenced cell, chosen by the
		/// text of the first argument. Kinds 0–3 are answered here. The rest go to a second lookup
		/// that dispatches to CellInformationFunctions.
		/// </summary>
		private object EvaluateCellInfo(FormulaTokens3.FormulaNode node, Cell cell)
		{
			int argumentCount = node.method_7().Count;
			if (cell != null)
			{
				// The formula cell is registered as volatile before any validation, so it is
				// recalculated even when this call fails or returns an error.
				tXQulkerJN.o0LEVIagk.AddVolatileCell(cell);
			}

			if (argumentCount != 1 && argumentCount != 2)
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(354618) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(354660) + cell.Name);
			}

			FormulaTokens3.FormulaNode infoNode = (FormulaTokens3.FormulaNode)node.method_7() [0];
			object infoValue = EvaluateFormula2(infoNode, cell);
			if (!(infoValue is string))
			{
				return ErrorValues2.ErrorValue.Value;
			}

			// The text is upper-cased before lookup, so it matches the cached keys only through
			// its upper-case form.
			string infoType = ((string)infoValue).ToUpper();
			// Built once, on the first call, and shared by every later call through the static
			// field.
			if (Caches.LookupCache.sHlKdNwA1b == null)
			{
				Dictionary<string, int> infoKinds = new Dictionary<string, int>(12);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354666), 0);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354676), 1);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354686), 2);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354706), 3);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354724), 4);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354740), 5);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354756), 6);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354774), 7);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354794), 8);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354806), 9);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354820), 10);
				infoKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354834), 11);
				Caches.LookupCache.sHlKdNwA1b = infoKinds;
			}

			// Text that is not in the table gives an empty string rather than an error value.
			if (!(Caches.LookupCache.sHlKdNwA1b.TryGetValue(infoType, out int infoKind)))
			{
				return "";
			}

			switch (infoKind)
			{
				case 0:
					if (argumentCount == 1)
					{
						return cell.Column + 1;
					}

					int[] columnPosition = ResolveReference((FormulaTokens3.FormulaNode)node.method_7() [1], cell);
					if (columnPosition == null)
					{
						return "";
					}

					// The reported number is one-based: a reference to column index 2 returns 3.
					return columnPosition [1] + 1;
				case 1:
					if (argumentCount == 1)
					{
						return cell.Row + 1;
					}

					int[] rowPosition = ResolveReference((FormulaTokens3.FormulaNode)node.method_7() [1], cell);
					if (rowPosition == null)
					{
						return "";
					}

					return rowPosition [0] + 1;
				case 2:
					string fileName = tXQulkerJN.FileName;
					if (fileName == null || fileName == "")
					{
						return "";
					}

					// Builds "folder\[file]sheet" from the file name. For C:\dir\book.xlsx on
					// Sheet1 this gives "C:\dir\[book.xlsx]Sheet1". With no backslash, LastIndexOf
					// returns -1, so the folder part is empty and the result starts with "[".
					int separatorIndex = fileName.LastIndexOf('\\');
					StringBuilder reference = new StringBuilder();
					reference.Append(fileName.Substring(0, separatorIndex + 1));
					reference.Append('[');
					reference.Append(fileName.Substring(separatorIndex + 1));
					reference.Append(']');
					if (node.method_7().Count != 1)
					{
						// Unlike the other kinds, the second argument is evaluated here rather
						// than decoded. Its sheet is used only when the result is a
						// RangeReference; any other result falls back to the formula cell's sheet.
						object sheetValue = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7() [1], cell);
						if (sheetValue is ReferenceModels.RangeReference rangeReference)
						{
							reference.Append(tXQulkerJN.Worksheets [rangeReference.cnsZcMBPg].Name);
						}
						else
						{
							reference.Append(cell.GetCells().GetWorksheet().Name);
						}
					}
					else
					{
						reference.Append(cell.GetCells().GetWorksheet().Name);
					}

					return reference.ToString();
				case 3:
					if (argumentCount == 1)
					{
						// The row is one-based in the output: for a cell at column index 0 and row
						// index 4, the row part is 5.
						return Resources2.FeatureFlags.IUuZohKNx(354860) + CellsHelper.ColumnIndexToName(cell.Column) + Resources2.FeatureFlags.IUuZohKNx(354866) + (cell.Row + 1);
					}

					int[] addressPosition = ResolveReference((FormulaTokens3.FormulaNode)node.method_7() [1], cell);
					if (addressPosition == null)
					{
						return "";
					}

					return Resources2.FeatureFlags.IUuZohKNx(354872) + CellsHelper.ColumnIndexToName(addressPosition [1]) + Resources2.FeatureFlags.IUuZohKNx(354878) + (addressPosition [0] + 1);
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
					// These kinds fall through to the attribute lookup below.
					break;
				default:
					return "";
			}

			// Stays null when the second argument cannot be resolved, points into another
			// workbook, or names a sheet index outside the collection. The null is then passed on
			// to the attribute functions.
			Cell targetCell = null;
			if (argumentCount == 1)
			{
				targetCell = cell;
			}
			else
			{
				int[] targetPosition = ResolveReference((FormulaTokens3.FormulaNode)node.method_7() [1], cell);
				if (targetPosition != null)
				{
					int targetBookIndex = targetPosition [2];
					int targetSheetIndex = targetPosition [3];
					if (targetBookIndex == tXQulkerJN.Worksheets.GetSelfLinkIndex() && targetSheetIndex >= 0 && targetSheetIndex < tXQulkerJN.Worksheets.Count)
					{
						if (infoType == Resources2.FeatureFlags.IUuZohKNx(354884))
						{
							// This one kind returns the target column's width rounded half up to a
							// whole number, as a double; a width of 8.43 becomes (int)8.93 = 8,
							// returned as 8.0.
							return (double)(int)(tXQulkerJN.Worksheets [targetSheetIndex].Cells.GetColumnWidth(targetPosition [1]) + 0.5);
						}

						targetCell = tXQulkerJN.Worksheets [targetSheetIndex].Cells.CheckCell(targetPosition [0], targetPosition [1]);
					}
				}
			}

			// A second lazily built table that maps the same upper-cased text to the function that
			// reads the target cell.
			if (Caches.LookupCache.KoiKVO9qnU == null)
			{
				Dictionary<string, int> attributeKinds = new Dictionary<string, int>(8);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354898), 0);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354914), 1);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354934), 2);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354950), 3);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354968), 4);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354980), 5);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(354994), 6);
				attributeKinds.Add(Resources2.FeatureFlags.IUuZohKNx(355008), 7);
				Caches.LookupCache.KoiKVO9qnU = attributeKinds;
			}

			if (Caches.LookupCache.KoiKVO9qnU.TryGetValue(infoType, out int attributeKind))
			{
				switch (attributeKind)
				{
					case 0:
						return CellInformationFunctions.CellInfoFunctions.Fu65JIND1(targetCell);
					case 1:
						return CellInformationFunctions.CellInfoFunctions.fINXvb3YM(targetCell);
					case 2:
						return CellInformationFunctions.CellInfoFunctions.chs(targetCell);
					case 3:
						return CellInformationFunctions.CellInfoFunctions.V3OLWoaNJ(targetCell);
					case 4:
						return CellInformationFunctions.CellInfoFunctions.xotK4omxE(targetCell);
					case 5:
						return CellInformationFunctions.CellInfoFunctions.yAiO0tg15(targetCell);
					case 6:
						return CellInformationFunctions.CellInfoFunctions.InE8c332i(targetCell);
					case 7:
						return CellInformationFunctions.CellInfoFunctions.U0kurcsD3(targetCell);
				}
			}

			// Reached when the text is known to the first table but not to this one.
			return ErrorValues2.ErrorValue.Value;
		}

		/// <summary>
		/// Returns the one-character string for a code from 1 to 255. Doubles, dates and numeric
		/// text are truncated to an int first, so 65.7 gives code 65, "A". TRUE counts as code 1;
		/// FALSE and every other type give a Value error.
		/// </summary>
		private object EvaluateChar(FormulaTokens3.FormulaNode node, Cell cell)
		{
			FormulaTokens3.FormulaNode argumentNode = (FormulaTokens3.FormulaNode)node.method_7() [0];
			object value = EvaluateFormula2(argumentNode, cell);
			if (value == null)
			{
				return ErrorValues2.ErrorValue.Value;
			}

			if (value is ErrorValues2.ErrorValue)
			{
				return value;
			}

			int code = 0;
			// Errors are passed through before this point, so only plain values reach the type
			// switch.
			switch (System.Type.GetTypeCode(value.GetType()))
			{
				case TypeCode.Double:
					code = (int)FormulaNumberConversion.NumberConverter.dqh(value);
					if (code <= 0 || code > 255)
					{
						return ErrorValues2.ErrorValue.Value;
					}

					break;
				case TypeCode.DateTime:
					// A date is turned into its serial number under the workbook's 1904 setting,
					// so only very early dates fall inside 1–255.
					code = (int)CellsHelper.GetDoubleFromDateTime((DateTime)value, tXQulkerJN.Settings.Date1904);
					if (code <= 0 || code > 255)
					{
						return ErrorValues2.ErrorValue.Value;
					}

					break;
				case TypeCode.String:
					string text = (string)value;
					// Text is checked as numeric before parsing. The try block still catches a
					// parse failure and turns it into a Value error.
					if (NumericTextParsing.NumericText.kOm1K1CHu(text) == false)
					{
						return ErrorValues2.ErrorValue.Value;
					}

					try
					{
						code = (int)double.Parse(text);
					}
					catch
					{
						return ErrorValues2.ErrorValue.Value;
					}

					if (code <= 0 || code > 255)
					{
						return ErrorValues2.ErrorValue.Value;
					}

					break;
				case TypeCode.Boolean:
					if (((bool)value) == false)
					{
						return ErrorValues2.ErrorValue.Value;
					}

					code = 1;
					break;
				default:
					return ErrorValues2.ErrorValue.Value;
			}

			return ((char)code).ToString();
		}

		/// <summary>
		/// Returns the argument picked by the one-based index in the first argument. With three
		/// arguments, index 2 evaluates argument 2 and index 3 gives a Value error, because the
		/// choices are arguments 1 to Count-1.
		/// </summary>
		private object EvaluateChoose(FormulaTokens3.FormulaNode node, Cell cell)
		{
			if ((node.method_7() == null) || (node.method_7().Count < 2) || (node.method_7().Count > 255))
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355034) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355076) + cell.Name);
			}

			object value = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7() [0], cell);
			if (value == null)
			{
				return ErrorValues2.ErrorValue.Value;
			}

			value = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
			if (value is ErrorValues2.ErrorValue)
			{
				return value;
			}

			if (value is string)
			{
				return ErrorValues2.ErrorValue.Value;
			}

			// The index is truncated, so 1.9 selects argument 1 and 0.5 becomes 0 and is rejected.
			int index = (int)FormulaNumberConversion.NumberConverter.dqh(value);
			if (index <= 0)
			{
				return ErrorValues2.ErrorValue.Value;
			}

			if (index < node.method_7().Count)
			{
				// Only the chosen argument is evaluated; the other choices are never evaluated.
				return EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7() [index], cell);
			}

			return ErrorValues2.ErrorValue.Value;
		}

		/// <summary>
		/// Rounds the number away from zero up to a multiple of the significance. A null argument
		/// or a zero number gives 0.0, and a zero significance with a nonzero number also gives
		/// 0.0.
		/// </summary>
		private object EvaluateCeiling(FormulaTokens3.FormulaNode node, Cell cell)
		{
			if (node.method_7().Count != 2)
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355082) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355124) + cell.Name);
			}

			object numberValue = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7() [0], cell);
			if (numberValue == null)
			{
				return 0.0;
			}

			numberValue = Conversions.ValueConverter.UakMmRXli(numberValue, tXQulkerJN.Settings.Date1904);
			if (numberValue is ErrorValues2.ErrorValue)
			{
				return numberValue;
			}

			double number = (double)numberValue;
			object significanceValue = EvaluateFormula2((FormulaTokens3.FormulaNode)node.method_7() [1], cell);
			if (significanceValue == null)
			{
				return 0.0;
			}

			significanceValue = Conversions.ValueConverter.UakMmRXli(significanceValue, tXQulkerJN.Settings.Date1904);
			if (significanceValue is ErrorValues2.ErrorValue)
			{
				return significanceValue;
			}

			double significance = (double)significanceValue;
			if (number != 0.0)
			{
				if (significance == 0.0)
				{
					return 0.0;
				}

				// A negative quotient means the number and the significance have opposite signs
				// and gives a Number error. For -2.5 with 1 the quotient rounds to -2, which is an
				// error. For -2.5 with -1 it rounds to 3, giving 3 × -1 = -3.
				double multiple = Math.Ceiling(number / significance);
				if (multiple < 0.0)
				{
					return ErrorValues2.ErrorValue.Number;
				}

				return multiple * significance;
			}

			return 0.0;
		}

		/// <summary>
		/// Returns TRUE unless some counted argument is zero or false. The first error value met is
		/// returned. If nothing was counted, the result is a Value error.
		/// </summary>
		private object EvaluateAnd2(FormulaTokens3.FormulaNode node, Cell cell)
		{
			if ((node.method_7().Count == 0) || (node.method_7().Count > 255))
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355130) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355172) + cell.Name);
			}

			int countedValues = 0;
			bool result = true;
			for (int i = 0; i < node.method_7().Count; i++)
			{
				FormulaTokens3.FormulaNode argumentNode = (FormulaTokens3.FormulaNode)node.method_7() [i];
				object value = EvaluateFormula2(argumentNode, cell);
				if (value == null)
				{
					// A null result counts as FALSE only for the token code 22; any other empty
					// argument is skipped without being counted.
					if (argumentNode.method_9() [0] == 22)
					{
						result = false;
						countedValues++;
					}

					continue;
				}

				if (value is ErrorValues2.ErrorValue)
				{
					return value;
				}

				// Once the result is false, each later non-error value is only counted, but later
				// errors are still returned.
				if (result == false)
				{
					countedValues++;
					continue;
				}

				switch (System.Type.GetTypeCode(value.GetType()))
				{
					case TypeCode.Double:
						if ((double)value == 0.0)
						{
							result = false;
						}

						countedValues++;
						continue;
					case TypeCode.String:
						// Whether the text is skipped or turned into a Value error depends on the
						// argument's token code.
						if (Conversions.ValueConverter.sxpwlJH4q(argumentNode.method_9() [0]) == true)
						{
							continue;
						}

						return ErrorValues2.ErrorValue.Value;
					case TypeCode.Int32:
						if ((int)value == 0)
						{
							result = false;
						}

						countedValues++;
						continue;
					case TypeCode.Boolean:
						if (((bool)value) == false)
						{
							result = false;
						}

						countedValues++;
						continue;
					case TypeCode.DateTime:
						// A date is counted but never makes the result false.
						countedValues++;
						continue;
				}

				if (!(value is System.Array))
				{
					continue;
				}

				// An array counts as one value if it holds at least one Int32, Boolean or Double
				// item. Text items inside it are ignored, and any error item ends the evaluation.
				System.Array rows = (System.Array)value;
				bool foundValue = false;
				for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
				{
					System.Array row = (System.Array)rows.GetValue(rowIndex);
					if (row == null)
					{
						continue;
					}

					for (int itemIndex = 0; itemIndex < row.Length; itemIndex++)
					{
						object item = row.GetValue(itemIndex);
						if (item == null)
						{
							continue;
						}

						if (item is ErrorValues2.ErrorValue)
						{
							return item;
						}

						if (result == false)
						{
							continue;
						}

						switch (System.Type.GetTypeCode(item.GetType()))
						{
							case TypeCode.Int32:
								if ((int)item == 0)
								{
									result = false;
								}

								foundValue = true;
								break;
							case TypeCode.Boolean:
								if (((bool)item) == false)
								{
									result = false;
								}

								foundValue = true;
								break;
							case TypeCode.Double:
								if ((double)item == 0.0)
								{
									result = false;
								}

								foundValue = true;
								break;
						}
					}
				}

				if (foundValue == true)
				{
					countedValues++;
				}
			}

			if (countedValues == 0)
			{
				return ErrorValues2.ErrorValue.Value;
			}

			return result;
		}

		/// <summary>
		/// Returns the mean of the numeric values, or a DivideByZero error when nothing was
		/// counted. Array arguments add only their Double and date items. Scalar arguments are
		/// converted by ValueConverter, and an error there ends the evaluation.
		/// </summary>
		private object EvaluateAverage(FormulaTokens3.FormulaNode node, Cell cell)
		{
			if (node.method_7().Count == 0)
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355178) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355220) + cell.Name);
			}

			double sum = 0.0;
			int count = 0;
			for (int argumentIndex = 0; argumentIndex < node.method_7().Count; argumentIndex++)
			{
				FormulaTokens3.FormulaNode argumentNode = (FormulaTokens3.FormulaNode)node.method_7() [argumentIndex];
				object value = EvaluateFormula2(argumentNode, cell);
				if (value == null)
				{
					continue;
				}

				if (value is object[][])
				{
					object[][] rows = (object[][])value;
					for (int rowIndex = 0; rowIndex < rows.Length; rowIndex++)
					{
						foreach (object item in rows [rowIndex])
						{
							if (item == null)
								continue;
							if (item is ErrorValues2.ErrorValue)
							{
								return item;
							}

							switch (System.Type.GetTypeCode(item.GetType()))
							{
								case TypeCode.Double:
									sum += (double)item;
									count++;
									break;
								case TypeCode.DateTime:
									sum += CellsHelper.GetDoubleFromDateTime((DateTime)item, tXQulkerJN.Settings.Date1904);
									count++;
									break;
							}
						}
					}

					// The pending blank count is dropped after an array, so it never inflates the
					// divisor through an array argument.
					pendingBlankCount = 0;
					continue;
				}

				if (value is ErrorValues2.ErrorValue)
				{
					return value;
				}

				// The listed token codes clear this flag before conversion, so the same value can
				// convert differently depending on how the argument was written.
				bool isReferenceValue = true;
				byte[] tokens = argumentNode.method_9();
				if (tokens != null)
				{
					byte tokenType = tokens [0];
					switch (tokenType)
					{
						case 11:
						case 23:
						case 29:
						case 33:
						case 34:
							isReferenceValue = false;
							break;
					}
				}

				value = Conversions.ValueConverter.BQYpk0n6i(tXQulkerJN, value, isReferenceValue);
				if (value is ErrorValues2.ErrorValue)
				{
					return value;
				}

				sum += (double)value;
				// Whatever pendingBlankCount holds is added to the divisor: with 2 and 4 summed
				// and one pending entry before 4, the count is 3 and the average is 2.
				count += pendingBlankCount + 1;
				pendingBlankCount = 0;
			}

			if (count == 0)
			{
				return ErrorValues2.ErrorValue.DivideByZero;
			}

			sum /= count;
			// Reset before returning so the next evaluation starts from zero.
			pendingBlankCount = 0;
			return sum;
		}

		private object EvaluateCos(FormulaTokens3.FormulaNode node, Cell cell)
		{
			if (node.method_7().Count != 1)
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355226) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355268) + cell.Name);
			}

			FormulaTokens3.FormulaNode argumentNode = (FormulaTokens3.FormulaNode)node.method_7() [0];
			object value = EvaluateFormula2(argumentNode, cell);
			// A conversion result that is not a double, such as an error value, is returned
			// unchanged instead of going to Math.Cos.
			object number = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
			if (number is double)
			{
				return Math.Cos((double)number);
			}
			return number;
		}

		private object EvaluateSin(FormulaTokens3.FormulaNode node, Cell cell)
		{
			if (node.method_7().Count != 1)
			{
				throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(355274) + cell.GetCells().GetWorksheet().Name + Resources2.FeatureFlags.IUuZohKNx(355316) + cell.Name);
			}

			FormulaTokens3.FormulaNode argumentNode = (FormulaTokens3.FormulaNode)node.method_7() [0];
			object value = EvaluateFormula2(argumentNode, cell);
			// As in EvaluateCos, a non-double conversion result is returned unchanged, and only a
			// double reaches Math.Sin, taken in radians.
			object number = Conversions.ValueConverter.UakMmRXli(value, tXQulkerJN.Settings.Date1904);
			if (number is double)
			{
				return Math.Sin((double)number);
			}
			return number;
		}
	}
}
