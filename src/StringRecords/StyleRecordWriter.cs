/*
 * Fills a record body that begins with a 16-bit type field. Fixed names and WriteColorIndex
 * produce 4 bytes and set bit 15 of the type. Any other name produces a variable-length body that
 * carries the UTF-16 name.
 */
using System;
using BiffRecordBase;

namespace StringRecords
{
    class StyleRecordWriter : BiffRecord
    {
        internal StyleRecordWriter()
        {
            SetRecordType(659);
            this.SetLength(4);
        }

        internal void WriteColorIndex(ushort type, byte type2)
        {
            Buffer = new byte[] { 0x10, 0x80, 0x05,0xff};
            // Bytes 0–1 receive the type with bit 15 set, byte 2 receives type2, and byte 3 keeps
            // the initializer's 0xff.
            type |= 0x8000;
            Array.Copy(BitConverter.GetBytes(type), 0, Buffer, 0, 2);
            Buffer[2] = type2;
            return;
        }

        /// <summary>
        /// Each listed name selects a fixed four-byte table and sets bit 15 of type. The length
        /// stays at the 4 set by the constructor.
        /// </summary>
        internal void WriteName(ushort type, string val)
        {
            switch (val)
            {
                case "Automatic":
                    Buffer = new byte[] { 0x00, 0x80, 0x00, 0xff };
                    type |= 0x8000;
                    break;
                case "Indexed":
                    Buffer = new byte[] { 0x13, 0x80, 0x03, 0xff };
                    type |= 0x8000;
                    break;
                case "RGB":
                    Buffer = new byte[] { 0x11, 0x80, 0x04, 0xff };
                    type |= 0x8000;
                    break;
                case "Theme":
                    Buffer = new byte[] { 0x10, 0x80, 0x05, 0xff };
                    type |= 0x8000;
                    break;
                case "Accent1":
                    Buffer = new byte[] { 0x14, 0x80, 0x06, 0xff };
                    type |= 0x8000;
                    break;
                case "Accent2":
                    Buffer = new byte[] { 0x12, 0x80, 0x07, 0xff };
                    type |= 0x8000;
                    break;
                case "Accent3":
                    Buffer = new byte[] { 0x15, 0x80, 0x08, 0xff };
                    type |= 0x8000;
                    break;
                case "Accent4":
                    Buffer = new byte[] { 0x16, 0x80, 0x09, 0xff };
                    type |= 0x8000;
                    break;
                default:
                    {
                        byte[] bytes = System.Text.Encoding.Unicode.GetBytes(val);
                        // Length is the UTF-16 byte count plus 5, so "Heading" (7 chars, 14 bytes)
                        // gives 19. Bytes 2–3 hold the character count, byte 4 holds 1 and the
                        // text starts at 5.
                        SetLength((short)(bytes.Length + 5));
                        Buffer = new byte[GetLength()];
                        Array.Copy(BitConverter.GetBytes(((ushort)(val.Length))), 0, Buffer, 2, 2);
                        Buffer[4] = 1;
                        Array.Copy(bytes, 0, Buffer, 5, bytes.Length);
                    }
                    break;
            }

            // This copy runs for every case: it writes type into bytes 0–1 and replaces the first
            // two bytes of any fixed table. Only the listed names carry bit 15.
            Array.Copy(BitConverter.GetBytes(type), Buffer, 2);
        }
    }
}
