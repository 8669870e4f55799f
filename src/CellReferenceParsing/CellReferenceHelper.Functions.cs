/*
 * Turns one parsed formula node into its compact byte encoding and returns an array of token
 * classes that depends on the branch taken. CompileFunction tests the node in a fixed order:
 * external-function calls, array constants, nodes without text, named constants, and finally
 * functions looked up by their text in a name-to-case table. Each branch stores bytes on the node
 * through SetData and GetData. Array constants also append side buffers to pendingChunks and grow
 * pendingLength, and one function case sets pendingHeader; these fields persist across calls. The
 * two lookup dictionaries are built on first need and then reused from LookupCache.
 */
using System;
using Aspose.Cells;

namespace CellReferenceParsing
{
    internal partial class CellReferenceHelper
    {

        /// <summary>
        /// Encodes node according to its kind and, for most kinds, its text, checking argument
        /// counts along the way. tokenClass is the class the caller asks for. It decides a few
        /// first bytes and is echoed back by two paths. context is only passed on to the writer
        /// helpers. The returned array comes from one of three shared sets (DefaultClasses,
        /// ValueClasses, ArrayClasses), from a writer helper, or is a new one-element array holding
        /// tokenClass. Each SetData call here replaces the node's data with a new zeroed buffer.
        /// Only the fields the branch sets afterwards are non-zero.
        /// </summary>
        private FormulaTokenClasses.TokenClass[] CompileFunction(
            FormulaTokens3.FormulaNode node,
            FormulaTokenClasses.TokenClass tokenClass,
            FormulaParseContexts.ParseContext context
            )
        {
            // This test runs before anything else. When feature flag 17676 reports enabled, every
            // call fails with the formula error, whatever the node's kind, text or arguments.
            if (Resources2.FeatureFlags.IsEnabled(17676))
                throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);

            // result is assigned only inside the function switch at the end. Every earlier branch
            // either returns its own value or throws.
            FormulaTokenClasses.TokenClass[] result;
            // args may be null, and this is not the same as an empty list. The external-call
            // branch treats a null list as zero arguments. The function switch reads it as -1, so
            // some checks there tell the two apart.
            var args = node.GetArguments();

            // External-function nodes are encoded without looking at their text. The result is a
            // 4-byte record: a first byte that depends on the class, then the argument count plus
            // one, then 0xFF. The fourth byte stays zero.
            if (node.GetKind() == FormulaNodeKinds.TokenKind.ExternalFunction)
            {
                // A null argument list counts as zero arguments here, so the count byte becomes 1.
                int t = args == null ? 0 : args.Count;
                // The ceiling keeps t + 1 within one byte. With 254 arguments, index 1 stores 255.
                // With 255 arguments, the byte cast would wrap the value to 0.
                if (t > 254) throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                // The buffer starts zeroed, so any byte not set below stays 0, including the last
                // one.
                node.SetData(new byte[4]);
                // Only the three listed classes set the first byte. Any other tokenClass value
                // leaves index 0 at zero, because the switch has no default.
                switch (tokenClass)
                {
                    case FormulaTokenClasses.TokenClass.Reference:
                        node.GetData()[0] = 0x22;
                        break;
                    case FormulaTokenClasses.TokenClass.Value:
                        node.GetData()[0] = 0x42;
                        break;
                    case FormulaTokenClasses.TokenClass.Array:
                        node.GetData()[0] = 0x62;
                        break;
                }
                // Worked example: three arguments give t = 3, so index 1 holds 4. With no
                // arguments, or a null list, it holds 1.
                node.GetData()[1] = (byte)(t + 1);
                // Index 2 is 0xFF on every external call, whatever the class or argument count.
                node.GetData()[2] = 0xFF;
                // External calls always report DefaultClasses, whichever class was requested.
                return ResultClasses.BuiltInFunctionInfo.DefaultClasses;
            }

            // Array constants carry their whole payload in args[0], not as ordinary arguments. The
            // payload is either null or a jagged array of element nodes.
            if (node.GetKind() == FormulaNodeKinds.TokenKind.ArrayConstant)
            {
                // A null or empty argument list skips this block and reaches the throw below.
                // Arguments after the first are never read.
                if (args != null && args.Count != 0)
                {
                    object obj;
                    obj = args[0];
                    // A null payload still produces an 8-byte node record marked 0x60 and reserves
                    // a 3-byte zero chunk. pendingLength grows by the same 3, in step with the
                    // chunk just added. Unlike the filled case, the first byte here does not
                    // depend on tokenClass.
                    if (obj == null)
                    {
                        node.SetData(new byte[8]);
                        node.GetData()[0] = 0x60;
                        pendingLength += 3;
                        pendingChunks.Add(new byte[3]);
                        return ResultClasses.BuiltInFunctionInfo.ArrayClasses;
                    }
                    // A jagged array holds rows of element nodes. Each element is encoded and its
                    // bytes are gathered into one chunk behind a 3-byte header. A payload of any
                    // other type skips this block: no node data is set, but ArrayClasses is still
                    // returned.
                    if (obj is FormulaTokens3.FormulaNode[][])
                    {
                        FormulaTokens3.FormulaNode[][] cells = (FormulaTokens3.FormulaNode[][])obj;
                        node.SetData(new byte[8]);
                        // Only a Value request gets 0x40 as the first byte. Reference, Array or
                        // any other class gets 0x60. The other seven bytes of the node record stay
                        // zero.
                        FormulaTokenClasses.TokenClass bl = tokenClass;
                        if (bl == FormulaTokenClasses.TokenClass.Value)
                            node.GetData()[0] = 0x40;
                        else
                            node.GetData()[0] = 0x60;
                        // Keeps each element's encoded bytes in row-major order, so the second
                        // pass can copy them without encoding anything again.
                        System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
                        int t1;
                        // t1 starts at 3 to leave room for the header: one byte for the column
                        // count and two bytes for the row count.
                        t1 = 3;
                        // Rows form the outer loop and columns the inner, so elements are laid out
                        // row by row. Rows of different lengths are all copied in full, because
                        // the inner bound uses each row's own length.
                        for (int i = 0; i < cells.Length; i++)
                            for (int j = 0; j < cells[i].Length; j++)
                            {
                                FormulaTokens3.FormulaNode cell;
                                cell = cells[i][j];
                                // Each element is passed to EncodeConstant first. Only after that
                                // are its data bytes stored and measured, so the chunk holds the
                                // encoded form.
                                EncodeConstant(cell);
                                arrayList.Add(cell.GetData());
                                // t1 ends as the header plus the byte length of every element,
                                // which sizes the chunk exactly. Example: 2 rows of 3 elements at
                                // 9 bytes each give 3 + 6 × 9 = 57.
                                t1 += cell.GetData().Length;
                            }
                        byte[] bs = new byte[t1];
                        // The chunk is added to the list before it is filled. The list keeps a
                        // reference to the same array, so the header and element bytes written
                        // next still end up in the stored chunk.
                        pendingChunks.Add(bs);
                        // pendingLength grows by the full chunk size, header included, matching
                        // the length of the array just added.
                        pendingLength += t1;
                        // The width comes from the first row only and is stored minus one in a
                        // single byte. For example, 3 columns store 2 and 256 store 255; a larger
                        // width keeps only its low 8 bits. The payload still holds every element
                        // of every row. An empty outer array makes cells[0] throw
                        // IndexOutOfRangeException.
                        bs[0] = (byte)(cells[0].Length - 1);
                        // The row count minus one is stored as an unsigned 16-bit value in bytes 1
                        // and 2. BitConverter uses the machine's byte order, which is
                        // little-endian on common platforms, so 2 rows give the bytes 1, 0.
                        Array.Copy(BitConverter.GetBytes((ushort)(cells.Length - 1)), 0, bs, 1, 2);
                        int offset;
                        // offset starts just past the 3-byte header. Each copy advances it by that
                        // element's length, so the elements are packed back to back in the same
                        // order they were collected.
                        offset = 3;
                        for (int j = 0; j < arrayList.Count; j++)
                        {
                            byte[] k;
                            k = (byte[])arrayList[j];
                            // Each stored byte array is copied whole at the current offset. These
                            // are the same arrays whose lengths were summed into t1.
                            Array.Copy(k, 0, bs, offset, k.Length);
                            offset += k.Length;
                        }
                    }
                    // Reached both by the filled path and by a payload of an unrecognized type.
                    // Both report ArrayClasses.
                    return ResultClasses.BuiltInFunctionInfo.ArrayClasses;
                }
                // An array-constant node with no arguments cannot be encoded and fails with the
                // formula error.
                throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
            }

            string text;
            // Every remaining kind is dispatched on its text, which is read once here and used by
            // both lookup tables.
            text = node.GetText();
            // Null text gives a one-byte record of 22 and DefaultClasses. This test comes before
            // the kind checks, so a Constant or Name node without text also ends here, as does any
            // other kind.
            if (text == null)
            {
                node.SetData(new byte[1]);
                node.GetData()[0] = 22;
                return ResultClasses.BuiltInFunctionInfo.DefaultClasses;
            }

            // Constant nodes are matched against a fixed table of 12 names. A matched code
            // produces a short fixed record. Text not in the table goes to EncodeOperand.
            if (node.GetKind() == FormulaNodeKinds.TokenKind.Constant)
            {
                // The table is built on first use and kept in LookupCache, so later calls skip
                // building it. Dictionary.Add throws ArgumentException on a repeated key, so every
                // key added here must be distinct.
                if (Caches.LookupCache.ConstantCodes == null)
                {
                    // Capacity 12 equals the number of entries added, codes 0 to 11, so filling
                    // the table never grows it.
                    System.Collections.Generic.Dictionary<string, int> constants = new System.Collections.Generic.Dictionary<string, int>(12);
                    // The empty key maps to code 0, which the switch below encodes the same way as
                    // code 1.
                    constants.Add("", 0);
                    // The other keys are read through GetString by fixed ids and paired with codes
                    // 1 to 11 in order. Each code is one case of the switch below.
                    constants.Add(Resources2.FeatureFlags.GetString(388296), 1);
                    constants.Add(Resources2.FeatureFlags.GetString(388304), 2);
                    constants.Add(Resources2.FeatureFlags.GetString(388320), 3);
                    constants.Add(Resources2.FeatureFlags.GetString(388338), 4);
                    constants.Add(Resources2.FeatureFlags.GetString(388356), 5);
                    constants.Add(Resources2.FeatureFlags.GetString(388370), 6);
                    constants.Add(Resources2.FeatureFlags.GetString(388386), 7);
                    constants.Add(Resources2.FeatureFlags.GetString(388400), 8);
                    constants.Add(Resources2.FeatureFlags.GetString(388412), 9);
                    constants.Add(Resources2.FeatureFlags.GetString(388426), 10);
                    constants.Add(Resources2.FeatureFlags.GetString(388438), 11);
                    Caches.LookupCache.ConstantCodes = constants;
                }
                int d;
                // The text is upper-cased with the current culture before the lookup. The
                // dictionary uses its default case-sensitive comparer, so the upper-cased text
                // must equal the stored key exactly.
                if (Caches.LookupCache.ConstantCodes.TryGetValue(text.ToUpper(), out d))
                {
                    switch (d)
                    {
                        // Codes 0 and 1 both give a 3-byte record: 23 followed by two zero bytes
                        // from the fresh buffer. Both report ValueClasses.
                        case 0:
                        case 1:
                            node.SetData(new byte[3]);
                            node.GetData()[0] = 23;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        // Codes 2 to 8 share one shape: 28 followed by one value byte. The second
                        // byte comes from the fixed sequence 0, 7, 15, 23, 29, 36, 42 in code
                        // order, and all seven report ValueClasses.
                        case 2:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            // Writing 0 here only restates the zeroed buffer. Code 2 differs from
                            // codes 3 to 8 only in this second byte.
                            node.GetData()[1] = 0;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        case 3:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            node.GetData()[1] = 7;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        case 4:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            node.GetData()[1] = 15;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        case 5:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            node.GetData()[1] = 23;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        case 6:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            node.GetData()[1] = 29;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        case 7:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            node.GetData()[1] = 36;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        case 8:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 28;
                            node.GetData()[1] = 42;
                            return ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        // Codes 9 and 10 both start with 29 and differ only in the second byte: 0,
                        // from the zeroed buffer, for code 9 and 1 for code 10. Unlike codes 0 to
                        // 8, they report DefaultClasses.
                        case 9:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 29;
                            return ResultClasses.BuiltInFunctionInfo.DefaultClasses;
                        case 10:
                            node.SetData(new byte[2]);
                            node.GetData()[0] = 29;
                            node.GetData()[1] = 1;
                            return ResultClasses.BuiltInFunctionInfo.DefaultClasses;
                        // Code 11 is the one constant whose result echoes the caller's tokenClass,
                        // in a new one-element array. Its single byte 0x15 is the same byte that
                        // function case 10 writes.
                        case 11:
                            node.SetData(new byte[1]);
                            node.GetData()[0] = 0x15;
                            return new FormulaTokenClasses.TokenClass[] { tokenClass };
                    }
                }
                // Reached only when the upper-cased text is not in the table, because every code
                // from 0 to 11 returns inside the switch. The node is encoded as an ordinary
                // operand and reports DefaultClasses.
                EncodeOperand(node, tokenClass);
                return ResultClasses.BuiltInFunctionInfo.DefaultClasses;
            }

            // Function names are resolved through a second table built on first use, with 259
            // entries for codes 0 to 258. Each code matches one case of the switch below. Like the
            // constant table, it is kept in LookupCache, and a repeated key would make Add throw.
            if (Caches.LookupCache.FunctionCodes == null)
            {
                // Capacity 259 equals the number of entries added, so the dictionary does not grow
                // while it is filled.
                System.Collections.Generic.Dictionary<string, int> codes = new System.Collections.Generic.Dictionary<string, int>(259);
                // Each key is read by a fixed GetString id, and the ids increase along with the
                // codes. Supporting another name means adding a key here and a switch case with
                // the same code. Otherwise the name falls into default.
                codes.Add(Resources2.FeatureFlags.GetString(388446), 0);
                codes.Add(Resources2.FeatureFlags.GetString(388452), 1);
                codes.Add(Resources2.FeatureFlags.GetString(388458), 2);
                codes.Add(Resources2.FeatureFlags.GetString(388464), 3);
                codes.Add(Resources2.FeatureFlags.GetString(388470), 4);
                codes.Add(Resources2.FeatureFlags.GetString(388476), 5);
                codes.Add(Resources2.FeatureFlags.GetString(388482), 6);
                codes.Add(Resources2.FeatureFlags.GetString(388488), 7);
                codes.Add(Resources2.FeatureFlags.GetString(388494), 8);
                codes.Add(Resources2.FeatureFlags.GetString(388500), 9);
                codes.Add(Resources2.FeatureFlags.GetString(388506), 10);
                codes.Add(Resources2.FeatureFlags.GetString(388514), 11);
                codes.Add(Resources2.FeatureFlags.GetString(388520), 12);
                codes.Add(Resources2.FeatureFlags.GetString(388526), 13);
                codes.Add(Resources2.FeatureFlags.GetString(388534), 14);
                codes.Add(Resources2.FeatureFlags.GetString(388542), 15);
                codes.Add(Resources2.FeatureFlags.GetString(388548), 16);
                codes.Add(Resources2.FeatureFlags.GetString(388556), 17);
                codes.Add(Resources2.FeatureFlags.GetString(388566), 18);
                codes.Add(Resources2.FeatureFlags.GetString(388578), 19);
                codes.Add(Resources2.FeatureFlags.GetString(388592), 20);
                codes.Add(Resources2.FeatureFlags.GetString(388610), 21);
                codes.Add(Resources2.FeatureFlags.GetString(388620), 22);
                codes.Add(Resources2.FeatureFlags.GetString(388632), 23);
                codes.Add(Resources2.FeatureFlags.GetString(388646), 24);
                codes.Add(Resources2.FeatureFlags.GetString(388656), 25);
                codes.Add(Resources2.FeatureFlags.GetString(388672), 26);
                codes.Add(Resources2.FeatureFlags.GetString(388684), 27);
                codes.Add(Resources2.FeatureFlags.GetString(388698), 28);
                codes.Add(Resources2.FeatureFlags.GetString(388712), 29);
                codes.Add(Resources2.FeatureFlags.GetString(388728), 30);
                codes.Add(Resources2.FeatureFlags.GetString(388746), 31);
                codes.Add(Resources2.FeatureFlags.GetString(388766), 32);
                codes.Add(Resources2.FeatureFlags.GetString(388786), 33);
                codes.Add(Resources2.FeatureFlags.GetString(388804), 34);
                codes.Add(Resources2.FeatureFlags.GetString(388826), 35);
                codes.Add(Resources2.FeatureFlags.GetString(388838), 36);
                codes.Add(Resources2.FeatureFlags.GetString(388856), 37);
                codes.Add(Resources2.FeatureFlags.GetString(388868), 38);
                codes.Add(Resources2.FeatureFlags.GetString(388886), 39);
                codes.Add(Resources2.FeatureFlags.GetString(388902), 40);
                codes.Add(Resources2.FeatureFlags.GetString(388920), 41);
                codes.Add(Resources2.FeatureFlags.GetString(388936), 42);
                codes.Add(Resources2.FeatureFlags.GetString(388950), 43);
                codes.Add(Resources2.FeatureFlags.GetString(388962), 44);
                codes.Add(Resources2.FeatureFlags.GetString(388978), 45);
                codes.Add(Resources2.FeatureFlags.GetString(388996), 46);
                codes.Add(Resources2.FeatureFlags.GetString(389012), 47);
                codes.Add(Resources2.FeatureFlags.GetString(389038), 48);
                codes.Add(Resources2.FeatureFlags.GetString(389062), 49);
                codes.Add(Resources2.FeatureFlags.GetString(389078), 50);
                codes.Add(Resources2.FeatureFlags.GetString(389088), 51);
                codes.Add(Resources2.FeatureFlags.GetString(389100), 52);
                codes.Add(Resources2.FeatureFlags.GetString(389114), 53);
                codes.Add(Resources2.FeatureFlags.GetString(389130), 54);
                codes.Add(Resources2.FeatureFlags.GetString(389154), 55);
                codes.Add(Resources2.FeatureFlags.GetString(389172), 56);
                codes.Add(Resources2.FeatureFlags.GetString(389186), 57);
                codes.Add(Resources2.FeatureFlags.GetString(389208), 58);
                codes.Add(Resources2.FeatureFlags.GetString(389220), 59);
                codes.Add(Resources2.FeatureFlags.GetString(389238), 60);
                codes.Add(Resources2.FeatureFlags.GetString(389262), 61);
                codes.Add(Resources2.FeatureFlags.GetString(389284), 62);
                codes.Add(Resources2.FeatureFlags.GetString(389304), 63);
                codes.Add(Resources2.FeatureFlags.GetString(389322), 64);
                codes.Add(Resources2.FeatureFlags.GetString(389338), 65);
                codes.Add(Resources2.FeatureFlags.GetString(389356), 66);
                codes.Add(Resources2.FeatureFlags.GetString(389366), 67);
                codes.Add(Resources2.FeatureFlags.GetString(389374), 68);
                codes.Add(Resources2.FeatureFlags.GetString(389384), 69);
                codes.Add(Resources2.FeatureFlags.GetString(389396), 70);
                codes.Add(Resources2.FeatureFlags.GetString(389414), 71);
                codes.Add(Resources2.FeatureFlags.GetString(389428), 72);
                codes.Add(Resources2.FeatureFlags.GetString(389440), 73);
                codes.Add(Resources2.FeatureFlags.GetString(389452), 74);
                codes.Add(Resources2.FeatureFlags.GetString(389468), 75);
                codes.Add(Resources2.FeatureFlags.GetString(389488), 76);
                codes.Add(Resources2.FeatureFlags.GetString(389504), 77);
                codes.Add(Resources2.FeatureFlags.GetString(389522), 78);
                codes.Add(Resources2.FeatureFlags.GetString(389534), 79);
                codes.Add(Resources2.FeatureFlags.GetString(389546), 80);
                codes.Add(Resources2.FeatureFlags.GetString(389560), 81);
                codes.Add(Resources2.FeatureFlags.GetString(389584), 82);
                codes.Add(Resources2.FeatureFlags.GetString(389596), 83);
                codes.Add(Resources2.FeatureFlags.GetString(389610), 84);
                codes.Add(Resources2.FeatureFlags.GetString(389620), 85);
                codes.Add(Resources2.FeatureFlags.GetString(389642), 86);
                codes.Add(Resources2.FeatureFlags.GetString(389654), 87);
                codes.Add(Resources2.FeatureFlags.GetString(389668), 88);
                codes.Add(Resources2.FeatureFlags.GetString(389682), 89);
                codes.Add(Resources2.FeatureFlags.GetString(389694), 90);
                codes.Add(Resources2.FeatureFlags.GetString(389706), 91);
                codes.Add(Resources2.FeatureFlags.GetString(389720), 92);
                codes.Add(Resources2.FeatureFlags.GetString(389734), 93);
                codes.Add(Resources2.FeatureFlags.GetString(389748), 94);
                codes.Add(Resources2.FeatureFlags.GetString(389768), 95);
                codes.Add(Resources2.FeatureFlags.GetString(389790), 96);
                codes.Add(Resources2.FeatureFlags.GetString(389804), 97);
                codes.Add(Resources2.FeatureFlags.GetString(389812), 98);
                codes.Add(Resources2.FeatureFlags.GetString(389834), 99);
                codes.Add(Resources2.FeatureFlags.GetString(389854), 100);
                codes.Add(Resources2.FeatureFlags.GetString(389872), 101);
                codes.Add(Resources2.FeatureFlags.GetString(389890), 102);
                codes.Add(Resources2.FeatureFlags.GetString(389918), 103);
                codes.Add(Resources2.FeatureFlags.GetString(389936), 104);
                codes.Add(Resources2.FeatureFlags.GetString(389954), 105);
                codes.Add(Resources2.FeatureFlags.GetString(389966), 106);
                codes.Add(Resources2.FeatureFlags.GetString(389988), 107);
                codes.Add(Resources2.FeatureFlags.GetString(390014), 108);
                codes.Add(Resources2.FeatureFlags.GetString(390022), 109);
                codes.Add(Resources2.FeatureFlags.GetString(390036), 110);
                codes.Add(Resources2.FeatureFlags.GetString(390056), 111);
                codes.Add(Resources2.FeatureFlags.GetString(390068), 112);
                codes.Add(Resources2.FeatureFlags.GetString(390078), 113);
                codes.Add(Resources2.FeatureFlags.GetString(390100), 114);
                codes.Add(Resources2.FeatureFlags.GetString(390112), 115);
                codes.Add(Resources2.FeatureFlags.GetString(390122), 116);
                codes.Add(Resources2.FeatureFlags.GetString(390140), 117);
                codes.Add(Resources2.FeatureFlags.GetString(390154), 118);
                codes.Add(Resources2.FeatureFlags.GetString(390176), 119);
                codes.Add(Resources2.FeatureFlags.GetString(390194), 120);
                codes.Add(Resources2.FeatureFlags.GetString(390206), 121);
                codes.Add(Resources2.FeatureFlags.GetString(390228), 122);
                codes.Add(Resources2.FeatureFlags.GetString(390248), 123);
                codes.Add(Resources2.FeatureFlags.GetString(390262), 124);
                codes.Add(Resources2.FeatureFlags.GetString(390276), 125);
                codes.Add(Resources2.FeatureFlags.GetString(390292), 126);
                codes.Add(Resources2.FeatureFlags.GetString(390304), 127);
                codes.Add(Resources2.FeatureFlags.GetString(390318), 128);
                codes.Add(Resources2.FeatureFlags.GetString(390330), 129);
                codes.Add(Resources2.FeatureFlags.GetString(390344), 130);
                codes.Add(Resources2.FeatureFlags.GetString(390354), 131);
                codes.Add(Resources2.FeatureFlags.GetString(390366), 132);
                codes.Add(Resources2.FeatureFlags.GetString(390382), 133);
                codes.Add(Resources2.FeatureFlags.GetString(390390), 134);
                codes.Add(Resources2.FeatureFlags.GetString(390400), 135);
                codes.Add(Resources2.FeatureFlags.GetString(390414), 136);
                codes.Add(Resources2.FeatureFlags.GetString(390440), 137);
                codes.Add(Resources2.FeatureFlags.GetString(390456), 138);
                codes.Add(Resources2.FeatureFlags.GetString(390472), 139);
                codes.Add(Resources2.FeatureFlags.GetString(390500), 140);
                codes.Add(Resources2.FeatureFlags.GetString(390516), 141);
                codes.Add(Resources2.FeatureFlags.GetString(390530), 142);
                codes.Add(Resources2.FeatureFlags.GetString(390544), 143);
                codes.Add(Resources2.FeatureFlags.GetString(390554), 144);
                codes.Add(Resources2.FeatureFlags.GetString(390566), 145);
                codes.Add(Resources2.FeatureFlags.GetString(390582), 146);
                codes.Add(Resources2.FeatureFlags.GetString(390600), 147);
                codes.Add(Resources2.FeatureFlags.GetString(390620), 148);
                codes.Add(Resources2.FeatureFlags.GetString(390630), 149);
                codes.Add(Resources2.FeatureFlags.GetString(390642), 150);
                codes.Add(Resources2.FeatureFlags.GetString(390652), 151);
                codes.Add(Resources2.FeatureFlags.GetString(390664), 152);
                codes.Add(Resources2.FeatureFlags.GetString(390680), 153);
                codes.Add(Resources2.FeatureFlags.GetString(390692), 154);
                codes.Add(Resources2.FeatureFlags.GetString(390706), 155);
                codes.Add(Resources2.FeatureFlags.GetString(390716), 156);
                codes.Add(Resources2.FeatureFlags.GetString(390728), 157);
                codes.Add(Resources2.FeatureFlags.GetString(390742), 158);
                codes.Add(Resources2.FeatureFlags.GetString(390748), 159);
                codes.Add(Resources2.FeatureFlags.GetString(390756), 160);
                codes.Add(Resources2.FeatureFlags.GetString(390776), 161);
                codes.Add(Resources2.FeatureFlags.GetString(390798), 162);
                codes.Add(Resources2.FeatureFlags.GetString(390816), 163);
                codes.Add(Resources2.FeatureFlags.GetString(390836), 164);
                codes.Add(Resources2.FeatureFlags.GetString(390846), 165);
                codes.Add(Resources2.FeatureFlags.GetString(390856), 166);
                codes.Add(Resources2.FeatureFlags.GetString(390884), 167);
                codes.Add(Resources2.FeatureFlags.GetString(390896), 168);
                codes.Add(Resources2.FeatureFlags.GetString(390906), 169);
                codes.Add(Resources2.FeatureFlags.GetString(390916), 170);
                codes.Add(Resources2.FeatureFlags.GetString(390932), 171);
                codes.Add(Resources2.FeatureFlags.GetString(390940), 172);
                codes.Add(Resources2.FeatureFlags.GetString(390958), 173);
                codes.Add(Resources2.FeatureFlags.GetString(390982), 174);
                codes.Add(Resources2.FeatureFlags.GetString(391008), 175);
                codes.Add(Resources2.FeatureFlags.GetString(391024), 176);
                codes.Add(Resources2.FeatureFlags.GetString(391044), 177);
                codes.Add(Resources2.FeatureFlags.GetString(391052), 178);
                codes.Add(Resources2.FeatureFlags.GetString(391062), 179);
                codes.Add(Resources2.FeatureFlags.GetString(391080), 180);
                codes.Add(Resources2.FeatureFlags.GetString(391094), 181);
                codes.Add(Resources2.FeatureFlags.GetString(391106), 182);
                codes.Add(Resources2.FeatureFlags.GetString(391118), 183);
                codes.Add(Resources2.FeatureFlags.GetString(391136), 184);
                codes.Add(Resources2.FeatureFlags.GetString(391152), 185);
                codes.Add(Resources2.FeatureFlags.GetString(391160), 186);
                codes.Add(Resources2.FeatureFlags.GetString(391180), 187);
                codes.Add(Resources2.FeatureFlags.GetString(391198), 188);
                codes.Add(Resources2.FeatureFlags.GetString(391210), 189);
                codes.Add(Resources2.FeatureFlags.GetString(391222), 190);
                codes.Add(Resources2.FeatureFlags.GetString(391234), 191);
                codes.Add(Resources2.FeatureFlags.GetString(391252), 192);
                codes.Add(Resources2.FeatureFlags.GetString(391272), 193);
                codes.Add(Resources2.FeatureFlags.GetString(391284), 194);
                codes.Add(Resources2.FeatureFlags.GetString(391298), 195);
                codes.Add(Resources2.FeatureFlags.GetString(391314), 196);
                codes.Add(Resources2.FeatureFlags.GetString(391328), 197);
                codes.Add(Resources2.FeatureFlags.GetString(391342), 198);
                codes.Add(Resources2.FeatureFlags.GetString(391364), 199);
                codes.Add(Resources2.FeatureFlags.GetString(391382), 200);
                codes.Add(Resources2.FeatureFlags.GetString(391392), 201);
                codes.Add(Resources2.FeatureFlags.GetString(391404), 202);
                codes.Add(Resources2.FeatureFlags.GetString(391414), 203);
                codes.Add(Resources2.FeatureFlags.GetString(391430), 204);
                codes.Add(Resources2.FeatureFlags.GetString(391448), 205);
                codes.Add(Resources2.FeatureFlags.GetString(391464), 206);
                codes.Add(Resources2.FeatureFlags.GetString(391476), 207);
                codes.Add(Resources2.FeatureFlags.GetString(391486), 208);
                codes.Add(Resources2.FeatureFlags.GetString(391498), 209);
                codes.Add(Resources2.FeatureFlags.GetString(391510), 210);
                codes.Add(Resources2.FeatureFlags.GetString(391520), 211);
                codes.Add(Resources2.FeatureFlags.GetString(391534), 212);
                codes.Add(Resources2.FeatureFlags.GetString(391546), 213);
                codes.Add(Resources2.FeatureFlags.GetString(391572), 214);
                codes.Add(Resources2.FeatureFlags.GetString(391586), 215);
                codes.Add(Resources2.FeatureFlags.GetString(391602), 216);
                codes.Add(Resources2.FeatureFlags.GetString(391618), 217);
                codes.Add(Resources2.FeatureFlags.GetString(391636), 218);
                codes.Add(Resources2.FeatureFlags.GetString(391650), 219);
                codes.Add(Resources2.FeatureFlags.GetString(391674), 220);
                codes.Add(Resources2.FeatureFlags.GetString(391694), 221);
                codes.Add(Resources2.FeatureFlags.GetString(391704), 222);
                codes.Add(Resources2.FeatureFlags.GetString(391728), 223);
                codes.Add(Resources2.FeatureFlags.GetString(391742), 224);
                codes.Add(Resources2.FeatureFlags.GetString(391756), 225);
                codes.Add(Resources2.FeatureFlags.GetString(391776), 226);
                codes.Add(Resources2.FeatureFlags.GetString(391796), 227);
                codes.Add(Resources2.FeatureFlags.GetString(391814), 228);
                codes.Add(Resources2.FeatureFlags.GetString(391824), 229);
                codes.Add(Resources2.FeatureFlags.GetString(391830), 230);
                codes.Add(Resources2.FeatureFlags.GetString(391840), 231);
                codes.Add(Resources2.FeatureFlags.GetString(391852), 232);
                codes.Add(Resources2.FeatureFlags.GetString(391866), 233);
                codes.Add(Resources2.FeatureFlags.GetString(391878), 234);
                codes.Add(Resources2.FeatureFlags.GetString(391890), 235);
                codes.Add(Resources2.FeatureFlags.GetString(391912), 236);
                codes.Add(Resources2.FeatureFlags.GetString(391924), 237);
                codes.Add(Resources2.FeatureFlags.GetString(391938), 238);
                codes.Add(Resources2.FeatureFlags.GetString(391960), 239);
                codes.Add(Resources2.FeatureFlags.GetString(391974), 240);
                codes.Add(Resources2.FeatureFlags.GetString(391986), 241);
                codes.Add(Resources2.FeatureFlags.GetString(392006), 242);
                codes.Add(Resources2.FeatureFlags.GetString(392018), 243);
                codes.Add(Resources2.FeatureFlags.GetString(392032), 244);
                codes.Add(Resources2.FeatureFlags.GetString(392046), 245);
                codes.Add(Resources2.FeatureFlags.GetString(392058), 246);
                codes.Add(Resources2.FeatureFlags.GetString(392072), 247);
                codes.Add(Resources2.FeatureFlags.GetString(392086), 248);
                codes.Add(Resources2.FeatureFlags.GetString(392096), 249);
                codes.Add(Resources2.FeatureFlags.GetString(392108), 250);
                codes.Add(Resources2.FeatureFlags.GetString(392120), 251);
                codes.Add(Resources2.FeatureFlags.GetString(392134), 252);
                codes.Add(Resources2.FeatureFlags.GetString(392144), 253);
                codes.Add(Resources2.FeatureFlags.GetString(392162), 254);
                codes.Add(Resources2.FeatureFlags.GetString(392180), 255);
                codes.Add(Resources2.FeatureFlags.GetString(392198), 256);
                codes.Add(Resources2.FeatureFlags.GetString(392218), 257);
                // The last entry, code 258, is also the highest case in the switch. A code added
                // to the table without a matching case would reach default.
                codes.Add(Resources2.FeatureFlags.GetString(392230), 258);
                // The table is assigned only after it is completely filled. Later calls find it
                // non-null and skip the whole construction block.
                Caches.LookupCache.FunctionCodes = codes;
            }

            int function;
            // Unlike constants, function text is looked up exactly as written, without
            // upper-casing, so its case must match the stored key. A name not in the table gets
            // -1, which no case handles, so it reaches default.
            if (!Caches.LookupCache.FunctionCodes.TryGetValue(text, out function))
                function = -1;

            // count is -1 for a null argument list. A check of count < 0 therefore rejects a
            // missing list but accepts an empty one, and a check of count > 0 accepts both.
            int count = args == null ? -1 : args.Count;
            switch (function)
            {
                // Cases 0 to 16 store their byte directly instead of calling a writer helper, and
                // each writes exactly one byte. Case 0 requires exactly two arguments and reports
                // DefaultClasses.
                case 0:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0xF;
                    result = ResultClasses.BuiltInFunctionInfo.DefaultClasses;
                    break;
                case 1:
                    // One argument selects 18 and two select 3. Any other count throws first,
                    // including a null list, which reads as -1.
                    if (count < 1 || count > 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    if (count == 1) node.GetData()[0] = 18;
                    if (count == 2) node.GetData()[0] = 3;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 2:
                    // Same pattern as case 1, with 19 for one argument and 4 for two, and
                    // ValueClasses as the result.
                    if (count < 1 || count > 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    if (count == 1) node.GetData()[0] = 19;
                    if (count == 2) node.GetData()[0] = 4;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                // Cases 3 to 6 each require exactly two arguments. They write 5, 6, 7 and 8 in
                // turn and all report ValueClasses.
                case 3:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 5;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 4:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 6;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 5:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 7;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 6:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 8;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                // Case 7 has no count check, so any number of arguments, none, or a null list is
                // accepted. It reports DefaultClasses.
                case 7:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0x10;
                    result = ResultClasses.BuiltInFunctionInfo.DefaultClasses;
                    break;
                // Case 8 requires exactly two arguments and, like case 0, reports DefaultClasses
                // rather than ValueClasses.
                case 8:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0x11;
                    result = ResultClasses.BuiltInFunctionInfo.DefaultClasses;
                    break;
                // Case 9 has no count check. It writes 0x14 and reports ValueClasses.
                case 9:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0x14;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                // Case 10 returns a new array holding tokenClass, so its result follows the
                // caller's requested class instead of a shared set.
                case 10:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0x15;
                    result = new FormulaTokenClasses.TokenClass[] { tokenClass };
                    break;
                // Cases 11 to 16 have no count check. They write 9, 0xB, 0xA, 0xC, 0xD and 0xE in
                // turn and all report ValueClasses.
                case 11:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 9;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 12:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0xB;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 13:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0xA;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 14:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0xC;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 15:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0xD;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                case 16:
                    node.SetData(new byte[1]);
                    node.GetData()[0] = 0xE;
                    result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                    break;
                // From here on, each case checks the count and then delegates. The second argument
                // is a fixed numeric id passed through unchanged, and the helper's return value
                // becomes result. Most exact-count cases call WriteNameReference, and most cases
                // that allow a range call WriteFunctionCall.
                case 17:
                    // A null list reads as -1, so it fails every exact test like this one, just as
                    // an empty list does.
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 24, tokenClass, context);
                    break;
                case 18:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 99, tokenClass, context);
                    break;
                case 19:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 233, tokenClass, context);
                    break;
                // Case 20 has no count check, so any number of arguments or a null list is passed
                // to WriteFunctionCall unchanged.
                case 20:
                    result = WriteFunctionCall(node, 219, tokenClass, context);
                    break;
                case 21:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 214, tokenClass, context);
                    break;
                case 22:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 98, tokenClass, context);
                    break;
                case 23:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 232, tokenClass, context);
                    break;
                case 24:
                    // count < 1 requires at least one argument. It also rejects a null list, which
                    // reads as -1.
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 36, tokenClass, context);
                    break;
                case 25:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Case 25 sends id 18 to WriteFunctionCall, and case 26 sends the same id 18
                    // to WriteNameReference. Both require exactly one argument.
                    result = WriteFunctionCall(node, 18, tokenClass, context);
                    break;
                case 26:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 18, tokenClass, context);
                    break;
                case 27:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 97, tokenClass, context);
                    break;
                case 28:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 234, tokenClass, context);
                    break;
                case 29:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Cases 29, 30 and 31 all accept one or more arguments, with no upper limit
                    // checked here.
                    result = WriteFunctionCall(node, 269, tokenClass, context);
                    break;
                case 30:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 5, tokenClass, context);
                    break;
                case 31:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 361, tokenClass, context);
                    break;
                case 32:
                    // The range is inclusive, so three, four or five arguments are accepted; two
                    // or six throw. Case 33 uses the same bounds.
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 270, tokenClass, context);
                    break;
                case 33:
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 272, tokenClass, context);
                    break;
                case 34:
                    // Exactly four arguments are required. A count of three or five fails just as
                    // a null list does.
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 273, tokenClass, context);
                    break;
                case 35:
                    // Two inequalities accept exactly one or two arguments. This is the same as
                    // the 1-to-2 range used by cases 1 and 2.
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 125, tokenClass, context);
                    break;
                case 36:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 288, tokenClass, context);
                    break;
                case 37:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 111, tokenClass, context);
                    break;
                case 38:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 274, tokenClass, context);
                    break;
                case 39:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 275, tokenClass, context);
                    break;
                case 40:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 306, tokenClass, context);
                    break;
                case 41:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 100, tokenClass, context);
                    break;
                case 42:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 162, tokenClass, context);
                    break;
                case 43:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 121, tokenClass, context);
                    break;
                case 44:
                    // count > 1 allows zero arguments, a null list (-1), or exactly one argument.
                    // Two or more throw.
                    if (count > 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 9, tokenClass, context);
                    break;
                case 45:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 77, tokenClass, context);
                    break;
                case 46:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 276, tokenClass, context);
                    break;
                case 47:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 336, tokenClass, context);
                    break;
                case 48:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 277, tokenClass, context);
                    break;
                case 49:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 307, tokenClass, context);
                    break;
                case 50:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 16, tokenClass, context);
                    break;
                case 51:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 230, tokenClass, context);
                    break;
                case 52:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Case 52 passes id 0, which reaches WriteFunctionCall like any other id,
                    // after at least one argument has been confirmed.
                    result = WriteFunctionCall(node, 0, tokenClass, context);
                    break;
                case 53:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 169, tokenClass, context);
                    break;
                case 54:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 347, tokenClass, context);
                    break;
                case 55:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 346, tokenClass, context);
                    break;
                case 56:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 308, tokenClass, context);
                    break;
                case 57:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 278, tokenClass, context);
                    break;
                case 58:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 65, tokenClass, context);
                    break;
                case 59:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 351, tokenClass, context);
                    break;
                case 60:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 352, tokenClass, context);
                    break;
                case 61:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 140, tokenClass, context);
                    break;
                case 62:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 42, tokenClass, context);
                    break;
                case 63:
                    // Either two or three arguments are accepted. Case 90 and others use the same
                    // pair of bounds.
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 220, tokenClass, context);
                    break;
                case 64:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 40, tokenClass, context);
                    break;
                case 65:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 199, tokenClass, context);
                    break;
                case 66:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 67, tokenClass, context);
                    break;
                case 67:
                    // Either four or five arguments are accepted. Case 68 applies the same bounds
                    // with a different id.
                    if (count != 4 && count != 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 247, tokenClass, context);
                    break;
                case 68:
                    if (count != 4 && count != 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 144, tokenClass, context);
                    break;
                case 69:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 235, tokenClass, context);
                    break;
                case 70:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 343, tokenClass, context);
                    break;
                case 71:
                    // count < 0 rejects only a null list. An empty argument list, or a list of any
                    // length, is accepted. Cases 101, 103, 126, 156 and 209 use the same test.
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 318, tokenClass, context);
                    break;
                case 72:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 44, tokenClass, context);
                    break;
                case 73:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 43, tokenClass, context);
                    break;
                case 74:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 204, tokenClass, context);
                    break;
                case 75:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 189, tokenClass, context);
                    break;
                case 76:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 45, tokenClass, context);
                    break;
                case 77:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 195, tokenClass, context);
                    break;
                case 78:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 41, tokenClass, context);
                    break;
                case 79:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 47, tokenClass, context);
                    break;
                case 80:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 196, tokenClass, context);
                    break;
                case 81:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 261, tokenClass, context);
                    break;
                case 82:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 279, tokenClass, context);
                    break;
                case 83:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 117, tokenClass, context);
                    break;
                case 84:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 21, tokenClass, context);
                    break;
                case 85:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 280, tokenClass, context);
                    break;
                case 86:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 184, tokenClass, context);
                    break;
                case 87:
                    // count > 0 accepts only a null list or an empty list, so any argument at all
                    // is an error. Cases 165, 177, 188, 237 and 242 follow the same rule.
                    if (count > 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 35, tokenClass, context);
                    break;
                case 88:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 281, tokenClass, context);
                    break;
                case 89:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 282, tokenClass, context);
                    break;
                case 90:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 124, tokenClass, context);
                    break;
                case 91:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 205, tokenClass, context);
                    break;
                case 92:
                    // The range 1 to 3 is inclusive. A null list, or an empty list, fails the
                    // lower bound.
                    if (count < 1 || count > 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 14, tokenClass, context);
                    break;
                case 93:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 285, tokenClass, context);
                    break;
                case 94:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 309, tokenClass, context);
                    break;
                case 95:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 252, tokenClass, context);
                    break;
                case 96:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 310, tokenClass, context);
                    break;
                case 97:
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 57, tokenClass, context);
                    break;
                case 98:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 286, tokenClass, context);
                    break;
                case 99:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 287, tokenClass, context);
                    break;
                case 100:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 271, tokenClass, context);
                    break;
                case 101:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 319, tokenClass, context);
                    break;
                case 102:
                    // At least two arguments are needed, with no upper limit. Cases 168 and 220
                    // apply the same test.
                    if (count < 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 358, tokenClass, context);
                    break;
                case 103:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 320, tokenClass, context);
                    break;
                case 104:
                    // Three or four arguments are accepted. Cases 182 and 253 use the same bounds
                    // with their own ids.
                    if (count < 3 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 101, tokenClass, context);
                    break;
                case 105:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 71, tokenClass, context);
                    break;
                case 106:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 359, tokenClass, context);
                    break;
                case 107:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 289, tokenClass, context);
                    break;
                case 108:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 1, tokenClass, context);
                    break;
                case 109:
                    // Two, three or four arguments are accepted, so example counts of 1 and 5 both
                    // throw.
                    if (count < 2 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 29, tokenClass, context);
                    break;
                case 110:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 148, tokenClass, context);
                    // This is the only case that changes shared state after its writer call.
                    // pendingHeader is set once WriteFunctionCall returns, so the flag is raised
                    // only when that call completes without throwing.
                    pendingHeader = true;
                    break;
                case 111:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Cases 111, 146 and 147 require exactly one argument but use
                    // WriteFunctionCall, unlike most single-argument cases.
                    result = WriteFunctionCall(node, 244, tokenClass, context);
                    break;
                case 112:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 25, tokenClass, context);
                    break;
                case 113:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 311, tokenClass, context);
                    break;
                case 114:
                    // Four to six arguments are accepted. Case 181 applies the same bounds with id
                    // 168.
                    if (count < 4 || count > 6)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 167, tokenClass, context);
                    break;
                case 115:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 62, tokenClass, context);
                    break;
                case 116:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 129, tokenClass, context);
                    break;
                case 117:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 126, tokenClass, context);
                    break;
                case 118:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 198, tokenClass, context);
                    break;
                case 119:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 3, tokenClass, context);
                    break;
                case 120:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 2, tokenClass, context);
                    break;
                case 121:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 190, tokenClass, context);
                    break;
                case 122:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 128, tokenClass, context);
                    break;
                case 123:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 350, tokenClass, context);
                    break;
                case 124:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 105, tokenClass, context);
                    break;
                case 125:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 127, tokenClass, context);
                    break;
                case 126:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 322, tokenClass, context);
                    break;
                case 127:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 325, tokenClass, context);
                    break;
                case 128:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 115, tokenClass, context);
                    break;
                case 129:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 208, tokenClass, context);
                    break;
                case 130:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 32, tokenClass, context);
                    break;
                case 131:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 211, tokenClass, context);
                    break;
                case 132:
                    // One to four arguments are accepted. Cases 138 and 239 use the same bounds
                    // with ids 51 and 50.
                    if (count < 1 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 49, tokenClass, context);
                    break;
                case 133:
                    // Case 133 passes any count to WriteNameReference, including a null list.
                    // Cases 158 and 159 behave the same way.
                    result = WriteNameReference(node, 22, tokenClass, context);
                    break;
                case 134:
                    if (count < 1 || count > 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 109, tokenClass, context);
                    break;
                case 135:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 23, tokenClass, context);
                    break;
                case 136:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 290, tokenClass, context);
                    break;
                case 137:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 291, tokenClass, context);
                    break;
                case 138:
                    if (count < 1 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 51, tokenClass, context);
                    break;
                case 139:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 292, tokenClass, context);
                    break;
                case 140:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 28, tokenClass, context);
                    break;
                case 141:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 112, tokenClass, context);
                    break;
                case 142:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 64, tokenClass, context);
                    break;
                case 143:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Cases 143 and 144 share the at-least-one rule. Cases 150 and 151, 214 to
                    // 217, and 248 to 252 follow it as well.
                    result = WriteFunctionCall(node, 7, tokenClass, context);
                    break;
                case 144:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 362, tokenClass, context);
                    break;
                case 145:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 227, tokenClass, context);
                    break;
                case 146:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 163, tokenClass, context);
                    break;
                case 147:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 164, tokenClass, context);
                    break;
                case 148:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 31, tokenClass, context);
                    break;
                case 149:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 210, tokenClass, context);
                    break;
                case 150:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 6, tokenClass, context);
                    break;
                case 151:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 363, tokenClass, context);
                    break;
                case 152:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 72, tokenClass, context);
                    break;
                case 153:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 61, tokenClass, context);
                    break;
                case 154:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 165, tokenClass, context);
                    break;
                case 155:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 39, tokenClass, context);
                    break;
                case 156:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 330, tokenClass, context);
                    break;
                case 157:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 68, tokenClass, context);
                    break;
                case 158:
                    result = WriteNameReference(node, 131, tokenClass, context);
                    break;
                case 159:
                    result = WriteNameReference(node, 10, tokenClass, context);
                    break;
                case 160:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 293, tokenClass, context);
                    break;
                case 161:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 294, tokenClass, context);
                    break;
                case 162:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 295, tokenClass, context);
                    break;
                case 163:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 296, tokenClass, context);
                    break;
                case 164:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 38, tokenClass, context);
                    break;
                case 165:
                    if (count > 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 74, tokenClass, context);
                    break;
                case 166:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 353, tokenClass, context);
                    break;
                case 167:
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 58, tokenClass, context);
                    break;
                case 168:
                    if (count < 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 11, tokenClass, context);
                    break;
                case 169:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 298, tokenClass, context);
                    break;
                case 170:
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 78, tokenClass, context);
                    break;
                case 171:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 37, tokenClass, context);
                    break;
                case 172:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 312, tokenClass, context);
                    break;
                case 173:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 328, tokenClass, context);
                    break;
                case 174:
                    if (count < 2 || count > 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 329, tokenClass, context);
                    break;
                case 175:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 299, tokenClass, context);
                    break;
                case 176:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 360, tokenClass, context);
                    break;
                case 177:
                    if (count > 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 19, tokenClass, context);
                    break;
                case 178:
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 59, tokenClass, context);
                    break;
                case 179:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 300, tokenClass, context);
                    break;
                case 180:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 337, tokenClass, context);
                    break;
                case 181:
                    if (count < 4 || count > 6)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 168, tokenClass, context);
                    break;
                case 182:
                    if (count < 3 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 317, tokenClass, context);
                    break;
                case 183:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 183, tokenClass, context);
                    break;
                case 184:
                    // Case 184 accepts a null list or exactly one argument. An empty list fails
                    // because it is neither null nor of length one.
                    if (args != null && count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 114, tokenClass, context);
                    break;
                case 185:
                    if (count < 3 || count > 5)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 56, tokenClass, context);
                    break;
                case 186:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 327, tokenClass, context);
                    break;
                case 187:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 342, tokenClass, context);
                    break;
                case 188:
                    if (count > 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 63, tokenClass, context);
                    break;
                case 189:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 216, tokenClass, context);
                    break;
                case 190:
                    // Case 190 accepts three to six arguments, the widest inclusive range in this
                    // switch.
                    if (count < 3 || count > 6)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 60, tokenClass, context);
                    break;
                case 191:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 119, tokenClass, context);
                    break;
                case 192:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 207, tokenClass, context);
                    break;
                case 193:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 30, tokenClass, context);
                    break;
                case 194:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 116, tokenClass, context);
                    break;
                case 195:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 209, tokenClass, context);
                    break;
                case 196:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 354, tokenClass, context);
                    break;
                case 197:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // With exactly one argument, a new Constant node is appended as the second
                    // argument; its text comes from a fixed GetString id. This changes the node
                    // itself, so the extra argument stays on it after this call. Cases 198 and 199
                    // follow the same pattern with their own ids.
                    if (count == 1)
                    {
                        FormulaTokens3.FormulaNode extra = new FormulaTokens3.FormulaNode();
                        extra.SetText(Resources2.FeatureFlags.GetString(392244));
                        extra.SetKind(FormulaNodeKinds.TokenKind.Constant);
                        node.AddArgument(extra);
                    }
                    // The recheck reads GetArguments() because count was captured before the
                    // append. One argument becomes two and passes. Zero or three still throw. A
                    // null list never gets this far, because count < 0 already threw.
                    if (node.GetArguments().Count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 27, tokenClass, context);
                    break;
                case 198:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    if (count == 1)
                    {
                        FormulaTokens3.FormulaNode extra = new FormulaTokens3.FormulaNode();
                        extra.SetText(Resources2.FeatureFlags.GetString(392250));
                        extra.SetKind(FormulaNodeKinds.TokenKind.Constant);
                        node.AddArgument(extra);
                    }
                    // Same recheck as case 197. Only one or two original arguments survive it.
                    if (node.GetArguments().Count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 213, tokenClass, context);
                    break;
                case 199:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    if (count == 1)
                    {
                        FormulaTokens3.FormulaNode extra = new FormulaTokens3.FormulaNode();
                        extra.SetText(Resources2.FeatureFlags.GetString(392256));
                        extra.SetKind(FormulaNodeKinds.TokenKind.Constant);
                        node.AddArgument(extra);
                    }
                    // Same recheck again. In cases 197 to 199, WriteNameReference therefore always
                    // sees exactly two arguments.
                    if (node.GetArguments().Count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 212, tokenClass, context);
                    break;
                case 200:
                    if (count > 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Like case 44, at most one argument is allowed, and a null list passes.
                    result = WriteFunctionCall(node, 8, tokenClass, context);
                    break;
                case 201:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 76, tokenClass, context);
                    break;
                case 202:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 313, tokenClass, context);
                    break;
                case 203:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 82, tokenClass, context);
                    break;
                case 204:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 206, tokenClass, context);
                    break;
                case 205:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 73, tokenClass, context);
                    break;
                case 206:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 26, tokenClass, context);
                    break;
                case 207:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 15, tokenClass, context);
                    break;
                case 208:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 229, tokenClass, context);
                    break;
                case 209:
                    if (count < 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 323, tokenClass, context);
                    break;
                case 210:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 142, tokenClass, context);
                    break;
                case 211:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 326, tokenClass, context);
                    break;
                case 212:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 20, tokenClass, context);
                    break;
                case 213:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 297, tokenClass, context);
                    break;
                case 214:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 12, tokenClass, context);
                    break;
                case 215:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 366, tokenClass, context);
                    break;
                case 216:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 193, tokenClass, context);
                    break;
                case 217:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 364, tokenClass, context);
                    break;
                case 218:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 314, tokenClass, context);
                    break;
                case 219:
                    if (count != 3 && count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 120, tokenClass, context);
                    break;
                case 220:
                    if (count < 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 344, tokenClass, context);
                    break;
                case 221:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Case 221 is the only one routed to WriteSheetReferenceHeader. That helper
                    // receives neither a numeric id nor the context.
                    result = WriteSheetReferenceHeader(node, tokenClass);
                    break;
                case 222:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 228, tokenClass, context);
                    break;
                case 223:
                    if (count != 2 && count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 345, tokenClass, context);
                    break;
                case 224:
                    // Case 224 only caps the count at 30, so a null list, an empty list, or up to
                    // 30 arguments pass.
                    if (count > 30)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 321, tokenClass, context);
                    break;
                case 225:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 304, tokenClass, context);
                    break;
                case 226:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 305, tokenClass, context);
                    break;
                case 227:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 303, tokenClass, context);
                    break;
                case 228:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 143, tokenClass, context);
                    break;
                case 229:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 130, tokenClass, context);
                    break;
                case 230:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 17, tokenClass, context);
                    break;
                case 231:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 231, tokenClass, context);
                    break;
                case 232:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 301, tokenClass, context);
                    break;
                case 233:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 48, tokenClass, context);
                    break;
                case 234:
                    if (count != 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 66, tokenClass, context);
                    break;
                case 235:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 141, tokenClass, context);
                    break;
                case 236:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 332, tokenClass, context);
                    break;
                case 237:
                    if (count > 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 221, tokenClass, context);
                    break;
                case 238:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 83, tokenClass, context);
                    break;
                case 239:
                    if (count < 1 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 50, tokenClass, context);
                    break;
                case 240:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 118, tokenClass, context);
                    break;
                case 241:
                    if (count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 331, tokenClass, context);
                    break;
                case 242:
                    if (count > 0)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 34, tokenClass, context);
                    break;
                case 243:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 197, tokenClass, context);
                    break;
                case 244:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 316, tokenClass, context);
                    break;
                case 245:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 86, tokenClass, context);
                    break;
                case 246:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 113, tokenClass, context);
                    break;
                case 247:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 33, tokenClass, context);
                    break;
                case 248:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 46, tokenClass, context);
                    break;
                case 249:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 367, tokenClass, context);
                    break;
                case 250:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 194, tokenClass, context);
                    break;
                case 251:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 365, tokenClass, context);
                    break;
                case 252:
                    if (count < 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 222, tokenClass, context);
                    break;
                case 253:
                    if (count < 3 || count > 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 102, tokenClass, context);
                    break;
                case 254:
                    if (count != 1 && count != 2)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteFunctionCall(node, 70, tokenClass, context);
                    break;
                case 255:
                    if (count != 4)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Case 255 requires exactly four arguments yet uses WriteFunctionCall with id
                    // 302, unlike the other exact-four cases.
                    result = WriteFunctionCall(node, 302, tokenClass, context);
                    break;
                case 256:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 215, tokenClass, context);
                    break;
                case 257:
                    if (count != 1)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    result = WriteNameReference(node, 69, tokenClass, context);
                    break;
                case 258:
                    if (count < 2 || count > 3)
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    // Two or three arguments are accepted for the last code, 258.
                    result = WriteFunctionCall(node, 324, tokenClass, context);
                    break;
                default:
                    // Text that is not in the function table lands here. Nodes of kind Name or
                    // ExternalFunction go to WriteNamedFunction with the context. Any other kind
                    // is encoded as a plain operand.
                    if (node.GetKind() != FormulaNodeKinds.TokenKind.Name && node.GetKind() != FormulaNodeKinds.TokenKind.ExternalFunction)
                    {
                        EncodeOperand(node, tokenClass);
                        // Here an unmatched operand reports ValueClasses. The Constant branch's
                        // fallback reports DefaultClasses instead.
                        result = ResultClasses.BuiltInFunctionInfo.ValueClasses;
                        break;
                    }
                    result = WriteNamedFunction(node, tokenClass, context);
                    break;
            }
            // Only the function switch reaches this return. It passes back either the class set a
            // case chose directly or whatever its writer helper returned.
            return result;
        }
    }
}
