/*
 * Turns a parsed formula tree into one byte array. Prepare sets the current cell, the two relative
 * bases and the option bits, and it empties the pending chunk list. Encode then sizes the tree
 * with ComputeSize, allocates a single buffer and fills it with WriteNode, which writes a node's
 * children before the node's own bytes. ComputeSize can change the first byte of a node's token,
 * so it must run before WriteNode; Encode keeps that order. Any pending chunks are appended after
 * the tree.
 */
using System;
using System.Collections;
using FormulaTokens3;

namespace CellReferenceParsing
{
	internal partial class CellReferenceHelper
	{
		internal CellReferenceHelper(Aspose.Cells.WorksheetCollection worksheets)
		{
			this.worksheets = worksheets;
			this.pendingLength = 0;
			this.pendingChunks = new ArrayList();
		}

		/// <summary>
		/// Only the low 8 bits of options are kept, so 0x111 is stored as 0x11. Start becomes the
		/// row base and end the column base. The chunk list is recreated because Encode sets it to
		/// null after appending it.
		/// </summary>
		internal void Prepare(Aspose.Cells.Cell cell, int start, int end, int options)
		{
			this.CurrentCell = cell;
			this.RelativeRowBase = start;
			this.RelativeColumnBase = end;
			this.flags = (byte)options;
			this.pendingLength = 0;
			this.pendingChunks = new ArrayList();
		}

		/// <summary>
		/// Replaces only the cell. Flags, bases and pending chunks stay as they are.
		/// </summary>
		public Aspose.Cells.Cell Cell
		{
			set
			{
				this.CurrentCell = value;
			}
		}

		internal bool IsShared()
		{
			return (this.flags & 1) != 0;
		}

		/// <summary>
		/// The optional 2-byte prefix holds the low two bytes of size in BitConverter's byte order.
		/// It counts the header and the tree, but not the appended chunks. For example, a 10-byte
		/// tree with the header pending gives size 14 and a 16-byte array.
		/// </summary>
		internal byte[] Encode(FormulaNode node, FormulaTokenClasses.TokenClass tokenClass, FormulaParseContexts.ParseContext context, bool includeLength)
		{
			int size = this.ComputeSize(node, tokenClass, context, false);
			if (this.pendingHeader)
			{
				size += 4;
			}
			byte[] array = new byte[size + (includeLength ? 2 : 0)];
			
			int offset = 0;
			if (includeLength)
			{
				System.Array.Copy(System.BitConverter.GetBytes(size), 0, array, 0, 2);
				offset = 2;
			}
			if (this.pendingHeader)
			{
				
				array[offset++] = 25;
				
				array[offset++] = 1;
				// The last two header bytes are skipped and stay zero.
				offset += 2;
				this.pendingHeader = false;
			}
			offset = this.WriteNode(node, array, offset);
			// Chunks are copied in list order after the whole sized array, so they follow any
			// unused tail bytes.
			if (this.pendingLength != 0)
			{
				
				byte[] combined = new byte[array.Length + this.pendingLength];
				System.Array.Copy(array, 0, combined, 0, array.Length);
				int position = array.Length;
				for (int i = 0; i < this.pendingChunks.Count; i++)
				{
					byte[] chunk = (byte[])this.pendingChunks[i];
					System.Array.Copy(chunk, 0, combined, position, chunk.Length);
					position += chunk.Length;
				}
				this.pendingChunks = null;
				this.pendingLength = 0;
				return combined;
			}
			return array;
		}

		internal bool IsParenthesized()
		{
			return (this.flags & 16) != 0;
		}

		/// <summary>
		/// 239 clears only bit 16 and leaves the other option bits as they were.
		/// </summary>
		internal void IsParenthesized(bool value)
		{
			if (value)
			{
				this.flags |= 16;
				return;
			}
			this.flags &= 239;
		}

		/// <summary>
		/// Returns the byte count for the node plus its subtree. Operand nodes count only their own
		/// bytes, and WriteNode likewise skips their children.
		/// </summary>
		private int ComputeSize(FormulaNode node, FormulaTokenClasses.TokenClass tokenClass, FormulaParseContexts.ParseContext context, bool arrayClass)
		{
			
			int childrenSize = 0;
			
			FormulaTokenClasses.TokenClass[] parameterClasses = this.CompileFunction(node, tokenClass, context);
			if (tokenClass != FormulaTokenClasses.TokenClass.Array)
			{
				// Adding 32 moves a listed value out of the list, for example 65 becomes 97. A
				// second pass therefore leaves the byte unchanged.
				if (arrayClass)
				{
					
					switch (node.method_9()[0])
					{
					case 65:
					case 66:
					case 67:
					case 68:
					case 69:
					case 70:
					case 71:
					case 72:
					case 73:
					case 90:
					case 91:
					case 92:
					case 93:
						node.method_9()[0] += 32;
						break;
					}
				}
			}
			if (node.GetState() != FormulaNodeKinds.TokenKind.Operand && node.method_7() != null && node.method_7().Count > 0)
			{
				for (int i = 0; i < node.method_7().Count; i++)
				{
					
					FormulaNode child = (FormulaNode)node.method_7()[i];
					
					FormulaTokenClasses.TokenClass childClass;
					// Arguments beyond the class list reuse its last entry. With three classes,
					// arguments 3 and 4 both take parameterClasses[2].
					if (parameterClasses != null && parameterClasses.Length != 0)
					{
						if (i >= parameterClasses.Length)
						{
							childClass = parameterClasses[parameterClasses.Length - 1];
						}
						else
						{
							childClass = parameterClasses[i];
						}
					}
					else
					{
						
						childClass = FormulaTokenClasses.TokenClass.Value;
					}
					bool childArray;
					// Once a node is in array class, all of its descendants are too. Otherwise the
					// context decides: Undefined follows an Array class, Array or Named also
					// accept Value, and any other context gives false.
					if (!arrayClass)
					{
						if (context == FormulaParseContexts.ParseContext.Undefined)
						{
							childArray = (childClass == FormulaTokenClasses.TokenClass.Array);
						}
						else
						{
							
							if (context != FormulaParseContexts.ParseContext.Array && context != FormulaParseContexts.ParseContext.Named)
							{
								childArray = false;
							}
							else
							{
								childArray = (childClass == FormulaTokenClasses.TokenClass.Array || childClass == FormulaTokenClasses.TokenClass.Value);
							}
						}
					}
					else
					{
						childArray = true;
					}
					childrenSize += this.ComputeSize(child, childClass, context, childArray);
				}
			}
			
			int size = childrenSize + node.method_9().Length;
			
			FormulaNodeKinds.TokenKind kind = node.GetState();
			if (kind == FormulaNodeKinds.TokenKind.Function)
			{
				if (node.GetText() == Resources2.FeatureFlags.IUuZohKNx(388280))
				{
					size += node.method_7().Count * 4;
				}
			}
			else if (kind == FormulaNodeKinds.TokenKind.ExternalFunction)
			{
				size += 4;
			}
			else if (kind == FormulaNodeKinds.TokenKind.Union)
			{
				// This covers the separator bytes that WriteNode puts between union members: three
				// members add 2.
				size += node.method_7().Count - 1;
			}
			return size;
		}

		/// <summary>
		/// Writes the node at offset and returns the offset just past what was written. Children
		/// are written first, except for external functions, whose own bytes come first.
		/// </summary>
		internal int WriteNode(FormulaNode node, byte[] buffer, int offset)
		{
			
			switch (node.GetState())
			{
			case FormulaNodeKinds.TokenKind.ExternalFunction:
			{
				System.Array.Copy(node.method_9(), 0, buffer, offset, node.method_9().Length);
				int position = offset + node.method_9().Length;
				if (node.method_7() != null && node.method_7().Count > 0)
				{
					for (int i = 0; i < node.method_7().Count; i++)
					{
						FormulaNode argument = (FormulaNode)node.method_7()[i];
						position = this.WriteNode(argument, buffer, position);
					}
				}
				// The closing 4 bytes are a marker chosen by the first token byte, then the
				// argument count plus one, then 255. The fourth byte is left untouched.
				if (node.method_9()[0] == 99)
				{
					buffer[position] = 98;
				}
				else
				{
					buffer[position] = 66;
				}
				if (node.method_7() == null)
				{
					buffer[position + 1] = 1;
				}
				else
				{
					buffer[position + 1] = (byte)(node.method_7().Count + 1);
				}
				buffer[position + 2] = byte.MaxValue;
				offset = position + 4;
				break;
			}
			case FormulaNodeKinds.TokenKind.Union:
			{
				if (node.method_7() != null && node.method_7().Count > 0)
				{
					int j = 0;
					while (j < node.method_7().Count)
					{
						FormulaNode item = (FormulaNode)node.method_7()[j];
						offset = this.WriteNode(item, buffer, offset);
						// A separator byte 16 follows each member except the first, and byte 21 is
						// written once after all members.
						if (j != 0)
						{
							buffer[offset++] = 16;
						}
						j++;
					}
				}
				buffer[offset++] = 21;
				break;
			}
			case FormulaNodeKinds.TokenKind.Operand:
			{
				System.Array.Copy(node.method_9(), 0, buffer, offset, node.method_9().Length);
				offset += node.method_9().Length;
				break;
			}
			case FormulaNodeKinds.TokenKind.Function:
			{
				if (node.method_7() != null && node.method_7().Count > 0)
				{
					string name = node.GetText();
					if (name != null && name == Resources2.FeatureFlags.IUuZohKNx(388288))
					{
						// jumpStart marks the end of the last open 4-byte slot. Its final two
						// bytes, at jumpStart - 2, are patched later with a distance. Arguments
						// after the third get no slot.
						int jumpStart = 0;
						for (int k = 0; k < node.method_7().Count; k++)
						{
							FormulaNode argument = (FormulaNode)node.method_7()[k];
							offset = this.WriteNode(argument, buffer, offset);
							if (k == 0)
							{
								buffer[offset] = 25;
								
								buffer[offset + 1] = 2;
								offset += 4;
								jumpStart = offset;
							}
							else if (k == 1)
							{
								buffer[offset] = 25;
								
								buffer[offset + 1] = 8;
								// With two arguments, the first slot receives the distance from
								// its end to the end of this slot. For example, a 5-byte second
								// argument gives 5 + 4 = 9.
								if (node.method_7().Count <= 2)
								{
									buffer[offset + 2] = 3;
									
									buffer[offset + 3] = 0;
									offset += 4;
									
									System.Array.Copy(System.BitConverter.GetBytes((ushort)(offset - jumpStart)), 0, buffer, jumpStart - 2, 2);
									continue;
								}
								offset += 4;
								
								// The first slot is patched now, and jumpStart moves to this slot
								// so that the third argument can patch it.
								System.Array.Copy(System.BitConverter.GetBytes((ushort)(offset - jumpStart)), 0, buffer, jumpStart - 2, 2);
								jumpStart = offset;
							}
							else if (k == 2)
							{
								buffer[offset] = 25;
								
								buffer[offset + 1] = 8;
								
								buffer[offset + 2] = 3;
								
								buffer[offset + 3] = 0;
								offset += 4;
								
								// The distance is measured from the second slot's end to the end
								// of this slot, plus 3. A 5-byte third argument gives 12.
								System.Array.Copy(System.BitConverter.GetBytes((ushort)(offset - jumpStart + 3)), 0, buffer, jumpStart - 2, 2);
							}
						}
					}
					else
					{
						for (int l = 0; l < node.method_7().Count; l++)
						{
							FormulaNode argument = (FormulaNode)node.method_7()[l];
							offset = this.WriteNode(argument, buffer, offset);
						}
					}
				}
				System.Array.Copy(node.method_9(), 0, buffer, offset, node.method_9().Length);
				offset += node.method_9().Length;
				break;
			}
			case FormulaNodeKinds.TokenKind.BinaryOperator:
			case FormulaNodeKinds.TokenKind.UnaryOperator:
			default:
			{
				if (node.method_7() != null && node.method_7().Count > 0)
				{
					for (int m = 0; m < node.method_7().Count; m++)
					{
						FormulaNode operand = (FormulaNode)node.method_7()[m];
						offset = this.WriteNode(operand, buffer, offset);
					}
				}
				System.Array.Copy(node.method_9(), 0, buffer, offset, node.method_9().Length);
				offset += node.method_9().Length;
				break;
			}
			}
			return offset;
		}

		#region Fields
			/// <summary>
			/// Total length of all arrays in pendingChunks. Encode appends the chunks only when
			/// this is non-zero.
			/// </summary>
			private int pendingLength;
			private ArrayList pendingChunks;

			private Aspose.Cells.Cell CurrentCell;
			private int RelativeRowBase;
			private int RelativeColumnBase;

			private Aspose.Cells.WorksheetCollection worksheets;

			private byte flags;
			/// <summary>
			/// When set, Encode reserves and writes a 4-byte header beginning 25, 1, then clears
			/// the flag.
			/// </summary>
			private bool pendingHeader;
		#endregion
	}
}
