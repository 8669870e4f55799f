/*
 * Turns parsed formula operand nodes into binary token bytes: quoted strings, numbers, external
 * application references, structured references, cell and area references, and the leading bytes
 * of function, name and argument-list tokens. EncodeOperand looks at the node text and dispatches.
 * Colon-joined text goes through EncodeReferenceChain, which splits on ':' and '!' and calls
 * EncodeAreaReference, EncodeExternalReference or EncodeExternalArea, all built on
 * EncodeReference. Each reference token starts with an id chosen by token class, where the value,
 * reference and array ids differ by 0x20, and sets 0x40 and 0x80 in a column's high byte to mark a
 * relative column and row. Row and column fields are written relative to the shared baseRow and
 * baseColumn fields under HasOptionA(), and a pair that cannot form one area falls back to two
 * references followed by the range byte 0x11.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Text;

using Aspose.Cells;

using FormulaNode = FormulaTokens3.FormulaNode;
using TokenClass = FormulaTokenClasses.TokenClass;
using ParseContext = FormulaParseContexts.ParseContext;
using ValueConverter = Conversions.ValueConverter;
using ByteReader = Codecs.ByteReader;
using FeatureFlags = Resources2.FeatureFlags;
using NumericText = NumericTextParsing.NumericText;
using AreaTokenEncoder = ReferenceEncoder.AreaTokenEncoder;
using BuiltInFunctionInfo = ResultClasses.BuiltInFunctionInfo;
using LinkTarget = LinkModel.LinkTarget;
using EnumConverters = App.CellFormatting.EnumConverters;
using LinkTargetCollection = ExternalLinkTargets.LinkTargetCollection;

namespace FormulaCompilation
{

	
internal partial class FormulaSerializer
{
    ///<summary> 
    /// Change an operand (constant number/string value or reference) into bytes
    ///</summary>
    ///<param name="a">The operand token.</param> 
    ///<param name="b">The class of the token.</param> 
    ///<exception cref="CellsException">Thows exceptions while parsing value, such as index out of range.</exception> 
    private void EncodeOperand(FormulaNode a, TokenClass b)
    {
        // The whole body runs only when FeatureFlags.iew(17748) is true; otherwise this method
        // sets no raw data on the node.
        if (FeatureFlags.iew(17748))
        {
            String value = a.GetText();
            // Text wrapped in double quotes is a string constant; Length counts both quotes, so
            // the character count is Length minus 2.
            if (value[0] == '"' && value[value.Length - 1] == '"')
            {
                try
                {
                    int len = value.Length - 2;
                    // More than 255 characters is rejected; because this throw sits inside the
                    // try, the catch below replaces it with the exception built from
                    // IUuZohKNx(397270).
                    if (len > 255)
                    {
                        throw new CellsException(ExceptionType.Formula, CachedText);
                    }
                    if (len == 0)
                    {
                        // Two bare quotes give a 3-byte token whose 2-byte length field stays
                        // zero, so no character bytes follow the id.
                        a.SetRawData(new byte[3]);
                        a.method_9()[0] = 0x17;
                        return;
                    }

                    // When the workbook setting FHHULn6on is on, the text is passed through
                    // DecodeName first, and len is recomputed because the decoded text may have a
                    // different length.
                    if (this.worksheets.GetWorkbook().Settings.FHHULn6on)
                    {
                        value = EnumConverters.DecodeName(value);
                        len = value.Length - 2;
                    }
                    // Encoding.Unicode gives two bytes per UTF-16 character, and the quotes are
                    // included, so the character data starts at byte 2.
                    byte[] bytes = Encoding.Unicode.GetBytes(value);

                    // Layout: one id byte, a 2-byte character count, then two bytes for each
                    // character.
                    a.SetRawData(new byte[3 + (len * 2)]);
                    a.method_9()[0] = 0x17;
                    System.Array.Copy(System.BitConverter.GetBytes(len), 0, a.method_9(), 1, 2);
                    // Starting at byte 2 skips the opening quote, and taking len*2 bytes stops
                    // before the closing quote; for "ab" with its quotes, len is 2, bytes holds 8,
                    // and the token is 0x17, 02 00, then the four bytes of a and b.
                    System.Array.Copy(bytes, 2, a.method_9(), 3, len * 2);
                }
                catch
                {
                    // Any failure in the block, including the length check and a failed decode,
                    // surfaces as this CellsException.
                    throw new CellsException(ExceptionType.Formula, FeatureFlags.IUuZohKNx(397270));
                }
                return;
            }
            else if (NumericText.mJSUNv6uL(value))
            {
                // Invariant culture makes '.' the decimal separator whatever the current thread
                // culture is.
                double db = Double.Parse(value, CultureInfo.InvariantCulture);
                // Whole numbers from 0 to 65535 take the 3-byte form: for 42, db - 42 is 0, so the
                // token is 0x1E, 2A 00; 1.5 leaves 0.5 and 70000 exceeds ushort.MaxValue, so both
                // take the 9-byte form below.
                if (db >= 0 && db <= ushort.MaxValue && db - (ushort)db <= double.Epsilon)
                {
                    ushort us = (ushort)db;
                    a.SetRawData(new byte[3]);
                    a.method_9()[0] = 0x1E;
                    System.Array.Copy(System.BitConverter.GetBytes(us), 0, a.method_9(), 1, 2);
                    return;
                }
                else
                {
                    // One id byte followed by the 8 bytes of the double from BitConverter.
                    a.SetRawData(new byte[9]);
                    a.method_9()[0] = 0x1F;
                    System.Array.Copy(System.BitConverter.GetBytes(db), 0, a.method_9(), 1, 8);
                    return;
                }
            }
            else if (IsExternalApplicationReference(a.GetText()))
            {
                // The first two entries returned by wittDOkBV are stored as 16-bit values at bytes
                // 1-2 and 3-4; bytes 5-6 of the 7-byte token stay zero.
                int[] indices = LinkTargetCollection.wittDOkBV(this.worksheets, a.GetText());
                a.SetRawData(new byte[7]);

                switch (b)
                {
                    case TokenClass.VALUE:
                        a.method_9()[0] = 0x39;
                        break;
                    case TokenClass.REFERENCE:
                        a.method_9()[0] = 0x59;
                        break;
                    case TokenClass.ARRAY:
                        a.method_9()[0] = 0x79;
                        break;
                }

                System.Array.Copy(System.BitConverter.GetBytes((ushort)indices[0]), 0, a.method_9(), 1, 2);
                System.Array.Copy(System.BitConverter.GetBytes((ushort)indices[1]), 0, a.method_9(), 3, 2);

                return;
            }
            else if (this.worksheets.method_2() == null && IsStructuredReference(a.GetText()))
            {
                // Structured references are tried only when worksheets.method_2() is null;
                // otherwise such text falls through to the reference encoders.
                bool setOption;
                
                // The sheet index passed is -1 when no current cell is set, else the index of the
                // cell's worksheet; baseRow and baseColumn give the position the reference is
                // relative to.
                a.SetRawData(AreaTokenEncoder.VHtuSwddH(this.worksheets,
                        cell == null ? -1 : cell.GetCells().GetWorksheet().Index, this.baseRow, this.baseColumn, a.GetText(), b,
                        out setOption));
                // VHtuSwddH reports through setOption whether option B must be turned on; it is
                // only ever switched on here, never off.
                if (setOption)
                    this.SetOptionB(true);

                return;
            }
            else if (!IsSingleReference(a.GetText()))
            {
                // Text that IsSingleReference rejects, such as an area or several colon-joined
                // parts, goes through the colon splitter.
                a.SetRawData(this.EncodeReferenceChain(a, b));
                return;
            }

            // Remaining case: a single reference, possibly sheet-qualified; EncodeReference turns
            // it into a name if it does not parse.
            a.SetRawData(this.EncodeReference(a, a.GetText(), b));
        }
    }
    
    /// <summary>
    /// Encodes one cell reference, optionally prefixed by a sheet name and '!'; text that does not
    /// parse, names an unknown sheet or throws along the way is encoded by EncodeDefinedName
    /// instead of failing.
    /// </summary>
    internal byte[] EncodeReference(FormulaNode a, String cellRef, TokenClass c)
    {
        int r = 0, c1 = 0;
        bool rowAbsolute = false, columnAbsolute = false, wholeRows = false, wholeColumns = false;
        try
        {
            
            // idx is used as the position of '!' in cellRef, with -1 meaning there is none.
            int idx = 
                ValueConverter.xKsuHnYSH(cellRef, '!');


            // A reference that ends in '!' has nothing after the sheet to parse, so a 2-byte token
            // is returned at once.
            if (idx == cellRef.Length - 1) //the exclamation character is found at the end...
            {
                byte[] bts1 = new byte[2];
                bts1[0] = 0x1C;
                bts1[1] = 0x17;//Error
                return bts1;
            }
            else if (idx == -1)
            {
                // The fourth argument is false here, while the area encoders pass true; text that
                // does not parse as a cell is encoded as a defined name.
                if (!ParseReferenceEnd(cellRef, out r, out c1, false, ref rowAbsolute, ref columnAbsolute, ref wholeRows, ref wholeColumns))
                {
                    return EncodeDefinedName(a, cellRef, c);
                }
                // Layout: id byte, row at bytes 1-4, column at bytes 5-6, with the relative flags
                // in byte 6, the column's high byte.
                byte[] bts2 = new byte[7];
                ByteReader.Fi973KKdM(bts2, 1, r, this.baseRow, rowAbsolute, this.HasOptionA());
                ByteReader.HunBwjrnI(bts2, 5, c1, this.baseColumn, columnAbsolute, this.HasOptionA());

                if (!columnAbsolute)
                    bts2[6] |= 0x40;
                if (!rowAbsolute)
                    bts2[6] |= 0x80;

                // Under option A the ids 0x2C, 0x4C and 0x6C replace 0x24, 0x44 and 0x64, matching
                // the HasOptionA() flag already passed to the row and column writers.
                if (this.HasOptionA())
                {
                    
                    switch (c)
                    {
                        case TokenClass.VALUE:
                            bts2[0] = 0x2C;
                            break;
                        case TokenClass.REFERENCE:
                            bts2[0] = 0x4C;
                            break;
                        case TokenClass.ARRAY:
                            bts2[0] = 0x6C;
                            break;
                    }
                }
                else
                switch (c)
                {
                    case TokenClass.VALUE:
                        bts2[0] = 0x24;
                        break;
                    case TokenClass.REFERENCE:
                        bts2[0] = 0x44;
                        break;
                    case TokenClass.ARRAY:
                        bts2[0] = 0x64;
                        break;
                }

                return bts2;
            }
            else
            {
                // A '!' at position 0 leaves the sheet name empty for the lookup below.
                string sheetName = "";
                if(idx != 0)
                    sheetName = cellRef.Substring(0, idx);

                int xti = -1;
                // The lookup result is read by position: ind is written into the token, while xti
                // and sh are only passed on to EncodeExternalName.
                int[] temp = ValueConverter.xCN87pQJT(this.worksheets, sheetName);
                int ind = temp[0];
                xti = temp[1];
                int sh = temp[2];

                string cellRef2 = cellRef.Substring(idx + 1);

                // The whole text, sheet prefix included, is then encoded as a name.
                if (ind == -1)//Invalid sheet name...
                    return EncodeDefinedName(a, cellRef, c);
                if (!ParseReferenceEnd(cellRef2, out r, out c1, false, ref rowAbsolute, ref columnAbsolute, ref wholeRows, ref wholeColumns))
                {
                    // One specific text after '!', compared with IUuZohKNx(397304), gives a 9-byte
                    // token holding only the sheet index with all row and column bytes zero; any
                    // other unparsable text is encoded as an external name using the lookup
                    // results.
                    if (cellRef2 == FeatureFlags.IUuZohKNx(397304))
                    {
                        byte[] temp3 = new byte[9];
                        switch (c)
                        {
                            case TokenClass.VALUE:
                                temp3[0] = 0x3C;
                                break;
                            case TokenClass.REFERENCE:
                                temp3[0] = 0x5C;
                                break;
                            case TokenClass.ARRAY:
                                temp3[0] = 0x7C;
                                break;
                        }
                        System.Array.Copy(System.BitConverter.GetBytes((ushort)ind), 0, temp3, 1, 2);
                        return temp3;
                    }
                    else
                    {
                        return this.EncodeExternalName(this.worksheets, xti, ind, sh, cellRef2, a.GetState(), c);
                    }
                }
                else
                {
                    // Layout: id byte, sheet index at bytes 1-2, row at 3-6, column at 7-8, with
                    // the relative flags in byte 8.
                    byte[] bts2 = new byte[9];
                    ByteReader.Fi973KKdM(bts2, 3, r, this.baseRow, rowAbsolute, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts2, 7, c1, this.baseColumn, columnAbsolute, this.HasOptionA());

                    if (!columnAbsolute)
                        bts2[8] |= 0x40;
                    if (!rowAbsolute)
                        bts2[8] |= 0x80;
                    switch (c)
                    {
                        case TokenClass.VALUE:
                            bts2[0] = 0x3A;
                            break;
                        case TokenClass.REFERENCE:
                            bts2[0] = 0x5A;
                            break;
                        case TokenClass.ARRAY:
                            bts2[0] = 0x7A;
                            break;
                    }

                    System.Array.Copy(System.BitConverter.GetBytes((ushort)ind), 0, bts2, 1, 2);

                    return bts2;
                }
            }
        }
        catch (System.Exception)
        {
            // Any exception from parsing, the sheet lookup or the byte writers falls back to
            // encoding the whole text as a defined name.
            return EncodeDefinedName(a, cellRef, c);
        }
    }

    /// <summary>
    /// Picks an encoder by counting ':' and locating '!': no colon goes to EncodeReference, one
    /// colon to an area or sheet-qualified area, several colons to a chain of areas or a sheet area
    /// split at the last colon.
    /// </summary>
    private byte[] EncodeReferenceChain(FormulaNode a, TokenClass b)
    {
        int idx1 = a.GetText().IndexOf(':');
        if (idx1 == -1)//No range for this reference...
            return this.EncodeReference(a, a.GetText(), b);

        int idx2 = a.GetText().LastIndexOf(':');
        // A ':' directly followed by '\' is not used as the split point; idx1 jumps to the last
        // ':', so such text takes the one-colon path.
        if (idx1 != a.GetText().Length - 1 && a.GetText()[idx1 + 1] == '\\')
            idx1 = idx2;

        // The last '!' in the whole text serves the several-colon branch; the one-colon branch
        // searches again inside the first part only.
        int idx3 = a.GetText().LastIndexOf('!');
        // For "Sheet2!A1:B3", sect0 is "Sheet2!A1" with '!' at 6 and sect1 is "B3", so
        // EncodeExternalReference receives both parts and position 6.
        if (idx1 == idx2)//One ':' is found.
        {
            string sect0 = a.GetText().Substring(0, idx1);
            // Only trailing whitespace of the second part is trimmed.
            string sect1 = a.GetText().Substring(idx1 + 1).TrimEnd();
            if (sect0 != null && sect1 != null)
            {
                idx3 = sect0.LastIndexOf('!');
                if (idx3 == -1)
                    return this.EncodeAreaReference(a, sect0, sect1, b);
                else
                    return this.EncodeExternalReference(a, sect0, sect1, idx3, b);

            }
            else
                return null;
        }

        //More ':' are found. so we will parse range

        if (idx3 == -1)//No '!' is found.
        {
            // Parts are paired into areas; for "A1:B2:C3" the parts give area(A1,B2) and a lone
            // reference C3, which, when both parse, makes 13 + 7 + 1 = 21 bytes.
            string[] parts = a.GetText().Split(':');
            ArrayList al = new ArrayList();
            int size = 0;

            for (int i = 0; i < parts.Length; i += 2)
            {

                byte[] bt;
                if (i + 1 >= parts.Length)
                    bt = this.EncodeReference(a, parts[i], b);
                else
                    bt = this.EncodeAreaReference(a, parts[i], parts[i + 1], b);

                al.Add(bt);
                size += bt.Length;

                // Each part after the first needs one extra byte for the operator that joins it to
                // the result so far.
                if (i != 0)
                    size += 1;
            }


            byte[] btr = new byte[size];
            int ind2 = 0;
            for (int j3 = 0; j3 < al.Count; j3++)
            {
                byte[] tempbt2 = (byte[])al[j3];
                System.Array.Copy(tempbt2, 0, btr, ind2, tempbt2.Length);
                ind2 += tempbt2.Length;

                if (j3 != 0)
                {
                    // The join byte follows the second and each later part, so three areas come
                    // out as A, B, 0x11, C, 0x11.
                    btr[ind2++] = 0x11;
                }
            }

            return btr;
        }
        else
        {
            //Range info in sheet...
            string sheetName = a.GetText().Substring(0, idx3);
            // The sheet is whatever precedes the last '!', so for "'a:b'!A1:B2" the colon inside
            // the quoted name is kept: the sheet is "'a:b'", cell1 is "A1" and cell2 is "B2".
            string cell1 = a.GetText().Substring(idx3 + 1, idx2 - idx3 - 1);
            string cell2 = a.GetText().Substring(idx2 + 1);

            return EncodeExternalArea(a, sheetName, cell1, cell2, b);
        }
    }

    /// <summary>
    /// Encodes two reference ends as one 13-byte area on the current sheet, or as two separate
    /// references joined by 0x11 when the ends do not fit one area.
    /// </summary>
    internal byte[] EncodeAreaReference(FormulaNode a, string s1, string s2, TokenClass b)
    {
        byte[] bts = new byte[13];

        bool rowAbsolute1 = false, columnAbsolute1 = false, wholeRows1 = false, wholeColumns1 = false;
        bool rowAbsolute2 = false, columnAbsolute2 = false, wholeRows2 = false, wholeColumns2 = false;
        int r1, cr1;
        bool forward1, forward2;

        int r2, cr2;


        try
        {
            
            forward1 = ParseReferenceEnd(s1, out r1, out cr1, true, ref rowAbsolute1, ref columnAbsolute1, ref wholeRows1, ref wholeColumns1);
            forward2 = ParseReferenceEnd(s2, out r2, out cr2, true, ref rowAbsolute2, ref columnAbsolute2, ref wholeRows2, ref wholeColumns2);
            // One area needs both ends to parse and to agree on whole-row and whole-column form;
            // otherwise the ends are encoded separately.
            if (!(forward1 && forward2 && wholeRows1 == wholeRows2 && wholeColumns1 == wholeColumns2))
            {
                // In the fallback, a reference class becomes VALUE and only ARRAY is kept.
                if (b != TokenClass.ARRAY)
                    b = TokenClass.VALUE;
                    
                // The node's text is overwritten with each end, and its raw data cleared, before
                // each call; after the fallback the node's text is s2.
                a.SetText(s1);
                a.SetRawData(null);
                byte[] b1 = EncodeReference(a, a.GetText(), b);
                a.SetText(s2);
                a.SetRawData(null);
                byte[] b2 = EncodeReference(a, a.GetText(), b);
                // The two references are followed by one 0x11 byte, so two 7-byte references give
                // 15 bytes.
                bts = new byte[b1.Length + b2.Length + 1];
                System.Array.Copy(b1, 0, bts, 0, b1.Length);
                System.Array.Copy(b2, 0, bts, b1.Length, b2.Length);
                bts[bts.Length - 1] = 0x11;
                return bts;
            }

            // Checking wholeRows1 alone is enough, since the test above already made both ends
            // agree.
            if (wholeRows1)
            {
                // For whole rows the first column bytes stay zero and the last column is 16383, so
                // the area spans columns 0 through 16383 of the parsed rows.
                ByteReader.Fi973KKdM(bts, 1, r1, this.baseRow, rowAbsolute1, this.HasOptionA());
                ByteReader.Fi973KKdM(bts, 5, r2, this.baseRow, rowAbsolute2, this.HasOptionA());
                // GetBytes of an int gives four bytes, of which only the low two are copied into
                // bytes 11-12; the relative-row flag is then ORed into byte 12.
                System.Array.Copy(System.BitConverter.GetBytes(16383), 0, bts, 11, 2);
                if (!rowAbsolute1)
                    bts[10] |= 0x80;
                if (!rowAbsolute2)
                    bts[12] |= 0x80;
            }
            else if (wholeColumns1)
            {
                // For whole columns the first row bytes stay zero and bytes 5-8 get 1048575, so
                // the area spans rows 0 through 1048575.
                System.Array.Copy(System.BitConverter.GetBytes(1048575), 0, bts, 5, 4);
                ByteReader.HunBwjrnI(bts, 9, cr1, this.baseColumn, columnAbsolute1, this.HasOptionA());
                ByteReader.HunBwjrnI(bts, 11, cr2, this.baseColumn, columnAbsolute2, this.HasOptionA());
                if (!columnAbsolute1)
                    bts[10] |= 0x40;
                if (!columnAbsolute2)
                    bts[12] |= 0x40;
            }
            else
            {
                // Layout: id byte, first row at 1-4, last row at 5-8, first column at 9-10, last
                // column at 11-12, with each column's flags in its high byte.
                ByteReader.Fi973KKdM(bts, 1, r1, this.baseRow, rowAbsolute1, this.HasOptionA());
                ByteReader.Fi973KKdM(bts, 5, r2, this.baseRow, rowAbsolute2, this.HasOptionA());
                ByteReader.HunBwjrnI(bts, 9, cr1, this.baseColumn, columnAbsolute1, this.HasOptionA());
                ByteReader.HunBwjrnI(bts, 11, cr2, this.baseColumn, columnAbsolute2, this.HasOptionA());

                if (!rowAbsolute1)
                    bts[10] |= 0x80;
                if (!columnAbsolute1)
                    bts[10] |= 0x40;
                if (!rowAbsolute2)
                    bts[12] |= 0x80;
                if (!columnAbsolute2)
                    bts[12] |= 0x40;
            }
        }
        catch (System.Exception)
        {
            // Any failure while parsing or writing, including in the fallback calls, becomes this
            // CellsException.
            throw new CellsException(ExceptionType.Formula, CachedText);
        }

        // Under option A the ids 0x2D, 0x4D and 0x6D replace 0x25, 0x45 and 0x65.
        if (this.HasOptionA())
        {
            switch (b)
            {
                case TokenClass.VALUE:
                    bts[0] = 0x2D;
                    break;
                case TokenClass.REFERENCE:
                    bts[0] = 0x4D;
                    break;
                case TokenClass.ARRAY:
                    bts[0] = 0x6D;
                    break;
            }
        }
        else
            switch (b)
            {
                case TokenClass.VALUE:
                    bts[0] = 0x25;
                    break;
                case TokenClass.REFERENCE:
                    bts[0] = 0x45;
                    break;
                case TokenClass.ARRAY:
                    bts[0] = 0x65;
                    break;
            }

        return bts;
    }
    
    /// <summary>
    /// The name must be non-empty; only a name with a quote at both ends is changed, so "'My
    /// Sheet'" becomes "My Sheet" before the replacement below runs.
    /// </summary>
    private static string UnquoteSheetName(string name)
    {
        if (name[0] == '\'' && name[name.Length - 1] == '\'')
        {
            name = name.Substring(1, name.Length - 2);
            name = name.Replace(FeatureFlags.IUuZohKNx(397318), FeatureFlags.IUuZohKNx(397326));
        }
        return name;
    }

    /// <summary>
    /// Encodes a sheet-qualified area as a 15-byte token: id byte, sheet index at 1-2, rows at 3-6
    /// and 7-10, columns at 11-12 and 13-14.
    /// </summary>
    private byte[] EncodeExternalArea(FormulaNode a, string sheetName, string cell1, string cell2, TokenClass b)
    {
        try
        {
            sheetName = UnquoteSheetName(sheetName);
            int[] indices1 = ValueConverter.xCN87pQJT(this.worksheets, sheetName);
            int ind1 = indices1[0];
            byte[] bts = new byte[15];
            // The sheet index is written before the ends are parsed; a fallback below builds a new
            // array, so its bytes carry no sheet index.
            System.Array.Copy(System.BitConverter.GetBytes((ushort)ind1), 0, bts, 1, 2);

            bool rowAbsolute1 = false, columnAbsolute1 = false, wholeRows1 = false, wholeColumns1 = false;
            bool rowAbsolute2 = false, columnAbsolute2 = false, wholeRows2 = false, wholeColumns2 = false;
            int r1, cr1;
            bool forward1, forward2;


            int r2, cr2;


            try
            {
                
                forward1 = ParseReferenceEnd(cell1, out r1, out cr1, true, ref rowAbsolute1, ref columnAbsolute1, ref wholeRows1, ref wholeColumns1);
                forward2 = ParseReferenceEnd(cell2, out r2, out cr2, true, ref rowAbsolute2, ref columnAbsolute2, ref wholeRows2, ref wholeColumns2);
                // Same rule as in EncodeAreaReference: unparsable or mismatched ends become two
                // references joined by 0x11.
                if (!(forward1 && forward2 && wholeRows1 == wholeRows2 && wholeColumns1 == wholeColumns2))
                {
                    if (b != TokenClass.ARRAY)
                        b = TokenClass.VALUE;

                    a.SetText(cell1);
                    a.SetRawData(null);
                    byte[] btb1 = EncodeReference(a, a.GetText(), b);
                    a.SetText(cell2);
                    a.SetRawData(null);
                    byte[] btb2 = EncodeReference(a, a.GetText(), b);
                    bts = new byte[btb1.Length + btb2.Length + 1];
                    System.Array.Copy(btb1, 0, bts, 0, btb1.Length);
                    System.Array.Copy(btb2, 0, bts, btb1.Length, btb2.Length);
                    bts[bts.Length - 1] = 0x11; //Indicates range operator.
                    return bts;
                }

                if (wholeRows1)
                {
                    ByteReader.Fi973KKdM(bts, 3, r1, this.baseRow, rowAbsolute1, this.HasOptionA());
                    ByteReader.Fi973KKdM(bts, 7, r2, this.baseRow, rowAbsolute2, this.HasOptionA());
                    System.Array.Copy(System.BitConverter.GetBytes(16383), 0, bts, 13, 2);
                    if (!rowAbsolute1)
                        bts[12] |= 0x80;
                    if (!rowAbsolute2)
                        bts[14] |= 0x80;
                }
                else if (wholeColumns1)
                {
                    System.Array.Copy(System.BitConverter.GetBytes(1048575), 0, bts, 7, 4);
                    ByteReader.HunBwjrnI(bts, 11, cr1, this.baseColumn, columnAbsolute1, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts, 13, cr2, this.baseColumn, columnAbsolute2, this.HasOptionA());
                    if (!columnAbsolute1)
                        bts[12] |= 0x40;
                    if (!columnAbsolute2)
                        bts[14] |= 0x40;
                }
                else
                {
                    ByteReader.Fi973KKdM(bts, 3, r1, this.baseRow, rowAbsolute1, this.HasOptionA());
                    ByteReader.Fi973KKdM(bts, 7, r2, this.baseRow, rowAbsolute2, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts, 11, cr1, this.baseColumn, columnAbsolute1, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts, 13, cr2, this.baseColumn, columnAbsolute2, this.HasOptionA());

                    if (!rowAbsolute1)
                        bts[12] |= 0x80;
                    if (!columnAbsolute1)
                        bts[12] |= 0x40;
                    if (!rowAbsolute2)
                        bts[14] |= 0x80;
                    if (!columnAbsolute2)
                        bts[14] |= 0x40;
                }
            }
            catch (System.Exception)
            {
                throw new CellsException(ExceptionType.Formula, CachedText);
            }

            // Only one id family is used here, with no option-A variant.
            switch (b)
            {
                case TokenClass.VALUE:
                    bts[0] = 0x3B;
                    break;
                case TokenClass.REFERENCE:
                    bts[0] = 0x5B;
                    break;
                case TokenClass.ARRAY:
                    bts[0] = 0x7B;
                    break;
            }

            return bts;

        }
        catch (System.Exception)
        {
            // Failures in the sheet lookup as well as the inner CellsException all come out as
            // this CellsException.
            throw new CellsException(ExceptionType.Formula, CachedText);
        }

    }

    /// <summary>
    /// book is the text before the ':' with its '!' at pos, and s is the text after it; for
    /// "Sheet2!A1:B3" book is "Sheet2!A1", s is "B3" and pos is 6.
    /// </summary>
    private byte[] EncodeExternalReference(FormulaNode a, string book, string s, int pos, TokenClass b)
    {
        // If s contains the text from IUuZohKNx(397332), both sides are encoded separately as
        // VALUE references and joined by 0x11, ignoring b.
        if (s.IndexOf(FeatureFlags.IUuZohKNx(397332)) != -1)
        {
            byte[] bts = EncodeReference(a, book, TokenClass.VALUE);
            byte[] bts2 = EncodeReference(a, s, TokenClass.VALUE);
            byte[] bts3 = new byte[bts.Length + bts2.Length + 1];
            System.Array.Copy(bts, bts3, bts.Length);
            System.Array.Copy(bts2, 0, bts3, bts.Length, bts2.Length);
            bts3[bts3.Length - 1] = 0x11;
            return bts3;
        }
        //Get the external index since the sheet is existing...
        int xti = 0;//Default is internal link

        if (this.worksheets.GetExternalLinks() != null && this.worksheets.GetExternalLinks().Count != 0)
        {
            for (int index30 = 0; index30 < this.worksheets.GetExternalLinks().Count; index30++)
            {
                LinkTarget link = this.worksheets.GetExternalLinks().Gi0KQbSth(index30);
                if (link.IsSelfReference())
                {
                    xti = index30;
                    break;
                }
            }
        }
        try
        {
            string s0 = book.Substring(0, pos);
            s0 = UnquoteSheetName(s0);


            int[] indices1 = ValueConverter.xCN87pQJT(this.worksheets, s0);
            int ind1 = indices1[0];

            // Unlike EncodeExternalArea, an unknown sheet still gets an index, from
            // FindOrAddSheetEntry under the chosen link.
            if (ind1 == -1)
                ind1 = this.worksheets.GetExternSheets().FindOrAddSheetEntry(xti, -1);

            byte[] bts = new byte[15];
            System.Array.Copy(System.BitConverter.GetBytes((ushort)ind1), 0, bts, 1, 2);

            // From here book holds only the cell part after '!', for example "A1".
            book = book.Substring(pos + 1);

            bool rowAbsolute1 = false, columnAbsolute1 = false, wholeRows1 = false, wholeColumns1 = false;
            bool rowAbsolute2 = false, columnAbsolute2 = false, wholeRows2 = false, wholeColumns2 = false;
            int r1, cr1;
            bool forward1, forward2;


            int r2, cr2;


            try
            {

                forward1 = ParseReferenceEnd(book, out r1, out cr1, true, ref rowAbsolute1, ref columnAbsolute1, ref wholeRows1, ref wholeColumns1);
                forward2 = ParseReferenceEnd(s, out r2, out cr2, true, ref rowAbsolute2, ref columnAbsolute2, ref wholeRows2, ref wholeColumns2);
                // Same fallback rule as in EncodeAreaReference; the node's text ends up as s.
                if (!(forward1 && forward2 && wholeRows1 == wholeRows2 && wholeColumns1 == wholeColumns2))
                {
                    if (b != TokenClass.ARRAY)
                        b = TokenClass.VALUE;

                    a.SetText(book);
                    a.SetRawData(null);
                    byte[] btb1 = EncodeReference(a, a.GetText(), b);
                    a.SetText(s);
                    a.SetRawData(null);
                    byte[] btb2 = EncodeReference(a, a.GetText(), b);
                    bts = new byte[btb1.Length + btb2.Length + 1];
                    System.Array.Copy(btb1, 0, bts, 0, btb1.Length);
                    System.Array.Copy(btb2, 0, bts, btb1.Length, btb2.Length);
                    bts[bts.Length - 1] = 0x11;
                    return bts;
                }

                if (wholeRows1)
                {
                    ByteReader.Fi973KKdM(bts, 3, r1, this.baseRow, rowAbsolute1, this.HasOptionA());
                    ByteReader.Fi973KKdM(bts, 7, r2, this.baseRow, rowAbsolute2, this.HasOptionA());
                    System.Array.Copy(System.BitConverter.GetBytes(16383), 0, bts, 13, 2);
                    if (!rowAbsolute1)
                        bts[12] |= 0x80;
                    if (!rowAbsolute2)
                        bts[14] |= 0x80;
                }
                else if (wholeColumns1)
                {
                    System.Array.Copy(System.BitConverter.GetBytes(1048575), 0, bts, 7, 4);
                    ByteReader.HunBwjrnI(bts, 11, cr1, this.baseColumn, columnAbsolute1, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts, 13, cr2, this.baseColumn, columnAbsolute2, this.HasOptionA());
                    if (!columnAbsolute1)
                        bts[12] |= 0x40;
                    if (!columnAbsolute2)
                        bts[14] |= 0x40;
                }
                else
                {
                    ByteReader.Fi973KKdM(bts, 3, r1, this.baseRow, rowAbsolute1, this.HasOptionA());
                    ByteReader.Fi973KKdM(bts, 7, r2, this.baseRow, rowAbsolute2, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts, 11, cr1, this.baseColumn, columnAbsolute1, this.HasOptionA());
                    ByteReader.HunBwjrnI(bts, 13, cr2, this.baseColumn, columnAbsolute2, this.HasOptionA());

                    if (!rowAbsolute1)
                        bts[12] |= 0x80;
                    if (!columnAbsolute1)
                        bts[12] |= 0x40;
                    if (!rowAbsolute2)
                        bts[14] |= 0x80;
                    if (!columnAbsolute2)
                        bts[14] |= 0x40;
                }
            }
            catch (System.Exception)
            {
                throw new CellsException(ExceptionType.Formula, CachedText);
            }

            // The ids match those of EncodeExternalArea, so both paths give the same token shape.
            switch (b)
            {
                case TokenClass.VALUE:
                    bts[0] = 0x3B;
                    break;
                case TokenClass.REFERENCE:
                    bts[0] = 0x5B;
                    break;
                case TokenClass.ARRAY:
                    bts[0] = 0x7B;
                    break;
            }

            return bts;

        }
        catch (System.Exception)
        {
            throw new CellsException(ExceptionType.Formula, CachedText);
        }

    }

    ///<summary>
    ///Write the header bytes of an argument list token.
    ///</summary>
    private TokenClass[] EncodeArrayHeader(FormulaNode a, TokenClass targetType)
    {
        // When iew(17756) is true, the node's existing raw data is reused and must already hold at
        // least three bytes.
        bool headerOnly = FeatureFlags.iew(17756);

        if (headerOnly || (a.method_7() != null && a.method_7().Count != 0))//vari...
        {
            if (!headerOnly)
            {
                // More than 255 entries cannot fit the one-byte count and are rejected.
                if (a.method_7().Count > 255)
                    throw new CellsException(ExceptionType.Formula, CachedText);

                a.SetRawData(new byte[4]);
                // ARRAY selects 0x62; any other target class selects 0x42.
                if (targetType == TokenClass.ARRAY)
                    a.method_9()[0] = 0x62;
                else
                    a.method_9()[0] = 0x42;
            }

            // Byte 1 holds the number of entries from method_7(), and byte 2 is always 0x04 in
            // this branch.
            a.method_9()[1] = (byte)a.method_7().Count;
            a.method_9()[2] = (byte)0x04;
        }
        else//fixed args...
        {
            // With no entries, a fixed 4-byte token 0x19, 0x10, 0, 0 is written.
            a.SetRawData(new byte[4]);
            a.method_9()[0] = 0x19;
            a.method_9()[1] = 0x10;
        }
        // Every branch returns the same static array.
        return BuiltInFunctionInfo.uhlvpC0ok;
    }
    private TokenClass[] EncodeFunctionCall(FormulaNode a, ushort inx, TokenClass targetType, ParseContext forward)
    {
        // When iew(17760) is true, the existing raw data is reused and only bytes 1-3 are written
        // below.
        if (!FeatureFlags.iew(17760))
        {
            a.SetRawData(new byte[4]);
            switch (targetType)
            {
                case TokenClass.VALUE:
                    a.method_9()[0] = 0x22;
                    break;
                case TokenClass.REFERENCE:
                    a.method_9()[0] = 0x42;
                    break;
                case TokenClass.ARRAY:
                    a.method_9()[0] = 0x62;
                    break;
            }
        }

        // With no entries, byte 1 keeps its old value, zero on a newly made array.
        if (a.method_7() != null && a.method_7().Count != 0)
            a.method_9()[1] = (byte)a.method_7().Count;

        // The index goes into bytes 2-3; for index 4 with two entries and a VALUE target the token
        // is 22 02 04 00.
        System.Array.Copy(System.BitConverter.GetBytes(inx), 0, a.method_9(), 2, 2);

        // The token classes returned by dyz for this index are handed back to the caller.
        return ValueConverter.dyz(inx, forward);
    }

    private TokenClass[] EncodeNameToken(FormulaNode a, ushort inx, TokenClass targetType, ParseContext forward)
    {
        // When iew(17764) is true, the existing raw data is reused and the id depends only on
        // whether the node has a parent.
        if (FeatureFlags.iew(17764))
        {
            if (a.GetParent() != null)
                a.method_9()[0] = 0x61;
            else
                a.method_9()[0] = 0x41;
        }
        else
        {
            a.SetRawData(new byte[3]);
            // Option A always selects 0x21, whatever the target class is.
            if (this.HasOptionA())
            {
                a.method_9()[0] = 0x21;
            }
            else
            {
                switch (targetType)
                {
                    case TokenClass.ARRAY:
                        a.method_9()[0] = 0x61;
                        break;
                    case TokenClass.VALUE:
                        a.method_9()[0] = 0x21;
                        break;
                    case TokenClass.REFERENCE:
                        // A reference target becomes 0x61 only when ff5qSW6v3 gives ARRAY for this
                        // index and the node has a parent; otherwise it is 0x41.
                        if (ValueConverter.ff5qSW6v3(inx, forward) == TokenClass.ARRAY && a.GetParent() != null)
                            a.method_9()[0] = 0x61;
                        else
                            a.method_9()[0] = 0x41;
                        break;
                }
            }
        }

        // The 16-bit index fills bytes 1-2, so the token is id, low byte, high byte.
        System.Array.Copy(System.BitConverter.GetBytes(inx), 0, a.method_9(), 1, 2);

        return ValueConverter.dyz(inx, forward);

    }
}
}
