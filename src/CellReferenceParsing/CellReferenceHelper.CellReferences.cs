/*
 * Turns sheet-qualified names and A1-style fragments into the numbers a formula needs. The token
 * builder resolves a name to a list position, either through the workbook's name table or through
 * an external book's name list, appending it when absent. It then packs that position with a
 * caller-supplied value into a seven-byte token. The parser splits fragments such as "D1", "$D$1",
 * "$D", "$1" and "D" into zero-based row and column, setting the ref flags for the parts it finds.
 * The two methods do not call each other.
 */
using System;
using Aspose.Cells;
using FormulaNodeKinds;
using FormulaTokenClasses;

namespace CellReferenceParsing
{
    internal partial class CellReferenceHelper
    {
        /************************************************************************
         **                                                                    **
         **                第二段 公式                                          **
         **                                                                    **
         ************************************************************************/

        #region 析取sheet
        /// <summary>
        /// 把sheet名称转化成带运算符的二进制引用，
        /// 如果是当前表外部引用，则通过名称表取得外引用序号，
        /// 否则在该引用的外部工作簿中查找同名项，找不到则加入该外部工作簿
        /// </summary>
        /// <param name="refSheetList"></param>
        /// <param name="iSupSheetIndex"></param>
        /// <param name="first"></param>
        /// <param name="sheetIndex"></param>
        /// <param name="strSheetName"></param>
        /// <param name="tokenKind"></param>
        /// <param name="tokenClass"></param>
        /// <returns>返回带有运算符的二进制序列</returns>
        internal static byte[] BuildCellReferenceBytes(WorksheetCollection refSheetList, int iSupSheetIndex, int first, int sheetIndex, string strSheetName, TokenKind tokenKind, TokenClass tokenClass)
        {
            int i;
            byte[] mbyBuffRS = null;
            i = -1;
            // A supporting-book index equal to the sheet count takes the name-table path, which
            // looks the name up and appends it if needed.
            if (iSupSheetIndex == refSheetList.GetSheetCount())//说明当前表外部引用（可能是名称）
            {
                i = refSheetList.Names.GetExternSheetIndexByNameAppend(sheetIndex, strSheetName);
            }
            else
            {
                // Names longer than two characters that start with a quote lose their first and
                // last characters, so "'Sales'" becomes "Sales". Upper-casing then makes the
                // search below case-insensitive.
                if (strSheetName.Length > 2 && strSheetName[0] == '\'')
                    strSheetName = strSheetName.Substring(1, strSheetName.Length - 2);
                strSheetName = strSheetName.ToUpper();
                LinkModel.LinkTarget sbook = refSheetList.GetExternalReferences().GetExternBookByIndex(iSupSheetIndex);
                if (sbook.Names().Count > 0)
                {
                    // The loop has no break, so if several entries match, the last matching
                    // position is kept.
                    for (int t = 0; t < sbook.Names().Count; t++)
                    {
                        NameModels.LinkedExternalName ext = (NameModels.LinkedExternalName)sbook.Names()[t];
                        if (ext.GetName().ToUpper() == strSheetName)
                            i = t;
                    }
                }
                // With no match, a new entry holding the upper-cased name is appended, and the
                // position returned by Add becomes i.
                if (i == -1)
                {
                    NameModels.LinkedExternalName ext = new NameModels.LinkedExternalName(sbook);
                    ext.SetName(strSheetName);
                    i = sbook.Names().Add(ext);
                }
            }
            // Layout: byte 0 holds a code chosen by token class, bytes 1-2 hold first and bytes
            // 3-4 hold i+1, both as ushort in machine byte order. Bytes 5-6 stay zero. A class not
            // listed in the switch leaves byte 0 at zero.
            mbyBuffRS = new byte[7];
            switch (tokenClass)
            {
                case TokenClass.Reference:
                    mbyBuffRS[0] = 0x39;
                    break;
                case TokenClass.Value:
                    mbyBuffRS[0] = 0x59;
                    break;
                case TokenClass.Array:
                    mbyBuffRS[0] = 0x79;
                    break;
            }

            Array.Copy(BitConverter.GetBytes((ushort)first), 0, mbyBuffRS, 1, 2);
            // The stored position is one-based, so list position 0 is written as 1.
            Array.Copy(BitConverter.GetBytes((ushort)(i + 1)), 0, mbyBuffRS, 3, 2);
            return mbyBuffRS;
        }
        #endregion

        private static char[] OperatorChars = new char[] { '+', '-', '*', '/', '<', '>', '=', '^', '&', '(', ')' };
        private static string FormulaErrorMessage = "_.";

       
        #region 解析单元格引用坐标
        /// <summary>
        /// 测试字符串是否是坐标格式
        /// </summary>
        /// <param name="Fragment">字符串</param>
        /// <param name="Row">返回行</param>
        /// <param name="Column">返回列</param>
        /// <param name="IsContinue">是否从头作</param>
        /// <param name="Relative"> </param>
        /// <param name="RowRelative"></param>
        /// <param name="NoneRow"></param>
        /// <param name="NoneColumn"></param>
        /// <returns></returns>
        internal static bool TryParseCellReference(string Fragment, out int Row, out int Column, bool IsContinue, ref bool Relative, ref bool RowRelative, ref bool NoneRow, ref bool NoneColumn)
        {
            int iLocation;
            string vt;

            Row = 0;
            Column = 0;
            iLocation = 0;
            // Fragment must be non-empty. On the '$' branch it must also have a second character,
            // or the indexing throws.
            if (Fragment[0] == '$') //$D1,$D,$1
            {
                if (char.IsDigit(Fragment, 1))//$1
                {
                    Relative = true;
                    NoneRow = true;
                    // For "$5", Row becomes 4. The result is IsContinue rather than true, because
                    // a row alone only counts when the caller allows it.
                    Row = int.Parse(Fragment.Substring(1)) - 1;
                    return IsContinue;
                }
                else//$D1,$D
                {
                    RowRelative = true;
                    // Scanning starts at 2 because position 1 was just shown not to be a digit.
                    for (int i = 2; i < Fragment.Length; i++)
                    {
                        if (char.IsDigit(Fragment, i))
                        {
                            iLocation = i;
                            break;
                        }
                    }
                    if (iLocation == 0)//无数字
                    {
                        // With no digit, "$" plus one to three letters is taken as a whole column.
                        // Longer fragments are rejected.
                        if (Fragment.Length <= 4 && Fragment.Length != 1)//$D，必须4个字母一下，否则无效引用
                        {

                            NoneColumn = true;
                            Column = CellsHelper.ColumnNameToIndex(Fragment.Substring(1));
                            return IsContinue;

                        }
                        else

                            return false;


                    }

                    // For "$D$7" the digit is at 3 and the '$' before it is dropped, so vt is "D"
                    // and Relative is set. For "$D7", vt is "D" and Relative is untouched.
                    if (Fragment[iLocation - 1] == '$')//含有相对引用标志
                    {
                        vt = Fragment.Substring(1, iLocation - 2);
                        Relative = true;
                    }
                    else
                        vt = Fragment.Substring(1, iLocation - 1);
                    // Each row character is checked so input like $D1X returns false rather than
                    // making int.Parse throw.
                    string strRow = Fragment.Substring(iLocation);
                    // Every character after the first digit must be a digit. Otherwise "$D1X"
                    // would reach int.Parse and throw instead of returning false.
                    for (int i = 0; i < strRow.Length; i++)
                        if (!char.IsDigit(strRow, i))
                            return false;
                    Row = int.Parse(strRow) - 1;
                    Column = CellsHelper.ColumnNameToIndex(vt);
                    // Columns past index 255 are rejected, capping references at 256 columns.
                    if (Column > 255) return false;
                    return true;

                }
            }
            else//D1,1
            {
                // A leading digit means a bare row. For "12", Row is 11, and the result again
                // depends on IsContinue.
                if (char.IsDigit(Fragment, 0))//1
                {
                    NoneRow = true;
                    Row = int.Parse(Fragment) - 1;
                    return IsContinue;
                }
                else //D1,D
                {
                    for (int i = 1; i < Fragment.Length; i++)
                    {
                        if (char.IsDigit(Fragment, i))
                        {
                            iLocation = i;
                            break;
                        }
                    }
                    if (iLocation == 0)//无数字
                    {

                        // Up to three letters with no digit is a whole-column reference such as
                        // "AB".
                        if (Fragment.Length <= 3 && Fragment.Length != 0)//D
                        {
                            NoneColumn = true;
                            Column = CellsHelper.ColumnNameToIndex(Fragment);
                            return IsContinue;
                        }
                        else
                            return false;


                    }
                    else//有数字
                    {
                        // For "D$7", vt is "D" and Relative is set. For "D7", vt is "D" with no
                        // flag change.
                        if (Fragment[iLocation - 1] == '$')//含有相对引用标志
                        {
                            vt = Fragment.Substring(0, iLocation - 1);
                            Relative = true;
                        }
                        else
                            vt = Fragment.Substring(0, iLocation);
                        // Column parts longer than three letters cannot be valid, so "ABCD1" fails
                        // here.
                        if (vt.Length > 3)
                            return false;
                        string strRow = Fragment.Substring(iLocation);
                        for (int i = 0; i < strRow.Length; i++)
                            if (!char.IsDigit(strRow, i))
                                return false;
                        // Row numbers are one-based in text and zero-based here, so "D7" gives Row
                        // 6.
                        Row = int.Parse(strRow) - 1;
                        Column = CellsHelper.ColumnNameToIndex(vt);
                        if (Column > 255) return false;
                        return true;
                    }
                }
            }

        }





        #endregion

    }
}
