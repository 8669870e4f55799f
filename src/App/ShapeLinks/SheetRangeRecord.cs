/*
 * Holds one pivot table source and writes it as a small binary record. The source is either a
 * worksheet range (Area, possibly named) or only a reference text. Write chooses the layout: a
 * named area goes through WriteName, an unnamed area or a bare Reference goes through WriteRange,
 * and a record with neither yields zero bytes. GetSize counts bytes from the same fields and
 * cases. Outside their FeatureFlags branches, both writers reserve a four-byte header, fill the
 * body, then back-fill the body length at header offset 2.
 */
using System;
namespace App.ShapeLinks
{
	using Aspose.Cells;
	
	using System.Runtime.CompilerServices;

	using Resources2;
using Pivot.Cache;
using LinkModel;
using PathModels;
using NumericTextParsing;
using TextCodec;
using PivotXmlEnums;


		internal class SheetRangeRecord
		{
			#region Instance Fields
			private PivotTableData PivotData;
			internal Worksheet Sheet;
			internal Aspose.Cells.Range Area;
			internal Aspose.Cells.Range TargetArea;
			internal string Reference;
			internal bool IsExternal;
			internal string Text;
			#endregion

			#region Properties
			/// <summary>
			/// The source range as each reader names it; all of them stand for TargetArea.
			/// </summary>
			internal Aspose.Cells.Range SourceRange
			{
				get { return TargetArea; }
				set { TargetArea = value; }
			}

			internal Aspose.Cells.Range SourceArea
			{
				get { return TargetArea; }
				set { TargetArea = value; }
			}

			internal Aspose.Cells.Range OriginalArea
			{
				get { return TargetArea; }
				set { TargetArea = value; }
			}

			internal Aspose.Cells.Range SHJIextc9
			{
				get { return TargetArea; }
				set { TargetArea = value; }
			}

			internal Aspose.Cells.Range NamedRange
			{
				get { return TargetArea; }
			}

			/// <summary>
			/// The built reference text of an external source: the record's Reference.
			/// </summary>
			internal string ExternalReference
			{
				get { return Reference; }
				set { Reference = value; }
			}
			#endregion

			#region Constructors
			internal SheetRangeRecord(PivotTableData a, Worksheet b, string c)
			{
			Runtime3.Bootstrap.Initialize();
				PivotData = a;
				Sheet = b;
				Reference = c;
			}
			#endregion

			#region Instance Methods
			/// <summary>
			/// Builds a text from the cell area and the sheet name only for an unnamed area on a
			/// known sheet. A named area, or a record with no area, falls back to Reference, which
			/// may be null.
			/// </summary>
			internal string GetName()
			{
				if (Area != null && Area.Name == null && Sheet != null)
					return EnumParser.jGoCwBfHi(Area.GetCellArea(), Sheet.Name);
				return Reference;
			}

			[SpecialName]
			internal int GetSize()
			{
				string strSheetname = null;

				int cb = 0;
			if (FeatureFlags.iew(2756) )
			{
			}
			else
			{
				if (Area == null)
				{
					if (Reference != null)
					{
						// A reference costs 4 bytes plus either one byte per character and one
						// more when YdSEMLmI4 is true, or two per character plus two otherwise. A
						// 5-character reference gives 4 + 6 = 10 or 4 + 12 = 16.
						bool flag = NumericText.YdSEMLmI4(Reference);
						cb += 4 + (flag?Reference.Length + 1:Reference.Length * 2 + 2);
					}
					else
					{
						return 0;
					}
				}
				// The sheet name is counted the same way after NormalizePath. An area without a
				// sheet gets 2 bytes instead when Reference is null or the area is named.
				if (Sheet != null && Area != null)
				{
					strSheetname = Sheet.Name;
					strSheetname = LinkTarget.NormalizePath(strSheetname, default(PathModels.PathStyle));
					bool flag = NumericText.YdSEMLmI4(strSheetname);
					cb += 4 + (flag?strSheetname.Length + 1:strSheetname.Length * 2 + 2);
				}
				else if (Reference == null || (Area != null && Area.Name != null))
				{
					cb += 2;
				}
			}
				// The tail adds 6 plus xTttZGEnk of the name for a named area, or 10 otherwise.
				// For example, a 5-character reference with no area and YdSEMLmI4 true totals 10 +
				// 10 = 20.
				if (Area != null && Area.Name != null)
					cb += 6 + NumericText.xTttZGEnk(Area.Name);
				else
					cb += 10;
				return cb;
			}

			internal int Write(byte[] data, int offset)
			{
				int readSize = offset;

				// With no area, only a Reference can be written, as a range record; with neither,
				// nothing is written and 0 is returned.
				if(Area == null)
				{
					if(Reference != null)
					{
						offset += WriteRange(data,offset);
						return offset - readSize;
					}
					else
						return 0;
				}
				// A defined name takes precedence over the cell coordinates.
				if (Area.Name != null)
					offset += WriteName(data,offset);
				else//Declared by range, not by a defined name.
					offset += WriteRange(data,offset);
				return offset- readSize;
			}

			internal int WriteRange(byte[] data, int offset)
			{
				int readSize = 0;
				if (FeatureFlags.iew(2760) )
				{
				}
				else
				{
				readSize = offset;
				// The header is one type byte and a zero byte, followed by two bytes left for the
				// body length, which is filled in at the end.
				data[offset] = 81;
				data[offset+1] = 0;
				offset += 4;
				if (Area != null)
				{
					// Rows take two bytes and columns one byte, each storing a first and last
					// index. FirstRow 2 with RowCount 3 gives rows 2 to 4; FirstColumn 1 with
					// ColumnCount 2 gives columns 1 to 2.
					Array.Copy(BitConverter.GetBytes((ushort)Area.FirstRow), 0, data, offset, 2);
					Array.Copy(BitConverter.GetBytes((ushort)(Area.FirstRow + Area.RowCount - 1)), 0, data, offset + 2, 2);
					data[offset + 4] = (byte)Area.FirstColumn;
					data[offset + 5] = (byte)(Area.FirstColumn + Area.ColumnCount - 1);
				}
				}
				offset += 6;

				if (Sheet != null && Area != null)
				{
					offset += ByteStringDecoder.WritePaddedString(data, offset, Sheet.Name, 2, 2);
				}
				else
				{
					// Without a sheet-bound area, the reference text stands in for the sheet name,
					// normalized and without its first character.
					string strsheetName = Reference;
					strsheetName = LinkTarget.NormalizePath(strsheetName, default(PathModels.PathStyle));
					strsheetName = strsheetName.Substring(1);
					offset += ByteStringDecoder.WritePaddedString(data, offset, strsheetName, 2, 2);
				}
				// The stored length excludes the four header bytes, while the method returns the
				// full count including them.
				Array.Copy(BitConverter.GetBytes((short)(offset-readSize-4)), 0, data, readSize+2, 2);

				return offset - readSize;
			}

			internal int WriteName(byte[] data, int offset)
			{
				int readSize = 0;
				if (FeatureFlags.iew(2764) )
				{
				}
				else
				{
				readSize = offset;
				
				data[offset] = 82;
				data[offset+1] = 0;
				offset += 4;
				// The name length goes in a single byte, followed by one skipped byte.
				data[offset++] = (byte)Area.Name.Length;
				offset ++;
				byte[] allBuffer = NumericText.Sk0CBA9Q3(Area.Name);
				if (allBuffer != null)
				{
					// The flag byte is 0 when the encoded buffer has one byte per character and 1
					// otherwise; a null buffer writes only a 0 flag.
					data[offset++] = (byte)((allBuffer.Length == Area.Name.Length)?0:1);
					Array.Copy (allBuffer, 0, data, offset, allBuffer.Length);
					offset += allBuffer.Length;
				}
				else
				{
					data [offset++] = 0;
				}
				if (Sheet != null)
				{
					offset += ByteStringDecoder.WritePaddedString(data, offset, Sheet.Name, 2, 2);
				}
				else
				{
					// With no sheet, two zero bytes stand for an empty sheet name, matching the 2
					// bytes GetSize counts for that case.
					data[offset++] = 0;
					data[offset++] = 0;
				}
				Array.Copy(BitConverter.GetBytes((short)(offset-readSize-4)), 0, data, readSize+2, 2);
				}

				return offset - readSize;
			}
			#endregion
		}
}
