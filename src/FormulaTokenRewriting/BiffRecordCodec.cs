using System;
using System.Data;
using System.Security;
using System.Security.Principal;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Management;
using System.Text;
using System.Data.OleDb;
using System.Timers;
using System.Xml.XPath;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Data.Common;
using Aspose.Cells;
using LinkModel;
namespace FormulaTokenRewriting
{
    internal partial class BiffRecordCodec
    {
		#region variant type records

		/// <summary>
		/// 根据输入转换为variant格式数组
		/// </summary>
		internal static byte[] ToBiffValueBytes(object o)
        {
            // When this flag is set no bytes are produced and the caller gets null, the same
            // result as an unsupported type.
            if (Resources2.FeatureFlags.IsSet(20868))
                return null;
            byte[] ret = null;
            // A null argument throws here. Any type code not listed below (bool, long, decimal and
            // so on) leaves ret null. Every encoded value starts with a 4-byte little-endian
            // length prefix at offset 0 that does not count itself. The type byte sits at offset 4
            // and the payload follows it.
            switch (Type.GetTypeCode(o.GetType()))
            {
                case TypeCode.Int16:
                    // Numeric layout: 17 bytes in all. The prefix 9 covers 1 type byte plus an
                    // 8-byte double. The last 4 bytes stay zero. Int16 and Int32 are widened to
                    // double, so they read back as double, not as an integer.
                    ret = new byte[17];
                    ret[0] = 0x09;
                    ret[4] = 0x1f;
                    Array.Copy(BitConverter.GetBytes((double)(Int16)o), 0, ret, 5, 8);
                    break;
                case TypeCode.Int32:
                    ret = new byte[17];
                    ret[0] = 0x09;
                    ret[4] = 0x1f;
                    Array.Copy(BitConverter.GetBytes((double)(Int32)o), 0, ret, 5, 8);
                    break;
                case TypeCode.Double:
                    ret = new byte[17];
                    ret[0] = 0x09;
                    ret[4] = 0x1f;
                    Array.Copy(BitConverter.GetBytes((double)o), 0, ret, 5, 8);
                    break;
                case TypeCode.DateTime:
                    ret = new byte[17];
                    ret[0] = 0x09;
                    ret[4] = 0x1f;
                    // Dates are stored as the spreadsheet serial number. The false argument is
                    // passed to CellsHelper as shown, and the result reads back as a double.
                    Array.Copy(BitConverter.GetBytes(CellsHelper.GetDoubleFromDateTime((DateTime)o, false)), 0, ret, 5, 8);
                    break;
                case TypeCode.String:
                    string v = (string)o;
                    // String layout: prefix, type 0x17, UInt16 character count, then UTF-16LE
                    // text, then 4 trailing zero bytes. For "ab" the array is 7 + 4 + 4 = 15 bytes
                    // and the prefix is 3 + 4 = 7.
                    ret = new byte[7 + 2 * v.Length + 4];
                    Array.Copy(BitConverter.GetBytes(3 + 2 * v.Length), 0, ret, 0, 4);
                    ret[4] = 0x17;
                    // The count is cast to UInt16, so the prefix and this count agree only for
                    // strings up to 65535 characters.
                    Array.Copy(BitConverter.GetBytes((UInt16)v.Length), 0, ret, 5, 2);
                    Array.Copy(System.Text.UnicodeEncoding.Unicode.GetBytes(v.ToCharArray()), 0, ret, 7, v.Length * 2);
                    break;
            }
            return ret;
        }

        /// <summary>
        /// 从数组中反序列化得到variant
        /// </summary>
        /// <param name="arr">数据结构起始处的引用指针</param>
        /// <param name="pos">减1则说明从开头处开始</param>
        internal static object ReadBiffValue(byte[] arr, int pos)
        {
			// When this flag is set nothing is decoded and null is returned.
			if (Resources2.FeatureFlags.IsSet(20872))
				return null;
			// Without a prefix (pos not -1), len is the whole array length. Each type check below
			// then compares against arr.Length, not against the size of a token at pos.
			int len = arr.Length;
            // pos == -1 means the data begins with the 4-byte length prefix written by
            // ToBiffValueBytes, and the type byte follows at offset 4.
            if (pos == -1)
            {
                len = BitConverter.ToInt32(arr, 0);
                pos = 4;
            }

            // A zero length prefix means an empty value and decodes as null.
            if (len == 0)
                return null;

            byte type = arr[pos];

            switch (type)
            {
                case 0x17:
                    // A string is accepted only when count * 2 + 3 equals len exactly. For "ab", 2
                    // * 2 + 3 = 7. Any mismatch falls through to null.
                    UInt16 len2 = BitConverter.ToUInt16(arr, pos + 1);
                    if (len2 * 2 + 3 == len)
                        return UnicodeEncoding.Unicode.GetString(arr, pos + 3, 2 * len2);
                    break;
                case 0x1c:
                    // An error value is 2 bytes, type plus code, and is returned as its error
                    // text.
                    if (len == 2)
                        return ErrorValues.AlignmentConverter.GetErrorText(arr[pos + 1]);
                    break;
                case 0x1e:
                    // The 16-bit integer form is returned as int. A double encoded by
                    // ToBiffValueBytes comes back as double.
                    if (len == 3)
                        return (int)BitConverter.ToUInt16(arr, pos + 1);
                    break;
                case 0x1f:
                    if (len == 9)
                        return BitConverter.ToDouble(arr, pos + 1);
                    break;
            }
            // Unknown type bytes and length mismatches both yield null, so null does not tell the
            // caller which one happened.
            return null;
        }
        /// <summary>
        /// 从数组中判断数据格式
        /// </summary>
        internal static bool IsBiffValueOfLength(byte[] arr, int p, bool bOkTypeString)
        {
			// When this flag is set every input is reported as not matching.
			if (Resources2.FeatureFlags.IsSet(20876))
				return false;
			int len = arr.Length;
            // Length handling matches ReadBiffValue: -1 reads the prefix, otherwise the whole
            // array length is used.
            if (p == -1)
            {
                len = BitConverter.ToInt32(arr, 0);
                p = 4;
            }
            var type = arr[p];
            switch (type)
            {
                case 0x17:
					// When bOkTypeString is false, a string value is always rejected, whatever its
					// length.
					if (!bOkTypeString)
						return false;
					UInt16 len2 = BitConverter.ToUInt16(arr, p + 1);
                    return len2 * 2 + 3 == len;
                case 0x1e:
                    return len == 3;
                case 0x1f:
                    return len == 9;
                // Only string, integer, double and error forms can match. The boolean type 0x1D
                // always gives false.
                case 0x1C:
                    return len == 2;
            }
            return false;
        }

		#endregion

        /// <summary>
        /// copy cell from another sheet to cur sheet
        /// </summary>
        /// <param name="buf">source record raw data</param>
        /// <param name="pos">pos=-1: the data starts with its length</param>
        /// <param name="len">end of the data when pos is not -1</param>
        /// <param name="book"></param>
        /// <param name="book1"></param>
        /// <param name="sheet"></param>
        /// <param name="formualas"></param>
        /// <param name="kflgs"></param>
        internal static void UpdateCellValuesFromRecords(byte[] buf, int pos, int len, WorksheetCollection book, WorksheetCollection book1, int sheet, LinkTarget formualas, bool kflgs)
        {
			// When this flag is set no cell values are copied.
			if (Resources2.FeatureFlags.IsSet(20880))
				return;

            int sheet_indx = 0;
            int sheet_indy = 0;

            // With an explicit pos, len is the end offset of the token data, not a byte count.
            int endpos = len;
            if (pos == -1)
            {
                endpos = 4 + BitConverter.ToInt32(buf, 0);
                pos = 4;
            }

            int r = 0, c_min = 0, c_max = 0, arg = 0, arg1 = 0;
            Cells cells = null;
            Cell cell = null;

            // Walks the formula tokens one by one. Each case must advance pos by that token's
            // exact size, or every later token is misread.
            while (pos < endpos)
            {
                switch (buf[pos])
                {
                    // On these token codes the whole scan stops. Any references after them are not
                    // copied.
                    case 0x1A:
						return;
					case 0x1B:
						return;
					case 0x2E:
						return;
					case 0x2F:
						return;
					case 0x30:
						return;
					case 0x31:
						return;
					case 0x32:
						return;
					case 0x33:
						return;
					case 0x34:
						return;
					case 0x35:
						return;
					case 0x36:
						return;
					case 0x37:
						return;
					case 0x38:
						return;
					case 0x3E:
						return;
					case 0x3F:
						return;
					case 0x4E:
						return;
					case 0x4F:
						return;
					case 0x50:
						return;
					case 0x51:
						return;
					case 0x52:
						return;
					case 0x53:
						return;
					case 0x54:
						return;
					case 0x55:
						return;
					case 0x56:
						return;
					case 0x57:
						return;
					case 0x58:
						return;
					case 0x5E:
						return;
					case 0x5F:
						return;
					case 0x6E:
						return;
					case 0x6F:
						return;
					case 0x70:
						return;
					case 0x71:
						return;
					case 0x72:
						return;
					case 0x73:
						return;
					case 0x74:
						return;
					case 0x75:
						return;
					case 0x76:
						return;
					case 0x77:
						return;
					case 0x78:
						return;

					case 0x01:
                    case 0x02:
                        {

                            // Tokens 0x01 and 0x02 are fixed 7-byte tokens with no reference to
                            // copy here.
                            pos += 7;
                            break;
                        }
                    //normal Ptgs with no data
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x0A:
                    case 0x0B:
                    case 0x0C:
                    case 0x0D:
                    case 0x0E:
                    case 0x0F:
                    case 0x10:
                    case 0x11:
                    case 0x12:
                    case 0x13:
                    case 0x14:
                    case 0x15:
                    case 0x16:
                        pos++;
                        break;
                    //PtgStr
                    case 0x17:
                        // The UInt16 is a character count of UTF-16 text. The token spans 1 type
                        // byte, 2 count bytes and 2 bytes per character, e.g. 5 characters give 13
                        // bytes.
                        int skp = BitConverter.ToUInt16(buf, pos + 1);
                        pos += (ushort)(skp * 2 + 3);
                        break;
                    case 0x18:
                        // The 0x18 0x19 token is 14 bytes long. It is the token ExpandTableRecords
                        // rewrites into an area reference.
                        if (buf[pos + 1] == 0x19) //Ptg_Attr_Sum_ref3d
                            pos += 14;
                        else if (buf[pos + 1] == 0x1D)//Ptg_Attr_Choose_Ref3d, not supported
                            pos += 6;
                        else
                            pos++;
                        break;
                    case 0x19:
                        byte subtype19 = buf[pos + 1];
                        switch (subtype19)
                        {
                            case 0x04:
                                // Subtype 0x04 carries its own length. The token is taLen + 5
                                // bytes, and every other subtype is 4 bytes.
                                UInt16 taLen = BitConverter.ToUInt16(buf, pos + 2);
                                pos += taLen + 5;
                                break;
                            default:
                                pos += 4;
                                break;
                        }
                        break;
                    case 0x1C://PtgErr
                    case 0x1D://PtgBool
                        pos += 2;
                        break;
                    //PtgInt
                    case 0x1E:
                        pos += 3;
                        break;
                    //PtgNum
                    case 0x1F:
						pos += 9;
						break;
					case 0x20:
					case 0x40:
					case 0x60:
						//PtgArray
						pos += 15;
                        break;
                    case 0x21:
                    case 0x41:
                    case 0x61:
						// PtgFunc
						pos += 3;
                        break;
                    case 0x22:
                    case 0x42:
                    case 0x62:
						//PtgFuncVar 
						pos += 4;
                        break;
                    case 0x23:
                    case 0x43:
                    case 0x63:
						//PtgName
						pos += 5;
                        break;
                    case 0x24:
                    case 0x44:
                    case 0x64:
						//PtgRef
						pos += 7;
                        break;
                    case 0x25:
                    case 0x45:
                    case 0x65:
                        //PtgArea
                        pos += 13;
                        break;
                    case 0x26:
                    case 0x27:
                    case 0x28:
                    case 0x46:
                    case 0x47:
                    case 0x48:
                    case 0x66:
                    case 0x67:
                    case 0x68:
                        //PtgMem_XXX, Ignore actually
                        pos += 7;
                        break;
                    case 0x29:
                    case 0x49:
                    case 0x69:
                        //PtgAttr
                        pos += 3;
                        break;
                    case 0x2A:
                    case 0x4A:
                    case 0x6A:
                        //PtgRefErr
                        pos += 7;
                        break;
                    case 0x2B:
                    case 0x4B:
                    case 0x6B:
                        //PtgAreaErr
                        pos += 13;
                        break;
                    case 0x2C:
                    case 0x4C:
                    case 0x6C:
                        //PtgRefN
                        pos += 7;
                        break;
                    case 0x2D:
                    case 0x4D:
                    case 0x6D:
                        //PtgAreaN
                        pos += 13;
                        break;
                    case 0x39:
                    case 0x59:
                    case 0x79:
                        //PtgNameX
                        pos += 7;
                        break;
                    case 0x3A:
                    case 0x5A:
                    case 0x7A:
                        {

                            // kflgs selects the compact layout: a 16-bit row at +5 and a single
                            // column byte at +7. Otherwise the layout holds a 32-bit row at +3 and
                            // a column at +7. Both layouts give a 9-byte token here.
                            if (kflgs)
                            {
                                int ic1 = BitConverter.ToUInt16(buf, pos + 1);
                                r = BitConverter.ToUInt16(buf, pos + 5);
                                c_min = buf[pos + 7];
                                // In the compact layout the 16-bit index is used directly as a
                                // sheet position in book1, with no extern-sheet lookup and no
                                // range check.
                                sheet_indy = ic1;
                            }
                            else
                            {
                                sheet_indx = BitConverter.ToUInt16(buf, pos + 1);
                                // Only references whose extern entry points at the book index
                                // passed in as sheet are copied. Others are skipped whole.
                                int sheet_type = book.GetExternSheetTable().GetBookIndex(sheet_indx);
                                if (sheet_type != sheet)
                                {
                                    pos += 9;
                                    break;
                                }
                                sheet_indy = book.GetExternSheetTable().GetSheetIndex(sheet_indx);
                                // A sheet index outside book1 is skipped rather than indexed.
                                if (sheet_indy < 0 || sheet_indy >= book1.Count)
                                {
                                    pos += 9;
                                    break;
                                }
                                r = BitConverter.ToInt32(buf, pos + 3);
                                c_min = Codecs.ByteReader.ReadColumn(buf, pos + 7);
                            }

							cells = book1[sheet_indy].Cells;

							// CheckCell returns null for a cell that does not exist. Such a cell
							// is skipped, so empty cells get no slot entry.
							cell = cells.CheckCell(r, c_min);
							if (cell != null)
							{
								// Values go into the per-sheet slot keyed by the target sheet
								// position. Repeated references to one cell overwrite the same
								// entry.
								var row = formualas.GetOrCreateSlot(sheet_indy);
								row.SetValue(r, c_min, cell.Value);
							}
							pos += 9;
						}
						break;
					case 0x3B:
                    case 0x5B:
                    case 0x7B:
                        {
                            // In the compact layout the area token is 13 bytes. Otherwise it is 15
                            // bytes: 32-bit first and last rows at +3 and +7, and first and last
                            // columns at +11 and +13.
                            if (kflgs)
                            {
                                int ic1 = BitConverter.ToUInt16(buf, pos + 1);
                                r = BitConverter.ToUInt16(buf, pos + 5);
                                c_max = BitConverter.ToUInt16(buf, pos + 7);
                                arg = buf[pos + 9];
                                arg1 = buf[pos + 11];
                                sheet_indy = ic1;
                            }
                            else
                            {
	                            sheet_indx = BitConverter.ToUInt16(buf, pos + 1);
	                            int sheet_type = book.GetExternSheetTable().GetBookIndex(sheet_indx);
	                            if (sheet_type != sheet)
	                            {
		                            pos += 15;
		                            break;
	                            }
	                            sheet_indy = book.GetExternSheetTable().GetSheetIndex(sheet_indx);
	                            if (sheet_indy < 0 || sheet_indy >= book1.Count)
	                            {
		                            pos += 15;
		                            break;
	                            }
	                            r = BitConverter.ToInt32(buf, pos + 3);
	                            c_max = BitConverter.ToInt32(buf, pos + 7);
	                            arg = Codecs.ByteReader.ReadColumn(buf, pos + 11);
	                            arg1 = Codecs.ByteReader.ReadColumn(buf, pos + 13);
                            }

							cells = book1[sheet_indy].Cells;

							// r and c_max hold the first and last row here, and arg and arg1 the
							// first and last column, all inclusive. Rows with no row object are
							// skipped whole.
							for (int i = r; i <= c_max; i++)
							{
								var ro = cells.CheckRow(i);
								if (ro != null)
								{
									for (int k = arg; k <= arg1; k++)
									{
										cell = ro.GetCellOrNull(k);
										if (cell != null)
										{
											var row = formualas.GetOrCreateSlot(sheet_indy);
											row.SetValue(i, k, cell.Value);
										}
									}
								}
							}
							// This advance must match the layout chosen above, or the next token
							// is read from the wrong offset.
							if (kflgs)
								pos += 13;
							else
								pos += 15;

							break;
                        }
                    case 0x3C:
                    case 0x5C:
                    case 0x7C:
                        //PtgRefErr3d
                        pos += 9;
                        break;
                    case 0x3D:
                    case 0x5D:
                    case 0x7D:
                        //PtgAreaErr3d
                        if (kflgs)
                            pos += 13;
                        else
                            pos += 15;
                        break;
                    default:
                        // Any token code not listed ends the scan quietly.
                        return;
                }
            }
        }


        /// <summary>
        /// Counts the 14-byte table-column-sum tokens (0x18 followed by 0x19). ExpandTableRecords
        /// turns each one into a 15-byte area token, so the result is exactly the number of extra
        /// bytes the output needs.
        /// </summary>
        internal static int CountExpandedCells(byte[] buf, int pos, int len)
        {
			// When this flag is set the count is 0, which leaves ExpandTableRecords returning buf
			// unchanged.
			if (Resources2.FeatureFlags.IsSet(20884))
				return 0;
			int num = 0;
            int endpos = len;
            if (pos == -1)
            {
                endpos = 4 + BitConverter.ToInt32(buf, 0);
                pos = 4;
            }
            while (pos < endpos)
            {
                switch (buf[pos])
                {
                    case 0x01:
                        {

                            pos += 7;
                            break;
                        }
                    //normal Ptgs with no data
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x0A:
                    case 0x0B:
                    case 0x0C:
                    case 0x0D:
                    case 0x0E:
                    case 0x0F:
                    case 0x10:
                    case 0x11:
                    case 0x12:
                    case 0x13:
                    case 0x14:
                    case 0x15:
                    case 0x16:
                        pos += 1;
                        break;
                    //PtgStr
                    case 0x17:
                        int skp = BitConverter.ToUInt16(buf, pos + 1);
                        pos += (ushort)(skp * 2 + 3);
                        break;
                    case 0x18:
                        if (buf[pos + 1] == 0x19) //Ptg_Attr_Sum_ref3d
                        {
                            num++;
                            pos += 14;
                        }
                        else if (buf[pos + 1] == 0x1D)//Ptg_Attr_Choose_Ref3d, not supported
                            pos += 6;
                        else
                            pos++;
                        break;
                    case 0x19:
                        switch (buf[pos + 1])
                        {
                            case 0x04:
                                UInt16 taLen = BitConverter.ToUInt16(buf, pos + 2);
                                pos += taLen + 5;
                                break;
                            default:
                                pos += 4;
                                break;
                        }
                        break;
                    case 0x1C://PtgErr
                    case 0x1D://PtgBool
                        pos += 2;
                        break;
                    //PtgInt
                    case 0x1E:
                        pos += 3;
                        break;
                    //PtgNum
                    case 0x1F:
                        pos += 9;
                        break;
                    case 0x20:
                    case 0x40:
                    case 0x60:
                        //PtgArray
                        pos += 15;
                        break;
                    case 0x21:
                    case 0x41:
                    case 0x61:// PtgFunc
                        pos += 3;
                        break;
                    case 0x22:
                    case 0x42:
                    case 0x62:
                        {
                            //PtgFuncVar 
                            pos += 4;
                            break;
                        }
                    case 0x23:
                    case 0x43:
                    case 0x63:
                        //PtgName
                        pos += 5;
                        break;
                    case 0x24:
                    case 0x44:
                    case 0x64:
                        //PtgRef
                        pos += 7;
                        break;
                    case 0x25:
                    case 0x45:
                    case 0x65:
                        //PtgArea
                        pos += 13;
                        break;
                    case 0x28:
                    case 0x48:
                    case 0x68:
                        //PtgMem_XXX, Ignore actually
                        pos += 7;
                        break;
                    case 0x29:
                    case 0x49:
                    case 0x69:
                        //PtgAttr
                        pos += 3;
                        break;
                    case 0x2A:
                    case 0x4A:
                    case 0x6A:
                        //PtgRefErr
                        pos += 7;
                        break;
                    case 0x2B:
                    case 0x4B:
                    case 0x6B:
                        //PtgAreaErr
                        pos += 13;
                        break;
                    case 0x2C:
                    case 0x4C:
                    case 0x6C:
                        //PtgRefN
                        pos += 7;
                        break;
                    case 0x2D:
                    case 0x4D:
                    case 0x6D:
                        //PtgAreaN
                        pos += 13;
                        break;
                    case 0x39:
                    case 0x59:
                    case 0x79:
                        //PtgNameX
                        pos += 7;
                        break;
                    case 0x3A:
                    case 0x5A:
                    case 0x7A:
                        //PtgRef3d
                        pos += 9;
                        break;
                    case 0x3B:
                    case 0x5B:
                    case 0x7B:
                        //PtgArea3d
                        pos += 15;
                        break;
                    //PtgRefErr3d
                    case 0x3C:
                    case 0x5C:
                    case 0x7C:
                        pos += 9;
                        break;
                    case 0x3D:
                    case 0x5D: //PtgAreaErr3d
                    case 0x7D: //PtgAreaErr3d
                        pos += 15;
                        break;
                    // Counting stops at the first unrecognized token, so sums after it are not
                    // counted.
                    default:
                        return num;
                }
            }
            return num;
        }

        internal static byte[] ExpandTableRecords(byte[] buf, int pos, int len, Worksheet sheet)
        {
			// When this flag is set, the input array itself is returned with no expansion.
			if (Resources2.FeatureFlags.IsSet(20888))
				return buf;
			int num = CountExpandedCells(buf, pos, len);
            // With nothing to expand, the caller gets the same array, not a copy.
            if (num == 0)
                return buf;

            int endpos = pos;
            // Each expanded sum grows by one byte. Two sums in a 40-byte buffer give a 42-byte
            // result.
            var resbuf = new byte[buf.Length + num];
            int j = 0;
            if (endpos == -1)
            {
                endpos = 4;
                // With a length prefix, the new prefix is the old size plus num. Any bytes after
                // the token data are moved to just past the enlarged token area.
                var size = BitConverter.ToInt32(buf, 0);
                len = 4 + size;
                j = 4;
                var resize = size + num;
                Array.Copy(BitConverter.GetBytes(resize), 0, resbuf, 0, 4);
                if (len <= buf.Length)
                    Array.Copy(buf, len, resbuf, resize + j, buf.Length - len);
            }

            // Expanded references point at this worksheet through its own extern-sheet entry in
            // its own book.
            var sheetIndex = sheet.GetWorksheets().GetExternSheetTable().FindExternSheetIndex(sheet.GetWorksheets().GetSelfBookIndex(), sheet.Index);
            var sheetRef = new byte[3];
            // 0x5B is only a placeholder class byte. The class actually written is chosen per
            // token below from the flags of the original token.
            sheetRef[0] = 0x5B;
            Array.Copy(BitConverter.GetBytes((UInt16)sheetIndex), 0, sheetRef, 1, 2);

            while (endpos < len)
            {
                switch (buf[endpos])
                {
                    case 0x03:
                    case 0x04:
                    case 0x05:
                    case 0x06:
                    case 0x07:
                    case 0x08:
                    case 0x09:
                    case 0x0A:
                    case 0x0B:
                    case 0x0C:
                    case 0x0D:
                    case 0x0E:
                    case 0x0F:
                    case 0x10:
                    case 0x11:
                    case 0x12:
                    case 0x13:
                    case 0x14:
                    case 0x15:
                    case 0x16:
                        //normal Ptgs with no data
                        resbuf[j++] = buf[endpos++];
                        break;
                    case 0x17:
                        //PtgStr
                        int skp = BitConverter.ToUInt16(buf, endpos + 1);
                        Array.Copy(buf, endpos, resbuf, j, skp * 2 + 3);
                        j += skp * 2 + 3;
                        endpos += skp * 2 + 3;
                        break;
                    case 0x18:
                        if (buf[endpos + 1] != 0x19)
                        {
                            if (buf[endpos + 1] == 0x1D)//Ptg_Attr_Choose_Ref3d, not supported
                            {
                                Array.Copy(buf, endpos, resbuf, j, 6);
                                j += 6;
                                endpos += 6;
                            }
                            else
                                resbuf[j++] = buf[endpos++];
                            break;
                        }
                        
                        //replace the table column sum with an area reference on this sheet
                        var formula = BitConverter.ToInt32(buf, endpos + 6);
                        var extIndex = BitConverter.ToUInt16(buf, endpos + 10);
                        var list = sheet.ListObjects.GetById(formula);
                        if (list != null && extIndex < list.ListColumns.Count)
                        {
                            Array.Copy(sheetRef, 0, resbuf, j, 3);
                            // Bit 0x08 of the byte at +5 selects the 0x7B class and bit 0x04
                            // selects 0x5B. Otherwise the reference class 0x3B is used.
                            if ((buf[endpos + 5] & 0x08) != 0)
                                resbuf[j] = 0x7B;
                            else if ((buf[endpos + 5] & 0x04) != 0)
                                resbuf[j] = 0x5B;
                            else
                                resbuf[j] = 0x3B;
                            var ext = list.StartColumn + extIndex;
                            // The range covers only data rows. A header row moves the start down
                            // by one and a totals row moves the end up by one. For a table on rows
                            // 0 to 10 with both, the range is rows 1 to 9 of a single column.
                            int row = list.StartRow;
                            if (list.GetHeaderRowCount() > 0) 
                                row = row + 1;
                            int endRow = list.EndRow;
                            if (list.HasTotalsRow())
                                endRow--;
                            Codecs.ByteReader.WriteRow(resbuf, j + 3, row, 0, true, false);
                            Codecs.ByteReader.WriteRow(resbuf, j + 7, endRow, 0, true, false);
                            Codecs.ByteReader.WriteColumn(resbuf, j + 11, ext, 0, true, false);
                            Codecs.ByteReader.WriteColumn(resbuf, j + 13, ext, 0, true, false);
                        }
                        else
                            resbuf[j] = 0x3D;
                        // The output advances by 15 bytes but the input by 14. This one-byte shift
                        // per sum is what CountExpandedCells reserved space for.
                        j += 15;
                        endpos += 14;
                        break;
                    case 0x19:
                        //PtgAttr
                        var subtype = buf[endpos + 1];
                        if (subtype == 0x04)
                        {
                            UInt16 taLen = BitConverter.ToUInt16(buf, endpos + 2);
                            Array.Copy(buf, endpos, resbuf, j, taLen + 5);
                            j += taLen + 5;
                            endpos += taLen + 5;                            
                        }
                        else
                        {
                            Array.Copy(buf, endpos, resbuf, j, 4);
                            j += 4;
                            endpos += 4;
                        }
                        break;
                    case 0x1C://PtgErr
                    case 0x1D://PtgBool
                        Array.Copy(buf, endpos, resbuf, j, 2);
                        j += 2;
                        endpos += 2;
                        break;
                    case 0x20:
                    case 0x40:
                    case 0x60:
                        //PtgArray
                        Array.Copy(buf, endpos, resbuf, j, 15);
                        j += 15;
                        endpos += 15;
                        break;
                    case 0x1E:
                        //PtgInt
                        Array.Copy(buf, endpos, resbuf, j, 3);
                        j += 3;
                        endpos += 3;
                        break;
                    case 0x01:
                    case 0x2A:
                    case 0x4A:
                    case 0x6A:
                    case 0x2C:
                    case 0x4C:
                    case 0x6C:
                    case 0x24:
                    case 0x44:
                    case 0x64:
                        //PtgRef
                        Array.Copy(buf, endpos, resbuf, j, 7);
                        j += 7;
                        endpos += 7;
                        break;
                    case 0x2D:
                    case 0x4D:
                    case 0x6D:
                    case 0x2B:
                    case 0x4B:
                    case 0x6B:
                    case 0x25:
                    case 0x45:
                    case 0x65:
                        //PtgArea
                        Array.Copy(buf, endpos, resbuf, j, 13);
                        j += 13;
                        endpos += 13;
                        break;
                    case 0x23:
                    case 0x43:
                    case 0x63:
                        //PtgName
                        Array.Copy(buf, endpos, resbuf, j, 5);
                        j += 5;
                        endpos += 5;
                        break;
                    case 0x3A:
                    case 0x5A:
                    case 0x7A:
                    case 0x3C:
                    case 0x5C:
                    case 0x7C:
                    case 0x1F:
                        //PtgNum, PtgRef3d, PtgRefErr3d
                        Array.Copy(buf, endpos, resbuf, j, 9);
                        j += 9;
                        endpos += 9;
                        break;
                    case 0x21:
                    case 0x41:
                    case 0x61:
                    case 0x29:
                    case 0x49:
                    case 0x69:
                        Array.Copy(buf, endpos, resbuf, j, 3);
                        j += 3;
                        endpos += 3;
                        break;
                    case 0x22:
                    case 0x42:
                    case 0x62:
                        {
                            //PtgFuncVar
                            Array.Copy(buf, endpos, resbuf, j, 4);
                            j += 4;
                            endpos += 4;
                            break;
                        }
                    case 0x39:
                    case 0x59:
                    case 0x79:
                    case 0x28:
                    case 0x48:
                    case 0x68:
                        //PtgNameX, PtgMem_XXX
                        Array.Copy(buf, endpos, resbuf, j, 7);
                        j += 7;
                        endpos += 7;
                        break;
                    case 0x3B:
                    case 0x5B:
                    case 0x7B:
                    case 0x3D:
                    case 0x5D:
                    case 0x7D:
                        //PtgArea3d
                        Array.Copy(buf, endpos, resbuf, j, 15);
                        j += 15;
                        endpos += 15;
                        break;
                    case 0x1A:
                    case 0x1B:
                        // Tokens 0x1A and 0x1B are copied as one byte and end the copy. Later
                        // tokens are not copied and their bytes stay zero.
                        resbuf[j] = buf[endpos]; j++; endpos++;
                        return resbuf;
                    default:
                        return resbuf;
                }
            }
            return resbuf;
        }

        /// <summary>
        /// 根据公式数据登记所引用的单元格
        /// </summary>
        internal static void ApplyNameReferences(byte[] buf, int pos, int len, Cell cell)
        {
			// This method does work only when the flag is set. Otherwise it returns without
			// registering anything, the reverse of the other methods here.
			if (Resources2.FeatureFlags.IsSet(20892))
			{
				int endpos = len;
				if (pos == -1)
				{
					endpos = 4 + BitConverter.ToInt32(buf, 0);
					pos = 4;
				}

				int name_index = 0;
				Cell tcell = null;
				var cells = cell.GetCells();
				WorksheetCollection worksheets = cells.GetWorksheets();

				// Registers cell as a dependent of every existing cell this formula reaches
				// through single-cell references, including those inside named formulas. Area
				// tokens register nothing.
				while (pos < endpos)
				{
					switch (buf[pos])
					{
						// Unlike the copy routine, the 0x18 token stops the scan here, and so does
						// everything after it.
						case 0x18:
							return;
						case 0x1A:
							return;
						case 0x1B:
							return;
						case 0x26:
							return;
						case 0x27:
							return;
						case 0x2E:
							return;
						case 0x2F:
							return;
						case 0x30:
							return;
						case 0x31:
							return;
						case 0x32:
							return;
						case 0x33:
							return;
						case 0x34:
							return;
						case 0x35:
							return;
						case 0x36:
							return;
						case 0x37:
							return;
						case 0x38:
							return;
						case 0x3E:
							return;
						case 0x3F:
							return;
						case 0x46:
							return;
						case 0x47:
							return;
						case 0x4E:
							return;
						case 0x4F:
							return;
						case 0x50:
							return;
						case 0x51:
							return;
						case 0x52:
							return;
						case 0x53:
							return;
						case 0x54:
							return;
						case 0x55:
							return;
						case 0x56:
							return;
						case 0x57:
							return;
						case 0x58:
							return;
						case 0x5E:
							return;
						case 0x5F:
							return;
						case 0x66:
							return;
						case 0x67:
							return;
						case 0x6E:
							return;
						case 0x6F:
							return;
						case 0x70:
							return;
						case 0x71:
							return;
						case 0x72:
							return;
						case 0x73:
							return;
						case 0x74:
							return;
						case 0x75:
							return;
						case 0x76:
							return;
						case 0x77:
							return;
						case 0x78:
							return;

						case 0x1:
						case 0x2:
							{
								pos += 7;
							}
							break;
						case 0x3:
						case 0x4:
						case 0x5:
						case 0x6:
						case 0x7:
						case 0x8:
						case 0x9:
						case 0x0A:
						case 0x0B:
						case 0x0C:
						case 0x0D:
						case 0x0E:
						case 0x0F:
						case 0x10:
						case 0x11:
						case 0x12:
						case 0x13:
						case 0x14:
						case 0x15:
						case 0x16:
							pos++;
							break;
						case 0x17:
							//ptgStr
							int skp = BitConverter.ToUInt16(buf, pos + 1);
							pos += skp * 2 + 3;
							break;
						case 0x19:
							byte subtype19 = buf[pos + 1];
							if (subtype19 == 0x08)
							{
								pos += 4;
								break;
							}
							if (subtype19 == 0x01)
							{
								pos += 4;
								break;
							}
							if (subtype19 == 0x02)
							{
								pos += 4;
								break;
							}
							if (subtype19 == 0x04)
							{
								UInt16 slen = BitConverter.ToUInt16(buf, pos + 2);
								pos += (ushort)slen + 5;
								break;
							}
							else
							{
								pos += 4;
								break;
							}
						case 0x1C://PtgErr
						case 0x1D://PtgBool
							pos += 2;
							break;
						//PtgInt
						case 0x1E:
							pos += 3;
							break;
						//PtgNum
						case 0x1F:
							pos += 9;
							break;
						case 0x20:
						case 0x40:
						case 0x60:
							//PtgArray
							pos += 15;
							break;
						case 0x21:
						case 0x41:
						case 0x61:
							// PtgFunc
							pos += 3;
							break;
						case 0x22:
						case 0x42:
						case 0x62:
							//PtgFuncVar 
							pos += 4;
							break;
						case 0x23:
						case 0x43:
						case 0x63:
							{
								//PtgName
								name_index =
									BitConverter.ToUInt16(buf, pos + 1) - 1;
								if (name_index < worksheets.Names.Count && name_index >= 0)
								{
									var n = worksheets.Names[name_index];
									if (n.GetFormulaData() != null)
										ApplyNameReferences(n.GetFormulaData(), -1, -1, cell);
								}
							}
							pos += 5;
							break;
						case 0x24:
						case 0x44:
						case 0x64:
							{
								//PtgRef
								var r = BitConverter.ToInt32(buf, pos + 1);
								var c = Codecs.ByteReader.ReadColumn(buf, pos + 5);
								// A plain reference is resolved on the dependent cell's own sheet.
								// Missing cells are not created.
								tcell = cells.CheckCell(r, c);
								if (tcell != null)
									tcell.AddDependent(cell);
							}
							pos += 7;
							break;
						case 0x25:
						case 0x45:
						case 0x65:
							//PtgArea
							pos += 13;
						break;
						case 0x28:
						case 0x48:
						case 0x68:
							//PtgMem_XXX, Ignore actually
							pos += 7;
							break;
						case 0x29:
						case 0x49:
						case 0x69:
							//PtgAttr
							pos += 3;
							break;
						case 0x2A:
						case 0x4A:
						case 0x6A:
							//PtgRefErr
							pos += 7;
							break;
						case 0x2B:
						case 0x4B:
						case 0x6B:
							//PtgAreaErr
							pos += 13;
							break;
						case 0x2C:
						case 0x4C:
						case 0x6C:
							//PtgRefN
							pos += 7;
							break;
						case 0x2D:
						case 0x4D:
						case 0x6D:
							//PtgAreaN
							pos += 13;
							break;
						case 0x39:
						case 0x59:
						case 0x79:
							{
								//PtgNameX
								name_index = BitConverter.ToUInt16(buf, pos + 1);
								// An external name is followed only when its extern entry points
								// at this workbook. Names from other books are skipped.
								if (worksheets.GetExternSheetTable().GetBookIndex(name_index) == worksheets.GetSelfBookIndex())
								{
									name_index = BitConverter.ToUInt16(buf, pos + 3) - 1;
									if (name_index < worksheets.Names.Count && name_index >= 0)
									{
										var n = worksheets.Names[name_index];
										if (n.GetFormulaData() != null)
											ApplyNameReferences(n.GetFormulaData(), -1, -1, cell);
									}
								}
							}
							pos += 7;
							break;
						case 0x3A:
						case 0x5A:
						case 0x7A:
							{
								int ind =
						BitConverter.ToUInt16(buf, pos + 1);
								// The extern index is mapped to a sheet position. Negative or
								// out-of-range results are skipped, and the token is 9 bytes
								// either way.
								ind = worksheets.GetExternSheetTable().GetSheetIndex(ind);

								if (ind >= 0 && ind < worksheets.Count)
								{
									var rr = BitConverter.ToInt32(buf, pos + 3);
									var cc = Codecs.ByteReader.ReadColumn(buf, pos + 7);
									tcell = worksheets[ind].Cells.CheckCell(rr, cc);
									if (tcell != null)
										tcell.AddDependent(cell);
									pos += 9;
									break;
								}
							}
							pos += 9;

							break;
						case 0x3B:
						case 0x5B:
						case 0x7B:
							//PtgArea3d
							pos += 15;
							break;
						case 0x3C:
						case 0x5C:
						case 0x7C:
							//PtgRefErr3d
							pos += 9;
							break;
						case 0x3D:
						case 0x5D:
						case 0x7D:
							pos += 15;
							break;
						default:
							return;
					}
				}
				return;
			}
		}
    }
}
