/*
 * Turns a parsed formula tree into a byte array. SerializeFormula first calls ComputeSize, which
 * fills in token bytes for nodes that lack them, picks a token class for each argument and adds up
 * the byte count. It then sizes one buffer, and WriteTokens copies each node's bytes into it,
 * mostly children before parent. Per-formula state lives in instance fields: the target cell, base
 * position, option flags, a one-shot prefix flag, and extra chunks appended after the tokens when
 * a length header is requested. ComputeSize must run before WriteTokens, which reads the bytes
 * that sizing creates.
 */
using Caches;
using NumericTextParsing;
using ErrorValues;
using FormulaNodeKinds;
using FormulaTokens3;
using FormulaParseContexts;
using Resources2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using FormulaTokenClasses;

namespace FormulaCompilation
{
	internal partial class FormulaSerializer
	{
		private static char[] SeparatorChars;

		private static string CachedText;

		/// <summary>
		/// Total byte length of pendingChunks. SerializeFormula writes it after the token stream
		/// only when withLength is true, then resets it to zero.
		/// </summary>
		private int extraLength;

		/// <summary>
		/// Byte arrays copied in list order after the extra-length field. Set to null after they
		/// are written, so PrepareForCell must run again before a later formula adds chunks.
		/// </summary>
		private ArrayList pendingChunks;

		private Aspose.Cells.Cell cell;

		private int baseRow;

		private int baseColumn;

		private Aspose.Cells.WorksheetCollection worksheets;

		/// <summary>
		/// Holds only the low byte of the options passed to PrepareForCell. Value 1 is read by
		/// HasOptionA, and value 16 by HasOptionB and SetOptionB.
		/// </summary>
		private byte flags;

		/// <summary>
		/// When set, the next SerializeFormula adds four bytes to the size and writes a token
		/// starting 25, 1 ahead of the tokens, then clears the flag.
		/// </summary>
		private bool pendingPrefix;

		public void SetTargetCell(Aspose.Cells.Cell cell)
		{
			this.cell = cell;
		}

		/// <summary>
		/// Sets the cell and position that relative references are written against, with the
		/// option flags, before a formula is serialized.
		/// </summary>
		internal void PrepareForCell(Aspose.Cells.Cell cell, int row, int column, int options)
		{
			this.cell = cell;
			this.baseRow = row;
			this.baseColumn = column;
			this.flags = (byte)options;
			// Discards extra chunks left by an earlier formula so they are not appended to this
			// one.
			this.extraLength = 0;
			this.pendingChunks = new ArrayList();
		}

		internal bool HasOptionA()
		{
			return (this.flags & 1) != 0;
		}

		internal bool HasOptionB()
		{
			return (this.flags & 16) != 0;
		}

		internal void SetOptionB(bool enabled)
		{
			if (enabled)
			{
				this.flags |= 16;
			}
			else
			{
				// 239 is every bit except 16, so only that option bit is cleared.
				this.flags &= 239;
			}
		}

		internal FormulaSerializer(Aspose.Cells.WorksheetCollection worksheets)
		{
			this.worksheets = worksheets;
			this.extraLength = 0;
			this.pendingChunks = new ArrayList();
		}

		internal byte[] SerializeFormula(FormulaNode node, TokenClass tokenClass, ParseContext context, bool withLength)
		{
			int size = this.ComputeSize(node, tokenClass, context, false);
			if (this.pendingPrefix)
			{
				size += 4;
			}
			// Layout with a header: four-byte size, tokens, four-byte extra length, chunks. For
			// example, size 10 and extraLength 6 give 24 bytes: the tokens fill 4–13, the extra
			// length sits at 14–17 and the chunks at 18–23. Without a header, the chunks stay
			// pending and are not written.
			byte[] buffer = new byte[size + (withLength ? (8 + this.extraLength) : 0)];
			int offset = 0;
			int tailOffset = size;
			if (withLength)
			{
				Array.Copy(BitConverter.GetBytes(size), 0, buffer, 0, 4);
				offset = 4;
				tailOffset = size + 4;
			}
			if (this.pendingPrefix)
			{
				buffer[offset++] = 25;
				buffer[offset++] = 1;
				// The prefix token's last two bytes are left zero.
				offset += 2;
				this.pendingPrefix = false;
			}
			offset = this.WriteTokens(node, buffer, offset);
			if (withLength && this.extraLength != 0)
			{
				Array.Copy(BitConverter.GetBytes(this.extraLength), 0, buffer, tailOffset, 4);
				tailOffset += 4;
				for (int j = 0; j < this.pendingChunks.Count; j++)
				{
					byte[] chunk = (byte[])this.pendingChunks[j];
					Array.Copy(chunk, 0, buffer, tailOffset, chunk.Length);
					tailOffset += chunk.Length;
				}
				this.pendingChunks = null;
				this.extraLength = 0;
			}
			return buffer;
		}

		private int ComputeSize(FormulaNode node, TokenClass tokenClass, ParseContext context, bool forceArray)
		{
			int size = 0;
			if (node.GetTokenBytes() == null)
			{
				// The node's bytes are read after this branch, so they must exist by then. The
				// returned array gives the token class expected for each argument.
				TokenClass[] argumentClasses = this.BuildTokens(node, tokenClass, context);
				if (node.GetKind() != TokenKind.Operand && node.GetChildren() != null && node.GetChildren().Count > 0)
				{
					for (int i = 0; i < node.GetChildren().Count; i++)
					{
						FormulaNode child = (FormulaNode)node.GetChildren()[i];
						TokenClass childClass;
						if (argumentClasses != null && argumentClasses.Length != 0)
						{
							if (i < argumentClasses.Length)
							{
								childClass = argumentClasses[i];
							}
							else
							{
								// Arguments past the end of the class list reuse its last entry.
								// With classes [Reference, Value] and four arguments, arguments
								// 1–3 all get Value.
								childClass = argumentClasses[argumentClasses.Length - 1];
							}
						}
						else
						{
							childClass = TokenClass.Value;
						}
						// Once a parent forces array class, every descendant stays forced, and a
						// Reference argument becomes Array. Otherwise the context decides: a cell
						// forces only Array arguments, while array formulas and defined names also
						// force Value arguments.
						bool childForceArray = forceArray;
						if (!childForceArray)
						{
							switch (context)
							{
							case ParseContext.Cell:
								childForceArray = (childClass == TokenClass.Array);
								break;
							case ParseContext.ArrayFormula:
								childForceArray = (childClass == TokenClass.Array || childClass == TokenClass.Value);
								break;
							case ParseContext.DefinedName:
								childForceArray = (childClass == TokenClass.Array || childClass == TokenClass.Value);
								break;
							default:
								childForceArray = false;
								break;
							}
						}
						else if (childClass == TokenClass.Reference)
						{
							childClass = TokenClass.Array;
						}
						size += this.ComputeSize(child, childClass, context, childForceArray);
					}
				}
			}
			else
			{
				// Nodes that already have bytes size their children as Reference, or as Array when
				// forced.
				TokenClass operandClass = TokenClass.Reference;
				if (forceArray)
				{
					operandClass = TokenClass.Array;
				}
				for (int j = 0; node.GetChildren() != null && j < node.GetChildren().Count; j++)
				{
					FormulaNode child = (FormulaNode)node.GetChildren()[j];
					size += this.ComputeSize(child, operandClass, context, forceArray);
				}
			}
			size += node.GetTokenBytes().Length;
			switch (node.GetKind())
			{
			case TokenKind.Function:
			{
				string text = node.GetText();
				if (text != null && text == FeatureFlags.GetString(393058))
				{
					// For this one function name, four bytes are added per argument on top of its
					// own token.
					size += node.GetChildren().Count * 4;
				}
				break;
			}
			case TokenKind.ExternalFunction:
				// Covers the four-byte closing token that WriteTokens writes after the arguments.
				size += 4;
				break;
			case TokenKind.Union:
				// One separator byte between each pair of children, so three children add 2.
				size += node.GetChildren().Count - 1;
				break;
			}
			return size;
		}

		internal int WriteTokens(FormulaNode node, byte[] buffer, int offset)
		{
			switch (node.GetKind())
			{
			case TokenKind.Operand:
				Array.Copy(node.GetTokenBytes(), 0, buffer, offset, node.GetTokenBytes().Length);
				offset += node.GetTokenBytes().Length;
				break;
			case TokenKind.Function:
			{
				if (node.GetChildren() != null && node.GetChildren().Count > 0)
				{
					string text = node.GetText();
					if (text != null && text == FeatureFlags.GetString(393066))
					{
						// For this function name, a four-byte control token follows each of the
						// first two arguments. The two bytes just before jumpStart are patched
						// later with a distance from jumpStart.
						int jumpStart = 0;
						for (int i = 0; i < node.GetChildren().Count; i++)
						{
							FormulaNode child = (FormulaNode)node.GetChildren()[i];
							offset = this.WriteTokens(child, buffer, offset);
							switch (i)
							{
							case 0:
								buffer[offset] = 25;
								buffer[offset + 1] = 2;
								offset += 4;
								jumpStart = offset;
								break;
							case 1:
								buffer[offset] = 25;
								buffer[offset + 1] = 8;
								if (node.GetChildren().Count > 2)
								{
									offset += 4;
									// Example: if jumpStart is 10 and the second argument ends at
									// 20, offset becomes 24, so 14 is written into bytes 8–9 and
									// jumpStart moves to 24.
									Array.Copy(BitConverter.GetBytes((ushort)(offset - jumpStart)), 0, buffer, jumpStart - 2, 2);
									jumpStart = offset;
								}
								else
								{
									// With only two arguments, this token gets the fixed value 3,
									// 0 and closes the sequence.
									buffer[offset + 2] = 3;
									buffer[offset + 3] = 0;
									offset += 4;
									Array.Copy(BitConverter.GetBytes((ushort)(offset - jumpStart)), 0, buffer, jumpStart - 2, 2);
								}
								break;
							case 2:
								buffer[offset] = 25;
								buffer[offset + 1] = 8;
								buffer[offset + 2] = 3;
								buffer[offset + 3] = 0;
								offset += 4;
								// Patches the token written after the second argument with the
								// distance plus 3. Any arguments past the third are written
								// without control tokens.
								Array.Copy(BitConverter.GetBytes((ushort)(offset - jumpStart + 3)), 0, buffer, jumpStart - 2, 2);
								break;
							}
						}
					}
					else
					{
						for (int j = 0; j < node.GetChildren().Count; j++)
						{
							FormulaNode child = (FormulaNode)node.GetChildren()[j];
							offset = this.WriteTokens(child, buffer, offset);
						}
					}
				}
				Array.Copy(node.GetTokenBytes(), 0, buffer, offset, node.GetTokenBytes().Length);
				offset += node.GetTokenBytes().Length;
				break;
			}
			case TokenKind.ExternalFunction:
				// Unlike the other kinds, the node's own bytes come before its arguments.
				Array.Copy(node.GetTokenBytes(), 0, buffer, offset, node.GetTokenBytes().Length);
				offset += node.GetTokenBytes().Length;
				if (node.GetChildren() != null && node.GetChildren().Count > 0)
				{
					for (int k = 0; k < node.GetChildren().Count; k++)
					{
						FormulaNode child = (FormulaNode)node.GetChildren()[k];
						offset = this.WriteTokens(child, buffer, offset);
					}
				}
				// Closing token: 98 if the opening byte is 99, otherwise 66. Next comes the
				// argument count plus one (two arguments give 3, none give 1), then 255. The
				// fourth byte is left as it was.
				if (node.GetTokenBytes()[0] == 99)
				{
					buffer[offset] = 98;
				}
				else
				{
					buffer[offset] = 66;
				}
				if (node.GetChildren() == null)
				{
					buffer[offset + 1] = 1;
				}
				else
				{
					buffer[offset + 1] = (byte)(node.GetChildren().Count + 1);
				}
				buffer[offset + 2] = 255;
				offset += 4;
				break;
			case TokenKind.Union:
				if (node.GetChildren() != null && node.GetChildren().Count > 0)
				{
					for (int m = 0; m < node.GetChildren().Count; m++)
					{
						FormulaNode child = (FormulaNode)node.GetChildren()[m];
						offset = this.WriteTokens(child, buffer, offset);
						if (m != 0)
						{
							// A separator byte follows every child except the first, and byte 21
							// ends the list. Children A, B and C give A B 16 C 16 21.
							buffer[offset++] = 16;
						}
					}
				}
				buffer[offset++] = 21;
				break;
			default:
				if (node.GetChildren() != null && node.GetChildren().Count > 0)
				{
					for (int l = 0; l < node.GetChildren().Count; l++)
					{
						FormulaNode child = (FormulaNode)node.GetChildren()[l];
						offset = this.WriteTokens(child, buffer, offset);
					}
				}
				Array.Copy(node.GetTokenBytes(), 0, buffer, offset, node.GetTokenBytes().Length);
				offset += node.GetTokenBytes().Length;
				break;
			}
			return offset;
		}

		private void EncodeValue(FormulaNode node)
		{
			string text = node.GetText();
			if (text != null && text.Length != 0)
			{
				if (text[0] == '"')
				{
					// Drops the first and last characters. Non-empty quoted text then skips the
					// error, number and keyword checks, so a quoted "12" stays a string.
					text = text.Substring(1, text.Length - 2);
					if (text.Length == 0)
					{
						// A three-byte string token with type 1 and zero length.
						node.SetTokenBytes(new byte[3]);
						node.GetTokenBytes()[0] = 1;
						return;
					}
				}
				else
				{
					if (AlignmentConverter.IsErrorText(text))
					{
						node.SetTokenBytes(new byte[5]);
						node.GetTokenBytes()[0] = 4;
						// The error-name index is built once in a shared cache, and later calls
						// reuse it.
						if (LookupCache.ErrorCodeIndex == null)
						{
							Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
							dictionary.Add(FeatureFlags.GetString(393074), 0);
							dictionary.Add(FeatureFlags.GetString(393092), 1);
							dictionary.Add(FeatureFlags.GetString(393108), 2);
							dictionary.Add(FeatureFlags.GetString(393120), 3);
							dictionary.Add(FeatureFlags.GetString(393136), 4);
							dictionary.Add(FeatureFlags.GetString(393150), 5);
							dictionary.Add(FeatureFlags.GetString(393164), 6);
							LookupCache.ErrorCodeIndex = dictionary;
						}
						int index;
						// Error text missing from the index keeps code 0 in byte 1.
						if (LookupCache.ErrorCodeIndex.TryGetValue(text, out index))
						{
							switch (index)
							{
							case 0:
								node.GetTokenBytes()[1] = 7;
								break;
							case 1:
								node.GetTokenBytes()[1] = 0;
								break;
							case 2:
								node.GetTokenBytes()[1] = 42;
								break;
							case 3:
								node.GetTokenBytes()[1] = 29;
								break;
							case 4:
								node.GetTokenBytes()[1] = 36;
								break;
							case 5:
								node.GetTokenBytes()[1] = 23;
								break;
							case 6:
								node.GetTokenBytes()[1] = 15;
								break;
							}
						}
						return;
					}
					if (NumericText.IsNumber(text))
					{
						// A nine-byte token: type 0, then the double's eight bytes in the
						// platform's byte order.
						double value = double.Parse(text, CultureInfo.InvariantCulture);
						node.SetTokenBytes(new byte[9]);
						node.GetTokenBytes()[0] = 0;
						Array.Copy(BitConverter.GetBytes(value), 0, node.GetTokenBytes(), 1, 8);
						return;
					}
					// Both keyword checks compare upper-cased text and give a two-byte type 2
					// token whose second byte is 1 or 0.
					if (text.ToUpper().Equals(FeatureFlags.GetString(393182)))
					{
						node.SetTokenBytes(new byte[2]);
						node.GetTokenBytes()[0] = 2;
						node.GetTokenBytes()[1] = 1;
						return;
					}
					if (text.ToUpper().Equals(FeatureFlags.GetString(393194)))
					{
						node.SetTokenBytes(new byte[2]);
						node.GetTokenBytes()[0] = 2;
						return;
					}
				}
				// Fallback string token: type 1, a two-byte character count, then UTF-16
				// little-endian characters. "abc" takes 9 bytes: 1, 3, 0, then six character
				// bytes.
				node.SetTokenBytes(new byte[3 + text.Length * 2]);
				node.GetTokenBytes()[0] = 1;
				Array.Copy(BitConverter.GetBytes(text.Length), 0, node.GetTokenBytes(), 1, 2);
				Array.Copy(Encoding.Unicode.GetBytes(text), 0, node.GetTokenBytes(), 3, text.Length * 2);
				return;
			}
			// Null or empty text gives the empty-string token.
			node.SetTokenBytes(new byte[3]);
			node.GetTokenBytes()[0] = 1;
		}
	}
}
