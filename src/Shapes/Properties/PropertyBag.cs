/*
 * Holds a shape's numbered drawing properties in a hashtable keyed by ushort id, each value a
 * Packet carrying its id, a value kind and a payload. Typed getters return a default for missing
 * ids, and two convert the payload in place on first read: colour integers become Color values,
 * and binary hyperlink blobs become Hyperlink objects. Flags pack a value bit in the low word and
 * a "set" bit 16 places higher, and floats use 16.16 fixed point. WriteProperties emits an 8-byte
 * header, one 6-byte slot per entry sorted by id, then the variable-length data; GetDataSize,
 * which it calls first, turns Hyperlink entries back into Binary.
 */
using Protocol.Packets;
using System;
using System.Collections;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using xIdEXQjA6JMIl8LjGJ2;
using ShapePropertyValueKinds;

namespace Shapes.Properties
{
	[DefaultMember("Item")]
	internal class PropertyBag
	{
		/// <summary>
		/// Keys are boxed ushort values, and a boxed int never equals one, so every lookup casts
		/// the id to ushort first.
		/// </summary>
		private Hashtable entries;

		/// <summary>
		/// The owner's type decides extra steps: a ShapeRecord owner has its hyperlink screen tip
		/// moved through its child option table, and GetWorksheets walks a ShapeRecord or
		/// FillFormat owner to reach the palette.
		/// </summary>
		private object owner;

		internal PropertyBag(object owner)
		{
			this.owner = owner;
			entries = new Hashtable();
		}

		internal void Clear()
		{
			entries.Clear();
		}

		internal bool Contains(ushort id)
		{
			return entries.ContainsKey(id);
		}

		internal void RemoveRange(ushort first, ushort last)
		{
			// Both bounds are inclusive and absent ids are skipped; for example, RemoveRange(325,
			// 327) drops 325, 326 and 327.
			for (ushort id = first; id <= last; id = (ushort)(id + 1))
			{
				entries.Remove(id);
			}
		}

		internal void Remove(ushort id)
		{
			entries.Remove(id);
		}

		/// <summary>
		/// Replaces this bag's contents with copies of the source's entries: Hyperlink payloads and
		/// Binary arrays are duplicated, and other payloads are reused as they are.
		/// </summary>
		internal void CopyFrom(PropertyBag source)
		{
			entries = (Hashtable)source.entries.Clone();
			entries.Clear();
			IEnumerator enumerator = source.entries.Values.GetEnumerator();
			while (enumerator.MoveNext())
			{
				Packet entry = (Packet)enumerator.Current;
				object payload = entry.GetPayload();
				switch (entry.GetHandler())
				{
				case ObjectDataKind.Hyperlink:
				{
					Aspose.Cells.Hyperlink hyperlink = new Aspose.Cells.Hyperlink();
					hyperlink.CopyAll((Aspose.Cells.Hyperlink)payload);
					payload = hyperlink;
					break;
				}
				case ObjectDataKind.Binary:
					payload = (byte[])((byte[])payload).Clone();
					break;
				}
				// The copy keeps the source entry's id and kind, so it is keyed exactly as in the
				// source.
				Packet copy = new Packet(entry.GetFlags(), entry.GetHandler(), payload);
				entries.Add(copy.GetFlags(), copy);
			}
		}

		[SpecialName]
		internal int Count()
		{
			return entries.Count;
		}

		[SpecialName]
		internal ArrayList ToSortedList()
		{
			ArrayList list = new ArrayList();
			foreach (Packet entry in entries.Values)
			{
				list.Add(entry);
			}
			// WriteProperties relies on this order for its fixed slots.
			list.Sort(new PropertyIdComparer());
			return list;
		}

		[SpecialName]
		internal int GetDataSize()
		{
			Aspose.Cells.Hyperlink hyperlink = null;
			// Each entry takes a 6-byte slot, and only entries with the high bit set add data
			// after the slots; for example, three plain entries plus one 10-character string give
			// 4*6 + 22 = 46.
			int size = entries.Count * 6;
			foreach (Packet entry in entries.Values)
			{
				if (!entry.IsHighBitSet())
				{
					continue;
				}
				switch (entry.GetHandler())
				{
				case ObjectDataKind.String:
				{
					string text = (string)entry.GetPayload();
					size += text.Length * 2 + 2;
					break;
				}
				case ObjectDataKind.Hyperlink:
				{
					hyperlink = (Aspose.Cells.Hyperlink)entry.GetPayload();
					// Serializes the hyperlink, drops the first 8 bytes of the writer's output and
					// stores the rest as Binary, so this size pass also rewrites the entry into a
					// form WriteProperties can copy.
					HyperlinkWriters.HyperlinkRecordWriter writer = new HyperlinkWriters.HyperlinkRecordWriter(hyperlink.Area, "", hyperlink.Address, hyperlink);
					int length = writer.GetRecordLength() - 8;
					byte[] data = new byte[length];
					Array.Copy(writer.GetData(), 8, data, 0, length);
					entry.SetPayload(data);
					entry.SetHandler(ObjectDataKind.Binary);
					size += length;
					break;
				}
				case ObjectDataKind.Binary:
				case ObjectDataKind.ComplexArray:
					size += ((byte[])entry.GetPayload()).Length;
					break;
				}
			}
			// Only the last hyperlink seen counts; a non-empty screen tip is stored under id 50061
			// in the owner's child table, where GetHyperlink later reads it and removes it.
			if (owner is ShapeSerialization.ShapeRecord && hyperlink != null && (object)hyperlink.ScreenTip != null && hyperlink.ScreenTip != "")
			{
				((ShapeSerialization.ShapeRecord)owner).ChildOptionTable().SetValue(50061, ObjectDataKind.String, hyperlink.ScreenTip);
			}
			return size;
		}

		[SpecialName]
		internal Packet GetEntry(ushort id)
		{
			// The Hashtable indexer yields null for a missing key, which the getters below treat
			// as "not set".
			return (Packet)entries[id];
		}

		/// <summary>
		/// The entry of the property, or null when the shape does not set it.
		/// </summary>
		internal object GetProperty(int id)
		{
			return GetEntry((ushort)id);
		}

		internal static bool IsComplexArray(ushort id, int value)
		{
			// Returns true only for a non-zero value whose id, with the top two bits masked off,
			// is listed; for example, 0x4145 masks to 325 and qualifies.
			if (value == 0)
			{
				return false;
			}
			switch (id & 0x3FFF)
			{
			case 325:
			case 326:
			case 337:
			case 341:
			case 342:
			case 343:
				return true;
			default:
				return false;
			}
		}

		internal static bool YLEdeegA4(ushort id, int value)
		{
			return IsComplexArray(id, value);
		}

		internal void SetValue(ushort id, ObjectDataKind kind, object value)
		{
			// A null value deletes the entry instead of storing null.
			if (value == null)
			{
				Remove(id);
				return;
			}
			// A uint is reinterpreted as int so that the getters' (int) unboxing succeeds; for
			// example, 0x80000001u becomes -2147483647.
			if (kind == ObjectDataKind.Integer && value is uint)
			{
				value = (int)(uint)value;
			}
			// An existing entry is updated in place, so it keeps its Packet object.
			Packet entry = GetEntry(id);
			if (entry != null)
			{
				entry.SetHandler(kind);
				entry.SetPayload(value);
			}
			else
			{
				entries.Add(id, new Packet(id, kind, value));
			}
		}

		[SpecialName]
		internal Aspose.Cells.Hyperlink GetHyperlink()
		{
			Packet entry = GetEntry(50050);
			if (entry == null)
			{
				return null;
			}
			// Any kind other than Binary or Hyperlink yields null.
			if (entry.GetHandler() != ObjectDataKind.Binary)
			{
				if (entry.GetHandler() == ObjectDataKind.Hyperlink)
				{
					return (Aspose.Cells.Hyperlink)entry.GetPayload();
				}
				return null;
			}
			// Reverses GetDataSize: the bytes go after 8 blank bytes, load through a
			// HyperlinkCollection, and the entry is rewritten to hold the first Hyperlink, so
			// decoding happens once.
			byte[] data = (byte[])entry.GetPayload();
			Aspose.Cells.HyperlinkCollection hyperlinkCollection = new Aspose.Cells.HyperlinkCollection(null);
			byte[] buffer = new byte[data.Length + 8];
			Array.Copy(data, 0, buffer, 8, data.Length);
			hyperlinkCollection.LoadFromBinary(buffer);
			entry.SetHandler(ObjectDataKind.Hyperlink);
			entry.SetPayload(hyperlinkCollection[0]);
			// A screen tip saved by GetDataSize is restored onto the hyperlink and removed, so it
			// is moved, not copied.
			if (owner is ShapeSerialization.ShapeRecord)
			{
				ShapeSerialization.ShapeRecord shapeRecord = (ShapeSerialization.ShapeRecord)owner;
				if (shapeRecord.GetChildOptionTable() != null)
				{
					string text = shapeRecord.ChildOptionTable().GetStringValue(50061);
					if ((object)text != null && text != "")
					{
						hyperlinkCollection[0].ScreenTip = text;
						shapeRecord.ChildOptionTable().Remove(50061);
					}
				}
			}
			return hyperlinkCollection[0];
		}

		internal byte[] GetBinaryValue(ushort id)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				return null;
			}
			if (entry.GetHandler() == ObjectDataKind.Binary)
			{
				return (byte[])entry.GetPayload();
			}
			return null;
		}

		internal string GetStringValue(ushort id)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				// An absent id gives an empty string, but an entry of another kind gives null.
				return "";
			}
			switch (entry.GetHandler())
			{
			case ObjectDataKind.String:
				return (string)entry.GetPayload();
			case ObjectDataKind.Binary:
			{
				byte[] data = (byte[])entry.GetPayload();
				// Cuts a 2-byte UTF-16LE terminator, so the data needs at least 2 bytes; for
				// example, 6 bytes yield 2 characters.
				return Encoding.Unicode.GetString(data, 0, data.Length - 2);
			}
			default:
				return null;
			}
		}

		internal string I90x9N7eg(ushort id)
		{
			return GetStringValue(id);
		}

		internal int GetIntValue(ushort id, int defaultValue)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				return defaultValue;
			}
			object payload = entry.GetPayload();
			if (payload is Color)
			{
				// A Color payload left by GetColorValue comes back as 0xRRGGBB, with alpha
				// dropped.
				return ((Color)payload).ToArgb() & 0xFFFFFF;
			}
			return (int)entry.GetPayload();
		}

		internal bool GetFlag(ushort id, int bit, bool defaultValue)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				return defaultValue;
			}
			// If bit+16 is clear the default wins; otherwise the value bit decides. For bit 3,
			// 0x00080008 gives true, 0x00080000 gives false, and 0x00000008 gives the default.
			uint value = (uint)(int)entry.GetPayload();
			int mask = 1 << bit;
			if (((long)(ulong)(value >> 16) & mask) == 0L)
			{
				return defaultValue;
			}
			return ((long)(ulong)value & mask) != 0L;
		}

		internal void SetFlag(ushort id, int bit, bool value)
		{
			int mask = 1 << bit;
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				entry = new Packet(id, ObjectDataKind.Integer, 0);
				entries.Add(id, entry);
			}
			int flags = (int)entry.GetPayload();
			// Both bits are cleared, then the set bit is always written and the value bit only for
			// true; for bit 2, 0 becomes 0x00040004 or 0x00040000. Other flags in the word stay
			// untouched.
			int usedMask = mask << 16;
			flags &= ~(usedMask + mask);
			flags |= (value ? (usedMask + mask) : (mask << 16));
			entry.SetPayload(flags);
		}

		internal float GetFloatValue(ushort id, float defaultValue)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				return defaultValue;
			}
			int value = (int)entry.GetPayload();
			// The arithmetic shift keeps the sign of the whole part; for example, 0x00018000 reads
			// as 1.5.
			return (float)(value >> 16) + (float)(value & 0xFFFF) / 65536f;
		}

		internal void SetFloatValue(ushort id, float value)
		{
			int whole = (int)value;
			// The fraction is truncated to steps of 1/65536; for example, 2.25 becomes 0x00024000
			// and -1.5 becomes 0xFFFE8000, which reads back as -1.5.
			int fixedPoint = (whole << 16) + (int)((value - (float)whole) * 65536f);
			SetValue(id, ObjectDataKind.Integer, fixedPoint);
		}

		internal static int ToFixedPoint(float value)
		{
			int whole = (int)value;
			return (whole << 16) + (int)((value - (float)whole) * 65536f);
		}

		internal static float FromFixedPoint(int value)
		{
			return (float)(value >> 16) + (float)(value & 0xFFFF) / 65536f;
		}

		[SpecialName]
		internal Aspose.Cells.WorksheetCollection GetWorksheets()
		{
			// The palette branch of GetColorValue reaches the workbook through this; any other
			// owner gives null.
			if (owner is ShapeSerialization.ShapeRecord)
			{
				return ((ShapeSerialization.ShapeRecord)owner).DrawingContext().method_1();
			}
			if (owner is Aspose.Cells.Drawing.FillFormat)
			{
				return ((Aspose.Cells.Drawing.FillFormat)owner).method_0().X368xMpsr().GetWorksheets();
			}
			return null;
		}

		internal Color GetColorValue(ushort id, Color defaultValue)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				return defaultValue;
			}
			if (entry.GetHandler() == ObjectDataKind.Color)
			{
				return (Color)entry.GetPayload();
			}
			// The top byte picks the encoding. Types 0, 2 and 4 store red, green and blue from the
			// lowest byte up, so 0x00336699 gives R 0x99, G 0x66, B 0x33. Types 1 and 8 hold a
			// palette code, and any other type returns the default without caching.
			int value = (int)entry.GetPayload();
			Color result;
			switch ((value >> 24) & 0xFF)
			{
			case 0:
			case 2:
			case 4:
				result = Color.FromArgb(value & 0xFF, (value >> 8) & 0xFF, (value >> 16) & 0xFF);
				break;
			case 1:
			case 8:
				result = GetWorksheets().GetPalette().GetColorByCode(value & 0xFFFFFF);
				if (result.IsEmpty)
				{
					return defaultValue;
				}
				break;
			default:
				return defaultValue;
			}
			// The resolved Color replaces the integer so later reads skip decoding.
			entry.SetPayload(result);
			entry.SetHandler(ObjectDataKind.Color);
			return result;
		}

		internal bool IsColorAutomatic(ushort id)
		{
			Packet entry = GetEntry(id);
			if (entry == null)
			{
				return true;
			}
			if (entry.GetHandler() == ObjectDataKind.Color)
			{
				return ColorChannelTests.ColorUtil.O2ONKxWjY((Color)entry.GetPayload());
			}
			// Type 16 counts as automatic, and palette types 1 and 8 count when the code is 64 or
			// more; for example, 0x08000040 is automatic and 0x08000010 is not.
			int value = (int)entry.GetPayload();
			switch ((value >> 24) & 0xFF)
			{
			case 16:
				return true;
			case 1:
			case 8:
				return (value & 0xFFFFFF) >= 64;
			default:
				return false;
			}
		}

		internal int WriteProperties(Aspose.Cells.Drawing.Shape shape, byte[] buffer, int offset, bool isTertiary)
		{
			ushort header = 3;
			// The low 4 bits hold 3 and the bits above hold the entry count; for example, 5
			// entries give 0x0053.
			header = (ushort)(3u | (ushort)(Count() << 4));
			Array.Copy(BitConverter.GetBytes(header), 0, buffer, offset, 2);
			// Bytes 2–3 form the little-endian record type: 0xF122 when isTertiary, 0xF00B
			// otherwise.
			if (isTertiary)
			{
				buffer[offset + 2] = 34;
				buffer[offset + 3] = 241;
			}
			else
			{
				buffer[offset + 2] = 11;
				buffer[offset + 3] = 240;
			}
			// Must run before the loop: it turns Hyperlink entries, which the switch has no case
			// for, into Binary, and its total fills bytes 4–7.
			int dataSize = GetDataSize();
			Array.Copy(BitConverter.GetBytes(dataSize), 0, buffer, offset + 4, 4);
			offset += 8;
			ArrayList sortedEntries = ToSortedList();
			// Variable data starts right after the last slot; for example, 4 entries from offset 8
			// start it at 32.
			int complexOffset = offset + sortedEntries.Count * 6;
			IEnumerator enumerator = sortedEntries.GetEnumerator();
			try
			{
				while (enumerator.MoveNext())
				{
					Packet entry = (Packet)enumerator.Current;
					Array.Copy(BitConverter.GetBytes(entry.GetFlags()), 0, buffer, offset, 2);
					switch (entry.GetHandler())
					{
					case ObjectDataKind.Integer:
					{
						// Id 4 is read as a 16.16 angle, negated when exactly one flip is set and
						// then wrapped into 0–360; for example, 30 with only a horizontal flip
						// becomes 330.
						if (entry.GetFlags() == 4)
						{
							double angle = FromFixedPoint((int)entry.GetPayload());
							if (shape != null && (shape.IsFlippedHorizontally ^ shape.IsFlippedVertically))
							{
								angle = 0.0 - angle;
							}
							if (angle < 0.0)
							{
								angle += 360.0;
							}
							int fixedAngle = ToFixedPoint((float)angle);
							Array.Copy(BitConverter.GetBytes(fixedAngle), 0, buffer, offset + 2, 4);
						}
						else
						{
							Array.Copy(BitConverter.GetBytes((int)entry.GetPayload()), 0, buffer, offset + 2, 4);
						}
						break;
					}
					case ObjectDataKind.Color:
					{
						Color color = (Color)entry.GetPayload();
						// When O2ONKxWjY is true, no RGB is written: byte 5 gets 8, and for id 448
						// only, byte 2 gets 64.
						if (ColorChannelTests.ColorUtil.O2ONKxWjY(color))
						{
							ushort propertyId = entry.GetFlags();
							if (propertyId == 448)
							{
								buffer[offset + 2] = 64;
							}
							buffer[offset + 5] = 8;
						}
						else
						{
							// Red goes in the low byte first, the layout GetColorValue reads for
							// types 0, 2 and 4.
							buffer[offset + 2] = color.R;
							buffer[offset + 3] = color.G;
							buffer[offset + 4] = color.B;
						}
						break;
					}
					case ObjectDataKind.String:
					{
						byte[] bytes = Encoding.Unicode.GetBytes((string)entry.GetPayload());
						// The stored length counts a 2-byte terminator that is not copied but is
						// skipped, matching GetDataSize's Length*2+2.
						Array.Copy(BitConverter.GetBytes(bytes.Length + 2), 0, buffer, offset + 2, 4);
						Array.Copy(bytes, 0, buffer, complexOffset, bytes.Length);
						complexOffset += bytes.Length + 2;
						break;
					}
					case ObjectDataKind.Binary:
					{
						byte[] data = (byte[])entry.GetPayload();
						Array.Copy(BitConverter.GetBytes(data.Length), 0, buffer, offset + 2, 4);
						Array.Copy(data, 0, buffer, complexOffset, data.Length);
						complexOffset += data.Length;
						break;
					}
					case ObjectDataKind.ComplexArray:
					{
						byte[] arrayData = (byte[])entry.GetPayload();
						// The slot records 6 less than the array's length, yet the whole array is
						// copied, as GetDataSize counted.
						Array.Copy(BitConverter.GetBytes(arrayData.Length - 6), 0, buffer, offset + 2, 4);
						Array.Copy(arrayData, 0, buffer, complexOffset, arrayData.Length);
						complexOffset += arrayData.Length;
						break;
					}
					}
					offset += 6;
				}
			}
			finally
			{
				IDisposable disposable = enumerator as IDisposable;
				if (disposable != null)
				{
					disposable.Dispose();
				}
			}
			// Returns the total bytes written, header included, so the caller can advance its
			// offset.
			return dataSize + 8;
		}
	}
}
