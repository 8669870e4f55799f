/*
 * Rebuilds a formula's expression tree from its packed binary token stream, reading tokens in
 * postfix order and keeping operands on a stack until an operator, function or attribute token
 * consumes them. ParseTokens drives the loop and hands function tokens to ParseFunction and
 * ParseFunctionVar, attribute tokens to ParseAttribute and array constants to ParseArray. Those
 * helpers pop their arguments, attach them as children and push or return the combined node. Array
 * constant values are stored after the tokens, so a running array position is threaded through
 * ParseTokens, ParseArray and ParseAttribute. Every node is created with the same worksheet
 * collection.
 */
namespace Spreadsheet.Formulas {
    internal class FormulaParser {
        /// <summary>
        /// Passed to every node this parser creates. ParseFunctionVar also reads defined names,
        /// external sheet entries and external links from it.
        /// </summary>
        private Aspose.Cells.WorksheetCollection worksheets;
        /// <summary>
        /// Reset to false at the start of each ParseTokens call. ParseFunctionVar sets it once a
        /// defined name used as a function passes the RjTNJ67H4 check, and never clears it
        /// afterwards.
        /// </summary>
        internal bool usesExternalName;
        // Where the array data read last ends, in the buffer being parsed.
        private int arrayEnd;

        /// <summary>
        /// Holds the sheet collection that every parse uses, so one parser can serve many cells of
        /// the same workbook.
        /// </summary>
        internal FormulaParser(Aspose.Cells.WorksheetCollection sheets) {
            worksheets = sheets;
        }

        /// <summary>
        /// Returns the root node of the tree, or null when an unknown token or an unresolvable
        /// attribute, name or cell is met. With null data the cell's own stored formula is read.
        /// With offset -1 the buffer starts with a two-byte token length. Any other offset parses
        /// from that point to the end of the buffer, with no array data after it. The cell is
        /// passed on to the function builders and to recursive parses.
        /// </summary>
        internal FormulaTokens3.FormulaNode ParseTokens(Aspose.Cells.Cell cell, byte[] data, int offset) {
            // Recursive calls from ParseAttribute and from the 0x01 token come back through here,
            // so the flag is cleared at each call.
            usesExternalName = false;
            int end = 0;
            int arrayOffset = 0;
            // The stored formula starts with a little-endian ushort giving the token length.
            // Tokens run from byte 2, and array constant data starts right after them. For
            // example, a prefix of 7 puts the tokens in bytes 2 to 8, so end and arrayOffset are
            // both 9.
            if(data == null) {
                data = cell.GetFormulaData();
                ushort length = System.BitConverter.ToUInt16(data, 0);
                offset = 2;

                arrayOffset = end = 2 + length;
            } else if(offset == -1) {
                // Same layout as the stored formula, taken from a caller's buffer. This is how
                // ParseAttribute hands over its rebuilt branch buffers and how the 0x01 token
                // reparses another cell's array formula.
                ushort length = System.BitConverter.ToUInt16(data, 0);
                offset = 2;

                arrayOffset = end = 2 + length;
            } else {
                // With an explicit offset the whole rest of the buffer is tokens. arrayOffset is
                // set to the buffer length, so any array constant met here would read past the
                // end.
                ushort length = (ushort)data.Length;
                end = length;
                arrayOffset = length;
            }

            // Operand stack of FormulaNode entries. Value tokens push a node, operators pop their
            // operands and push the result, and function builders pop their argument count and
            // push themselves.
            System.Collections.ArrayList stack = new System.Collections.ArrayList();
            FormulaTokens3.FormulaNode node = null;

            // The per-token checks below compare against data.Length, not end. When array data
            // follows the tokens, those checks do not fire at the token end, and the loop exits
            // here, returning node, the last node built.
            while(offset < end) {
                switch(data[offset]) {
                    // The one-byte operator tokens 0x3 to 0x11 share one pattern. Each builds a
                    // node whose raw data is just the token byte, with text from the IUuZohKNx
                    // table entry, and then binds the top two stack entries as its left and right
                    // children.
                    case 0x3:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527064));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x3;

                        // Takes the two topmost operands off the stack. The caller then decides
                        // whether this node is pushed back or returned.
                        BindBinaryOperands(node, stack);

                        offset++;
                        // Whatever the stack depth, the node becomes the root when the buffer ends
                        // right after this byte. Otherwise it is pushed as the operand of a later
                        // token.
                        if(stack.Count == 0) {
                            if(offset >= data.Length) {
                                return node;
                            }
                            stack.Add(node);
                        } else {
                            stack.Add(node);
                        }

                        break;
                    case 0x4:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527070));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x4;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(stack.Count == 0) {
                            if(offset >= data.Length) {
                                return node;
                            }
                            stack.Add(node);
                        } else {
                            stack.Add(node);
                        }

                        break;
                    case 0x5:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527076));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x5;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(stack.Count == 0) {
                            if(offset >= data.Length) {
                                return node;
                            }
                            stack.Add(node);
                        } else {
                            stack.Add(node);
                        }

                        break;
                    case 0x6:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527082));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x6;

                        BindBinaryOperands(node, stack);

                        offset++;
                        // From 0x6 on, the operator cases drop the stack-depth test and only check
                        // for the buffer end before pushing.
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x7:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527088));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x7;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x8:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527094));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x8;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x9:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527100));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x9;

                        node.SetState(FormulaNodeKinds.TokenKind.CELL);
                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;

                    case 0xa:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527106));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0xa;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0xb:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527114));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0xb;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0xc:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527120));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0xc;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0xd:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527128));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0xd;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0xe:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527134));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0xe;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0xf:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527142));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0xf;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x10:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527148));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x10;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x11:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527154));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x11;

                        BindBinaryOperands(node, stack);

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x12:
                        // Consumes one byte and builds nothing. The stack is left as it was, and
                        // if the buffer ends here the last node built is returned.
                        offset++;
                        if(offset >= data.Length)

                            return node;

                        break;
                    case 0x13:
                        // Unary tokens 0x13 to 0x15 need one operand and fail the whole parse with
                        // null when the stack is empty.
                        if(stack.Count < 1) {
                            return null;
                        }
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527160));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x13;

                        node.SetState(FormulaNodeKinds.TokenKind.CELL);

                        FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];

                        operand.SetParent(node);
                        node.SetChildren(new System.Collections.ArrayList());
                        node.method_7().Add(operand);
                        // The wrapper takes the operand's slot, so the stack depth does not
                        // change. For example, [A, B] becomes [A, op(B)].
                        stack[stack.Count - 1] = node;

                        offset++;
                        if(offset >= data.Length)

                            return node;

                        break;
                    case 0x14:
                        if(stack.Count < 1) {
                            return null;
                        }
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527166));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x14;

                        node.SetState(FormulaNodeKinds.TokenKind.CELL);

                        operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];

                        operand.SetParent(node);
                        node.SetChildren(new System.Collections.ArrayList());
                        node.method_7().Add(operand);
                        stack[stack.Count - 1] = node;

                        offset++;

                        if(offset >= data.Length) {
                            return node;
                        }

                        break;

                    case 0x15:
                        if(stack.Count < 1) {
                            return null;
                        }
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527172));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x15;

                        node.SetState(FormulaNodeKinds.TokenKind.CELL);

                        operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];

                        operand.SetParent(node);
                        node.SetChildren(new System.Collections.ArrayList());
                        node.method_7().Add(operand);
                        stack[stack.Count - 1] = node;

                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }

                        break;
                    case 0x16:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x16;

                        // A value node with a one-byte raw token and no text or children. It is
                        // pushed like any other operand.
                        node.SetState(FormulaNodeKinds.TokenKind.VALUE);
                        offset++;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);

                        break;
                    case 0x17:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        int size;
                        // The string token stores a character count at offset+1 and a flag at
                        // offset+2. Bit 0 of the flag selects two bytes per character. With a
                        // count of 5 the token is 5+3 = 8 bytes for one-byte text and 5*2+3 = 13
                        // bytes for two-byte text. The whole token, header included, is kept as
                        // raw data.
                        if((data[offset + 2] & 0x1) == 0) {
                            size = data[offset + 1] + 3;
                        } else {
                            size = data[offset + 1] * 2 + 3;
                        }

                        node.SetRawData(new byte[size]);
                        System.Array.Copy(data, offset, node.method_9(), 0, size);

                        offset += size;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x18:
                        // The byte after 0x18 selects the token size: 14 bytes for 0x19, and 6
                        // bytes for 0x1d or 0x07. Any other second byte skips only the 0x18 byte
                        // itself. In each sized branch the node is pushed before offset moves past
                        // the token.
                        if(data[offset + 1] == 0x19) {
                            node = new FormulaTokens3.FormulaNode(worksheets);
                            node.SetRawData(new byte[14]);

                            System.Array.Copy(data, offset, node.method_9(), 0, 14);
                            if(offset >= data.Length) {
                                return node;
                            }

                            stack.Add(node);
                            offset += 14;
                        } else if(data[offset + 1] == 0x1d) {
                            node = new FormulaTokens3.FormulaNode(worksheets);
                            node.SetRawData(new byte[6]);

                            System.Array.Copy(data, offset, node.method_9(), 0, 6);
                            if(offset >= data.Length) {
                                return node;
                            }

                            stack.Add(node);
                            offset += 6;
                        } else if(data[offset + 1] == 0x07) {
                            node = new FormulaTokens3.FormulaNode(worksheets);
                            node.SetRawData(new byte[6]);

                            System.Array.Copy(data, offset, node.method_9(), 0, 6);
                            if(offset >= data.Length) {
                                return node;
                            }

                            stack.Add(node);
                            offset += 6;
                        } else {
                            offset++;
                        }
                        break;
                    case 0x19:
                        // Attribute tokens whose kind byte is 0, 1 or 2 are skipped as 4 bytes
                        // with no node, which leaves the operand stack unchanged.
                        if(data[offset + 1] <= 0x2) {
                            offset += 4;
                        } else {
                            // ParseAttribute moves offset itself and may pop operands or change
                            // arrayOffset when it parses branch sub-formulas.
                            node = ParseAttribute(data, ref offset, stack, cell, ref arrayOffset);
                            // A null result means either that nothing was produced or that parsing
                            // failed. On failure ParseAttribute sets offset to data.Length, so the
                            // parse returns null here. Otherwise the loop simply goes on from the
                            // new offset.
                            if(node == null) {
                                if(offset >= data.Length) {
                                    return node;
                                }
                                continue;
                            }
                            if(offset >= data.Length) {
                                // When the stream ends on an attribute whose text matches this
                                // table entry, the top of the stack is returned as the root
                                // instead of the attribute node.
                                if(node.GetText() == Resources2.FeatureFlags.IUuZohKNx(527194)) {
                                    return (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
                                }
                                return node;

                            } else {
                                // Attribute nodes whose text matches this entry are not pushed.
                                // The loop continues so they never become operands.
                                if(node.GetText() == Resources2.FeatureFlags.IUuZohKNx(527180)) {
                                    continue;
                                }

                                stack.Add(node);
                            }
                        }
                        break;
                    case 0x1c:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[2]);

                        // Tokens 0x1c and 0x1d are two bytes long. The token byte and one payload
                        // byte are kept verbatim as raw data on a pushed node.
                        System.Array.Copy(data, offset, node.method_9(), 0, 2);
                        offset += 2;

                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x1d:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[2]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 2);
                        offset += 2;

                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x1e:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[3]);

                        // Three-byte token, copied whole and pushed as an operand.
                        System.Array.Copy(data, offset, node.method_9(), 0, 3);
                        offset += 3;

                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x1f:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[9]);

                        // Nine-byte token, copied whole and pushed as an operand.
                        System.Array.Copy(data, offset, node.method_9(), 0, 9);
                        offset += 9;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x20:
                    case 0x40:
                    case 0x60:
                        node = new FormulaTokens3.FormulaNode(worksheets);

                        // Array constant token. The three lead bytes share the same low five bits
                        // and are handled alike, and the raw byte is always stored as 0x60. The
                        // values themselves are read from the array data area, not from the token.
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527186));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x60;

                        // ParseArray reads at arrayOffset and moves it past this constant. Array
                        // tokens must therefore be met in the same order as their data blocks.
                        ParseArray(node, data, offset, ref arrayOffset);

                        // The token itself takes 8 bytes in the stream, whatever the size of its
                        // data in the array area.
                        offset += 8;
                        if(offset >= data.Length) {
                            return node;
                        }
                        stack.Add(node);
                        break;
                    case 0x21:
                    case 0x41:
                    case 0x61:
                        // Fixed-arity function. ParseFunction looks up the name and argument count
                        // by id, and BuildFunction already pushes the node. For that reason this
                        // case does not push it again.
                        node = ParseFunction(data, offset, stack, cell);

                        // The three-byte token, holding the lead byte and the ushort id, is kept
                        // as raw data. Its lead byte is normalised to 0x21 so that all three
                        // variants store the same value.
                        node.SetRawData(new byte[3]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 3);
                        node.method_9()[0] = 0x21;
                        offset += 3;
                        if(offset >= data.Length) {
                            return node;
                        }

                        break;
                    case 0x22:
                    case 0x42:
                    case 0x62:
                        // Variable-arity function. The argument count is in the byte after the
                        // token byte, and the id is in the next two bytes. The four raw bytes are
                        // kept with the lead byte normalised to 0x22, and the node is already
                        // pushed by BuildFunction.
                        node = ParseFunctionVar(data, offset, stack, cell);

                        node.SetRawData(new byte[4]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 4);
                        node.method_9()[0] = 0x22;
                        offset += 4;

                        if(offset >= data.Length) {
                            return node;
                        }

                        break;
                    case 0x23:
                    case 0x43:
                    case 0x63:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[5]);

                        // Five-byte token, copied verbatim. ParseFunctionVar later inspects the
                        // first byte of such a node when it is the first argument of a 0xff call.
                        System.Array.Copy(data, offset, node.method_9(), 0, 5);
                        offset += 5;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x26:
                    case 0x46:
                    case 0x66:
                        // Tokens 0x26 to 0x28 and their variants are passed over as 7 bytes, and
                        // 0x29 as 3 bytes. None of them adds a node or touches the stack.
                        offset += 7;
                        break;
                    case 0x27:
                    case 0x47:
                    case 0x67:
                        offset += 7;
                        break;
                    case 0x28:
                    case 0x48:
                    case 0x68:
                        offset += 7;
                        break;
                    case 0x29:
                    case 0x49:
                    case 0x69:
                        offset += 3;
                        break;
                    case 0x2a:
                    case 0x4a:
                    case 0x6a:
                        // Tokens 0x2a and 0x2b (5 and 9 bytes) are copied and pushed without the
                        // buffer-end check the other cases make.
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[5]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 5);
                        offset += 5;

                        stack.Add(node);
                        break;
                    case 0x2b:
                    case 0x4b:
                    case 0x6b:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[9]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 9);
                        offset += 9;

                        stack.Add(node);
                        break;
                    case 0x24:
                    case 0x2c:
                    case 0x44:
                    case 0x4c:
                    case 0x64:
                    case 0x6c:
                        // Five-byte tokens (0x24, 0x2c and variants) and nine-byte tokens (0x25,
                        // 0x2d and variants) are copied whole and pushed as operands.
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[5]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 5);
                        offset += 5;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x25:
                    case 0x2d:
                    case 0x45:
                    case 0x4d:
                    case 0x65:
                    case 0x6d:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[9]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 9);
                        offset += 9;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x39:
                    case 0x59:
                    case 0x79:
                        // The 0x39 to 0x3d families are 7 or 11 bytes long: 7 for 0x39, 0x3a and
                        // 0x3c, and 11 for 0x3b and 0x3d. Their bytes are kept verbatim on a
                        // pushed node.
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[7]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 7);
                        offset += 7;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x3a:
                    case 0x5a:
                    case 0x7a:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[7]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 7);
                        offset += 7;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x3b:
                    case 0x5b:
                    case 0x7b:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[11]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 11);
                        offset += 11;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x3c:
                    case 0x5c:
                    case 0x7c:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[7]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 7);
                        offset += 7;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    case 0x3d:
                    case 0x5d:
                    case 0x7d:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[11]);

                        System.Array.Copy(data, offset, node.method_9(), 0, 11);
                        offset += 11;
                        if(offset >= data.Length) {
                            return node;
                        }

                        stack.Add(node);
                        break;
                    default:
                        // Any token byte without a case stops the parse with null rather than
                        // guessing its length.
                        return null;
                    case 0x01:
                        // Token 0x01 carries a ushort row at offset+1 and a byte column at
                        // offset+3, naming the cell whose formula this one points to.
                        ushort row = System.BitConverter.ToUInt16(data, offset + 1);
                        byte col = data[offset + 3];
                        Aspose.Cells.Cell sourceCell = cell;
                        // When the position is the current cell, that cell is used directly.
                        // Otherwise the cell collection's aju is called with the row and column.
                        if(cell.Row == row && cell.Column == col)
                            sourceCell = cell;
                        else
                            sourceCell = cell.GetCells().aju(row, col, false);
                        // The referenced cell's array formula is parsed in place of the rest of
                        // this stream, with the original cell kept as context. Its buffer is read
                        // in the length-prefixed layout. If there is no array formula the result
                        // is null.
                        if(sourceCell.GetArrayFormula() != null)
                            return ParseTokens(cell, sourceCell.GetArrayFormula().GetTokens(), -1);

                        return null;
                }
            }

            return node;
        }

        /// <summary>
        /// Decodes an attribute token at offset and moves offset past it. Returns a node for the
        /// branch-table and single-operand kinds, or null when there is nothing to push. Every
        /// failure sets offset to data.Length, which the caller turns into a null parse result.
        /// </summary>
        private FormulaTokens3.FormulaNode ParseAttribute(byte[] data, ref int offset, System.Collections.ArrayList stack, Aspose.Cells.Cell cell, ref int arrayOffset) {
            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode(worksheets);
            // The kind byte follows the token byte. It selects the payload layout and the number
            // of bytes that offset advances.
            byte kind = data[offset + 1];
            switch(kind) {
                case 0x04:
                    // The branch table needs an operand to pop and at least the four header bytes
                    // inside the buffer.
                    if(stack == null || stack.Count < 1 || offset + 4 > data.Length) {
                        offset = data.Length;
                        return null;
                    }

                    // The header holds a ushort branch count at offset+2, followed by count+1
                    // ushort jump values starting at offset+4. Each is bounds-checked before it is
                    // read.
                    ushort count = System.BitConverter.ToUInt16(data, offset + 2);
                    int[] jumps = new int[count + 1];
                    for(int i = 0; i < count + 1; i++) {
                        int at = offset + 4 + 2 * i;
                        if(at + 2 > data.Length) {
                            offset = data.Length;
                            return null;
                        }
                        jumps[i] = System.BitConverter.ToUInt16(data, at);
                    }

                    // The operand on top of the stack becomes the first child. The branches parsed
                    // below follow it in table order.
                    FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];

                    operand.SetParent(node);
                    System.Collections.ArrayList children = new System.Collections.ArrayList();
                    children.Add(operand);

                    node.SetChildren(children);
                    stack.RemoveAt(stack.Count - 1);

                    node.SetState(FormulaNodeKinds.TokenKind.FUNCTION);
                    node.SetText(Resources2.FeatureFlags.IUuZohKNx(527200));

                    // Branch i spans jump values i to i+1. For example, with jumps 6, 16 and 26,
                    // branch 0 has 16 - 6 - 4 = 6 token bytes, copied from offset+4+6. The last 4
                    // bytes of each span are left out. A negative length or a span past the buffer
                    // fails the parse.
                    for(int i = 0; i < count; i++) {
                        int start = jumps[i];
                        int stop = jumps[i + 1];
                        int partLength = stop - start - 4;
                        if(partLength < 0 || offset + 4 + start + partLength > data.Length) {
                            offset = data.Length;
                            return null;
                        }

                        // The branch's tokens follow their length and precede the formula's
                        // array data not yet read, which its array constants read and pass over.
                        byte[] part = new byte[2 + partLength + data.Length - arrayOffset];
                        // The rebuilt buffer starts with a two-byte length prefix, so the
                        // recursive call can use the offset -1 layout.
                        System.BitConverter.GetBytes((ushort)partLength).CopyTo(part, 0);
                        System.Array.Copy(data, offset + 4 + start, part, 2, partLength);
                        System.Array.Copy(data, arrayOffset, part, 2 + partLength, data.Length - arrayOffset);

                        // Before recursing, arrayEnd marks where array data starts in the branch
                        // buffer. Any array constant in the branch moves it forward through
                        // ParseArray.
                        arrayEnd = 2 + partLength;
                        // Each branch is parsed as a formula of its own with a fresh operand
                        // stack. Only its root is attached here as a child.
                        FormulaTokens3.FormulaNode child = ParseTokens(cell, part, -1);
                        if(child == null) {
                            offset = data.Length;
                            return null;
                        }
                        // The array data consumed by the branch is added to the outer position, so
                        // later array tokens read after it. For example, with 6 token bytes
                        // arrayEnd starts at 8; if the branch read 12 bytes of values it ends at
                        // 20, and arrayOffset grows by 12.
                        arrayOffset += arrayEnd - 2 - partLength;
                        arrayEnd = arrayOffset;

                        node.method_7().Add(child);
                        child.SetParent(node);
                    }

                    // The last jump value, read at offset+4+2*count, gives the skip length. Offset
                    // then moves by that value plus 8; with a last jump of 26 it advances 34
                    // bytes.
                    ushort totalSize = System.BitConverter.ToUInt16(data, offset + 4 + 2 * count);
                    offset = offset + (totalSize + 0x8);
                    return node;
                case 0x40:
                    // This kind only tags a node with the text of a table entry and passes over 4
                    // bytes. The node gets no children and no state.
                    node.SetText(Resources2.FeatureFlags.IUuZohKNx(527216));
                    offset = offset + 0x4;
                    return node;
                case 0x10:
                    // Pops the top operand into a single-child function node named by the table
                    // entry. Without an operand the method returns null and offset stays where it
                    // was.
                    if(stack != null && stack.Count > 0) {
                        FormulaTokens3.FormulaNode summand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];

                        summand.SetParent(node);
                        System.Collections.ArrayList sumChildren = new System.Collections.ArrayList();
                        sumChildren.Add(summand);

                        node.SetChildren(sumChildren);
                        stack.RemoveAt(stack.Count - 1);

                        node.SetState(FormulaNodeKinds.TokenKind.FUNCTION);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(527222));
                        offset = offset + 0x4;
                        return node;
                    }

                    return null;
                case 0x02:
                    // Kind 0x02 advances 4 bytes only when an operand is present, and never
                    // produces a node.
                    if(stack != null && stack.Count > 0) {
                        offset = offset + 0x4;
                    }

                    return null;
                default:
                    // Any other kind is passed over as a 4-byte token with no node.
                    offset = offset + 0x4;
                    return null;
            }
        }

        /// <summary>
        /// Builds a function node for a call through an external name. Here count includes the name
        /// operand, which sits deepest on the stack. Only the count-1 entries above it become
        /// children, in stack order. All count entries are then removed and the node is pushed. For
        /// example, with count 3 on stack [X, N, a, b], the children are a and b, and the stack
        /// becomes [X, fn].
        /// </summary>
        private FormulaTokens3.FormulaNode BuildExternalFunction(string name,
            int count,
            System.Collections.ArrayList stack,
            Aspose.Cells.Cell cell) {
            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode(worksheets);
            node.SetState(FormulaNodeKinds.TokenKind.FUNCTION);
            node.SetText(name);
            System.Collections.ArrayList children = new System.Collections.ArrayList();
            for(int i = count - 1; i > 0; i--) {
                FormulaTokens3.FormulaNode child = (FormulaTokens3.FormulaNode)stack[stack.Count - i];
                child.SetParent(node);
                children.Add(child);
            }

            node.SetChildren(children);
            for(int i = 0; i < count; i++)
                stack.RemoveAt(stack.Count - 1);
            stack.Add(node);
            return node;
        }

        /// <summary>
        /// Builds a function node named name, with the top count stack entries as children in
        /// argument order, and pushes it in their place. For example, with count 2 on stack [X, a,
        /// b], the node gets children a and b, and the stack becomes [X, fn]. A count of 0 pushes a
        /// childless node. The stack must hold at least count operands.
        /// </summary>
        private FormulaTokens3.FormulaNode BuildFunction(string name,
            int count,
            System.Collections.ArrayList stack,
            Aspose.Cells.Cell cell) {
            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode(worksheets);
            node.SetState(FormulaNodeKinds.TokenKind.FUNCTION);
            node.SetText(name);
            System.Collections.ArrayList children = new System.Collections.ArrayList();
            // Reading from depth count up to the top keeps the first argument first among the
            // children.
            for(int i = count; i > 0; i--) {
                FormulaTokens3.FormulaNode child = (FormulaTokens3.FormulaNode)stack[stack.Count - i];
                child.SetParent(node);
                children.Add(child);
            }

            node.SetChildren(children);
            for(int i = 0; i < count; i++)
                stack.RemoveAt(stack.Count - 1);
            stack.Add(node);
            return node;
        }

        /// <summary>
        /// Maps the ushort id after the token byte to a function name from the string table and a
        /// fixed argument count, then builds the node through BuildFunction. Ids not listed here
        /// fall back to the BuiltInFunctionInfo lookup. Unknown ids throw.
        /// </summary>
        private FormulaTokens3.FormulaNode ParseFunction(byte[] data, int offset, System.Collections.ArrayList stack, Aspose.Cells.Cell cell) {
            ushort id = System.BitConverter.ToUInt16(data, offset + 1);
            switch(id) {
                case 0x30:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527232), 2, stack, cell);
                case 0x02:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527244), 1, stack, cell);
                case 0x03:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527256), 1, stack, cell);
                case 0x0a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527274), 0, stack, cell);
                case 0x0f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527282), 1, stack, cell);
                case 0x10:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527292), 1, stack, cell);
                case 0x11:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527302), 1, stack, cell);
                case 0x12:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527312), 1, stack, cell);
                case 0x13:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527324), 0, stack, cell);
                case 0x14:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527332), 1, stack, cell);
                case 0x15:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527344), 1, stack, cell);
                case 0x16:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527354), 1, stack, cell);
                case 0x17:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527362), 1, stack, cell);
                case 0x18:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527376), 1, stack, cell);
                case 0x19:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527386), 1, stack, cell);
                case 0x1a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527396), 1, stack, cell);
                case 0x1b:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527408), 2, stack, cell);
                case 0x1e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527422), 2, stack, cell);
                case 0x1f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527434), 3, stack, cell);
                case 0x20:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527444), 1, stack, cell);
                case 0x21:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527454), 1, stack, cell);
                case 0x26:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527468), 1, stack, cell);
                case 0x27:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527478), 2, stack, cell);
                case 0x61:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527488), 2, stack, cell);
                case 0x62:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527502), 1, stack, cell);
                case 0x63:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527514), 1, stack, cell);
                case 0x3f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527526), 0, stack, cell);
                case 0x41:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527538), 3, stack, cell);
                case 0x42:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527550), 3, stack, cell);
                case 0x43:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527562), 1, stack, cell);
                case 0x44:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527572), 1, stack, cell);
                case 0x45:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527586), 1, stack, cell);
                case 0x47:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527598), 1, stack, cell);
                case 0x48:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527610), 1, stack, cell);
                case 0x49:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527626), 1, stack, cell);
                case 0x4a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527642), 0, stack, cell);
                case 0x4c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527652), 1, stack, cell);
                case 0x4d:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527664), 1, stack, cell);
                case 0x53:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527682), 1, stack, cell);
                case 0x56:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527704), 1, stack, cell);
                case 0x6f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527716), 1, stack, cell);
                case 0x71:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527728), 1, stack, cell);
                case 0x75:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527742), 2, stack, cell);
                case 0x76:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527756), 1, stack, cell);
                case 0x77:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527768), 4, stack, cell);
                case 0x69:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527786), 1, stack, cell);
                case 0xbe:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527800), 1, stack, cell);
                case 0x8c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527822), 1, stack, cell);
                case 0x8d:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527844), 1, stack, cell);
                case 0x8e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527866), 3, stack, cell);
                case 0x8f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527876), 4, stack, cell);
                case 0x7e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527886), 1, stack, cell);
                case 0x7f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527900), 1, stack, cell);
                case 0x80:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527916), 1, stack, cell);
                case 0x81:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527936), 1, stack, cell);
                case 0xdd:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527954), 0, stack, cell);
                case 0xd4:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527968), 2, stack, cell);
                case 0xd5:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(527986), 2, stack, cell);
                case 0x111:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528008), 4, stack, cell);
                case 0x112:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528030), 2, stack, cell);
                case 0x113:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528048), 2, stack, cell);
                case 0x117:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528064), 1, stack, cell);
                case 0x118:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528076), 3, stack, cell);
                case 0x119:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528098), 3, stack, cell);
                case 0x11a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528112), 3, stack, cell);
                case 0x11d:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528124), 2, stack, cell);
                case 0x11e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528138), 4, stack, cell);
                case 0x11f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528160), 3, stack, cell);
                case 0x120:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528180), 2, stack, cell);
                case 0x125:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528198), 4, stack, cell);
                case 0x126:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528218), 1, stack, cell);
                case 0x127:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528240), 3, stack, cell);
                case 0x128:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528258), 1, stack, cell);
                case 0x12c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528278), 3, stack, cell);
                case 0x12d:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528296), 3, stack, cell);
                case 0x133:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528310), 2, stack, cell);
                case 0x135:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528326), 3, stack, cell);
                case 0x138:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528346), 2, stack, cell);
                case 0x139:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528364), 2, stack, cell);
                case 0xfc:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528374), 2, stack, cell);
                case 0xe5:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528396), 1, stack, cell);
                case 0xe6:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528408), 1, stack, cell);
                case 0xe7:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528420), 1, stack, cell);
                case 0xe8:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528432), 1, stack, cell);
                case 0xe9:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528446), 1, stack, cell);
                case 0xea:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528460), 1, stack, cell);
                case 0x14c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528474), 2, stack, cell);
                case 0x145:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528486), 2, stack, cell);
                case 0x146:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528500), 2, stack, cell);
                case 0x148:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528514), 2, stack, cell);
                case 0x15f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528538), 3, stack, cell);
                case 0x156:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528556), 1, stack, cell);
                case 0x157:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528574), 1, stack, cell);
                case 0x15a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528712), 2, stack, cell);
                case 0x15b:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528730), 1, stack, cell);
                case 0x151:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528754), 2, stack, cell);
                default:
                    // I9w8lyaWr returns an entry for ids without a case above. Its fx3HAF3jb and
                    // iTRpWyws2 fields are passed to BuildFunction as the name and the argument
                    // count.
                    ResultClasses.BuiltInFunctionInfo info = ResultClasses.BuiltInFunctionInfo.I9w8lyaWr(id);
                    if(info != null)
                        return BuildFunction(info.fx3HAF3jb, info.iTRpWyws2, stack, cell);

                    // An id that neither the switch nor the lookup knows raises a formula-type
                    // CellsException with the id appended to the message.
                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(528592) + id.ToString());
            }
        }

        private FormulaTokens3.FormulaNode ParseFunctionVar(byte[] data, int offset, System.Collections.ArrayList stack, Aspose.Cells.Cell cell) {
            // The argument count comes from the token, not from the function. A non-zero count
            // larger than the stack depth returns null instead of popping missing operands.
            byte count = data[offset + 1];
            if(count != 0)
                if(stack == null || stack.Count < count)
                    return null;
            ushort id = System.BitConverter.ToUInt16(data, offset + 2);

            switch(id) {
                // Three ids share one name, so they all build the same function node.
                case 0x0d:
                case 0xb8:
                case 0xcc:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529414), count, stack, cell);
                case 0x24:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528768), count, stack, cell);
                case 0x25:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528778), count, stack, cell);
                case 0x1c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528786), count, stack, cell);
                case 0x1d:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528802), count, stack, cell);
                case 0x00:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528816), count, stack, cell);
                case 0x01:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528830), count, stack, cell);
                case 0x04:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528838), count, stack, cell);
                case 0x05:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528848), count, stack, cell);
                case 0x06:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528866), count, stack, cell);
                case 0x07:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528876), count, stack, cell);
                case 0x08:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528886), count, stack, cell);
                case 0x09:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528896), count, stack, cell);
                case 0x0b:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528912), count, stack, cell);
                case 0x0c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528922), count, stack, cell);
                case 0x0e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528936), count, stack, cell);
                case 0x52:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528950), count, stack, cell);
                case 0x4e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528966), count, stack, cell);
                case 0x31:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528982), count, stack, cell);
                case 0x32:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(528998), count, stack, cell);
                case 0x33:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529012), count, stack, cell);
                case 0x34:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529028), count, stack, cell);
                case 0x38:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529044), count, stack, cell);
                case 0x39:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529052), count, stack, cell);
                case 0x3a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529060), count, stack, cell);
                case 0x3b:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529072), count, stack, cell);
                case 0x3c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529082), count, stack, cell);
                case 0x3e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529094), count, stack, cell);
                case 0x40:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529104), count, stack, cell);
                case 0x46:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529118), count, stack, cell);
                case 0x78:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529136), count, stack, cell);
                case 0x73:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529160), count, stack, cell);
                case 0x74:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529172), count, stack, cell);
                case 0x64:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529186), count, stack, cell);
                case 0x65:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529202), count, stack, cell);
                case 0x66:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529220), count, stack, cell);
                case 0x94:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529238), count, stack, cell);
                case 0x90:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529258), count, stack, cell);
                case 0x7c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529268), count, stack, cell);
                case 0x7d:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529280), count, stack, cell);
                case 0xc1:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529292), count, stack, cell);
                case 0xb7:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529308), count, stack, cell);
                case 0xa7:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529326), count, stack, cell);
                case 0xa8:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529338), count, stack, cell);
                case 0xa9:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529350), count, stack, cell);
                case 0xc5:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529430), count, stack, cell);
                case 0xd8:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529366), count, stack, cell);
                case 0xdb:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529378), count, stack, cell);
                case 0xdc:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529396), count, stack, cell);
                case 0x10e:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529444), count, stack, cell);
                case 0x110:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529464), count, stack, cell);
                case 0xff:
                    // For id 0xff, the first of the count arguments is the operand that names the
                    // function. It lies count entries down from the top of the stack.
                    FormulaTokens3.FormulaNode nameNode = (FormulaTokens3.FormulaNode)stack[stack.Count - count];

                    byte[] tokenData = nameNode.method_9();

                    // A first argument whose token byte is neither 0x23 nor 0x43 is resolved as an
                    // external name. The ushort at byte 1 is the extern sheet index, and the
                    // ushort at byte 3 is the name index.
                    if(tokenData[0] != 0x23 && tokenData[0] != 0x43) {
                        ushort externIndex = System.BitConverter.ToUInt16(tokenData, 1);
                        int nameIndex = System.BitConverter.ToUInt16(tokenData, 3);
                        // The extern sheet entry gives the link index. Without any external links
                        // the call cannot be named, and null is returned.
                        int linkIndex = worksheets.GetExternSheets().GetEntrySheet(externIndex);
                        ExternalLinkTargets.LinkTargetCollection links = worksheets.GetExternalLinks();

                        if(links != null && links.Count > 0) {
                            LinkModel.LinkTarget link = links.Gi0KQbSth(linkIndex);
                            // Name indexes are 1-based: index 1 is the first entry of the link's
                            // Names list. The entry's ouu8e7pcq value, upper-cased, becomes the
                            // function text.
                            NameModels.LinkedExternalName entry = (NameModels.LinkedExternalName)link.Names()[nameIndex - 1];

                            return BuildExternalFunction(entry.ouu8e7pcq().ToUpper(), count, stack, cell);
                        } else
                            return null;
                    }

                    // A local name operand is dropped from the stack before building, because it
                    // is not an argument.
                    stack.RemoveAt(stack.Count - count);
                    // The ushort at byte 1 is also 1-based here. For example, 3 selects
                    // worksheets.Names[2].
                    int index = System.BitConverter.ToUInt16(tokenData, 1) - 1;

                    Aspose.Cells.Name name = worksheets.Names[index];
                    // Once a name passes the RjTNJ67H4 check, the flag stays set for the rest of
                    // this call.
                    if(!usesExternalName)
                        usesExternalName = ResultClasses.BuiltInFunctionInfo.RjTNJ67H4(name.Text);

                    // The name operand is already removed, so only count-1 arguments become
                    // children.
                    return BuildFunction(name.Text, count - 1, stack, cell);
                case 0xe3:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529482), count, stack, cell);
                case 0xe4:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529498), count, stack, cell);
                case 0x150:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529522), count, stack, cell);
                case 0x13f:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529548), count, stack, cell);
                case 0x167:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529566), count, stack, cell);
                case 0x169:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529708), count, stack, cell);
                case 0x16a:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529728), count, stack, cell);
                case 0x16b:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529740), count, stack, cell);
                case 0x16c:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529752), count, stack, cell);
                case 0x158:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529770), count, stack, cell);
                case 0x159:
                    return BuildFunction(Resources2.FeatureFlags.IUuZohKNx(529790), count, stack, cell);
                default:
                    // Unlisted ids take their name from the BuiltInFunctionInfo entry but keep the
                    // token's own argument count, unlike ParseFunction, which uses the stored
                    // count.
                    ResultClasses.BuiltInFunctionInfo info = ResultClasses.BuiltInFunctionInfo.I9w8lyaWr(id);
                    if(info != null)
                        return BuildFunction(info.fx3HAF3jb, count, stack, cell);

                    throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(529588) + id.ToString());
            }
        }

        /// <summary>
        /// The operand second from the top becomes the left child and the top becomes the right
        /// child. Both are removed, so [A, B, C] leaves [A] with children B and C. The caller
        /// pushes the operator node afterwards. The stack must hold at least two entries.
        /// </summary>
        private void BindBinaryOperands(FormulaTokens3.FormulaNode node, System.Collections.ArrayList stack) {
            node.SetState(FormulaNodeKinds.TokenKind.CELL);
            System.Collections.ArrayList children = new System.Collections.ArrayList();
            FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 2];
            operand.SetParent(node);
            children.Add(operand);
            operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
            operand.SetParent(node);
            children.Add(operand);
            // Both operands are taken off from the top, one after the other, after both child
            // links are made.
            stack.RemoveAt(stack.Count - 1);
            stack.RemoveAt(stack.Count - 1);
            node.SetChildren(children);
        }

        /// <summary>
        /// Reads one array constant from the data area at position and moves position past it. This
        /// is a ref parameter, so the caller's array cursor advances too. Values are stored row by
        /// row, each preceded by a type byte.
        /// </summary>
        private void ParseArray(FormulaTokens3.FormulaNode node, byte[] data, int offset, ref int position) {
            // Column count is stored as one byte and row count as a ushort, both minus one. A byte
            // of 2 with a ushort of 1 gives 3 columns and 2 rows.
            int columns = data[position] + 1;
            int rows = System.BitConverter.ToUInt16(data, position + 1) + 1;
            node.SetChildren(new System.Collections.ArrayList());
            object[][] values = new object[rows][];
            // The node's only child is the jagged value array itself, not a FormulaNode. Code
            // walking children must allow for this.
            node.method_7().Add(values);
            position = position + 3;
            for(int i = 0; i < rows; i++) {
                values[i] = new object[columns];
                for(int j = 0; j < columns; j++) {
                    // Each value is selected by its type byte. The fixed-size kinds take 9 bytes
                    // in total, type byte included.
                    switch(data[position]) {
                        case 0x0:
                            // An empty value stays null and passes over its 9 bytes unread.
                            values[i][j] = null;
                            position += 9;
                            break;
                        case 0x1:
                            // Skips the type byte, then reads an 8-byte little-endian double.
                            position++;
                            values[i][j] = System.BitConverter.ToDouble(data, position);
                            position += 8;
                            break;
                        case 0x2:
                            // A string has a ushort character count and a flag byte, and the
                            // characters follow. A flag of 0 means one Latin-1 byte per character;
                            // anything else means two UTF-16 bytes. For example, "abc" as single
                            // bytes takes 1+2+1+3 = 7 bytes.
                            position++;
                            int length = System.BitConverter.ToUInt16(data, position);
                            if(length != 0) {
                                string text = null;
                                if(data[position + 2] == 0) {
                                    text = System.Text.Encoding.GetEncoding("iso-8859-1").GetString(data, position + 3, length);
                                    position += 3 + length;
                                } else {
                                    text = System.Text.Encoding.Unicode.GetString(data, position + 3, length * 2);
                                    position += 3 + length * 2;
                                }

                                values[i][j] = text;
                            } else {
                                // A zero-length string leaves the value null and moves past only
                                // its count and flag bytes.
                                position += 3;
                            }
                            break;
                        case 0x4:
                            // A boolean is true only when its payload byte is exactly 1. Any other
                            // byte reads as false.
                            values[i][j] = data[position + 1] == 0x1;
                            position += 9;
                            break;
                        case 0x10:
                            // The payload byte is turned into an error value by AiHoroWuP. Like
                            // the other fixed kinds it takes 9 bytes.
                            values[i][j] = ErrorValues.AlignmentConverter.AiHoroWuP(data[position + 1]);
                            position += 9;
                            break;
                    }
                }
            }
            // Records where this constant's data stops, so that ParseAttribute can work out how
            // much array data a branch consumed.
            arrayEnd = position;
        }
    }
}
