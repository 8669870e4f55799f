/*
 * Builds record 6 for a formula cell. The constructor sizes the buffer and places the formula
 * tokens at offset 20. WriteValue then fills in the row, column, style index, option bits and
 * cached result. The result takes bytes 6 to 13: either an 8-byte double, or a type byte at 6 and
 * a payload byte at 8, with bytes 12 and 13 set to 0xFF.
 */
using System;
using System.Collections.Generic;
namespace CellValueRecords
{
	internal class CellValueRecord : BiffRecordBase.BiffRecord
	{
		internal CellValueRecord(byte[] formulaBytes)
		{
			Runtime3.Bootstrap.Initialize();
			this.SetRecordId(6);
			// The buffer has a 20-byte fixed header followed by the tokens. Ten token bytes give a
			// length of 30.
			this.SetRecordLength((short)(20 + formulaBytes.Length));
			this.bzz = new byte[this.GetRecordLength()];
			this.bzz[19] = byte.MaxValue;
			Array.Copy(formulaBytes, 0, this.bzz, 20, formulaBytes.Length);
		}

		internal void WriteValue(ushort row, byte column, ushort styleIndex, object value, bool isShared, byte options, bool date1904)
		{
			if (Resources2.FeatureFlags.iew(6520))
			{
				return;
			}
			// Copies only the first two bytes of the row, so row 5 lands as bytes 0x05, 0x00.
			Array.Copy(BitConverter.GetBytes(row), this.bzz, 2);
			this.bzz[2] = column;
			Array.Copy(BitConverter.GetBytes(styleIndex), 0, this.bzz, 4, 2);
			// The bits are OR-ed in rather than assigned, so bits set by an earlier call on the
			// same record remain.
			this.bzz[14] |= options;
			if (isShared)
			{
				this.bzz[14] |= 8;
			}
			if (value != null)
			{
				// Int32 and DateTime values are stored as the same 8-byte double as Double.
				// DateTime is converted with the 1904 or 1900 base selected by date1904.
				switch (Type.GetTypeCode(value.GetType()))
				{
				case TypeCode.Boolean:
					this.bzz[6] = 1;
					this.bzz[8] = (byte)(((bool)value) ? 1 : 0);
					this.bzz[12] = byte.MaxValue;
					this.bzz[13] = byte.MaxValue;
					return;
				case TypeCode.Int32:
					Array.Copy(BitConverter.GetBytes((double)((int)value)), 0, this.bzz, 6, 8);
					return;
				case TypeCode.DateTime:
					Array.Copy(BitConverter.GetBytes(Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)value, date1904)), 0, this.bzz, 6, 8);
					return;
				case TypeCode.Double:
					Array.Copy(BitConverter.GetBytes((double)value), 0, this.bzz, 6, 8);
					return;
				case TypeCode.String:
				{
					this.bzz[6] = 0;
					this.bzz[12] = byte.MaxValue;
					this.bzz[13] = byte.MaxValue;
					string text;
					if ((text = (value as string)) != null)
					{
						// The eight-entry string table is built once, on first use, and kept in a
						// static cache shared by every record.
						if (Caches.LookupCache.hIk3pFgq2e == null)
						{
							Dictionary<string, int> lookup = new Dictionary<string, int>(8);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(219974), 0);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(219992), 1);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(220004), 2);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(220020), 3);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(220036), 4);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(220050), 5);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(220064), 6);
							lookup.Add(Resources2.FeatureFlags.IUuZohKNx(220082), 7);
							Caches.LookupCache.hIk3pFgq2e = lookup;
						}
						int index;
						// Strings not in the table keep type byte 0 as set above. Matches at
						// indices 0 to 6 switch to type 2 with a code in byte 8, and index 7
						// switches to type 3.
						if (!Caches.LookupCache.hIk3pFgq2e.TryGetValue(text, out index))
						{
							return;
						}
						switch (index)
						{
						case 0:
							this.bzz[6] = 2;
							this.bzz[8] = 7;
							return;
						case 1:
							this.bzz[6] = 2;
							this.bzz[8] = 42;
							return;
						case 2:
							this.bzz[6] = 2;
							this.bzz[8] = 29;
							return;
						case 3:
							this.bzz[6] = 2;
							this.bzz[8] = 0;
							return;
						case 4:
							this.bzz[6] = 2;
							this.bzz[8] = 36;
							return;
						case 5:
							this.bzz[6] = 2;
							this.bzz[8] = 23;
							return;
						case 6:
							this.bzz[6] = 2;
							this.bzz[8] = 15;
							return;
						case 7:
							this.bzz[6] = 3;
							return;
						default:
							return;
						}
					}
					return;
				}
				// Rich strings are marked like plain strings. Any other type, such as long or
				// decimal, leaves the value bytes unchanged.
				default:
					if (value is RichTextStrings.RichString)
					{
						this.bzz[6] = 0;
						this.bzz[12] = byte.MaxValue;
						this.bzz[13] = byte.MaxValue;
					}
					return;
				}
			}
			// A null value is written as type 3, with bytes 12 and 13 set to 0xFF.
			this.bzz[6] = 3;
			this.bzz[12] = byte.MaxValue;
			this.bzz[13] = byte.MaxValue;
		}
	}
}
