/*
 * Stores one row of cells as a packed, growable byte buffer, and reads and rewrites single entries
 * in place. A 10-byte header holds a 4-byte length prefix, the row index and a 16-bit column field
 * that writers update; cell entries follow in ascending column order. Each entry starts with a
 * type byte: its low 3 bits give the kind, bit 3 marks an explicit 2-byte column, and the high
 * nibble carries an error code or a boolean flag. Without bit 3, an entry's column is the previous
 * entry's column plus one. Readers walk entries with ReadEntryLength, and writers find a slot with
 * FindOffset and resize it through ShiftData, which keeps the length prefix current.
 */
using System;
using System.Text;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.Caching;
using System.Web.SessionState;
using CellValueTypes;
namespace CellRecordStorage
{
	internal class CellRecord
	{
		/// <summary>
		/// Replaces the buffer with a copy of exactly the source length, so later writes to either
		/// record do not affect the other.
		/// </summary>
		internal void CopyFrom(CellRecord a)
		{
			this.Data = new byte[a.Data.Length];
			System.Array.Copy(a.Data, this.Data, this.Data.Length);
		}
		internal CellRecord(int a)
		{
			// The length prefix 6 plus the 4 prefix bytes gives a total size of 10, exactly the
			// header, so a new row has no entries.
			this.Data = new byte[80];
			this.Data[0] = 6;
			System.Array.Copy(System.BitConverter.GetBytes(a), 0, this.Data, 4, 4);
		}
		internal int GetRowIndex()
		{
			return System.BitConverter.ToInt32(this.Data, 4);
		}
		internal int GetColumn()
		{
			// Read as unsigned 16 bits, so the column ranges from 0 to 65535.
			return (int)System.BitConverter.ToUInt16(this.Data, 8);
		}
		internal void SetColumn(int a)
		{
			// Only the first two bytes of BitConverter's output are stored, matching the 16-bit
			// read in GetColumn.
			System.Array.Copy(System.BitConverter.GetBytes(a), 0, this.Data, 8, 2);
		}
		/// <summary>
		/// Adds one to the column with a carry: byte 8 at 255 wraps to 0 and byte 9 grows, so
		/// 0x00FF becomes 0x0100.
		/// </summary>
		private void IncrementColumn()
		{
			if (this.Data[8] == 255)
			{
				this.Data[8] = 0;
				this.Data[9]++;
				return;
			}
			this.Data[8]++;
		}
		internal int GetTotalSize()
		{
			// The prefix plus its own 4 bytes gives the used bytes in Data, not its capacity.
			return System.BitConverter.ToInt32(this.Data, 0) + 4;
		}
		internal bool HasEntries()
		{
			return this.GetTotalSize() > 10;
		}
		/// <summary>
		/// Returns the explicit column of the first entry at offset 10 when its bit 3 is set; an
		/// implicit first column or an empty row yields 0.
		/// </summary>
		internal int GetFlaggedValue()
		{
			if (!this.HasEntries())
			{
				return 0;
			}
			int num = 10;
			if ((this.Data[10] & 8) != 0)
			{
				return (int)System.BitConverter.ToInt16(this.Data, num + 1);
			}
			return 0;
		}
		/// <summary>
		/// Decodes the entry at offset b, skipping the type byte and any 2-byte column. Types 3 and
		/// 4 keep their value in the high nibble and have no payload, and type 0 gives null.
		/// </summary>
		internal object ReadValue(int a, int b)
		{
			int num = 1;
			if (((int)this.Data[b] & 8) != 0)
			{
				num += 2;
			}
			object result = null;
			switch ((int)this.Data[b] & 7)
			{
			case 0:
				return result;
			case 1:
				result = System.BitConverter.ToDouble(this.Data, b + num);
				return result;
			case 2:
				result = TextCodec.ByteStringDecoder.Decode(this.Data, b + num);
				return result;
			case 3:
				result = DecodeNumberFormat((byte)(((int)this.Data[b] & 240) >> 4));
				return result;
			case 4:
				result = (((int)this.Data[b] & 240) != 0);
				return result;
			}
			return result;
		}
		/// <summary>
		/// Decodes like ReadValue but wraps the result with column a and reads strings inline. A
		/// zero count yields "", and a nonzero flag byte means the data is already UTF-16.
		/// </summary>
		internal CellValues.CellData ReadCell(int a, int b)
		{
			int num = 1;
			if (((int)this.Data[b] & 8) != 0)
			{
				num += 2;
			}
			object value = null;
			switch ((int)this.Data[b] & 7)
			{
			case 1:
				value = System.BitConverter.ToDouble(this.Data, b + num);
				break;
			case 2:
			{
				int num2 = (int)System.BitConverter.ToUInt16(this.Data, b + num);
				if (num2 == 0)
				{
					value = "";
					break;
				}
				if (this.Data[b + num + 2] != 0)
				{
					value = System.Text.Encoding.Unicode.GetString(this.Data, b + num + 3, num2 * 2);
					break;
				}
				// One-byte characters are widened: stored bytes 41 42 become 41 00 42 00 before
				// UTF-16 decoding.
				byte[] array = new byte[num2 * 2];
				b = b + num + 3;
				for (int i = 0; i < num2; i++)
				{
					array[i * 2] = this.Data[b + i];
				}
				value = System.Text.Encoding.Unicode.GetString(array, 0, num2 * 2);
				break;
			}
			case 3:
				value = DecodeNumberFormat((byte)(((int)this.Data[b] & 240) >> 4));
				break;
			case 4:
				value = (((int)this.Data[b] & 240) != 0);
				break;
			}
			return new CellValues.CellData(a, value);
		}
		/// <summary>
		/// Scans entries for column a. On a hit, b is its offset and c tells whether its column is
		/// implicit. On a miss, b is the offset of the first larger column, or the end of the data.
		/// There, c is true when that larger column is one past the previous entry's column.
		/// </summary>
		internal bool FindOffset(int a, out int b, out bool c)
		{
			int num = 10;
			int num2 = this.GetTotalSize();
			int num3 = 0;
			int num4 = -1;
			int num5 = -1;
			b = num2;
			c = false;
			while (num < num2)
			{
				num3 = this.ReadEntryLength(num, ref num4);
				if (num4 == a)
				{
					b = num;
					c = ((this.Data[num] & 8) == 0);
					return true;
				}
				if (num4 > a)
				{
					b = num;
					c = (num4 - num5 == 1);
					return false;
				}
				num5 = num4;
				num += num3;
			}
			// Past the end, c is true when a directly follows the last column: with columns 3 and
			// 4 stored, a=5 gives true and a=7 gives false.
			c = (a - num5 == 1);
			return false;
		}
		/// <summary>
		/// ReadEntryLength carries the running column in a, so implicit columns resolve against
		/// their predecessor; from -1, an implicit first entry gets column 0.
		/// </summary>
		internal ArrayList GetCells()
		{
			int num = 10;
			int num2 = this.GetTotalSize();
			int num3 = 0;
			int a = -1;
			ArrayList arrayList = new ArrayList();
			while (num < num2)
			{
				num3 = this.ReadEntryLength(num, ref a);
				arrayList.Add(this.ReadCell(a, num));
				num += num3;
			}
			return arrayList;
		}
		internal ArrayList GetValues()
		{
			return this.GetCells();
		}
		internal double[] ReadDoubleRange(int a, int b)
		{
			// Index is column minus a. Columns without a number entry stay 0, and the scan stops
			// at the first column beyond b.
			double[] result = new double[b - a + 1];
			int num = 10;
			int num2 = this.GetTotalSize();
			int num3 = 0;
			int num4 = -1;
			while (num < num2)
			{
				num3 = this.ReadEntryLength(num, ref num4);
				if (num4 > b)
				{
					break;
				}
				if (num4 >= a)
				{
					object obj = this.ReadValue(num4, num);
					if (obj is double)
					{
						result[num4 - a] = (double)obj;
					}
				}
				num += num3;
			}
			return result;
		}
		internal object[] ReadObjectRange(int a, int b)
		{
			// Same walk as ReadDoubleRange, but keeps any decoded value; columns with no entry
			// stay null.
			object[] array = new object[b - a + 1];
			int num = 10;
			int num2 = this.GetTotalSize();
			int num3 = 0;
			int num4 = -1;
			while (num < num2)
			{
				num3 = this.ReadEntryLength(num, ref num4);
				if (num4 > b)
				{
					break;
				}
				if (num4 >= a)
				{
					array[num4 - a] = this.ReadValue(num4, num);
				}
				num += num3;
			}
			return array;
		}
		/// <summary>
		/// Null results both for a missing column and for an empty entry.
		/// </summary>
		internal object GetValue(int a)
		{
			int offset;
			bool flag;
			if (this.FindOffset(a, out offset, out flag))
			{
				return this.ReadCell(a, offset).Value;
			}
			return null;
		}
		private object NormalizeValue(object a, out CellValueCategory b)
		{
			// For null input this returns the boxed Empty type value rather than null; callers only
			// use the out type, which stores no payload.
			b = CellValueCategory.Empty;
			if (a == null)
			{
				return b;
			}
			if (a is ErrorValues2.ErrorValue)
			{
				b = CellValueCategory.Error;
				return a;
			}
			switch (System.Type.GetTypeCode(a.GetType()))
			{
			case System.TypeCode.Boolean:
				b = CellValueCategory.Boolean;
				break;
			case System.TypeCode.Double:
				b = CellValueCategory.Number;
				break;
			case System.TypeCode.DateTime:
				b = CellValueCategory.Number;
				// A DateTime is stored as a Number holding the helper's double. Other unlisted
				// types keep the Empty category and get no payload.
				a = Aspose.Cells.CellsHelper.GetDoubleFromDateTime((System.DateTime)a, false);
				break;
			case System.TypeCode.String:
			{
				b = CellValueCategory.String;
				bool flag = false;
				// A string that parses as an error literal is stored as an error, not as text.
				ErrorValues2.ErrorValue errorValue = ErrorValues.AlignmentConverter.Parse((string)a, out flag);
				if (flag)
				{
					a = errorValue;
					b = CellValueCategory.Error;
				}
				break;
			}
			}
			return a;
		}
		/// <summary>
		/// An existing entry is resized in place; otherwise an entry is inserted at FindOffset's
		/// offset and the column field is set to a. The flag decides whether a 2-byte column is
		/// written.
		/// </summary>
		internal void SetValue(int a, object b)
		{
			int num = 0;
			int offset;
			bool flag;
			if (this.FindOffset(a, out offset, out flag))
			{
				num = this.GetEntrySize(offset);
			}
			else
			{
				this.SetColumn(a);
			}
			CellValueCategory valueType = CellValueCategory.Empty;
			b = this.NormalizeValue(b, out valueType);
			int size = this.GetValueSize(flag, valueType, b);
			// ShiftData swaps the old num bytes (0 for an insert) for size bytes and may
			// reallocate Data, so Data is written only after it.
			this.ShiftData(offset, num, size);
			this.Data[offset] = (byte)valueType;
			int num3 = 1;
			if (!flag)
			{
				this.Data[offset] |= 8;
				System.Array.Copy(System.BitConverter.GetBytes(a), 0, this.Data, offset + num3, 2);
				num3 += 2;
			}
			switch (valueType)
			{
			case CellValueCategory.Number:
				System.Array.Copy(System.BitConverter.GetBytes((double)b), 0, this.Data, offset + num3, 8);
				return;
			case CellValueCategory.String:
			{
				string text = (string)b;
				// The character count is followed by a flag byte: 1 when the encoded bytes
				// outnumber the characters (two bytes each), else 0. ReadEntryLength doubles the
				// count only for 1.
				System.Array.Copy(System.BitConverter.GetBytes(text.Length), 0, this.Data, offset + num3, 2);
				num3 += 2;
				byte[] array = NumericTextParsing.NumericText.GetBytes(text);
				if (array != null)
				{
					if (array.Length != text.Length)
					{
						this.Data[offset + num3] = 1;
					}
					else
					{
						this.Data[offset + num3] = 0;
					}
					System.Array.Copy(array, 0, this.Data, offset + num3 + 1, array.Length);
				}
				return;
			}
			case CellValueCategory.Error:
				// Error entries have no payload; the 4-bit code goes in the high nibble.
				this.Data[offset] &= 15;
				this.Data[offset] |= (byte)(EncodeNumberFormat((ErrorValues2.ErrorValue)b) << 4);
				return;
			case CellValueCategory.Boolean:
				if ((bool)b)
				{
					this.Data[offset] |= 16;
					return;
				}
				this.Data[offset] &= 15;
				return;
			default:
				return;
			}
		}
		/// <summary>
		/// Returns the entry's byte length and updates b to its column, read when explicit,
		/// otherwise advanced by one. b must be seeded with -1 and carried from offset 10 onward.
		/// Example: an implicit number is 1+8 = 9 bytes, and an explicit string of 4 two-byte
		/// characters is 1+2+3+8 = 14.
		/// </summary>
		internal int ReadEntryLength(int a, ref int b)
		{
			int num = 1;
			if (((int)this.Data[a] & 8) != 0)
			{
				b = (int)System.BitConverter.ToInt16(this.Data, a + num);
				num += 2;
			}
			else
			{
				b = b + 1;
			}
			switch ((int)this.Data[a] & 7)
			{
			case 1:
				num += 8;
				return num;
			case 2:
			{
				int num2 = (int)System.BitConverter.ToUInt16(this.Data, a + num);
				if (this.Data[a + num + 2] == 1)
				{
					num2 = num2 * 2;
				}
				num += 3 + num2;
				return num;
			}
			}
			return num;
		}
		/// <summary>
		/// Same length rule as ReadEntryLength, without tracking a column.
		/// </summary>
		internal int GetEntrySize(int a)
		{
			int num = 1;
			if (((int)this.Data[a] & 8) != 0)
			{
				num += 2;
			}
			switch ((int)this.Data[a] & 7)
			{
			case 1:
				num += 8;
				return num;
			case 2:
			{
				int num2 = (int)System.BitConverter.ToUInt16(this.Data, a + num);
				if (this.Data[a + num + 2] == 1)
				{
					num2 = num2 * 2;
				}
				num += 3 + num2;
				return num;
			}
			default:
				return num;
			}
		}
		/// <summary>
		/// Predicts the size before writing; a true means an implicit column. Example: "ab" at one
		/// byte per character with an explicit column is 1+2+3+2 = 8.
		/// </summary>
		internal int GetValueSize(bool a, CellValueCategory b, object c)
		{
			int num = 1;
			if (!a)
			{
				num += 2;
			}
			switch (b)
			{
			case CellValueCategory.Empty:
			case CellValueCategory.Error:
			case CellValueCategory.Boolean:
				return num;
			case CellValueCategory.Number:
				num += 8;
				return num;
			case CellValueCategory.String:
			{
				byte[] array = NumericTextParsing.NumericText.GetBytes((string)c);
				num += 3;
				if (array != null)
				{
					num += array.Length;
				}
				return num;
			}
			default:
				return num;
			}
		}
		/// <summary>
		/// Appends column b after previous column a, copying value bytes from e at g in stored
		/// layout: 8 double bytes, a string's count, flag and characters, or one byte for an error
		/// or boolean. A consecutive column takes the implicit form; otherwise b is stored and also
		/// set as the column field.
		/// </summary>
		internal void AppendEntry(int a, int b, CellValueCategory c, byte[] e, int g)
		{
			int num = 1;
			if (b - a != 1)
			{
				num += 2;
			}
			switch (c)
			{
			case CellValueCategory.Number:
				num += 8;
				break;
			case CellValueCategory.String:
			{
				int num5 = (int)System.BitConverter.ToUInt16(e, g);
				if (e[g + 2] == 0)
				{
					num += 3 + num5;
				}
				else
				{
					num += 3 + num5 + num5;
				}
				break;
			}
			}
			int num2 = this.GetTotalSize();
			this.ShiftData(num2, 0, num);
			this.Data[num2] = (byte)c;
			int num3 = 1;
			if (b - a != 1)
			{
				this.Data[num2] |= 8;
				System.Array.Copy(System.BitConverter.GetBytes(b), 0, this.Data, num2 + num3, 2);
				this.SetColumn(b);
				num3 += 2;
			}
			else
			{
				// When b is 0 (a was -1), the column field is left unchanged.
				if (b != 0)
				{
					this.IncrementColumn();
				}
			}
			switch (c)
			{
			case CellValueCategory.Number:
				System.Array.Copy(e, g, this.Data, num2 + num3, 8);
				break;
			case CellValueCategory.String:
			{
				int num4 = (int)System.BitConverter.ToUInt16(e, g);
				if (e[g + 2] == 0)
				{
					num4 = 3 + num4;
				}
				else
				{
					num4 = 3 + num4 + num4;
				}
				System.Array.Copy(e, g, this.Data, num2 + num3, num4);
				break;
			}
			case CellValueCategory.Error:
				// The source byte becomes an error value and is re-encoded into the high nibble.
				this.Data[num2] |= (byte)(EncodeNumberFormat(ErrorValues.AlignmentConverter.FromByte(e[g])) << 4);
				break;
			case CellValueCategory.Boolean:
				if (e[g] != 1)
				{
					break;
				}
				this.Data[num2] |= 16;
				break;
			}
		}
		/// <summary>
		/// Replaces b bytes at offset a with c bytes, moving the tail and updating the prefix.
		/// Capacity grows to at least double when short. It halves when the new size exceeds 80 but
		/// is under a third of capacity. Example: a fresh record gaining 9 bytes reaches size 19
		/// and prefix 15, with no reallocation.
		/// </summary>
		internal void ShiftData(int a, int b, int c)
		{
			int num = c - b;
			if (num == 0)
			{
				return;
			}
			int num2 = this.GetTotalSize();
			int num3 = num2 + num;
			System.Array.Copy(System.BitConverter.GetBytes(num3 - 4), 0, this.Data, 0, 4);
			if (num3 > this.Data.Length)
			{
				if (num3 < this.Data.Length * 2)
				{
					num3 = this.Data.Length * 2;
				}
				byte[] array = new byte[num3];
				int num4 = a + b;
				System.Array.Copy(this.Data, 0, array, 0, a);
				if (num4 < num2)
				{
					System.Array.Copy(this.Data, num4, array, a + c, num2 - num4);
				}
				this.Data = array;
				return;
			}
			// Example: capacity 640 and new size 150 shrink to 320, since 150 < 213.
			if (num3 > 80 && num3 < this.Data.Length / 3)
			{
				num3 = this.Data.Length / 2;
				byte[] array2 = new byte[num3];
				int num5 = a + b;
				System.Array.Copy(this.Data, 0, array2, 0, a);
				if (num5 < num2)
				{
					System.Array.Copy(this.Data, num5, array2, a + c, num2 - num5);
				}
				this.Data = array2;
				return;
			}
			// Overlapping source and destination ranges are handled by Array.Copy; bytes in the
			// gap are not cleared.
			System.Array.Copy(this.Data, a + b, this.Data, a + c, num2 - (a + b));
		}
		/// <summary>
		/// Maps each error value to the 4-bit code kept in the type byte's high nibble. An unlisted
		/// value encodes as 0, which decodes as Value4.
		/// </summary>
		internal static byte EncodeNumberFormat(ErrorValues2.ErrorValue a)
		{
			switch (a)
			{
			case ErrorValues2.ErrorValue.Value0:
				return 1;
			case ErrorValues2.ErrorValue.Value1:
				return 8;
			case ErrorValues2.ErrorValue.Value2:
				return 6;
			case ErrorValues2.ErrorValue.Value3:
				return 4;
			case ErrorValues2.ErrorValue.Value4:
				return 0;
			case ErrorValues2.ErrorValue.Value5:
				return 5;
			case ErrorValues2.ErrorValue.Value6:
				return 3;
			case ErrorValues2.ErrorValue.Value7:
				return 7;
			case ErrorValues2.ErrorValue.Value8:
				return 2;
			default:
				return 0;
			}
		}
		internal static ErrorValues2.ErrorValue DecodeNumberFormat(byte a)
		{
			// Inverse of EncodeNumberFormat for codes 0 to 8; higher codes decode as Value1, like
			// code 8.
			switch ((int)a)
			{
			case 0:
				return ErrorValues2.ErrorValue.Value4;
			case 1:
				return ErrorValues2.ErrorValue.Value0;
			case 2:
				return ErrorValues2.ErrorValue.Value8;
			case 3:
				return ErrorValues2.ErrorValue.Value6;
			case 4:
				return ErrorValues2.ErrorValue.Value3;
			case 5:
				return ErrorValues2.ErrorValue.Value5;
			case 6:
				return ErrorValues2.ErrorValue.Value2;
			case 7:
				return ErrorValues2.ErrorValue.Value7;
			case 8:
				return ErrorValues2.ErrorValue.Value1;
			default:
				return ErrorValues2.ErrorValue.Value1;
			}
		}
		/// <summary>
		/// Header then entries; anything past GetTotalSize is spare capacity.
		/// </summary>
		internal byte[] Data;
	}
}
