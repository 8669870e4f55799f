using System;
using System.Collections;
using Aspose.Cells;

namespace FormulaTokenRewriting
{
	internal partial class BiffRecordCodec
	{
		internal static bool CollectReferredAreas(byte[] formula, int position, int end, int baseRow, int baseColumn, WorksheetCollection worksheets, Cells cells, ReferredAreaCollection areas, bool isExternal, string externalPath, string sheetName)
		{
			int externSheetIndex = 0;
			int sheetIndex = -1;
			int bookIndex = -1;
			int firstRow = 0;
			int firstColumn = 0;
			int lastRow = 0;
			int lastColumn = 0;
			ReferredArea area = null;
			if (position == -1)
			{
				position = 4;
				if (formula.Length <= 4)
				{
					return false;
				}
				end = BitConverter.ToInt32(formula, 0) + position;
			}
			while (position < end)
			{
				switch (formula[position])
				{
				case 1:
					{
						firstRow = BitConverter.ToInt32(formula, position + 1);
						firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 5);
						Cell cell = cells.CheckCell(firstRow, firstColumn);
						if (cell != null)
						{
							ArrayFormulas.ArrayFormula arrayFormula = cell.GetArrayFormula();
							formula = arrayFormula.GetTokens();
							return CollectReferredAreas(formula, -1, -1, baseRow, baseColumn, worksheets, cells, areas, isExternal, externalPath, sheetName);
						}
						position += 7;
						continue;
					}
				case 2:
					position += 7;
					continue;
				case 23:
					{
						int length = BitConverter.ToUInt16(formula, position + 1);
						position += length * 2 + 3;
						continue;
					}
				case 24:
					if (formula[position + 1] == 25)
					{
						position += 14;
					}
					else if (formula[position + 1] == 29)
					{
						position += 6;
					}
					else
					{
						position++;
					}
					continue;
				case 57:
				case 89:
				case 121:
					if (isExternal)
					{
						position += 7;
						continue;
					}
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					bookIndex = worksheets.GetExternSheets().GetEntrySheet(externSheetIndex);
					sheetIndex = worksheets.GetExternSheets().GetEntryFirst(externSheetIndex);
					{
						int nameIndex = BitConverter.ToUInt16(formula, position + 3) - 1;
						LinkModel.LinkTarget linkTarget = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex);
						NameModels.LinkedExternalName externalName = (NameModels.LinkedExternalName)linkTarget.Names()[nameIndex];
						CollectReferredAreas(externalName.method_5(), -1, -1, baseRow, baseColumn, worksheets, cells, areas, true, linkTarget.GetFullPath(), sheetName);
						position += 7;
						continue;
					}
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					position++;
					continue;
				case 25:
					switch (formula[position + 1])
					{
					case 8:
						position += 4;
						continue;
					case 1:
						position += 4;
						continue;
					case 2:
						position += 4;
						continue;
					case 4:
						{
							ushort skip = BitConverter.ToUInt16(formula, position + 2);
							position += skip + 5;
							continue;
						}
					}
					switch (formula[position + 1])
					{
					case 64:
						position += 4;
						continue;
					case 32:
						position += 4;
						continue;
					case 16:
						position += 4;
						continue;
					default:
						position += 4;
						continue;
					}
				case 28:
				case 29:
					position += 2;
					continue;
				case 31:
					position += 9;
					continue;
				case 32:
				case 64:
				case 96:
					position += 15;
					continue;
				case 30:
				case 33:
				case 65:
				case 97:
					position += 3;
					continue;
				case 34:
				case 66:
				case 98:
					position += 4;
					continue;
				case 35:
				case 67:
				case 99:
					if (!isExternal)
					{
						Name definedName = worksheets.Names[BitConverter.ToUInt16(formula, position + 1) - 1];
						byte[] nameFormula = definedName.GetFormulaData();
						if (nameFormula != null)
						{
							CollectReferredAreas(nameFormula, -1, -1, baseRow, baseColumn, worksheets, cells, areas, isExternal, externalPath, sheetName);
						}
					}
					position += 5;
					continue;
				case 36:
				case 68:
				case 100:
					firstRow = BitConverter.ToInt32(formula, position + 1);
					firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 5);
					area = new ReferredArea(isExternal, externalPath, sheetName, firstRow, firstColumn);
					areas.AddUnique(area);
					position += 7;
					continue;
				case 37:
				case 69:
				case 101:
					firstRow = BitConverter.ToInt32(formula, position + 1);
					lastRow = BitConverter.ToInt32(formula, position + 5);
					firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 9);
					lastColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 11);
					area = new ReferredArea(isExternal, externalPath, sheetName, firstRow, firstColumn, lastRow, lastColumn);
					areas.AddUnique(area);
					position += 13;
					continue;
				case 40:
				case 72:
				case 104:
					position += 7;
					continue;
				case 41:
				case 73:
				case 105:
					position += 3;
					continue;
				case 42:
				case 74:
				case 106:
					position += 7;
					continue;
				case 43:
				case 75:
				case 107:
					position += 13;
					continue;
				case 44:
				case 76:
				case 108:
					firstRow = Codecs.ByteReader.eig(formula, position + 1, baseRow, formula[position + 6]);
					firstColumn = Codecs.ByteReader.iwBLUhE3S(formula, position + 5, baseColumn, formula[position + 6]);
					area = new ReferredArea(isExternal, externalPath, sheetName, firstRow, firstColumn);
					areas.AddUnique(area);
					position += 7;
					continue;
				case 45:
				case 77:
				case 109:
					{
						firstRow = Codecs.ByteReader.eig(formula, position + 1, baseRow, formula[position + 10]);
						lastRow = Codecs.ByteReader.eig(formula, position + 5, baseRow, formula[position + 12]);
						firstColumn = Codecs.ByteReader.iwBLUhE3S(formula, position + 9, baseColumn, formula[position + 10]);
						lastColumn = Codecs.ByteReader.iwBLUhE3S(formula, position + 11, baseColumn, formula[position + 12]);
						area = new ReferredArea(isExternal, externalPath, sheetName, firstRow, firstColumn, lastRow, lastColumn);
						areas.AddUnique(area);
						position += 13;
						continue;
					}
				case 58:
				case 90:
				case 122:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					bookIndex = worksheets.GetExternSheets().GetEntrySheet(externSheetIndex);
					sheetIndex = worksheets.GetExternSheets().GetEntryFirst(externSheetIndex);
					firstRow = BitConverter.ToInt32(formula, position + 3);
					firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 7);
					if (!isExternal && bookIndex == worksheets.GetSelfLinkIndex())
					{
						if (sheetIndex >= 0 && sheetIndex < worksheets.Count)
						{
							string name = worksheets[sheetIndex].Name;
							area = new ReferredArea(false, externalPath, name, firstRow, firstColumn);
							areas.AddUnique(area);
						}
					}
					else
					{
						LinkModel.LinkTarget linkTarget = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex);
						string[] sheetNames = linkTarget.SheetNames();
						if (sheetNames != null && sheetIndex >= 0 && sheetIndex < sheetNames.Length)
						{
							string text = sheetNames[sheetIndex];
							area = new ReferredArea(true, linkTarget.GetFullPath(), text, firstRow, firstColumn);
							areas.AddUnique(area);
						}
					}
					position += 9;
					continue;
				case 59:
				case 91:
				case 123:
					{
						externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
						bookIndex = worksheets.GetExternSheets().GetEntrySheet(externSheetIndex);
						sheetIndex = worksheets.GetExternSheets().GetEntryFirst(externSheetIndex);
						firstRow = BitConverter.ToInt32(formula, position + 3);
						lastRow = BitConverter.ToInt32(formula, position + 7);
						firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 11);
						lastColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 13);
						if (!isExternal && bookIndex == worksheets.GetSelfLinkIndex())
						{
							if (sheetIndex >= 0 && sheetIndex < worksheets.Count)
							{
								string name2 = worksheets[sheetIndex].Name;
								area = new ReferredArea(false, externalPath, name2, firstRow, firstColumn, lastRow, lastColumn);
								areas.AddUnique(area);
							}
						}
						else
						{
							LinkModel.LinkTarget linkTarget2 = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex);
							string[] sheetNames2 = worksheets.GetExternalLinks().Gi0KQbSth(bookIndex).SheetNames();
							if (sheetNames2 != null && sheetIndex >= 0 && sheetIndex < sheetNames2.Length)
							{
								string text2 = sheetNames2[sheetIndex];
								area = new ReferredArea(true, linkTarget2.GetFullPath(), text2, firstRow, firstColumn, lastRow, lastColumn);
								areas.AddUnique(area);
							}
						}
						position += 15;
						continue;
					}
				case 60:
				case 92:
				case 124:
					position += 9;
					continue;
				case 61:
				case 93:
				case 125:
					position += 15;
					continue;
				default:
					return false;
				}
			}
			return false;
		}

		internal static bool ContainsCellReference(int baseRow, int baseColumn, byte[] formula, int start, int end, int row, int column, int externSheetIndex, Cells cells, bool checkReferences, Hashtable names)
		{
			cells.GetWorksheets();
			int position = start;
			if (position == -1)
			{
				position = 4;
				end = BitConverter.ToInt32(formula, 0) + 4;
			}
			int refSheetIndex = 0;
			int firstRow = 0;
			int firstColumn = 0;
			int lastRow = 0;
			int lastColumn = 0;
			while (position < end)
			{
				switch (formula[position])
				{
				case 1:
					{
						firstRow = BitConverter.ToInt32(formula, position + 1);
						firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 5);
						Cell cell = cells.CheckCell(firstRow, firstColumn);
						if (cell != null)
						{
							ArrayFormulas.ArrayFormula arrayFormula = cell.GetArrayFormula();
							formula = arrayFormula.GetTokens();
							return ContainsCellReference(baseRow, baseColumn, formula, -1, -1, row, column, externSheetIndex, cells, checkReferences, names);
						}
						position += 7;
						continue;
					}
				case 2:
					position += 7;
					continue;
				case 23:
					{
						int length = BitConverter.ToUInt16(formula, position + 1);
						position += length * 2 + 3;
						continue;
					}
				case 24:
					if (formula[position + 1] == 25)
					{
						position += 14;
					}
					else if (formula[position + 1] == 29)
					{
						position += 6;
					}
					else
					{
						position++;
					}
					continue;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					position++;
					continue;
				case 25:
					switch (formula[position + 1])
					{
					case 8:
						position += 4;
						continue;
					case 1:
						position += 4;
						continue;
					case 2:
						position += 4;
						continue;
					case 4:
						{
							ushort skip = BitConverter.ToUInt16(formula, position + 2);
							position += skip + 5;
							continue;
						}
					}
					switch (formula[position + 1])
					{
					case 64:
						position += 4;
						continue;
					case 32:
						position += 4;
						continue;
					case 16:
						position += 4;
						continue;
					default:
						position += 4;
						continue;
					}
				case 28:
				case 29:
					position += 2;
					continue;
				case 31:
					position += 9;
					continue;
				case 32:
				case 64:
				case 96:
					position += 15;
					continue;
				case 30:
				case 33:
				case 65:
				case 97:
					position += 3;
					continue;
				case 34:
				case 66:
				case 98:
					position += 4;
					continue;
				case 35:
				case 67:
				case 99:
					{
						int nameIndex = BitConverter.ToUInt16(formula, position + 1) - 1;
						if (names[nameIndex] == null)
						{
							position += 5;
							continue;
						}
						return true;
					}
				case 36:
				case 68:
				case 100:
					if (checkReferences)
					{
						firstRow = BitConverter.ToInt32(formula, position + 1);
						firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 5);
						if (firstRow == row && firstColumn == column)
						{
							return true;
						}
					}
					position += 7;
					continue;
				case 37:
				case 69:
				case 101:
					if (checkReferences)
					{
						firstRow = BitConverter.ToInt32(formula, position + 1);
						lastRow = BitConverter.ToInt32(formula, position + 5);
						firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 9);
						lastColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 11);
						if (row >= firstRow && row <= lastRow && column >= firstColumn && column <= lastColumn)
						{
							return true;
						}
					}
					position += 13;
					continue;
				case 40:
				case 72:
				case 104:
					position += 7;
					continue;
				case 41:
				case 73:
				case 105:
					position += 3;
					continue;
				case 42:
				case 74:
				case 106:
					position += 7;
					continue;
				case 43:
				case 75:
				case 107:
					position += 13;
					continue;
				case 44:
				case 76:
				case 108:
					firstRow = Codecs.ByteReader.eig(formula, position + 1, baseRow, formula[position + 6]);
					firstColumn = Codecs.ByteReader.iwBLUhE3S(formula, position + 5, baseColumn, formula[position + 6]);
					if (firstRow != row || firstColumn != column)
					{
						position += 7;
						continue;
					}
					return true;
				case 45:
				case 77:
				case 109:
					firstRow = Codecs.ByteReader.eig(formula, position + 1, baseRow, formula[position + 10]);
					lastRow = Codecs.ByteReader.eig(formula, position + 5, baseRow, formula[position + 12]);
					firstColumn = Codecs.ByteReader.iwBLUhE3S(formula, position + 9, baseColumn, formula[position + 10]);
					lastColumn = Codecs.ByteReader.iwBLUhE3S(formula, position + 11, baseColumn, formula[position + 12]);
					if (row >= firstRow && row <= lastRow && column >= firstColumn && column <= lastColumn)
					{
						return true;
					}
					position += 13;
					continue;
				case 57:
				case 89:
				case 121:
					position += 7;
					continue;
				case 58:
				case 90:
				case 122:
					refSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (refSheetIndex != externSheetIndex)
					{
						position += 9;
						continue;
					}
					firstRow = BitConverter.ToInt32(formula, position + 3);
					firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 7);
					if (firstRow != row || firstColumn != column)
					{
						position += 9;
						continue;
					}
					return true;
				case 59:
				case 91:
				case 123:
					refSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (refSheetIndex != externSheetIndex)
					{
						position += 15;
						continue;
					}
					firstRow = BitConverter.ToInt32(formula, position + 3);
					lastRow = BitConverter.ToInt32(formula, position + 7);
					firstColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 11);
					lastColumn = Codecs.ByteReader.wHdZDarrJ(formula, position + 13);
					if (row >= firstRow && row <= lastRow && column >= firstColumn && column <= lastColumn)
					{
						return true;
					}
					position += 15;
					continue;
				case 60:
				case 92:
				case 124:
					position += 9;
					continue;
				case 61:
				case 93:
				case 125:
					position += 15;
					continue;
				default:
					return false;
				}
			}
			return false;
		}
		internal static bool ReferencesSheet(byte[] formula, int position, int end, WorksheetCollection worksheets)
		{
			if (position == -1)
			{
				position = 4;
				end = BitConverter.ToInt32(formula, 0) + 4;
			}
			int externSheetIndex = 0;
			while (position < end)
			{
				switch (formula[position])
				{
				case 23:
				{
					int length = BitConverter.ToUInt16(formula, position + 1);
					position += length * 2 + 3;
					continue;
				}
				case 57:
				case 89:
				case 121:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (worksheets.GetExternSheets().GetEntrySheet(externSheetIndex) != worksheets.GetSelfLinkIndex())
					{
						return true;
					}
					position += 7;
					continue;
				case 1:
				case 2:
					position += 7;
					continue;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					position++;
					continue;
				case 25:
					switch (formula[position + 1])
					{
					case 8:
						position += 4;
						continue;
					case 1:
						position += 4;
						continue;
					case 2:
						position += 4;
						continue;
					case 4:
						{
							ushort skip = BitConverter.ToUInt16(formula, position + 2);
							position += skip + 5;
							continue;
						}
					}
					switch (formula[position + 1])
					{
					case 64:
						position += 4;
						continue;
					case 32:
						position += 4;
						continue;
					case 16:
						position += 4;
						continue;
					default:
						position += 4;
						continue;
					}
				case 28:
				case 29:
					position += 2;
					continue;
				case 31:
					position += 9;
					continue;
				case 32:
				case 64:
				case 96:
					position += 15;
					continue;
				case 30:
				case 33:
				case 65:
				case 97:
					position += 3;
					continue;
				case 34:
				case 66:
				case 98:
					position += 4;
					continue;
				case 35:
				case 67:
				case 99:
					position += 5;
					continue;
				case 36:
				case 68:
				case 100:
					position += 7;
					continue;
				case 37:
				case 69:
				case 101:
					position += 13;
					continue;
				case 40:
				case 72:
				case 104:
					position += 7;
					continue;
				case 41:
				case 73:
				case 105:
					position += 3;
					continue;
				case 42:
				case 74:
				case 106:
					position += 7;
					continue;
				case 43:
				case 75:
				case 107:
					position += 13;
					continue;
				case 44:
				case 76:
				case 108:
					position += 7;
					continue;
				case 45:
				case 77:
				case 109:
					position += 13;
					continue;
				case 58:
				case 90:
				case 122:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (worksheets.GetExternSheets().GetEntrySheet(externSheetIndex) != worksheets.GetSelfLinkIndex())
					{
						return true;
					}
					position += 9;
					continue;
				case 59:
				case 91:
				case 123:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (worksheets.GetExternSheets().GetEntrySheet(externSheetIndex) != worksheets.GetSelfLinkIndex())
					{
						return true;
					}
					position += 15;
					continue;
				case 60:
				case 92:
				case 124:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (worksheets.GetExternSheets().GetEntrySheet(externSheetIndex) != worksheets.GetSelfLinkIndex())
					{
						return true;
					}
					position += 9;
					continue;
				case 61:
				case 93:
				case 125:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (worksheets.GetExternSheets().GetEntrySheet(externSheetIndex) != worksheets.GetSelfLinkIndex())
					{
						return true;
					}
					position += 15;
					continue;
				default:
					return false;
				}
			}
			return false;
		}
		internal static bool ReferencesNamedRange(byte[] formula, int position, int end, WorksheetCollection worksheets, Hashtable dirtySheets, Hashtable dirtyNames)
		{
			if (position == -1)
			{
				position = 4;
				end = BitConverter.ToInt32(formula, 0) + 4;
			}
			int externSheetIndex = 0;
			while (position < end)
			{
				switch (formula[position])
				{
				case 23:
				{
					int length = BitConverter.ToUInt16(formula, position + 1);
					position += length * 2 + 3;
					continue;
				}
				case 24:
					if (formula[position + 1] == 25)
					{
						int externIndex = BitConverter.ToUInt16(formula, position + 2);
						if (dirtySheets[externIndex] != null)
						{
							return true;
						}
						position += 14;
					}
					else
					{
						if (formula[position + 1] == 29)
						{
							position += 6;
							continue;
						}
						position++;
					}
					continue;
				case 57:
				case 89:
				case 121:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (dirtySheets[externSheetIndex] != null)
					{
						return true;
					}
					position += 7;
					continue;
				case 1:
				case 2:
					position += 7;
					continue;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					position++;
					continue;
				case 25:
					switch (formula[position + 1])
					{
					case 8:
						position += 4;
						continue;
					case 1:
						position += 4;
						continue;
					case 2:
						position += 4;
						continue;
					case 4:
						{
							ushort skip = BitConverter.ToUInt16(formula, position + 2);
							position += skip + 5;
							continue;
						}
					case 16:
						position += 4;
						continue;
					case 32:
						position += 4;
						continue;
					case 64:
						position += 4;
						continue;
					default:
						position += 4;
						continue;
					}
				case 28:
				case 29:
					position += 2;
					continue;
				case 31:
					position += 9;
					continue;
				case 32:
				case 64:
				case 96:
					position += 15;
					continue;
				case 30:
				case 33:
				case 65:
				case 97:
					position += 3;
					continue;
				case 34:
				case 66:
				case 98:
					position += 4;
					continue;
				case 35:
				case 67:
				case 99:
				{
					int nameIndex = BitConverter.ToUInt16(formula, position + 1) - 1;
					if (dirtyNames[nameIndex] != null && (bool)dirtyNames[nameIndex])
					{
						return true;
					}
					position += 5;
					continue;
				}
				case 40:
				case 72:
				case 104:
					position += 7;
					continue;
				case 41:
				case 73:
				case 105:
					position += 3;
					continue;
				case 42:
				case 74:
				case 106:
					position += 7;
					continue;
				case 43:
				case 75:
				case 107:
					position += 13;
					continue;
				case 44:
				case 76:
				case 108:
					position += 7;
					continue;
				case 45:
				case 77:
				case 109:
					position += 13;
					continue;
				case 36:
				case 68:
				case 100:
					position += 7;
					continue;
				case 37:
				case 69:
				case 101:
					position += 13;
					continue;
				case 58:
				case 90:
				case 122:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (dirtySheets[externSheetIndex] != null)
					{
						return true;
					}
					position += 9;
					continue;
				case 59:
				case 91:
				case 123:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (dirtySheets[externSheetIndex] != null)
					{
						return true;
					}
					position += 15;
					continue;
				case 60:
				case 92:
				case 124:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (dirtySheets[externSheetIndex] != null)
					{
						return true;
					}
					position += 9;
					continue;
				case 61:
				case 93:
				case 125:
					externSheetIndex = BitConverter.ToUInt16(formula, position + 1);
					if (dirtySheets[externSheetIndex] != null)
					{
						return true;
					}
					position += 15;
					continue;
				default:
					return false;
				}
			}
			return false;
		}
		internal static bool ReferencesNameIndex(byte[] formula, int position, int end, int nameIndex)
		{
			if (position == -1)
			{
				position = 4;
				end = BitConverter.ToInt32(formula, 0) + 4;
			}
			while (position < end)
			{
				switch (formula[position])
				{
				case 23:
				{
					int length = BitConverter.ToUInt16(formula, position + 1);
					position += length * 2 + 3;
					continue;
				}
				case 1:
				case 2:
					position += 7;
					continue;
				case 3:
				case 4:
				case 5:
				case 6:
				case 7:
				case 8:
				case 9:
				case 10:
				case 11:
				case 12:
				case 13:
				case 14:
				case 15:
				case 16:
				case 17:
				case 18:
				case 19:
				case 20:
				case 21:
				case 22:
					position++;
					continue;
				case 25:
					switch (formula[position + 1])
					{
					case 8:
						position += 4;
						continue;
					case 1:
						position += 4;
						continue;
					case 2:
						position += 4;
						continue;
					case 4:
						{
							ushort skip = BitConverter.ToUInt16(formula, position + 2);
							position += skip + 5;
							continue;
						}
					}
					switch (formula[position + 1])
					{
					case 16:
						position += 4;
						continue;
					case 32:
						position += 4;
						continue;
					case 64:
						position += 4;
						continue;
					default:
						position += 4;
						continue;
					}
				case 28:
				case 29:
					position += 2;
					continue;
				case 31:
					position += 9;
					continue;
				case 32:
				case 64:
				case 96:
					position += 15;
					continue;
				case 30:
				case 33:
				case 65:
				case 97:
					position += 3;
					continue;
				case 34:
				case 66:
				case 98:
					position += 4;
					continue;
				case 35:
				case 67:
				case 99:
				{
					int referencedName = BitConverter.ToUInt16(formula, position + 1) - 1;
					if (referencedName != nameIndex)
					{
						position += 5;
						continue;
					}
					return true;
				}
				case 36:
				case 68:
				case 100:
					position += 7;
					continue;
				case 40:
				case 72:
				case 104:
					position += 7;
					continue;
				case 41:
				case 73:
				case 105:
					position += 3;
					continue;
				case 42:
				case 74:
				case 106:
					position += 7;
					continue;
				case 44:
				case 76:
				case 108:
					position += 7;
					continue;
				case 37:
				case 43:
				case 45:
				case 69:
				case 75:
				case 77:
				case 101:
				case 107:
				case 109:
					position += 13;
					continue;
				case 57:
				case 89:
				case 121:
				{
					int externalName = BitConverter.ToUInt16(formula, position + 3) - 1;
					if (externalName != nameIndex)
					{
						position += 7;
						continue;
					}
					return true;
				}
				case 58:
				case 60:
				case 90:
				case 92:
				case 122:
				case 124:
					position += 9;
					continue;
				case 59:
				case 61:
				case 91:
				case 93:
				case 123:
				case 125:
					position += 15;
					continue;
				default:
					return false;
				}
			}
			return false;
		}
	}
}
