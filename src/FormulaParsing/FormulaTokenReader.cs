/*
 * Builds a tree of FormulaTokens3.FormulaNode from a cell's binary formula tokens, which are
 * stored in postfix order. ReadTokens walks the bytes with an ArrayList used as an operand stack.
 * Operand tokens push a node, while operators and function calls take their operands from the top
 * of the stack and put back one node that owns them as children. Function tokens get a name and
 * argument count from ReadFixedFunction or ReadVariableFunction, and ReadAttribute splits branch
 * tables into sub-buffers that ReadTokens reads again recursively. Array constants come from a
 * data region after the tokens; the arrayOffset cursor and the arrayEnd field carry that position
 * across nested reads, and hasAddInNames is set when a defined name called as a function passes
 * the RjTNJ67H4 test.
 */
namespace FormulaParsing {
    using System;
    using System.Text;
    using System.Data;
    using System.Windows.Forms;

    internal class FormulaTokenReader {
        /// <summary>
        /// Passed to the constructor of every node created here, and used to resolve defined names,
        /// extern sheets and external links for name-based function calls.
        /// </summary>
        private Aspose.Cells.WorksheetCollection worksheets;
        /// <summary>
        /// Stores the collection after the Runtime3 bootstrap call; hasAddInNames and arrayEnd keep
        /// their default values until a read sets them.
        /// </summary>
        internal FormulaTokenReader(Aspose.Cells.WorksheetCollection worksheets) {
            Runtime3.Bootstrap.Initialize();
            this.worksheets = worksheets;
        }
        /// <summary>
        /// Cleared at the start of every ReadTokens call, including the nested calls made for
        /// branches and array formulas. ReadVariableFunction sets it when a defined name used as a
        /// function passes the RjTNJ67H4 test.
        /// </summary>
        internal bool hasAddInNames;
        // Where the array data read last ends, in the buffer being read.
        private int arrayEnd;
        /// <summary>
        /// Parses tokens from offset and returns the node of the last token built. It returns null,
        /// for instance, when the iew check is true, an unlisted tag appears, a unary token finds
        /// the stack empty, or a 0x01 token refers to a cell with no array formula. The data and
        /// offset arguments together pick one of three buffer layouts.
        /// </summary>
        internal FormulaTokens3.FormulaNode ReadTokens(Aspose.Cells.Cell cell, byte[] data, int offset) {
            // When iew(21104) reports true, nothing is read and null is returned; the other
            // methods make similar checks with their own numbers.
            if (Resources2.FeatureFlags.iew(21104)) return null;
            hasAddInNames = false;
            // Tokens run from offset up to end, and array constant values start at arrayOffset.
            int length = 0, end = 0, arrayOffset = 0;
            // With no buffer, the cell's own formula data is read in the prefixed layout: an Int32
            // token length at byte 0, tokens from byte 4, four more bytes, then array data. For a
            // length of 10, tokens are bytes 4 to 13, end is 14 and arrayOffset is 18.
            if (data == null) {
                data = cell.GetFormulaData();
                length = System.BitConverter.ToInt32(data, 0);
                offset = 4;
                end = 4 + length;
                arrayOffset = end + 4;
            } else if (offset == -1) {
                length = System.BitConverter.ToInt32(data, 0);
                offset = 4;
                end = 4 + length;
                arrayOffset = end + 4;
            } else {
                // Any other offset reads the passed buffer as bare tokens: end and arrayOffset
                // both equal data.Length, so no array data lies after them.
                end = arrayOffset = length = data.Length;
            }
            // Operand stack in postfix order: operand tokens push a node, and operators and
            // functions pop their operands and push one node that holds them, so a complete
            // formula leaves its root on top.
            System.Collections.ArrayList stack = new System.Collections.ArrayList();
            // Most recent node built; the return after the loop hands back this value.
            FormulaTokens3.FormulaNode node = null;
            // In the prefixed layout the loop stops at end, before the four extra bytes and the
            // array data.
            while (offset < end) {
                // Dispatch on the tag byte. Several tags come in groups spaced 0x20 apart, such as
                // 0x21, 0x41 and 0x61, and share one handler that reads the same length.
                switch (data[offset]) {
                    // Tags 0x03 to 0x11 are binary operators: a one-byte raw node with its own
                    // text takes the two top stack entries as children through ApplyBinaryOperator
                    // and is then pushed in their place.
                    case 0x03:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        // Each operator tag gets its own text from IUuZohKNx, and its single raw
                        // byte is set to the tag itself just below.
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531522));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x03;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        // Both branches push the node unless the stack emptied at the very end of
                        // the buffer; after a push at the end the loop stops and the final return
                        // gives the same node.
                        if (stack.Count == 0) {
                            if (offset >= data.Length) return node;
                            stack.Add(node);
                            continue;
                        } else stack.Add(node);
                        continue;
                    case 0x04:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531528));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x04;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (stack.Count == 0) {
                            if (offset >= data.Length) return node;
                            stack.Add(node);
                            continue;
                        } else stack.Add(node);
                        continue;
                    case 0x05:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531534));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x05;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (stack.Count == 0) {
                            if (offset >= data.Length) return node;
                            stack.Add(node);
                            continue;
                        } else stack.Add(node);
                        continue;
                    case 0x06:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531540));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x06;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        // From 0x06 on, the node returns at once when its byte was the buffer's
                        // last; otherwise it is pushed and serves as an operand for later tokens.
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x07:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531546));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x07;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x08:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531552));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x08;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x09:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531558));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x09;
                        // 0x09 sets the GreaterThan state here as well; ApplyBinaryOperator sets
                        // that same state on every operator node it fills.
                        node.SetState(FormulaNodeKinds.TokenKind.GreaterThan);
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x0A:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531564));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x0A;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x0B:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531572));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x0B;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x0C:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531578));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x0C;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x0D:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531586));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x0D;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x0E:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531592));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x0E;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x0F:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531600));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x0F;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x10:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531606));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x10;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x11:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531612));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x11;
                        ApplyBinaryOperator(node, stack);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // 0x12 is passed over: one byte advances with no node and no stack change, and
                    // at the buffer end the previously built node is returned.
                    case 0x12:
                        offset++;
                        if (offset < data.Length) continue;
                        else return node;
                    // Tags 0x13 to 0x15 take one operand: the top entry becomes the sole child and
                    // the new node takes its slot, so the stack size stays the same. An empty
                    // stack ends the whole read with null.
                    case 0x13:
                        if (stack.Count < 1) return null;
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531618));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x13;
                        node.SetState(FormulaNodeKinds.TokenKind.GreaterThan);
                        FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
                        operand.SetParent(node);
                        node.SetChildren(new System.Collections.ArrayList());
                        node.method_7().Add(operand);
                        // Replacing the slot rather than popping and pushing leaves deeper entries
                        // untouched. For stack [a, b], the result is [a, op] with op holding b.
                        stack[stack.Count - 1] = node;
                        offset++;
                        if (offset < data.Length) continue;
                        else return node;
                    case 0x14:
                        if (stack.Count < 1) return null;
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531624));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x14;
                        node.SetState(FormulaNodeKinds.TokenKind.GreaterThan);
                        operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
                        operand.SetParent(node);
                        node.SetChildren(new System.Collections.ArrayList());
                        node.method_7().Add(operand);
                        stack[stack.Count - 1] = node;
                        offset++;
                        if (offset < data.Length) continue;
                        else return node;
                    case 0x15:
                        if (stack.Count < 1) {
                            return null;
                        }
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531630));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x15;
                        node.SetState(FormulaNodeKinds.TokenKind.GreaterThan);
                        operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
                        operand.SetParent(node);
                        node.SetChildren(new System.Collections.ArrayList());
                        node.method_7().Add(operand);
                        stack[stack.Count - 1] = node;
                        offset++;
                        if (offset < data.Length) continue;
                        else return node;
                    // 0x16 makes a one-byte node with no text and the Equal state and pushes it as
                    // an operand with no children.
                    case 0x16:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x16;
                        node.SetState(FormulaNodeKinds.TokenKind.Equal);
                        offset++;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x17:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        // The length is a UInt16 count at offset + 1, doubled, plus three for the
                        // tag and count bytes. A count of 5 gives 5 * 2 + 3 = 13 bytes, all copied
                        // into the node's raw data.
                        int size = System.BitConverter.ToUInt16(data, offset + 1) * 2 + 3;
                        node.SetRawData(new byte[size]);
                        System.Array.Copy(data, offset, node.method_9(), 0, size);
                        offset += size;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // 0x18 depends on its second byte: 0x19 makes a 14-byte node, 0x1D a 6-byte
                    // node, and any other value skips only the tag byte so the following byte is
                    // read as a tag.
                    case 0x18:
                        if (data[offset + 1] == 0x19) {
                            node = new FormulaTokens3.FormulaNode(worksheets);
                            node.SetRawData(new byte[14]);
                            System.Array.Copy(data, offset, node.method_9(), 0, 14);
                            // This test runs before the offset moves; the node is pushed and then
                            // the offset passes its 14 bytes.
                            if (offset >= data.Length) return node;
                            stack.Add(node);
                            offset += 14;
                            continue;
                        }
                        if (data[offset + 1] == 0x1D) {
                            node = new FormulaTokens3.FormulaNode(worksheets);
                            node.SetRawData(new byte[6]);
                            System.Array.Copy(data, offset, node.method_9(), 0, 6);
                            if (offset >= data.Length) return node;
                            stack.Add(node);
                            offset += 6;
                            continue;
                        }
                        offset++;
                        continue;
                    case 0x19:
                        // An attribute whose second byte is 0x02 or less is passed over as four
                        // bytes without calling ReadAttribute.
                        if (data[offset + 1] <= 0x02) {
                            offset += 4;
                            continue;
                        }
                        // ReadAttribute moves offset itself, may pop the stack, and advances
                        // arrayOffset past any array data that branch tokens consume.
                        node = ReadAttribute(data, ref offset, stack, cell, ref arrayOffset);
                        // Null means the attribute was passed over without a node; reading goes on
                        // unless the buffer is used up, in which case null is returned.
                        if (node == null) {
                            if (offset < data.Length) continue;
                            else return node;
                        }
                        if (offset >= data.Length) {
                            // At the buffer end, a node whose text equals the text from
                            // IUuZohKNx(531652) is not returned; the stack top is returned in its
                            // place.
                            if (node.GetText() == Resources2.FeatureFlags.IUuZohKNx(531652))
                                return (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
                            return node;
                        }
                        // A node whose text equals the text from IUuZohKNx(531638) is neither
                        // pushed nor returned, and reading goes on with the next token.
                        if (node.GetText() == Resources2.FeatureFlags.IUuZohKNx(531638)) continue;
                        stack.Add(node);
                        continue;
                    // Tags 0x1C and 0x1D are two-byte operands and 0x1E a three-byte one; each is
                    // copied raw and pushed unless it ends the buffer.
                    case 0x1C:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[2]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 2);
                        offset += 2;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x1D:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[2]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 2);
                        offset += 2;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x1E:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[3]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 3);
                        offset += 3;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // 0x1F copies a nine-byte operand in the same way.
                    case 0x1F:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[9]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 9);
                        offset += 9;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // Array constant tags of all three classes: the node keeps a single raw byte
                    // of 0x60 whatever the class, while ReadArrayConstant reads the values
                    // starting at arrayOffset and moves that cursor past them.
                    case 0x20:
                    case 0x40:
                    case 0x60:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531644));
                        node.SetRawData(new byte[1]);
                        node.method_9()[0] = 0x60;
                        ReadArrayConstant(node, data, offset, ref arrayOffset);
                        // The token spans 15 bytes in the token stream; its values sit in the
                        // array data region, not here.
                        offset += 15;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // Fixed-argument calls: ReadFixedFunction pops the arguments and pushes the
                    // call node itself, so it is not pushed again here. The raw data keeps the
                    // three bytes, with the tag set to 0x21 for every class.
                    case 0x21:
                    case 0x41:
                    case 0x61:
                        node = ReadFixedFunction(data, offset, stack, cell);
                        node.SetRawData(new byte[3]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 3);
                        node.method_9()[0] = 0x21;
                        offset += 3;
                        if (offset < data.Length) continue;
                        else return node;
                    // Variable-argument calls work the same way with four raw bytes, tag, argument
                    // count and UInt16 id, and the tag set to 0x22.
                    case 0x22:
                    case 0x42:
                    case 0x62:
                        node = ReadVariableFunction(data, offset, stack, cell);
                        node.SetRawData(new byte[4]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 4);
                        node.method_9()[0] = 0x22;
                        offset += 4;
                        if (offset < data.Length) continue;
                        else return node;
                    // Five-byte operand. ReadVariableFunction's 0xFF case reads bytes 1 and 2 of
                    // such a node, when its tag is 0x23 or 0x43, as a one-based index into
                    // worksheets.Names.
                    case 0x23:
                    case 0x43:
                    case 0x63:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[5]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 5);
                        offset += 5;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // Tags 0x26 to 0x28 of each class are passed over as seven bytes and leave no
                    // node.
                    case 0x26:
                    case 0x46:
                    case 0x66:
                        offset += 7;
                        continue;
                    case 0x27:
                    case 0x47:
                    case 0x67:
                        offset += 7;
                        continue;
                    case 0x28:
                    case 0x48:
                    case 0x68:
                        offset += 7;
                        continue;
                    // 0x29 of each class is passed over as three bytes.
                    case 0x29:
                    case 0x49:
                    case 0x69:
                        offset += 3;
                        continue;
                    // Seven-byte operand pushed with no buffer-end test; if it is the last token
                    // the loop ends and the final return gives it.
                    case 0x2A:
                    case 0x4A:
                    case 0x6A:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[7]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 7);
                        offset += 7;
                        stack.Add(node);
                        continue;
                    // Thirteen-byte operand, pushed the same way with no buffer-end test.
                    case 0x2B:
                    case 0x4B:
                    case 0x6B:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[13]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 13);
                        offset += 13;
                        stack.Add(node);
                        continue;
                    // Seven-byte operands for these six tags; at the buffer end the node is
                    // returned rather than pushed.
                    case 0x24:
                    case 0x2C:
                    case 0x44:
                    case 0x4C:
                    case 0x64:
                    case 0x6C:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[7]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 7);
                        offset += 7;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // Thirteen-byte operands, handled like the seven-byte group above.
                    case 0x25:
                    case 0x2D:
                    case 0x45:
                    case 0x4D:
                    case 0x65:
                    case 0x6D:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[13]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 13);
                        offset += 13;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // The 0x39 to 0x3D groups copy 7, 9, 15, 9 and 15 bytes in that order, each
                    // pushed unless it ends the buffer.
                    case 0x39:
                    case 0x59:
                    case 0x79:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[7]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 7);
                        offset += 7;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x3A:
                    case 0x5A:
                    case 0x7A:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[9]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 9);
                        offset += 9;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x3B:
                    case 0x5B:
                    case 0x7B:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[15]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 15);
                        offset += 15;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x3C:
                    case 0x5C:
                    case 0x7C:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[9]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 9);
                        offset += 9;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    case 0x3D:
                    case 0x5D:
                    case 0x7D:
                        node = new FormulaTokens3.FormulaNode(worksheets);
                        node.SetRawData(new byte[15]);
                        System.Array.Copy(data, offset, node.method_9(), 0, 15);
                        offset += 15;
                        if (offset >= data.Length) return node;
                        stack.Add(node);
                        continue;
                    // 0x01 names another cell by a row Int32 at offset + 1 and a column read by
                    // wHdZDarrJ at offset + 5. The read stops here: the result is that cell's
                    // array formula tokens read as a prefixed buffer, or null when it has none.
                    case 0x01:
                        int row = System.BitConverter.ToInt32(data, offset + 1);
                        int column = Codecs.ByteReader.wHdZDarrJ(data, offset + 5);
                        Aspose.Cells.Cell sourceCell = cell;
                        // When the coordinates match, the cell itself is used with no lookup;
                        // otherwise the cell comes from aju on the cell collection with false as
                        // its last argument.
                        if (cell.Row == row && cell.Column == column) {
                            sourceCell = cell;
                        } else {
                            sourceCell = cell.GetCells().aju(row, column, false);
                        }
                        // The nested read receives the original cell rather than sourceCell and
                        // starts with an empty stack and a cleared hasAddInNames; tokens read
                        // before the 0x01 play no part in the result.
                        if (sourceCell.GetArrayFormula() != null) return ReadTokens(cell, sourceCell.GetArrayFormula().GetTokens(), -1);
                        return null;
                    // Any tag not listed ends the read with null.
                    default: return null;
                }
            }
            // Reached when offset passes end, which in the prefixed layout comes before
            // data.Length; node is the last one built, the operator or call applied last in a
            // postfix stream.
            return node;
        }
        /// <summary>
        /// Handles a 0x19 attribute at offset. It returns null for attributes passed over, a node
        /// wrapping the stack top for 0x10, a bare node for 0x40, or for 0x04 a node holding a
        /// selector plus one child per branch, each read by a nested ReadTokens. Offset ends past
        /// what was consumed except when iew is true, or for 0x02 and 0x10 with a null or empty
        /// stack.
        /// </summary>
        private FormulaTokens3.FormulaNode ReadAttribute(byte[] data, ref int offset, System.Collections.ArrayList stack, Aspose.Cells.Cell cell, ref int arrayOffset) {
            if (Resources2.FeatureFlags.iew(21108)) return null;
            // Created before the switch so the 0x10, 0x40 and 0x04 paths can fill it; the other
            // paths return without using it.
            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode(worksheets);
            // The attribute kind is the byte after the 0x19 tag; every kind handled here occupies
            // four bytes apart from the 0x04 branch table.
            byte attribute = data[offset + 1];
            switch (attribute) {
                case 0x01:
                case 0x08:
                    offset = offset + 4;
                    return null;
                case 0x02:
                    // Kind 0x02 moves past its four bytes only when the stack holds entries; with
                    // a null or empty stack it returns null and leaves offset where it was.
                    if (stack != null && stack.Count != 0) {
                        offset = offset + 4;
                        return null;
                    }
                    return null;
                case 0x04: break;
                // Kind 0x10 wraps the top operand in a ChopString node and removes it from the
                // stack; ReadTokens then pushes the returned node, so the stack size is unchanged.
                // With no operand, null is returned and offset stays put.
                case 0x10:
                    if (stack != null && stack.Count != 0) {
                        FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
                        operand.SetParent(node);
                        System.Collections.ArrayList children = new System.Collections.ArrayList();
                        children.Add(operand);
                        node.SetChildren(children);
                        stack.RemoveAt(stack.Count - 1);
                        node.SetState(FormulaNodeKinds.TokenKind.ChopString);
                        node.SetText(Resources2.FeatureFlags.IUuZohKNx(531680));
                        offset = offset + 4;
                        return node;
                    }
                    return null;
                // Kind 0x40 yields a node with only its text set and no children set here;
                // ReadTokens decides from that text whether to push it.
                case 0x40:
                    node.SetText(Resources2.FeatureFlags.IUuZohKNx(531674));
                    offset = offset + 4;
                    return node;
                // Any other kind is passed over as four bytes.
                default:
                    offset = offset + 4;
                    return null;
            }
            // Kind 0x04: the top of the stack is the selector; it becomes the first child and
            // leaves the stack, and each branch follows it as a further child.
            FormulaTokens3.FormulaNode selector = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
            selector.SetParent(node);
            System.Collections.ArrayList items = new System.Collections.ArrayList();
            items.Add(selector);
            node.SetChildren(items);
            stack.RemoveAt(stack.Count - 1);
            node.SetState(FormulaNodeKinds.TokenKind.ChopString);
            node.SetText(Resources2.FeatureFlags.IUuZohKNx(531658));
            // Bytes offset + 2 and + 3 hold the branch count; a jump table of count + 1 UInt16
            // entries starts at offset + 4, and each entry is measured from offset + 4.
            int count = System.BitConverter.ToUInt16(data, offset + 2);
            int[] jumps = new int[count + 1];
            // Reads count + 1 entries so the last one bounds the final branch and also gives the
            // total length used for the offset advance at the end.
            for (int index = 0; index <= count; index++) {
                int position = offset + 4 + 2 * index;
                jumps[index] = System.BitConverter.ToUInt16(data, position);
            }
            // Branch i spans from jumps[i] to jumps[i + 1], less the last four bytes before the
            // next start. With count 2 and jumps [6, 16, 26], branch 0 is bytes offset + 10 to
            // offset + 15 and branch 1 is offset + 20 to offset + 25, six bytes each.
            for (int index = 0; index < count; index++) {
                int start = jumps[index];
                int next = jumps[index + 1];
                int partLength = next - start - 4;
                // The branch's tokens follow their length and precede the extra length and the
                // formula's array data not yet read, which its array constants read and pass over.
                byte[] part = new byte[8 + partLength + data.Length - arrayOffset];
                // The nested read treats this buffer as prefixed: partLength at byte 0 gives end =
                // 4 + partLength and arrayOffset = 8 + partLength, exactly where the copied array
                // data begins; the four bytes in between are left at zero.
                System.BitConverter.GetBytes(partLength).CopyTo(part, 0);
                System.Array.Copy(data, offset + 4 + start, part, 4, partLength);
                // Copies every array byte from arrayOffset to the end of the data, so a branch can
                // read the values of array constants that follow in the outer data; only the bytes
                // it consumes are counted below.
                System.Array.Copy(data, arrayOffset, part, 8 + partLength, data.Length - arrayOffset);
                // arrayEnd starts at the branch's array start; ReadArrayConstant moves it past the
                // last values it reads in the branch buffer, so the difference afterwards is the
                // number of array bytes the branch used.
                arrayEnd = 8 + partLength;
                FormulaTokens3.FormulaNode branch = ReadTokens(cell, part, -1);
                // Advances the outer cursor by the bytes the branch used. A branch holding one 1 x
                // 2 array of numbers uses 8 header bytes plus 2 * 9 value bytes, so arrayEnd grows
                // by 26 and so does arrayOffset; with no array constant the difference is zero.
                arrayOffset += arrayEnd - 8 - partLength;
                // Resets arrayEnd to the outer cursor so the next branch, or a caller one level
                // up, measures from the right position.
                arrayEnd = arrayOffset;
                // Branch nodes follow the selector in child order, one per jump-table interval.
                node.method_7().Add(branch);
                branch.SetParent(node);
            }
            // tail is the final jump entry, the same value as jumps[count]; offset moves to offset
            // + 4 + tail + 4, four bytes past where that entry points. With jumps ending in 26,
            // offset advances by 34.
            int tail = System.BitConverter.ToUInt16(data, offset + 4 + 2 * count);
            offset = offset + (tail + 8);
            return node;
        }
        /// <summary>
        /// Builds a call node for a name from an external link out of the top argCount stack
        /// entries: the deepest of them is the name operand and is dropped, and the rest become
        /// children in stack order. For stack [x, N, a, b] and argCount 3 the node holds [a, b] and
        /// the stack becomes [x, node].
        /// </summary>
        private FormulaTokens3.FormulaNode CreateExternalFunction(string name, int argCount, System.Collections.ArrayList stack, Aspose.Cells.Cell cell) {
            if (Resources2.FeatureFlags.iew(21112)) return null;
            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode(worksheets);
            // Call nodes get the ChopString state and the function name as their text, as
            // CreateFunction also does.
            node.SetState(FormulaNodeKinds.TokenKind.ChopString);
            node.SetText(name);
            System.Collections.ArrayList children = new System.Collections.ArrayList();
            int remaining = argCount - 1;
            while (remaining > 0) {
                // Reads from stack.Count - (argCount - 1) up to the top, which leaves out the name
                // entry at stack.Count - argCount.
                FormulaTokens3.FormulaNode child = (FormulaTokens3.FormulaNode)stack[stack.Count - remaining];
                child.SetParent(node);
                children.Add(child);
                remaining--;
            }
            node.SetChildren(children);
            // Pops all argCount entries, the name operand included, then pushes the call so it
            // serves as one operand for later tokens.
            for (int index = 0; index < argCount; index++) stack.RemoveAt(stack.Count - 1);
            stack.Add(node);
            return node;
        }
        /// <summary>
        /// Builds a call node from the top argCount stack entries, deepest first, so the first
        /// argument is the one pushed earliest. For stack [x, a, b] and argCount 2 the node holds
        /// [a, b] and the stack becomes [x, node]; with argCount 0 the node has no children and is
        /// simply pushed.
        /// </summary>
        private FormulaTokens3.FormulaNode CreateFunction(string name, int argCount, System.Collections.ArrayList stack, Aspose.Cells.Cell cell) {
            if (Resources2.FeatureFlags.iew(21116)) return null;
            FormulaTokens3.FormulaNode node = new FormulaTokens3.FormulaNode(worksheets);
            node.SetState(FormulaNodeKinds.TokenKind.ChopString);
            node.SetText(name);
            System.Collections.ArrayList children = new System.Collections.ArrayList();
            // If the stack holds fewer than argCount entries the index goes negative and ArrayList
            // throws ArgumentOutOfRangeException; ReadVariableFunction returns null before calling
            // when its stack is short.
            int remaining = argCount;
            while (remaining > 0) {
                // Reads upward from stack.Count - argCount to the top so the children keep the
                // order in which the arguments were pushed.
                FormulaTokens3.FormulaNode child = (FormulaTokens3.FormulaNode)stack[stack.Count - remaining];
                child.SetParent(node);
                children.Add(child);
                remaining--;
            }
            node.SetChildren(children);
            // The popped entries are the ones just gathered as children; they leave the stack and
            // stay reachable through the call node.
            for (int index = 0; index < argCount; index++) stack.RemoveAt(stack.Count - 1);
            stack.Add(node);
            return node;
        }
        /// <summary>
        /// Maps the UInt16 id at offset + 1 of a fixed-argument call to a name and a fixed argument
        /// count, then builds the node with CreateFunction, which pops the arguments and pushes the
        /// call. Ids not in the switch go to the BuiltInFunctionInfo lookup, and ids not found
        /// there raise a CellsException.
        /// </summary>
        private FormulaTokens3.FormulaNode ReadFixedFunction(byte[] data, int offset, System.Collections.ArrayList stack, Aspose.Cells.Cell cell) {
            ushort functionId = 0;
            // When iew(21120) reports true the switch is skipped and functionId stays 0, so the
            // lookup below decides the result for id 0.
            if (!Resources2.FeatureFlags.iew(21120)) {
                new FormulaTokens3.FormulaNode(worksheets);
                functionId = System.BitConverter.ToUInt16(data, offset + 1);
                // Each case fixes the argument count the call pops, from 0 to 4; C# rejects
                // duplicate case labels, so each id maps to one entry.
                switch (functionId) {
                    case 0x30:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531690), 2, stack, cell);
                    case 0x2:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531702), 1, stack, cell);
                    case 0x3:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531714), 1, stack, cell);
                    case 0xA:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531732), 0, stack, cell);
                    case 0xF:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531740), 1, stack, cell);
                    case 0x10:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531750), 1, stack, cell);
                    case 0x11:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531760), 1, stack, cell);
                    case 0x12:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531770), 1, stack, cell);
                    case 0x13:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531782), 0, stack, cell);
                    case 0x14:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531790), 1, stack, cell);
                    case 0x15:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531802), 1, stack, cell);
                    case 0x16:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531812), 1, stack, cell);
                    case 0x17:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531820), 1, stack, cell);
                    case 0x18:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531834), 1, stack, cell);
                    case 0x19:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531844), 1, stack, cell);
                    case 0x1A:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531854), 1, stack, cell);
                    case 0x1B:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531866), 2, stack, cell);
                    case 0x1E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531880), 2, stack, cell);
                    case 0x1F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531892), 3, stack, cell);
                    case 0x20:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531902), 1, stack, cell);
                    case 0x21:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531912), 1, stack, cell);
                    case 0x26:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531926), 1, stack, cell);
                    case 0x27:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531936), 2, stack, cell);
                    case 0x61:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531946), 2, stack, cell);
                    case 0x62:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531960), 1, stack, cell);
                    case 0x63:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531972), 1, stack, cell);
                    case 0x3F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531984), 0, stack, cell);
                    case 0x41:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(531996), 3, stack, cell);
                    case 0x42:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532008), 3, stack, cell);
                    case 0x43:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532020), 1, stack, cell);
                    case 0x44:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532030), 1, stack, cell);
                    case 0x45:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532044), 1, stack, cell);
                    case 0x47:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532056), 1, stack, cell);
                    case 0x48:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532068), 1, stack, cell);
                    case 0x49:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532084), 1, stack, cell);
                    case 0x4A:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532100), 0, stack, cell);
                    case 0x4C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532110), 1, stack, cell);
                    case 0x4D:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532122), 1, stack, cell);
                    case 0x53:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532140), 1, stack, cell);
                    case 0x56:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532162), 1, stack, cell);
                    case 0x6F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532174), 1, stack, cell);
                    case 0x71:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532186), 1, stack, cell);
                    case 0x75:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532200), 2, stack, cell);
                    case 0x76:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532214), 1, stack, cell);
                    case 0x77:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532226), 4, stack, cell);
                    case 0x69:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532244), 1, stack, cell);
                    case 0xD4:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532258), 2, stack, cell);
                    case 0xD5:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532276), 2, stack, cell);
                    case 0x8C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532298), 1, stack, cell);
                    case 0x8D:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532320), 1, stack, cell);
                    case 0x8E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532342), 3, stack, cell);
                    case 0x8F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532352), 4, stack, cell);
                    case 0x7E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532362), 1, stack, cell);
                    case 0x7F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532376), 1, stack, cell);
                    case 0x80:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532392), 1, stack, cell);
                    case 0x81:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532412), 1, stack, cell);
                    case 0xE5:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532430), 1, stack, cell);
                    case 0xE6:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532442), 1, stack, cell);
                    case 0xE7:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532454), 1, stack, cell);
                    case 0xE8:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532466), 1, stack, cell);
                    case 0xE9:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532480), 1, stack, cell);
                    case 0xEA:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532494), 1, stack, cell);
                    case 0xDD:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532508), 0, stack, cell);
                    case 0x111:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532522), 4, stack, cell);
                    case 0x112:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532544), 2, stack, cell);
                    case 0x113:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532562), 2, stack, cell);
                    case 0x117:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532578), 1, stack, cell);
                    case 0x118:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532590), 3, stack, cell);
                    case 0x119:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532612), 3, stack, cell);
                    case 0x11A:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532626), 3, stack, cell);
                    case 0x11D:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532638), 2, stack, cell);
                    case 0x11E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532652), 4, stack, cell);
                    case 0x11F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532674), 3, stack, cell);
                    case 0x120:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532694), 2, stack, cell);
                    case 0x125:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532712), 4, stack, cell);
                    case 0x126:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532732), 1, stack, cell);
                    case 0x127:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532754), 3, stack, cell);
                    case 0x128:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532772), 1, stack, cell);
                    case 0x12C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532792), 3, stack, cell);
                    case 0x12D:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532810), 3, stack, cell);
                    case 0x133:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532824), 2, stack, cell);
                    case 0x135:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532840), 3, stack, cell);
                    case 0x138:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532860), 2, stack, cell);
                    case 0x139:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532878), 2, stack, cell);
                    case 0xFC:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532888), 2, stack, cell);
                    case 0x14C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532910), 2, stack, cell);
                    case 0x145:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532922), 2, stack, cell);
                    case 0x146:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532936), 2, stack, cell);
                    case 0x148:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532950), 2, stack, cell);
                    case 0x15F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532974), 3, stack, cell);
                    case 0x156:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(532992), 1, stack, cell);
                    case 0x157:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533010), 1, stack, cell);
                    case 0x15A:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533148), 2, stack, cell);
                    case 0x15B:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533166), 1, stack, cell);
                    case 0x151:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533190), 2, stack, cell);
                    default:
                        break;
                }
            }
            // Fallback lookup: I9w8lyaWr gives the entry for the id, and its fx3HAF3jb and
            // iTRpWyws2 serve as name and argument count.
            ResultClasses.BuiltInFunctionInfo info = ResultClasses.BuiltInFunctionInfo.I9w8lyaWr(functionId);
            if (info != null) return CreateFunction(info.fx3HAF3jb, info.iTRpWyws2, stack, cell);
            // Unknown ids raise a Formula CellsException whose message ends with the id in
            // decimal, so id 0x1234 appears as 4660.
            throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(533028) + functionId.ToString());
        }
        /// <summary>
        /// Like ReadFixedFunction, but for calls whose argument count is stored in the token: byte
        /// offset + 1 holds the count and bytes offset + 2 and + 3 the id. Id 0xFF calls a name
        /// taken from the stack, either from an external link or a defined name.
        /// </summary>
        private FormulaTokens3.FormulaNode ReadVariableFunction(byte[] data, int offset, System.Collections.ArrayList stack, Aspose.Cells.Cell cell) {
            byte argCount = 0;
            ushort functionId = 0;
            if (!Resources2.FeatureFlags.iew(21124)) {
                new FormulaTokens3.FormulaNode(worksheets);
                argCount = data[offset + 1];
                // A nonzero count larger than the stack, or a null stack, returns null before
                // anything is popped; a zero count skips this test.
                if (argCount != 0) if (stack == null || stack.Count < argCount) return null;
                functionId = System.BitConverter.ToUInt16(data, offset + 2);
                switch (functionId) {
                    // Ids 0xD and 0xCC share one name text.
                    case 0xD:
                    case 0xCC:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533850), argCount, stack, cell);
                    case 0xC5:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533866), argCount, stack, cell);
                    case 0x24:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533204), argCount, stack, cell);
                    case 0x25:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533214), argCount, stack, cell);
                    case 0x1C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533222), argCount, stack, cell);
                    case 0x1D:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533238), argCount, stack, cell);
                    case 0x0:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533252), argCount, stack, cell);
                    case 0x1:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533266), argCount, stack, cell);
                    case 0x4:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533274), argCount, stack, cell);
                    case 0x5:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533284), argCount, stack, cell);
                    case 0x6:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533302), argCount, stack, cell);
                    case 0x7:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533312), argCount, stack, cell);
                    case 0x8:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533322), argCount, stack, cell);
                    case 0x9:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533332), argCount, stack, cell);
                    case 0xB:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533348), argCount, stack, cell);
                    case 0xC:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533358), argCount, stack, cell);
                    case 0xE:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533372), argCount, stack, cell);
                    case 0x52:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533386), argCount, stack, cell);
                    case 0x4E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533402), argCount, stack, cell);
                    case 0x31:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533418), argCount, stack, cell);
                    case 0x32:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533434), argCount, stack, cell);
                    case 0x33:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533448), argCount, stack, cell);
                    case 0x34:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533464), argCount, stack, cell);
                    case 0x38:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533480), argCount, stack, cell);
                    case 0x39:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533488), argCount, stack, cell);
                    case 0x3A:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533496), argCount, stack, cell);
                    case 0x3B:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533508), argCount, stack, cell);
                    case 0x3C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533518), argCount, stack, cell);
                    case 0x3E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533530), argCount, stack, cell);
                    case 0x40:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533540), argCount, stack, cell);
                    case 0x46:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533554), argCount, stack, cell);
                    case 0x78:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533572), argCount, stack, cell);
                    case 0x73:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533596), argCount, stack, cell);
                    case 0x74:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533608), argCount, stack, cell);
                    case 0x64:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533622), argCount, stack, cell);
                    case 0x65:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533638), argCount, stack, cell);
                    case 0x66:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533656), argCount, stack, cell);
                    case 0x94:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533674), argCount, stack, cell);
                    case 0x90:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533694), argCount, stack, cell);
                    case 0x7C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533704), argCount, stack, cell);
                    case 0x7D:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533716), argCount, stack, cell);
                    case 0xC1:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533728), argCount, stack, cell);
                    case 0xB7:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533744), argCount, stack, cell);
                    case 0xA7:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533762), argCount, stack, cell);
                    case 0xA8:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533774), argCount, stack, cell);
                    case 0xA9:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533786), argCount, stack, cell);
                    case 0xD8:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533802), argCount, stack, cell);
                    case 0xDB:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533814), argCount, stack, cell);
                    case 0xDC:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533832), argCount, stack, cell);
                    case 0x10E:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533880), argCount, stack, cell);
                    case 0x110:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533900), argCount, stack, cell);
                    // Id 0xFF: the deepest of the argCount entries is the operand that names the
                    // function, and the entries above it are the real arguments.
                    case 0xFF: {
                            FormulaTokens3.FormulaNode nameNode = (FormulaTokens3.FormulaNode)stack[stack.Count - argCount];
                            byte[] nameData = nameNode.method_9();
                            // Tags other than 0x23 and 0x43 are read as an external name: a UInt16
                            // extern sheet index at byte 1 and a one-based name index at byte 3 of
                            // the operand's raw data.
                            if (nameData[0] != 0x23 && nameData[0] != 0x43) {
                                ushort externIndex = System.BitConverter.ToUInt16(nameData, 1);
                                int nameIndex = System.BitConverter.ToUInt16(nameData, 3);
                                // GetEntrySheet turns the extern sheet index into the link index
                                // passed to Gi0KQbSth.
                                int linkIndex = worksheets.GetExternSheets().GetEntrySheet(externIndex);
                                ExternalLinkTargets.LinkTargetCollection links = worksheets.GetExternalLinks();
                                // With no external links nothing is built and null is returned,
                                // leaving the stack as it was.
                                if (links != null && links.Count != 0) {
                                    LinkModel.LinkTarget link = links.Gi0KQbSth(linkIndex);
                                    // nameIndex is one-based, so a stored 1 selects the first
                                    // entry of Names().
                                    NameModels.LinkedExternalName externalName = (NameModels.LinkedExternalName)link.Names()[nameIndex - 1];
                                    // The name from ouu8e7pcq is upper-cased before use;
                                    // CreateExternalFunction drops the name operand and keeps
                                    // argCount - 1 children.
                                    return CreateExternalFunction(externalName.ouu8e7pcq().ToUpper(), argCount, stack, cell);
                                }
                                return null;
                            }
                            // For tags 0x23 and 0x43 the name operand is removed here, so
                            // CreateFunction below takes argCount - 1 entries, the real arguments.
                            stack.RemoveAt(stack.Count - argCount);
                            // The defined-name index at byte 1 is one-based; a stored value of 1
                            // selects worksheets.Names[0].
                            int definedIndex = System.BitConverter.ToUInt16(nameData, 1) - 1;
                            Aspose.Cells.Name definedName = worksheets.Names[definedIndex];
                            // Once true, later names in the same read skip the RjTNJ67H4 test.
                            if (!hasAddInNames) hasAddInNames = ResultClasses.BuiltInFunctionInfo.RjTNJ67H4(definedName.Text);
                            return CreateFunction(definedName.Text, argCount - 1, stack, cell);
                        }
                    case 0xE3:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533918), argCount, stack, cell);
                    case 0xE4:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533934), argCount, stack, cell);
                    case 0x150:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533958), argCount, stack, cell);
                    case 0x13F:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(533984), argCount, stack, cell);
                    case 0x167:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534002), argCount, stack, cell);
                    case 0x169:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534144), argCount, stack, cell);
                    case 0x16A:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534164), argCount, stack, cell);
                    case 0x16B:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534176), argCount, stack, cell);
                    case 0x16C:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534188), argCount, stack, cell);
                    case 0x158:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534206), argCount, stack, cell);
                    case 0x159:
                        return CreateFunction(Resources2.FeatureFlags.IUuZohKNx(534226), argCount, stack, cell);
                    default: break;
                }
            }
            // Fallback for ids outside the switch uses the looked-up name with the count read from
            // the token, not the entry's own count.
            ResultClasses.BuiltInFunctionInfo info = ResultClasses.BuiltInFunctionInfo.I9w8lyaWr(functionId);
            if (info != null) return CreateFunction(info.fx3HAF3jb, argCount, stack, cell);
            // Unknown ids raise a Formula CellsException whose message ends with the id in
            // decimal.
            throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(534024) + functionId.ToString());
        }
        /// <summary>
        /// Gives op its two operands: the second entry from the top becomes the first child and the
        /// top entry the second, both leave the stack, and the caller pushes op. For stack [a, b,
        /// c] op holds [b, c] and the stack becomes [a].
        /// </summary>
        private void ApplyBinaryOperator(FormulaTokens3.FormulaNode op, System.Collections.ArrayList stack) {
            if (Resources2.FeatureFlags.iew(21128)) return;
            // Every binary operator node gets the GreaterThan state, whatever its tag.
            op.SetState(FormulaNodeKinds.TokenKind.GreaterThan);
            System.Collections.ArrayList operands = new System.Collections.ArrayList();
            // Needs at least two entries; with fewer the index is negative and ArrayList throws
            // ArgumentOutOfRangeException.
            FormulaTokens3.FormulaNode operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 2];
            operand.SetParent(op);
            operands.Add(operand);
            operand = (FormulaTokens3.FormulaNode)stack[stack.Count - 1];
            operand.SetParent(op);
            operands.Add(operand);
            // Each RemoveAt takes the current top, so two calls remove exactly the two operands
            // gathered above.
            stack.RemoveAt(stack.Count - 1);
            stack.RemoveAt(stack.Count - 1);
            op.SetChildren(operands);
        }
        /// <summary>
        /// Reads one array constant from the array data at arrayOffset into a jagged object array,
        /// stores that array as the node's only child, moves arrayOffset past the values and
        /// records the new position in arrayEnd.
        /// </summary>
        private void ReadArrayConstant(FormulaTokens3.FormulaNode node, byte[] data, int offset, ref int arrayOffset) {
            if (Resources2.FeatureFlags.iew(21132)) return;
            // The header is two Int32 values, columns first, then rows.
            int columns = System.BitConverter.ToInt32(data, arrayOffset);
            int rows = System.BitConverter.ToInt32(data, arrayOffset + 4);
            // Rejects negative sizes and sizes whose rows times columns, counting at least one
            // column, exceed the bytes left after the eight-byte header; long arithmetic keeps the
            // product from overflowing. For rows 2 and columns 3, at least 6 bytes must remain.
            if (rows < 0 || columns < 0 || (long)rows * System.Math.Max(columns, 1) > (long)data.Length - (arrayOffset + 8))
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.Formula, "Invalid array constant size.");
            // The node's child list holds the object[][] itself rather than FormulaNode entries.
            node.SetChildren(new System.Collections.ArrayList());
            object[][] values = new object[rows][];
            // Added before it is filled; the loops below write into this same array.
            node.method_7().Add(values);
            // Values start after the eight header bytes and are read row by row, each led by a
            // one-byte type tag.
            arrayOffset = arrayOffset + 8;
            for (int row = 0; row < rows; row++) {
                // Each row gets its own array of columns slots; with zero rows only the header is
                // consumed and the child is an empty array.
                values[row] = new object[columns];
                for (int column = 0; column < columns; column++) {
                    switch (data[arrayOffset]) {
                        // Tag 0x00: a double in the next eight bytes, nine bytes in all.
                        case 0x00: {
                                arrayOffset = arrayOffset + 1;
                                values[row][column] = System.BitConverter.ToDouble(data, arrayOffset);
                                arrayOffset = arrayOffset + 8;
                                continue;
                            }
                        // Tag 0x01: a UInt16 character count then UTF-16 little-endian text, 3 + 2
                        // * count bytes in all, so a count of 4 uses 11 bytes.
                        case 0x01:
                            arrayOffset = arrayOffset + 1;
                            int charCount = System.BitConverter.ToUInt16(data, arrayOffset);
                            if (charCount != 0) {
                                string text = System.Text.Encoding.Unicode.GetString(data, arrayOffset + 2, charCount * 2);
                                arrayOffset = arrayOffset + (2 + charCount * 2);
                                values[row][column] = text;
                                continue;
                            }
                            // A zero count stores an empty string and uses three bytes.
                            values[row][column] = "";
                            arrayOffset = arrayOffset + 2;
                            continue;
                        // Tag 0x02: true only when the next byte is exactly 1, two bytes in all.
                        case 0x02: values[row][column] = data[arrayOffset + 1] == 1; arrayOffset = arrayOffset + 2; continue;
                        // Tag 0x04: a value converted from the next byte by AiHoroWuP, five bytes
                        // in all.
                        case 0x04: values[row][column] = ErrorValues.AlignmentConverter.AiHoroWuP(data[arrayOffset + 1]); arrayOffset = arrayOffset + 5; continue;
                        // Other tags skip nine bytes and leave that slot null.
                        default: arrayOffset = arrayOffset + 9; continue;
                    }
                }
            }
            // ReadAttribute compares arrayEnd after a nested read with where the branch's array
            // data began, to learn how far to move its own cursor.
            arrayEnd = arrayOffset;
        }
    }
}
