/*
 * Converts the text of formula tree nodes into byte tokens and stores them on each node through
 * SetRawData. EncodeConstant handles literal constants, and EncodeOperand handles formula
 * operands, choosing between string, number, external-link, structured-reference, union, range and
 * sheet-qualified paths. Ranges go through EncodeRangeOperand to EncodeAreaReference or
 * EncodeReference, and WriteCellAddress packs single cell addresses. When IsShared() is true,
 * relative rows and columns are written as offsets from RelativeRowBase and RelativeColumnBase
 * instead of absolute indexes. Several paths overwrite the node's text and raw data while they
 * work, so afterwards the node holds whatever was set last.
 */
using System;
using Aspose.Cells;
using System.Text;
using System.Collections;
using FormulaTokenClasses;
using System.Windows.Forms;
using System.Globalization;
namespace CellReferenceParsing
{
    partial class CellReferenceHelper
    {
		/// <summary>
		/// Encodes a constant as a tag byte followed by its payload. A quoted or plain string
		/// becomes tag 0x02, a 16-bit character count, the flag 0x01 and UTF-16 characters. Errors,
		/// numbers and booleans each become a 9-byte record with the tag in byte 0.
		/// </summary>
		private void EncodeConstant(FormulaTokens3.FormulaNode node)
        {
			string formula = node.GetText();
			
			// Null or empty text gets 9 zero bytes, so even the tag byte is 0.
			if (formula == null || formula.Length == 0)
			{
				node.SetRawData(new byte[9]);
				return;
			}

			if(formula[0] == '\"')
			{
				// Only the first and last characters are dropped here; doubled quotes inside the
				// string are kept as they are.
				formula = formula.Substring(1, formula.Length - 2);
				if (formula.Length==0)
				{
					node.SetRawData(new byte[4]);
					node.method_9()[0] = 0x02;
				}
				else
				{
					// Layout for "ab" is 8 bytes: 02, 02 00 (count), 01 (flag), then 61 00 62 00.
					node.SetRawData(new byte[4+formula.Length*2]);
					node.method_9()[0] = 0x02;
					Array.Copy(BitConverter.GetBytes(formula.Length), 0, node.method_9(), 1, 2);
					node.method_9()[3] = 0x01;
					Array.Copy(Encoding.Unicode.GetBytes(formula), 0, node.method_9(), 4, formula.Length*2);
				}
			}
			else if(ErrorValues.AlignmentConverter.cbs(formula))
			{
				// Byte 1 holds the error code. Text that matches none of the cases leaves it at 0,
				// which is the same value used for #NULL!.
				node.SetRawData(new byte[9]);
				node.method_9()[0] = 0x10;
				switch(formula)
				{
					case "#DIV/0!":
						node.method_9()[1] = 0x07;
						break;
					case "#N/A":
						node.method_9()[1] = 0x2a;
						break;
					case "#NAME?":
						node.method_9()[1] = 0x1d;
						break;
					case "#NULL!":
						node.method_9()[1] = 0x00;
						break;
					case "#NUM!":
						node.method_9()[1] = 0x24;
						break;
					case "#REF!":
						node.method_9()[1] = 0x17;
						break;
					case "#VALUE!":
						node.method_9()[1] = 0x0f;
						break;
				}
			}
			else if(NumericTextParsing.NumericText.mJSUNv6uL(formula))
			{
                // Parsing with the invariant culture means "1.5" is always read with '.' as the
                // decimal point. The 8 double bytes follow the tag.
                double data = double.Parse(formula, CultureInfo.InvariantCulture);
				node.SetRawData(new byte[9]);
				node.method_9()[0] = 0x1;
				Array.Copy(BitConverter.GetBytes(data), 0, node.method_9(), 1, 8);
			}
			else if(formula.ToUpper().Equals("#TRUE"))
			{
				// The check ignores case, so "#true" also matches. Byte 1 is 1 for true, and it
				// stays 0 in the #FALSE branch.
				node.SetRawData(new byte[9]);
				node.method_9()[0] = 0x4;
				node.method_9()[1] = 0x1;
			}
			else if(formula.ToUpper().Equals("#FALSE"))
			{
				node.SetRawData(new byte[9]);
				node.method_9()[0] = 0x4;
			}
			else
			{
				// Any other unquoted text is stored with the same string layout as the quoted
				// branch.
				node.SetRawData(new byte[4+formula.Length*2]);
				node.method_9()[0] = 0x02;
				Array.Copy(BitConverter.GetBytes(formula.Length), 0, node.method_9(), 1, 2);
				node.method_9()[3] = 0x1;
				Array.Copy(Encoding.Unicode.GetBytes(formula), 0, node.method_9(), 4, formula.Length*2);
			}
		}

		/// <summary>
		/// Encodes one operand according to its text, and tokenClass chooses the variant of
		/// reference tags. The text is expected to be non-empty, because its first character is
		/// read at once.
		/// </summary>
		private void EncodeOperand(FormulaTokens3.FormulaNode node, TokenClass tokenClass)
		{
			if(node.GetText()[0] == '\"' && node.GetText()[node.GetText().Length-1] == '\"')
			{
				// The character count is later stored in a single byte at index 1, so more than
				// 255 characters between the quotes is rejected.
				if (node.GetText().Length - 2 > 255) throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
				if (node.GetText() =="\"\"")
				{
					// An empty quoted string becomes only the tag plus zero length and flag bytes.
					node.SetRawData(new byte[3]);
					node.method_9()[0] = 0x17;
					return;
				}
				// The node text is replaced by the unquoted, unescaped string, so later steps and
				// callers see "a\"b" rather than "\"a\"\"b\"".
				node.SetText(node.GetText().Substring(1, node.GetText().Length - 2));
                node.SetText(node.GetText().Replace("\"\"", "\""));
				byte[] abyte = NumericTextParsing.NumericText.Sk0CBA9Q3(node.GetText()); 
				// If Sk0CBA9Q3 returns exactly one byte per character, those bytes are stored with
				// flag byte 2 left at 0. Otherwise the string is stored as UTF-16 with flag 1.
				if(abyte.Length == node.GetText().Length) node.SetRawData(new byte[abyte.Length+3]);
				else 
				{
					abyte = Encoding.Unicode.GetBytes(node.GetText());
					node.SetRawData(new byte[abyte.Length+3]);
					node.method_9()[2] = 0x1;//true为unicode false ansi.
				}
				// Byte 1 counts characters, not bytes, so "ab" in UTF-16 gives count 2 and 4 data
				// bytes.
				node.method_9()[1] = (byte)(node.GetText().Length);
				Array.Copy(abyte, 0, node.method_9(), 3, abyte.Length);
				node.method_9()[0] = 0x17;//解析之后是0x17，这是字符串类型，所以特别标出
			}
			else if(NumericTextParsing.NumericText.mJSUNv6uL(node.GetText()))
			{   
                double val = double.Parse(node.GetText(), CultureInfo.InvariantCulture);
				// Whole numbers from 0 to 65535 use the 3-byte form, so "42" becomes 1E 2A 00.
				// Values such as "3.5", "-1" or "70000" take the 9-byte double form.
				if (val >= 0 && val <= 65535 && ((val - (int)val) <= double.Epsilon))
				{
					ushort us = (ushort)(val);
					node.SetRawData(new byte[3]);
					node.method_9()[0] = 0x1e;
					Array.Copy(BitConverter.GetBytes(us), 0, node.method_9(), 1, 2);
				}
				else
				{
					node.SetRawData(new byte[9]);
					node.method_9()[0] = 0x1F;
					Array.Copy(BitConverter.GetBytes(val), 0, node.method_9(), 1, 8);
				}
			}
			else
			{
				// Text without a comma is a single operand. Text with a comma may be a union of
				// several areas.
				if(node.GetText().IndexOf(',') == -1)
				{
					if(IsExternalWorkbookPath(node.GetText()))
					{
						// The two returned coordinates are written as 16-bit values at bytes 1 and
						// 3. Only VALUE, REFERENCE and ARRAY set a tag byte.
						int[] coordinates = ExternalLinkTargets.LinkTargetCollection.wittDOkBV(worksheets, node.GetText());
						node.SetRawData(new byte[7]);
						switch(tokenClass)
						{
							case TokenClass.VALUE:
								node.method_9()[0] = 0x39;
								break;
							case TokenClass.REFERENCE:
								node.method_9()[0] = 0x59;
								break;
							case TokenClass.ARRAY:
								node.method_9()[0] = 0x79;
								break;
						}
						Array.Copy(BitConverter.GetBytes((ushort)coordinates[0]), 0, node.method_9(), 1, 2);
						Array.Copy(BitConverter.GetBytes((ushort)coordinates[1]), 0, node.method_9(), 3, 2);
					}
					else if(worksheets.method_2() == null && IsStructuredReference(node.GetText()))
					{
						bool bDefined;
						// The sheet index is -1 when there is no CurrentCell. When the encoder
						// reports bDefined, the node is marked through IsParenthesized(true).
						node.SetRawData(ReferenceEncoder.AreaTokenEncoder.VHtuSwddH(worksheets, CurrentCell == null ? -1: CurrentCell.GetCells().GetWorksheet().Index, RelativeRowBase, RelativeColumnBase, node.GetText(), tokenClass, out bDefined));
						if (bDefined) this.IsParenthesized(true);
					}
					else if(!HasSheetSeparator(node.GetText()))
					{
						// A name without a sheet separator may still be a range, so it goes
						// through the range path, which calls EncodeReference itself when there is
						// no colon.
						node.SetRawData(EncodeRangeOperand(node, tokenClass));
					}
					else
					{
						node.SetRawData(EncodeReference(node, node.GetText(), tokenClass));
					}
				}
				else
				{
					// If Nbo9ntjrn returns null or a single piece, the text is encoded the same
					// way as text without a comma.
					string[] strs = Conversions.ValueConverter.Nbo9ntjrn(node.GetText());
					if(strs != null && strs.Length != 1)
					{
						ArrayList areas = new ArrayList();
						// The start value 2 plus one extra byte for each area covers the 3-byte
						// header and one separator after every area but the first. Two 7-byte
						// areas give 2 + 8 + 8 = 18, which is exactly 3 + 7 + 7 + 1.
						int length=2;
						for(int n=0;n<strs.Length;n++)
						{
							// Each piece temporarily becomes the node's text, and raw data is
							// cleared so one piece's bytes don't leak into the next. Pieces that
							// encode to null are skipped.
							node.SetText(strs[n]);
							node.SetRawData(null);
							if(!HasSheetSeparator(node.GetText()))
								node.SetRawData(EncodeRangeOperand(node, tokenClass));
							else 
								node.SetRawData(EncodeReference(node, node.GetText(), tokenClass));
							if(node.method_9() != null)
							{
								areas.Add(node.method_9());
								length += node.method_9().Length+1;
							}
						}
					
						node.SetRawData(new byte[length]);
						node.method_9()[0] = 0x29;
						// The 16-bit value counts every byte after the 3-byte header: 15 in the
						// two-area example.
						Array.Copy(BitConverter.GetBytes((ushort)(length-3)), 0, node.method_9(), 1, 2);
						int count=3;
						for(int n=0;n<areas.Count;n++)
						{
							byte[] abyte0 = (byte[])areas[n];
							Array.Copy(abyte0, 0, node.method_9(), count, abyte0.Length);
							count+=abyte0.Length;	
							// A 0x10 byte follows each area from the second on, joining it to the
							// areas before it.
							if(n>0)
							{
								node.method_9()[count] = 0x10;
								count++;
							}
						}
					}
					else
					{
						if(IsExternalWorkbookPath(node.GetText()))
						{
							int[] coordinates = ExternalLinkTargets.LinkTargetCollection.wittDOkBV(worksheets, node.GetText());
							node.SetRawData(new byte[7]);
							switch(tokenClass)
							{
								case TokenClass.VALUE:
									node.method_9()[0] = 0x39;
									break;
								case TokenClass.REFERENCE:
									node.method_9()[0] = 0x59;
									break;
								case TokenClass.ARRAY:
									node.method_9()[0] = 0x79;
									break;
							}
							Array.Copy(BitConverter.GetBytes((ushort)coordinates[0]), 0, node.method_9(), 1, 2);
							Array.Copy(BitConverter.GetBytes((ushort)coordinates[1]), 0, node.method_9(), 3, 2);
						}
						else if(worksheets.method_2() == null && IsStructuredReference(node.GetText()))
						{
							bool bDefined;
                            node.SetRawData(ReferenceEncoder.AreaTokenEncoder.VHtuSwddH(worksheets, CurrentCell == null ? -1 : CurrentCell.GetCells().GetWorksheet().Index, RelativeRowBase, RelativeColumnBase, node.GetText(), tokenClass, out bDefined));
							if (bDefined) this.IsParenthesized(true);
						}
						else if(!HasSheetSeparator(node.GetText()))
						{
							node.SetRawData(EncodeRangeOperand(node, tokenClass));
						}
						else
						{
							node.SetRawData(EncodeReference(node, node.GetText(), tokenClass));
						}
					}
				}
			}
		}

		/// <summary>
		/// Encodes a single cell reference, with or without a sheet prefix. A 5-byte token is used
		/// without a sheet and a 7-byte token with one. Whenever parsing fails or an exception is
		/// thrown, the text is handed to EncodeDefinedNameReference instead.
		/// </summary>
		internal byte[] EncodeReference(FormulaTokens3.FormulaNode node, string formula, TokenClass tokenClass)
		{
            if (worksheets != null && worksheets.GetExternalLinks() != null && worksheets.GetExternalLinks().Count != 0) worksheets.GetSelfLinkIndex();
			int r1 = 0, c1 = 0;
			bool hasPoint1 = false;
			bool isAbsoute1 = false;
			try
			{
				// When the last '!' is the final character, it cannot separate a sheet from a
				// cell, so the first '!' is used instead.
				int splitIndex = formula.LastIndexOf('!');
				if(splitIndex == formula.Length - 1) splitIndex = formula.IndexOf('!');

				if(splitIndex == -1)
				{
					bool hasPoint = false;
					bool isAbsoute = false;
					formula = formula.ToUpper();
					// Text that doesn't parse as a cell address is treated as a defined name.
					if(!TryParseCellReference(formula, out r1, out c1, false, ref isAbsoute1, ref hasPoint1, ref hasPoint, ref isAbsoute)) return EncodeDefinedNameReference(node, formula, tokenClass);
					byte[] abyte = new byte[5];
					// With IsShared(), the row is stored relative to RelativeRowBase and wraps
					// negative offsets into 16 bits. For example, row 3 with base 5 gives 65535 -
					// 5 + 3 + 1 = 65534, which is -2. Otherwise the first two bytes of the int row
					// are copied.
					if(IsShared() && !isAbsoute1)
						if(r1>=RelativeRowBase)
							Array.Copy(BitConverter.GetBytes((ushort)(r1-RelativeRowBase)),0,abyte,1,2);
						else
							Array.Copy(BitConverter.GetBytes((ushort)(65535-RelativeRowBase+r1+1)),0,abyte,1,2);
					else
						Array.Copy(BitConverter.GetBytes(r1), 0, abyte, 1, 2);

					// Columns wrap within one byte the same way: column 2 with base 4 gives 255 -
					// 4 + 2 + 1 = 254.
					if(IsShared() && !hasPoint1)
						if(c1>=RelativeColumnBase)
							abyte[3] = (byte)(c1-RelativeColumnBase);
						else
							abyte[3] = (byte)(255-RelativeColumnBase+c1+1);
					else
						abyte[3] = (byte)c1;
					// A false hasPoint1 marks the column relative with 0x40, and a false
					// isAbsoute1 marks the row relative with 0x80. Both flags share byte 4.
					if(!hasPoint1) abyte[4] |= 0x40;
					if(!isAbsoute1) abyte[4] |= 0x80;
					// Inside a shared formula, any relative part selects the offset tag family.
					// Fully absolute references keep the plain family.
					if(IsShared() && (!hasPoint1 || !isAbsoute1))
					{
						switch(tokenClass)
						{
							case TokenClass.VALUE:
								abyte[0] = 0x2C;
								break;
							case TokenClass.REFERENCE:
								abyte[0] = 0x4C;
								break;
							case TokenClass.ARRAY:
								abyte[0] = 0x6C;
								break;
						}
					}
					else
					{
						switch(tokenClass)
						{
							case TokenClass.VALUE:
								abyte[0] = 0x24;
								break;
							case TokenClass.REFERENCE:
								abyte[0] = 0x44;
								break;
							case TokenClass.ARRAY:
								abyte[0] = 0x64;
								break;
						}
					}
					return abyte;
				}

				string refSheetName = formula.Substring(0, splitIndex);
				refSheetName = UnquoteSheetName(refSheetName);
				string formulaNoRef = formula.Substring(splitIndex + 1).ToUpper();
				int supBookIndex = -1;
				// The returned array supplies, in order, the external sheet index, the
				// supBookIndex and the tabIndex. An index of -1 means the sheet could not be
				// resolved.
				int[] pos = Conversions.ValueConverter.xCN87pQJT(worksheets, refSheetName);
				int extSheetIndex1 = pos[0];
				supBookIndex = pos[1];
				int tabIndex = pos[2];

				if(extSheetIndex1 == -1) return EncodeDefinedNameReference(node, formula, tokenClass);

				bool hasPoint2 = false;
				bool isAbsoute2 = false;
				if(!TryParseCellReference(formulaNoRef, out r1, out c1, false, ref isAbsoute1, ref hasPoint1, ref hasPoint2, ref isAbsoute2))
				{
					// The text is uppercased, so "#ref" also matches. The result is a 7-byte token
					// carrying only the sheet index, with the address bytes left at 0.
					if(formulaNoRef == "#REF")
					{
						byte[] tstr = new byte[7];
						switch(tokenClass)
						{
							case TokenClass.VALUE:
								tstr[0]=0x3C;
								break;
							case TokenClass.REFERENCE:
								tstr[0]=0x5C;
								break;
							case TokenClass.ARRAY:
								tstr[0]=0x7C;
								break;
						}
						Array.Copy(BitConverter.GetBytes((ushort)extSheetIndex1), 0, tstr, 1, 2);
						return tstr;
					}
					// Non-cell text after a sheet prefix, such as a sheet-level name, is encoded
					// by BuildCellReferenceBytes with the resolved indexes and the node state.
					return BuildCellReferenceBytes(worksheets, supBookIndex, extSheetIndex1, tabIndex, formulaNoRef, node.GetState(), tokenClass);
				}

				// Layout: the tag byte, the 16-bit sheet index at bytes 1-2, and the cell address
				// at bytes 3-6.
				byte[] astr = new byte[7];
				WriteCellAddress(astr, 3, r1, c1, isAbsoute1, hasPoint1);

				switch(tokenClass)
				{
					case TokenClass.VALUE:
						astr[0]=0x3A;
						break;
					case TokenClass.REFERENCE:
						astr[0]=0x5A;
						break;
					case TokenClass.ARRAY:
						astr[0]=0x7A;
						break;
				}
				Array.Copy(BitConverter.GetBytes((ushort)extSheetIndex1), 0, astr, 1, 2);
				return astr;
			}
			catch (Exception )
			{
				// Any exception during parsing or lookup, including one from a malformed prefix,
				// turns into a defined-name encoding instead of propagating.
				return EncodeDefinedNameReference(node, formula, tokenClass);
			}
		}
		
		/// <summary>
		/// Writes 4 bytes at index: the row in 2 bytes, the column in 1 byte and the flag byte. The
		/// flags are ORed in, so the target bytes must start at 0, as they do in a freshly
		/// allocated array.
		/// </summary>
		internal void WriteCellAddress(byte[] expr, int index, int r, int c, bool isAbsoute, bool hasPoint)
		{
            // Shared-formula offsets wrap exactly as in EncodeReference, for example row 3 with
            // base 5 gives 65534.
            if (IsShared() && !isAbsoute)
                if(r>=RelativeRowBase)
					Array.Copy(BitConverter.GetBytes((ushort)(r-RelativeRowBase)),0,expr,index,2);
				else
					Array.Copy(BitConverter.GetBytes((ushort)(65535-RelativeRowBase+r+1)),0,expr,index,2);
			else
				Array.Copy(BitConverter.GetBytes(r), 0, expr, index, 2);
			if(IsShared() && !hasPoint)
				if(c>=RelativeColumnBase)
					expr[index+2] = (byte)(c-RelativeColumnBase);
				else
					expr[index+2] = (byte)(255-RelativeColumnBase+c+1);
			else
				expr[index+2] = (byte)c;
			if(!hasPoint) expr[index+3] |= 0x40;
			if(!isAbsoute) expr[index+3] |= 0x80;
		}


		/// <summary>
		/// Splits range text at colons and returns the bytes without storing them on the node. Text
		/// with no colon is encoded as a single reference.
		/// </summary>
		private byte[] EncodeRangeOperand(FormulaTokens3.FormulaNode node, TokenClass tokenClass)
		{
			int idx = node.GetText().IndexOf(':');
			if(idx == -1) return EncodeReference(node, node.GetText(), tokenClass);

			int idx1 = node.GetText().LastIndexOf(':');
			// If the first colon is followed by a backslash, the last colon is treated as the
			// range separator.
			if(idx != node.GetText().Length-1 && node.GetText()[idx+1] == '\\') idx = idx1;

			int idx2;
			idx2 = node.GetText().LastIndexOf('!');
		
			// With exactly one range colon, the text is split into two ends. A '!' in the left end
			// makes it a sheet-qualified range, encoded by EncodeRangeTokens.
			if(idx == idx1)
			{
				string s1 = node.GetText().Substring(0, idx);
				// An empty char array makes TrimEnd remove trailing white space.
				string s2 = node.GetText().Substring(idx+1).TrimEnd(new char[]{});
				if(s1 != null && s2 != null)
				{
					idx2 = s1.LastIndexOf('!');
					if(idx2 == -1)
					{
						return EncodeAreaReference(node, s1, s2, tokenClass);
					}
					return EncodeRangeTokens(node, s1, s2, idx2, tokenClass); 
				}
				return null;
			}
            // Several colons and no '!' form chained areas. The pieces are taken in pairs, and a
            // trailing odd piece becomes a single reference, so "A1:B2:C3" gives a 9-byte area, a
            // 5-byte reference and one separator, 15 bytes in all.
            if (idx2 == -1)
            {
                string[] strs = node.GetText().Split(new char[] { ':' });
                ArrayList areas = new ArrayList();
                int length = 0;
                for (int n = 0; n < strs.Length; n += 2)
                {
                    byte[] abyte0=null;
                    if (n + 1 >= strs.Length)
                    {
                        abyte0 = EncodeReference(node, strs[n], tokenClass);
                    }
                    else
                    {
                        abyte0 = EncodeAreaReference(node, strs[n], strs[n + 1], tokenClass);
                    }
                    areas.Add(abyte0);
                    length += abyte0.Length;
                    if (n != 0) length++;
                }

                byte[] abyte = new byte[length];
                int count = 0;
                for (int n = 0; n < areas.Count; n++)
                {
                    byte[] abyte0 = (byte[])areas[n];
                    Array.Copy(abyte0, 0, abyte, count, abyte0.Length);
                    count += abyte0.Length;
                    if (n != 0)
                    {
                        // The 0x11 separator follows each area from the second on.
                        abyte[count] = 0x11;
                        count++;
                    }
                }
                return abyte;
            }
            {
                // The text is sliced around the first colon, the last '!' and the last colon, so
                // "S1:A1!S2:B2" gives "S1", "A1", "S2" and "B2". The slicing assumes the last '!'
                // lies between the two colons.
                string refName1 = node.GetText().Substring(0, idx);
                string cells1 = node.GetText().Substring(idx + 1, idx2 - idx - 1);
                string refName2 = node.GetText().Substring(idx2 + 1, idx1 - idx2 - 1);
                string cells2 = node.GetText().Substring(idx1 + 1);
                return EncodeAreaReference(node, refName1, cells1, refName2, cells2, tokenClass);
            }	
		}

		/// <summary>
		/// Builds a 9-byte area token: the tag, the first row at bytes 1-2, the second row at bytes
		/// 3-4, the first column at byte 5 with flags at byte 6, and the second column at byte 7
		/// with flags at byte 8.
		/// </summary>
		internal byte[] EncodeAreaReference(FormulaTokens3.FormulaNode node, string formula1, string formula2, TokenClass tokenClass)
		{
			byte[] abyte = new byte[9];
			bool isAbsoute1=false;
			bool hasPoint1=false;
			bool isWholeRow1=false;
			bool isWholeColumn1=false;
			bool isAbsoute2=false;
			bool hasPoint2=false;
			bool isWholeRow2=false;
			bool isWholeColumn2=false;
			int r1=0,c1=0,r2=0,c2=0;
			try
			{
				bool bTmp1 = TryParseCellReference(formula1, out r1, out c1, true, ref isAbsoute1, ref hasPoint1, ref isWholeRow1, ref isWholeColumn1);
				bool bTmp2 = TryParseCellReference(formula2, out r2, out c2, true, ref isAbsoute2, ref hasPoint2, ref isWholeRow2, ref isWholeColumn2);

				// The compact form is used only when both ends parse and are the same kind: both
				// whole rows, both whole columns, or both cells.
				if(bTmp1 && bTmp2 && isWholeRow1 == isWholeRow2 && isWholeColumn1 == isWholeColumn2)
				{
					// For whole rows, the first end also sets the last column (byte 7) to 0xFF,
					// and the second end fills only the row. "2:4" therefore spans all columns.
					if(isWholeRow1)
					{
						if(IsShared() && !isAbsoute1)
							if(r1>=RelativeRowBase)
								Array.Copy(BitConverter.GetBytes((ushort)(r1-RelativeRowBase)),0,abyte,1,2);
							else
								Array.Copy(BitConverter.GetBytes((ushort)(65535-RelativeRowBase+r1+1)),0,abyte,1,2);
						else
							Array.Copy(BitConverter.GetBytes(r1), 0, abyte, 1, 2);

						abyte[7] = 0xFF;

						if(!isAbsoute1) abyte[6] |= 0x80;
					}
					else if(isWholeColumn1)
					{
						// For whole columns, the first end sets the second row to 0xFFFF, and the
						// first row stays 0. "A:C" gives rows 0 to 0xFFFF and columns 0 to 2.
						abyte[3] = 0XFF;
						abyte[4] = 0XFF;
						if(IsShared() && !hasPoint1)
							if(c1>=RelativeColumnBase)
								abyte[5] = (byte)(c1-RelativeColumnBase);
							else
								abyte[5] = (byte)(255-RelativeColumnBase+c1+1);
						else
							abyte[5] = (byte)c1;
						if(!hasPoint1) abyte[6] |= 0x40;
					}
					else
					{
						if(IsShared() && !isAbsoute1)
							if(r1>=RelativeRowBase)
								Array.Copy(BitConverter.GetBytes((ushort)(r1-RelativeRowBase)),0,abyte,1,2);
							else
								Array.Copy(BitConverter.GetBytes((ushort)(65535-RelativeRowBase+r1+1)),0,abyte,1,2);
						else
							Array.Copy(BitConverter.GetBytes(r1), 0, abyte, 1, 2);
						if(IsShared() && !hasPoint1)
							if(c1>=RelativeColumnBase)
								abyte[5] = (byte)(c1-RelativeColumnBase);
							else
								abyte[5] = (byte)(255-RelativeColumnBase+c1+1);
						else
							abyte[5] = (byte)c1;
						if(!isAbsoute1) abyte[6] |= 0x80;
						if(!hasPoint1) abyte[6] |= 0x40;
					}
					// The second end only writes its own row or column bytes, so the full-span
					// values set by the first end stay in place.
					if(isWholeRow2)
					{
						if(IsShared() && !isAbsoute2)
							if(r2>=RelativeRowBase)
								Array.Copy(BitConverter.GetBytes((ushort)(r2-RelativeRowBase)),0,abyte,3,2);
							else
								Array.Copy(BitConverter.GetBytes((ushort)(65535-RelativeRowBase+r2+1)),0,abyte,3,2);
						else
							Array.Copy(BitConverter.GetBytes(r2), 0, abyte, 3, 2);
						if(!isAbsoute2) abyte[8] |= 0x80;
					}
					else if(isWholeColumn2)
					{
						if(IsShared() && !hasPoint2)
							if(c2>=RelativeColumnBase)
								abyte[7] = (byte)(c2-RelativeColumnBase);
							else
								abyte[7] = (byte)(255-RelativeColumnBase+c2+1);
						else
							abyte[7] = (byte)c2;
						if(!hasPoint2) abyte[8] |= 0x40;
					}
					else
					{
						if(IsShared() && !isAbsoute2)
							if(r2>=RelativeRowBase)
								Array.Copy(BitConverter.GetBytes((ushort)(r2-RelativeRowBase)),0,abyte,3,2);
							else
								Array.Copy(BitConverter.GetBytes((ushort)(65535-RelativeRowBase+r2+1)),0,abyte,3,2);
						else
							Array.Copy(BitConverter.GetBytes(r2), 0, abyte, 3, 2);
						if(IsShared() && !hasPoint2)
							if(c2>=RelativeColumnBase)
								abyte[7] = (byte)(c2-RelativeColumnBase);
							else
								abyte[7] = (byte)(255-RelativeColumnBase+c2+1);
						else
							abyte[7] = (byte)c2;
						if(!isAbsoute2) abyte[8] |= 0x80;
						if(!hasPoint2) abyte[8] |= 0x40;
					}
				}
				else
				{
					// In the fallback, the token class is forced to VALUE unless it is ARRAY.
					if(tokenClass != TokenClass.ARRAY)  tokenClass = TokenClass.VALUE;
					
					// The node's text and raw data are overwritten for each end and left holding
					// formula2. The two encodings are joined and followed by a 0x11 separator
					// byte.
					node.SetText(formula1);
					node.SetRawData(null);
					byte[] abyte2 = EncodeReference(node, node.GetText(), tokenClass);

					node.SetText(formula2);
					node.SetRawData(null);
					byte[] abyte3 = EncodeReference(node, node.GetText(), tokenClass);

					abyte = new byte[abyte2.Length + abyte3.Length + 1];
					Array.Copy(abyte2, 0, abyte, 0, abyte2.Length); 
					Array.Copy(abyte3, 0, abyte, abyte2.Length , abyte3.Length);
					abyte[abyte.Length - 1] = 0x11;
					return abyte;
				}
			}
			catch (Exception)
			{
				// Every failure in either path, including failures from the fallback encodings, is
				// reported as the same formula CellsException.
				throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
			}

			// Shared formulas with a relative part in either end use the 0x2d area offset token,
			// whatever the token class is.
			if(IsShared() && (!hasPoint1 || !isAbsoute1 || !hasPoint2 || !isAbsoute2))
			{
				abyte[0]=0x2d;
			}
			else
			{
				switch(tokenClass)
				{
					case TokenClass.VALUE:
						abyte[0]=0x25;
						break;
					case TokenClass.REFERENCE:
						abyte[0]=0x45;
						break;
					case TokenClass.ARRAY:
						abyte[0]=0x65;
						break;
				}
			}
			return abyte;
		}

		/// <summary>
		/// Removes the surrounding single quotes and turns doubled quotes back into one, so "'Q1''s
		/// data'" becomes "Q1's data". The name must be non-empty.
		/// </summary>
		private string UnquoteSheetName(string name)
		{
			if(name[0]=='\'' && name[name.Length-1]=='\'')
			{
				name = name.Substring(1, name.Length-2);
                name = name.Replace("\'\'", "\'");
			}
			return name;
		}
    }
}
