/*
 * Turns parsed formula nodes into the byte tokens a formula is stored as. It covers areas that
 * span several sheets, sheet-qualified ranges, defined and external names, pivot field names, and
 * built-in or named function calls. Some encoders return a byte array for the caller to store; the
 * others write the bytes straight into the node through SetRawData and return the argument classes
 * looked up for the function. Several of them read and may extend the workbook's external-link
 * list and extern-sheet table held by worksheets, so encoding a formula can add entries there.
 * When IsShared() is true, relative rows and columns are stored as offsets from RelativeRowBase
 * and RelativeColumnBase. Failures inside the try blocks leave as a CellsException of type Formula
 * carrying FormulaErrorMessage.
 */
namespace CellReferenceParsing
{
    using Aspose.Cells;
    using FormulaNodeKinds;
    using Formulas;
    using LinkModel;
    using FormulaParseContexts;
    using Pivot.Cache;
    using ExternalLinkTargets;
    using System;
    using FormulaTokenClasses;

    internal partial class CellReferenceHelper
    {
        /// <summary>
        /// Builds an 11-byte area token for a range over the sheets firstSheet through lastSheet.
        /// Byte 0 is the header and bytes 1-2 hold the extern-sheet index. Bytes 3-4 hold the first
        /// row and bytes 5-6 the last row. Byte 7 holds the first column, with its relative flags
        /// in byte 8. Byte 9 holds the last column, with its flags in byte 10. In the flag bytes,
        /// 0x80 marks a relative row and 0x40 a relative column.
        /// </summary>
        private byte[] EncodeAreaReference(FormulaTokens3.FormulaNode node, string firstSheet, string lastSheet, string firstCell, string lastCell, TokenClass tokenClass)
        {
            // The link index defaults to 0. It becomes the position of the first external link
            // that refers to this workbook itself. With no links, or none that refers to itself, 0
            // is used.
            int linkIndex = 0;
            if ((this.worksheets.GetExternalLinks() != null) && (this.worksheets.GetExternalLinks().Count != 0))
            {
                for (int m = 0; m < this.worksheets.GetExternalLinks().Count; m++)
                {
                    LinkTarget target = this.worksheets.GetExternalLinks().Gi0KQbSth(m);
                    if (!target.IsSelfReference())
                    {
                        continue;
                    }
                    linkIndex = m;
                    break;
                }
            }
            try
            {
                // Sheet names are matched without regard to case after quotes are removed, so
                // 'sheet1' and SHEET1 both find Sheet1. The lowest matching position wins.
                string name = firstSheet;
                name = this.UnquoteSheetName(name).ToUpper();
                // firstIndex and lastIndex stay 0 until a match sets them; found records whether
                // the value is real.
                bool found = false;
                int firstIndex = 0;
                int lastIndex = 0;
                for (int n = 0; n < this.worksheets.Count; n++)
                {
                    if (this.worksheets[n].Name.ToUpper() != name)
                    {
                        continue;
                    }
                    found = true;
                    firstIndex = n;
                    break;
                }
                // An unknown first sheet is reported here, but the outer catch replaces this
                // message with FormulaErrorMessage.
                if (!found)
                {
                    throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(392446) + node.GetText());
                }
                // The same lookup repeats for lastSheet, reusing name and found.
                name = lastSheet;
                name = this.UnquoteSheetName(name).ToUpper();
                found = false;
                for (int o = 0; o < this.worksheets.Count; o++)
                {
                    if (this.worksheets[o].Name.ToUpper() != name)
                    {
                        continue;
                    }
                    lastIndex = o;
                    found = true;
                    break;
                }
                // A last sheet that comes before the first one, e.g. Sheet3:Sheet1, falls through
                // to the throw at the end of the try.
                if (found && (lastIndex >= firstIndex))
                {
                    // An existing extern-sheet entry for the same link and sheet span is reused.
                    // When the lookup yields -1, AddEntry is asked for one and its result becomes
                    // the index.
                    int externIndex = this.worksheets.GetExternSheets().FindOrAddRangeEntry(linkIndex, firstIndex, lastIndex);
                    if (externIndex == -1)
                    {
                        externIndex = this.worksheets.GetExternSheets().AddEntry((ushort) linkIndex, (ushort) firstIndex, (ushort) lastIndex);
                    }
                    // The buffer starts zeroed. Fields a case does not write, such as the first
                    // column of a whole row or the first row of a whole column, therefore stay 0,
                    // as do unset flag bits.
                    byte[] dst = new byte[11];
                    Array.Copy(BitConverter.GetBytes((ushort) externIndex), 0, dst, 1, 2);
                    bool rowAbsolute = false;
                    bool columnAbsolute = false;
                    bool wholeRow = false;
                    bool wholeColumn = false;
                    try
                    {
                        int row;
                        int column;
                        // Parses the first corner into its row and column. It also reports whether
                        // each is absolute and whether the text named a whole row or a whole
                        // column.
                        TryParseCellReference(firstCell, out row, out column, true, ref rowAbsolute, ref columnAbsolute, ref wholeRow, ref wholeColumn);
                        // A whole row stores its row in bytes 3-4, leaves the first column at 0
                        // and sets the last column to 0xff. The area therefore covers columns 0
                        // through 255 of those rows.
                        if (wholeRow)
                        {
                            if (this.IsShared() && !rowAbsolute)
                            {
                                // When shared, a relative row is stored as a 16-bit offset from
                                // RelativeRowBase, and the offset wraps below the base. With base
                                // 10 and row 7, (0xffff - 10) + 7 + 1 = 65533, the 16-bit form of
                                // -3.
                                if (row >= this.RelativeRowBase)
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 3, 2);
                                }
                                else
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 3, 2);
                                }
                            }
                            else
                            {
                                // Otherwise the row itself is written, taking the first two bytes
                                // of the int's four.
                                Array.Copy(BitConverter.GetBytes(row), 0, dst, 3, 2);
                            }
                            dst[9] = 0xff;
                            if (!rowAbsolute)
                            {
                                // Byte 8 is the high byte of the first column field; 0x80 there
                                // marks the row as relative.
                                dst[8] = (byte) (dst[8] | 0x80);
                            }
                        }
                        else if (wholeColumn)
                        {
                            // A whole column sets the last row to 0xffff and leaves the first row
                            // at 0, so the area covers every row of that column.
                            dst[5] = 0xff;
                            dst[6] = 0xff;
                            if (this.IsShared() && !columnAbsolute)
                            {
                                // When shared, a relative column is stored as a one-byte offset
                                // from RelativeColumnBase, wrapping below it. Base 5 and column 2
                                // give (0xff - 5) + 2 + 1 = 253, the 8-bit form of -3.
                                if (column >= this.RelativeColumnBase)
                                {
                                    dst[7] = (byte) (column - this.RelativeColumnBase);
                                }
                                else
                                {
                                    dst[7] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                                }
                            }
                            else
                            {
                                dst[7] = (byte) column;
                            }
                            if (!columnAbsolute)
                            {
                                dst[8] = (byte) (dst[8] | 0x40);
                            }
                        }
                        else
                        {
                            // A single cell writes both its row and its column under the same
                            // shared-offset rules, then sets each relative flag separately.
                            if (this.IsShared() && !rowAbsolute)
                            {
                                if (row >= this.RelativeRowBase)
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 3, 2);
                                }
                                else
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 3, 2);
                                }
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes(row), 0, dst, 3, 2);
                            }
                            if (this.IsShared() && !columnAbsolute)
                            {
                                if (column >= this.RelativeColumnBase)
                                {
                                    dst[7] = (byte) (column - this.RelativeColumnBase);
                                }
                                else
                                {
                                    dst[7] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                                }
                            }
                            else
                            {
                                dst[7] = (byte) column;
                            }
                            if (!rowAbsolute)
                            {
                                dst[8] = (byte) (dst[8] | 0x80);
                            }
                            if (!columnAbsolute)
                            {
                                dst[8] = (byte) (dst[8] | 0x40);
                            }
                        }
                        // The first corner's kind is saved so the second corner can be checked
                        // against it. The flags are reset to false because they are passed by ref
                        // and would otherwise carry the first corner's values into the second
                        // parse.
                        bool firstWholeRow = wholeRow;
                        bool firstWholeColumn = wholeColumn;
                        rowAbsolute = false;
                        columnAbsolute = false;
                        wholeRow = false;
                        wholeColumn = false;
                        TryParseCellReference(lastCell, out row, out column, true, ref rowAbsolute, ref columnAbsolute, ref wholeRow, ref wholeColumn);
                        // Mixing kinds, such as a whole row paired with a single cell, is
                        // rejected. Inside this try the throw is caught and rethrown with
                        // FormulaErrorMessage.
                        if ((firstWholeRow != wholeRow) || (firstWholeColumn != wholeColumn))
                        {
                            throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(392482));
                        }
                        // The last corner fills the last row (bytes 5-6), the last column (byte 9)
                        // and their flags (byte 10), mirroring the first corner.
                        if (wholeRow)
                        {
                            // For a whole row, byte 9 already holds 0xff from the first corner, so
                            // only the last row and its flag are written.
                            if (this.IsShared() && !rowAbsolute)
                            {
                                if (row >= this.RelativeRowBase)
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 5, 2);
                                }
                                else
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 5, 2);
                                }
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes(row), 0, dst, 5, 2);
                            }
                            if (!rowAbsolute)
                            {
                                dst[10] = (byte) (dst[10] | 0x80);
                            }
                        }
                        else if (wholeColumn)
                        {
                            // For a whole column, bytes 5-6 already hold 0xffff from the first
                            // corner, so only the last column and its flag are written.
                            if (this.IsShared() && !columnAbsolute)
                            {
                                if (column >= this.RelativeColumnBase)
                                {
                                    dst[9] = (byte) (column - this.RelativeColumnBase);
                                }
                                else
                                {
                                    dst[9] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                                }
                            }
                            else
                            {
                                dst[9] = (byte) column;
                            }
                            if (!columnAbsolute)
                            {
                                dst[10] = (byte) (dst[10] | 0x40);
                            }
                        }
                        else
                        {
                            if (this.IsShared() && !rowAbsolute)
                            {
                                if (row >= this.RelativeRowBase)
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 5, 2);
                                }
                                else
                                {
                                    Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 5, 2);
                                }
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes(row), 0, dst, 5, 2);
                            }
                            if (this.IsShared() && !columnAbsolute)
                            {
                                if (column >= this.RelativeColumnBase)
                                {
                                    dst[9] = (byte) (column - this.RelativeColumnBase);
                                }
                                else
                                {
                                    dst[9] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                                }
                            }
                            else
                            {
                                dst[9] = (byte) column;
                            }
                            if (!rowAbsolute)
                            {
                                dst[10] = (byte) (dst[10] | 0x80);
                            }
                            if (!columnAbsolute)
                            {
                                dst[10] = (byte) (dst[10] | 0x40);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Any parse or encoding failure in either corner becomes a formula
                        // exception with the generic message.
                        throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                    }
                    // The header byte is written last, only once both corners were encoded without
                    // error.
                    dst[0] = 0x3b;
                    return dst;
                }
                // Reached when the last sheet is missing or comes before the first sheet.
                throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(392518) + this.CurrentCell);
            }
            catch (Exception)
            {
                // Because this catch wraps the whole body, even the sheet-lookup messages above
                // leave the method as FormulaErrorMessage.
                throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
            }
        }

        /// <summary>
        /// Encodes a sheet-qualified range. The first separatorIndex characters of firstReference
        /// are the sheet name, and lastReference is the other corner. It returns either two
        /// separately encoded references followed by a 0x11 byte, or one 11-byte area token. The
        /// area token is laid out as in EncodeAreaReference, with a header chosen by tokenClass.
        /// </summary>
        private byte[] EncodeRangeTokens(FormulaTokens3.FormulaNode node, string firstReference, string lastReference, int separatorIndex, TokenClass tokenClass)
        {
            byte[] buffer;
            byte[] buffer2;
            byte[] buffer3;
            // When lastReference contains the marker string, EncodeReference encodes each side on
            // its own as a Reference-class token. The result is their bytes back to back plus a
            // final 0x11, so parts of 7 and 7 bytes give 15.
            if (lastReference.IndexOf(Resources2.FeatureFlags.IUuZohKNx(392554)) != -1)
            {
                buffer = this.EncodeReference(node, firstReference, TokenClass.Reference);
                buffer2 = this.EncodeReference(node, lastReference, TokenClass.Reference);
                buffer3 = new byte[(buffer.Length + buffer2.Length) + 1];
                Array.Copy(buffer, buffer3, buffer.Length);
                Array.Copy(buffer2, 0, buffer3, buffer.Length, buffer2.Length);
                buffer3[buffer3.Length - 1] = 0x11;
                return buffer3;
            }
            // The same search for a self-referencing link as in EncodeAreaReference, again
            // defaulting to 0.
            int linkIndex = 0;
            if ((this.worksheets.GetExternalLinks() != null) && (this.worksheets.GetExternalLinks().Count != 0))
            {
                for (int m = 0; m < this.worksheets.GetExternalLinks().Count; m++)
                {
                    LinkTarget target = this.worksheets.GetExternalLinks().Gi0KQbSth(m);
                    if (!target.IsSelfReference())
                    {
                        continue;
                    }
                    linkIndex = m;
                    break;
                }
            }
            try
            {
                string sheetName = firstReference.Substring(0, separatorIndex);
                sheetName = this.UnquoteSheetName(sheetName);
                // ValueConverter resolves the sheet name, and only element 0 is used, as the
                // extern-sheet index. When it is -1, an entry for the self link with sheet -1 is
                // found or added instead.
                int[] numArray = Conversions.ValueConverter.xCN87pQJT(this.worksheets, sheetName);
                int index = numArray[0];
                if (index == -1)
                {
                    index = this.worksheets.GetExternSheets().FindOrAddSheetEntry(linkIndex, -1);
                }
                byte[] dst = new byte[11];
                // The index is cast to 16 bits and written to bytes 1-2.
                Array.Copy(BitConverter.GetBytes((ushort) index), 0, dst, 1, 2);
                // From here on firstReference holds only the text after the separator; Sheet1!A1
                // with separatorIndex 6 becomes A1.
                firstReference = firstReference.Substring(separatorIndex + 1);
                bool rowAbsolute = false;
                bool columnAbsolute = false;
                bool wholeRow = false;
                bool wholeColumn = false;
                try
                {
                    int row;
                    int column;
                    // The two corners are encoded exactly as in EncodeAreaReference: same byte
                    // offsets, same shared-mode wrapping and the same 0x80 and 0x40 relative
                    // flags.
                    TryParseCellReference(firstReference, out row, out column, true, ref rowAbsolute, ref columnAbsolute, ref wholeRow, ref wholeColumn);
                    if (wholeRow)
                    {
                        if (this.IsShared() && !rowAbsolute)
                        {
                            if (row >= this.RelativeRowBase)
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 3, 2);
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 3, 2);
                            }
                        }
                        else
                        {
                            Array.Copy(BitConverter.GetBytes(row), 0, dst, 3, 2);
                        }
                        // A whole row again spans columns 0 through 255 through the 0xff last
                        // column.
                        dst[9] = 0xff;
                        if (!rowAbsolute)
                        {
                            dst[8] = (byte) (dst[8] | 0x80);
                        }
                    }
                    else if (wholeColumn)
                    {
                        // A whole column again spans rows 0 through 0xffff.
                        dst[5] = 0xff;
                        dst[6] = 0xff;
                        if (this.IsShared() && !columnAbsolute)
                        {
                            if (column >= this.RelativeColumnBase)
                            {
                                dst[7] = (byte) (column - this.RelativeColumnBase);
                            }
                            else
                            {
                                dst[7] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                            }
                        }
                        else
                        {
                            dst[7] = (byte) column;
                        }
                        if (!columnAbsolute)
                        {
                            dst[8] = (byte) (dst[8] | 0x40);
                        }
                    }
                    else
                    {
                        if (this.IsShared() && !rowAbsolute)
                        {
                            if (row >= this.RelativeRowBase)
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 3, 2);
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 3, 2);
                            }
                        }
                        else
                        {
                            Array.Copy(BitConverter.GetBytes(row), 0, dst, 3, 2);
                        }
                        if (this.IsShared() && !columnAbsolute)
                        {
                            if (column >= this.RelativeColumnBase)
                            {
                                dst[7] = (byte) (column - this.RelativeColumnBase);
                            }
                            else
                            {
                                dst[7] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                            }
                        }
                        else
                        {
                            dst[7] = (byte) column;
                        }
                        if (!rowAbsolute)
                        {
                            dst[8] = (byte) (dst[8] | 0x80);
                        }
                        if (!columnAbsolute)
                        {
                            dst[8] = (byte) (dst[8] | 0x40);
                        }
                    }
                    bool firstWholeRow = wholeRow;
                    bool firstWholeColumn = wholeColumn;
                    rowAbsolute = false;
                    columnAbsolute = false;
                    wholeRow = false;
                    wholeColumn = false;
                    // lastReference is parsed as given; no sheet prefix is cut from it.
                    TryParseCellReference(lastReference, out row, out column, true, ref rowAbsolute, ref columnAbsolute, ref wholeRow, ref wholeColumn);
                    // Mismatched kinds are rejected and, like any failure in this try, rethrown
                    // with FormulaErrorMessage.
                    if ((firstWholeRow != wholeRow) || (firstWholeColumn != wholeColumn))
                    {
                        throw new CellsException(ExceptionType.Formula, Resources2.FeatureFlags.IUuZohKNx(392560));
                    }
                    if (wholeRow)
                    {
                        if (this.IsShared() && !rowAbsolute)
                        {
                            if (row >= this.RelativeRowBase)
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 5, 2);
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 5, 2);
                            }
                        }
                        else
                        {
                            Array.Copy(BitConverter.GetBytes(row), 0, dst, 5, 2);
                        }
                        if (!rowAbsolute)
                        {
                            dst[10] = (byte) (dst[10] | 0x80);
                        }
                    }
                    else if (wholeColumn)
                    {
                        if (this.IsShared() && !columnAbsolute)
                        {
                            if (column >= this.RelativeColumnBase)
                            {
                                dst[9] = (byte) (column - this.RelativeColumnBase);
                            }
                            else
                            {
                                dst[9] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                            }
                        }
                        else
                        {
                            dst[9] = (byte) column;
                        }
                        if (!columnAbsolute)
                        {
                            dst[10] = (byte) (dst[10] | 0x40);
                        }
                    }
                    else
                    {
                        if (this.IsShared() && !rowAbsolute)
                        {
                            if (row >= this.RelativeRowBase)
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) (row - this.RelativeRowBase)), 0, dst, 5, 2);
                            }
                            else
                            {
                                Array.Copy(BitConverter.GetBytes((ushort) ((0xffff - this.RelativeRowBase) + row + 1)), 0, dst, 5, 2);
                            }
                        }
                        else
                        {
                            Array.Copy(BitConverter.GetBytes(row), 0, dst, 5, 2);
                        }
                        if (this.IsShared() && !columnAbsolute)
                        {
                            if (column >= this.RelativeColumnBase)
                            {
                                dst[9] = (byte) (column - this.RelativeColumnBase);
                            }
                            else
                            {
                                dst[9] = (byte) ((0xff - this.RelativeColumnBase) + column + 1);
                            }
                        }
                        else
                        {
                            dst[9] = (byte) column;
                        }
                        if (!rowAbsolute)
                        {
                            dst[10] = (byte) (dst[10] | 0x80);
                        }
                        if (!columnAbsolute)
                        {
                            dst[10] = (byte) (dst[10] | 0x40);
                        }
                    }
                }
                catch (Exception)
                {
                    throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                }
                // The header depends on tokenClass: 0x3b for Reference, 0x5b for Value and 0x7b
                // for Array. Any other class leaves byte 0 as 0.
                switch (tokenClass)
                {
                    case TokenClass.Reference:
                        dst[0] = 0x3b;
                        break;

                    case TokenClass.Value:
                        dst[0] = 0x5b;
                        break;

                    case TokenClass.Array:
                        dst[0] = 0x7b;
                        break;
                }
                return dst;
            }
            catch (Exception)
            {
                throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
            }
        }

        /// <summary>
        /// Writes a four-byte call token into the node and returns uhlvpC0ok as the argument
        /// classes. With child arguments the layout matches WriteFunctionCall with a fixed index of
        /// 4: 0x62 for Array or 0x42 otherwise, then the child count, then 4 in bytes 2-3. Without
        /// children the bytes are 0x19, 0x10, 0, 0.
        /// </summary>
        private TokenClass[] WriteSheetReferenceHeader(FormulaTokens3.FormulaNode node, TokenClass tokenClass)
        {
            if ((node.method_7() != null) && (node.method_7().Count != 0))
            {
                // The count has to fit in one byte, so more than 255 children fail.
                if (node.method_7().Count > 0xff)
                {
                    throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
                }
                node.SetRawData(new byte[4]);
                if (tokenClass == TokenClass.Array)
                {
                    node.method_9()[0] = 0x62;
                }
                else
                {
                    node.method_9()[0] = 0x42;
                }
                node.method_9()[1] = (byte) node.method_7().Count;
                node.method_9()[2] = 4;
            }
            else
            {
                node.SetRawData(new byte[4]);
                node.method_9()[0] = 0x19;
                node.method_9()[1] = 0x10;
            }
            return ResultClasses.BuiltInFunctionInfo.uhlvpC0ok;
        }

        /// <summary>
        /// Writes the four-byte form of a call, which carries its argument count. The header
        /// depends on the class: 0x22 for Reference, 0x42 for Value and 0x62 for Array. Byte 1
        /// holds the child count and bytes 2-3 hold functionIndex. The argument classes returned
        /// come from ValueConverter.dyz for that index.
        /// </summary>
        private TokenClass[] WriteFunctionCall(FormulaTokens3.FormulaNode node, ushort functionIndex, TokenClass tokenClass, ParseContext context)
        {
            node.SetRawData(new byte[4]);
            switch (tokenClass)
            {
                case TokenClass.Reference:
                    node.method_9()[0] = 0x22;
                    break;

                case TokenClass.Value:
                    node.method_9()[0] = 0x42;
                    break;

                case TokenClass.Array:
                    node.method_9()[0] = 0x62;
                    break;
            }
            // With no children the count byte stays 0.
            if ((node.method_7() != null) && (node.method_7().Count != 0))
            {
                node.method_9()[1] = (byte) node.method_7().Count;
            }
            Array.Copy(BitConverter.GetBytes(functionIndex), 0, node.method_9(), 2, 2);
            return Conversions.ValueConverter.dyz(functionIndex, context);
        }

        /// <summary>
        /// Writes the three-byte form, which has no count byte: the header, then functionIndex in
        /// bytes 1-2. The argument classes again come from ValueConverter.dyz.
        /// </summary>
        private TokenClass[] WriteNameReference(FormulaTokens3.FormulaNode node, ushort functionIndex, TokenClass tokenClass, ParseContext context)
        {
            node.SetRawData(new byte[3]);
            // When shared, the header is 0x21 for every class.
            if (this.IsShared())
            {
                node.method_9()[0] = 0x21;
            }
            else
            {
                switch (tokenClass)
                {
                    case TokenClass.Array:
                        node.method_9()[0] = 0x61;
                        break;

                    case TokenClass.Reference:
                        node.method_9()[0] = 0x21;
                        break;

                    case TokenClass.Value:
                        // A Value request becomes 0x61 only when ff5qSW6v3 reports Array for this
                        // function and the node has a parent. A node without a parent keeps 0x41.
                        if ((Conversions.ValueConverter.ff5qSW6v3(functionIndex, context) == TokenClass.Array) && (node.GetParent() != null))
                        {
                            node.method_9()[0] = 0x61;
                        }
                        else
                        {
                            node.method_9()[0] = 0x41;
                        }
                        break;
                }
            }
            Array.Copy(BitConverter.GetBytes(functionIndex), 0, node.method_9(), 1, 2);
            return Conversions.ValueConverter.dyz(functionIndex, context);
        }

        /// <summary>
        /// Encodes externalName as a name held by the add-in link and creates the link or the name
        /// when it is missing. It writes a 7-byte token into the node. The header depends on the
        /// class (0x39, 0x59 or 0x79), bytes 1-2 hold the extern-sheet index, bytes 3-4 the 1-based
        /// name index, and bytes 5-6 stay zero.
        /// </summary>
        private void WriteExternalNameToken(FormulaTokens3.FormulaNode node, string externalName, TokenClass tokenClass)
        {
            string name = externalName;
            int linkIndex = -1;
            int externIndex = -1;
            int nameIndex = -1;
            LinkTargetCollection links = this.worksheets.GetExternalLinks();
            bool found = false;
            bool nameFound = false;
            LinkTarget target = null;
            // The first link reporting IsAddIn is used; later add-in links are not consulted.
            for (int t = 0; t < links.Count; t++)
            {
                target = links.Gi0KQbSth(t);
                if (!target.IsAddIn())
                {
                    continue;
                }
                linkIndex = t;
                found = true;
                break;
            }
            // With no add-in link, a new link of kind const_2 is created holding only this name,
            // so its index is 1. The link is added to the link list. An extern-sheet entry is then
            // added with link index Count - 1, read after the add, and 0xfffe for both sheets.
            if (!found)
            {
                target = new LinkTarget();
                target.oKcRbrS0w(CellType.LinkKind.const_2);
                NameModels.LinkedExternalName newName = new NameModels.LinkedExternalName(target);
                newName.yUs9FpJg8(name, false);
                target.Names().Add(newName);
                nameIndex = 1;
                this.worksheets.GetExternalLinks().ip9ZaRLsu(target);
                externIndex = this.worksheets.GetExternSheets().AddEntry((ushort) (this.worksheets.GetExternalLinks().Count - 1), 0xfffe, 0xfffe);
            }
            else
            {
                // With an existing add-in link, its 0xfffe entry is reused or added. The name is
                // then searched for without regard to case, and a match at position i yields i +
                // 1.
                externIndex = this.worksheets.GetExternSheets().FindOrAddRangeEntry(linkIndex, 0xfffe, 0xfffe);
                for (int i = 0; i < target.Names().Count; i++)
                {
                    NameModels.LinkedExternalName existingName = (NameModels.LinkedExternalName) target.Names()[i];
                    if (existingName.ouu8e7pcq().ToUpper() != name.ToUpper())
                    {
                        continue;
                    }
                    nameIndex = i + 1;
                    nameFound = true;
                    break;
                }
                // An unseen name is appended, and the new Count is its 1-based index: with three
                // names already present it becomes 4.
                if (!nameFound)
                {
                    NameModels.LinkedExternalName addedName = new NameModels.LinkedExternalName(target);
                    addedName.yUs9FpJg8(name, false);
                    target.Names().Add(addedName);
                    nameIndex = target.Names().Count;
                }
            }
            byte[] dst = new byte[7];
            Array.Copy(BitConverter.GetBytes((ushort) externIndex), 0, dst, 1, 2);
            Array.Copy(BitConverter.GetBytes((ushort) nameIndex), 0, dst, 3, 2);
            switch (tokenClass)
            {
                case TokenClass.Reference:
                    dst[0] = 0x39;
                    break;

                case TokenClass.Value:
                    dst[0] = 0x59;
                    break;

                case TokenClass.Array:
                    dst[0] = 0x79;
                    break;
            }
            // The node's state is set to const_5 together with its raw bytes.
            node.SetState(TokenKind.const_5);
            node.SetRawData(dst);
        }

        /// <summary>
        /// Encodes a node whose text names a function and returns the argument classes recorded for
        /// it. Unknown names become defined-name references through EncodeSheetNameReference.
        /// Entries with index 0xff become add-in external names. Other known functions are written
        /// in the four-byte counted form or the three-byte form.
        /// </summary>
        private TokenClass[] WriteNamedFunction(FormulaTokens3.FormulaNode node, TokenClass tokenClass, ParseContext context)
        {
            ResultClasses.BuiltInFunctionInfo info;
            string functionName = node.GetText();
            // When the text starts with the prefix, a leading portion as long as a second resource
            // string is removed, so the lookup sees the shortened name.
            if (functionName.StartsWith(Resources2.FeatureFlags.IUuZohKNx(392596)))
            {
                functionName = functionName.Substring(Resources2.FeatureFlags.IUuZohKNx(392612).Length);
            }
            info = ResultClasses.BuiltInFunctionInfo.a5GSiQIxO(functionName, context);
            if (info != null)
            {
                ushort functionIndex = info.EYiP5KyOP;
                // An entry whose index is 480 is handled as if not found, so it is encoded as a
                // name.
                if (functionIndex == 480)
                {
                    info = null;
                }
            }
            // The not-found path encodes TypedName, not the shortened text, and returns uhlvpC0ok.
            if (info == null)
            {
                node.SetState(TokenKind.const_5);
                node.SetRawData(this.EncodeSheetNameReference(node, node.TypedName, tokenClass));
                return ResultClasses.BuiltInFunctionInfo.uhlvpC0ok;
            }
            // Index 0xff routes to WriteExternalNameToken, which writes the whole 7-byte token;
            // the method still returns info.ewv.
            if (info.EYiP5KyOP == 0xff)
            {
                node.SetState(TokenKind.const_5);
                this.WriteExternalNameToken(node, node.TypedName, tokenClass);
            }
            else if (info.JIhYoaMJN != info.iTRpWyws2)
            {
                // When JIhYoaMJN and iTRpWyws2 differ, the four-byte form with the node's child
                // count is written, as in WriteFunctionCall.
                node.SetRawData(new byte[4]);
                switch (tokenClass)
                {
                    case TokenClass.Reference:
                        node.method_9()[0] = 0x22;
                        break;

                    case TokenClass.Value:
                        node.method_9()[0] = 0x42;
                        break;

                    case TokenClass.Array:
                        node.method_9()[0] = 0x62;
                        break;
                }
                if ((node.method_7() != null) && (node.method_7().Count != 0))
                {
                    node.method_9()[1] = (byte) node.method_7().Count;
                }
                Array.Copy(BitConverter.GetBytes(info.EYiP5KyOP), 0, node.method_9(), 2, 2);
            }
            else
            {
                // When they are equal, the three-byte form of WriteNameReference is written, but
                // the Value case checks the entry's P6Dj1TbrM instead of calling ValueConverter.
                node.SetRawData(new byte[3]);
                if (this.IsShared())
                {
                    node.method_9()[0] = 0x21;
                }
                else
                {
                    switch (tokenClass)
                    {
                        case TokenClass.Reference:
                            node.method_9()[0] = 0x21;
                            break;

                        case TokenClass.Value:
                            if ((info.P6Dj1TbrM == TokenClass.Array) && (node.GetParent() != null))
                            {
                                node.method_9()[0] = 0x61;
                            }
                            else
                            {
                                node.method_9()[0] = 0x41;
                            }
                            break;

                        case TokenClass.Array:
                            node.method_9()[0] = 0x61;
                            break;
                    }
                }
                Array.Copy(BitConverter.GetBytes(info.EYiP5KyOP), 0, node.method_9(), 1, 2);
            }
            return info.ewv;
        }

        /// <summary>
        /// Encodes a name as a token. In a pivot-table or calculated-item context it yields a
        /// 6-byte token: 0x18, 0x1d, then the 32-bit field or name index. Otherwise the name is
        /// looked up among the workbook's names and becomes either a 7-byte token with an
        /// extern-sheet index or a 5-byte token without one.
        /// </summary>
        private byte[] EncodeDefinedNameReference(FormulaTokens3.FormulaNode node, string name, TokenClass tokenClass)
        {
            this.worksheets.GetSelfLinkIndex();
            try
            {
                if (this.worksheets.method_2() != null)
                {
                    if (this.worksheets.method_2() is PivotTableData)
                    {
                        PivotTableData pivotData = (PivotTableData) this.worksheets.method_2();
                        int fieldIndex = -1;
                        // A name that is not a pivot field throws. The catch at the end turns that
                        // into a Formula exception with FormulaErrorMessage, so the PivotTable
                        // type does not reach the caller.
                        if ((fieldIndex = pivotData.GetFieldIndex(name)) != -1)
                        {
                            byte[] buffer = new byte[6];
                            buffer[0] = 0x18;
                            buffer[1] = 0x1d;
                            // An int yields four bytes, filling bytes 2-5.
                            Array.Copy(BitConverter.GetBytes(fieldIndex), 0, buffer, 2, 4);
                            return buffer;
                        }
                        throw new CellsException(ExceptionType.PivotTable, Resources2.FeatureFlags.IUuZohKNx(392628));
                    }
                    if (this.worksheets.method_2() is CalculatedItemFormula)
                    {
                        CalculatedItemFormula formula = (CalculatedItemFormula) this.worksheets.method_2();
                        int nameIndex = -1;
                        if ((nameIndex = formula.ResolveNameIndex(name)) != -1)
                        {
                            byte[] buffer = new byte[6];
                            buffer[0] = 0x18;
                            buffer[1] = 0x1d;
                            Array.Copy(BitConverter.GetBytes(nameIndex), 0, buffer, 2, 4);
                            return buffer;
                        }
                        throw new CellsException(ExceptionType.PivotTable, Resources2.FeatureFlags.IUuZohKNx(392778));
                    }
                }
                // A node in state const_3 moves to const_5 before the lookup, so the flag passed
                // to f60nenXeL is true for both states.
                if (node.GetState() == TokenKind.const_3)
                {
                    node.SetState(TokenKind.const_5);
                }
                // The sheet of the cell being parsed goes into the lookup; without a current cell,
                // -1 is passed.
                int indexSheet = -1;
                if (this.CurrentCell != null)
                {
                    indexSheet = this.CurrentCell.GetCells().GetWorksheet().Index;
                }
                // Element 0 of the result is an extern-sheet index, with -1 selecting the shorter
                // form below. Element 1 is the zero-based name index.
                int[] numArray = this.worksheets.Names.f60nenXeL(indexSheet, name, node.GetState() == TokenKind.const_5, true);
                int externIndex = numArray[0];
                int index = numArray[1];
                byte[] dst;
                if (externIndex != -1)
                {
                    dst = new byte[7];
                    Array.Copy(BitConverter.GetBytes((ushort) externIndex), 0, dst, 1, 2);
                    // Name indexes are stored 1-based: name index 0 is written as 1.
                    Array.Copy(BitConverter.GetBytes((ushort) (index + 1)), 0, dst, 3, 2);
                    switch (tokenClass)
                    {
                        case TokenClass.Reference:
                            dst[0] = 0x39;
                            break;

                        case TokenClass.Value:
                            dst[0] = 0x59;
                            break;

                        case TokenClass.Array:
                            dst[0] = 0x79;
                            break;
                    }
                }
                else
                {
                    // Shorter form: the header (0x23, 0x43 or 0x63 by class), the 1-based index in
                    // bytes 1-2, and bytes 3-4 left zero.
                    dst = new byte[5];
                    Array.Copy(BitConverter.GetBytes((ushort) (index + 1)), 0, dst, 1, 2);
                    switch (tokenClass)
                    {
                        case TokenClass.Reference:
                            dst[0] = 0x23;
                            break;

                        case TokenClass.Value:
                            dst[0] = 0x43;
                            break;

                        case TokenClass.Array:
                            dst[0] = 0x63;
                            break;
                    }
                }
                return dst;
            }
            catch (Exception)
            {
                throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
            }
        }

        /// <summary>
        /// Encodes a name the same way as EncodeDefinedNameReference but without the pivot branch.
        /// The node is forced into state const_5 first, and the lookup flag is always true.
        /// </summary>
        private byte[] EncodeSheetNameReference(FormulaTokens3.FormulaNode node, string name, TokenClass tokenClass)
        {
            node.SetState(TokenKind.const_5);
            this.worksheets.GetSelfLinkIndex();
            try
            {
                int indexSheet = -1;
                if (this.CurrentCell != null)
                {
                    indexSheet = this.CurrentCell.GetCells().GetWorksheet().Index;
                }
                int[] numArray = this.worksheets.Names.f60nenXeL(indexSheet, name, true, true);
                int externIndex = numArray[0];
                int index = numArray[1];
                byte[] dst;
                if (externIndex != -1)
                {
                    dst = new byte[7];
                    Array.Copy(BitConverter.GetBytes((ushort) externIndex), 0, dst, 1, 2);
                    Array.Copy(BitConverter.GetBytes((ushort) (index + 1)), 0, dst, 3, 2);
                    switch (tokenClass)
                    {
                        case TokenClass.Reference:
                            dst[0] = 0x39;
                            break;

                        case TokenClass.Value:
                            dst[0] = 0x59;
                            break;

                        case TokenClass.Array:
                            dst[0] = 0x79;
                            break;
                    }
                }
                else
                {
                    dst = new byte[5];
                    Array.Copy(BitConverter.GetBytes((ushort) (index + 1)), 0, dst, 1, 2);
                    switch (tokenClass)
                    {
                        case TokenClass.Reference:
                            dst[0] = 0x23;
                            break;

                        case TokenClass.Value:
                            // Since the state was set to const_5 on entry, a Value request
                            // normally takes 0x23 here rather than 0x43.
                            if (node.GetState() == TokenKind.const_5)
                            {
                                dst[0] = 0x23;
                            }
                            else
                            {
                                dst[0] = 0x43;
                            }
                            break;

                        case TokenClass.Array:
                            dst[0] = 0x63;
                            break;
                    }
                }
                return dst;
            }
            catch (Exception)
            {
                throw new CellsException(ExceptionType.Formula, FormulaErrorMessage);
            }
        }

        /// <summary>
        /// True for text that starts with '[' and ends with ']', such as [Sales]. A lone "[" also
        /// passes because its first and last character are the same. Empty text gives false.
        /// </summary>
        private bool IsStructuredReference(string text)
        {
            if (((text.Length > 0) && (text[0] == '[')) && (text[text.Length - 1] == ']'))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True when the text is not empty, does not start with a single quote and contains '|':
        /// a|b passes, 'a|b does not.
        /// </summary>
        private bool IsExternalWorkbookPath(string text)
        {
            if (((text.Length > 0) && (text[0] != '\'')) && (text.IndexOf('|') != -1))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Scans from the end and returns at the first ':' or '!' it meets, so the later of the two
        /// in the text decides. Sheet1!A1 gives true, while Sheet1!A1:B2 gives false because ':' is
        /// met first. Text with neither character, including empty text, gives true.
        /// </summary>
        private bool HasSheetSeparator(string text)
        {
            for (int i = text.Length - 1; i >= 0; i--)
            {
                switch (text[i])
                {
                    case ':':
                        return false;

                    case '!':
                        return true;
                }
            }
            return true;
        }
    }
}
