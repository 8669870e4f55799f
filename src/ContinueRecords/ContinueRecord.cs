/*
 * Builds and writes records with id 60. WriteString encodes text with a leading flag byte: 0 for
 * one-byte characters, 1 for two-byte characters. It writes every full piece as it goes and keeps
 * the last piece in this record's body. WriteSplit writes any body under a first type and then
 * under type 60. PutString and GetStringSize lay out counted two-byte strings.
 */
namespace ContinueRecords {
    internal class ContinueRecord : BiffRecordBase.BiffRecord {
        internal ContinueRecord() {
            Runtime3.Bootstrap.Initialize();
            SetRecordId(60);
        }
        internal void WriteString(string text, BiffStreams.LittleEndianWriter writer) {
            if (Resources2.FeatureFlags.iew(17500)) {
                bool compressed = true;
                byte[] data = System.Text.Encoding.Unicode.GetBytes(text);
                // Text fits in one byte per character only if every high byte of its little-endian
                // UTF-16 bytes is zero; "Aé" gives 41 00 E9 00, so it is compressed to 41 E9.
                for (int index = 0; index < data.Length / 2; index++) {
                    if (data[2 * index + 1] != 0) {
                        compressed = false;
                        break;
                    }
                }
                if (compressed) {
                    byte[] narrow = new byte[text.Length];
                    for (int index = 0; index < text.Length; index++) narrow[index] = data[2 * index];
                    data = narrow;
                }
                int offset = 0;
                int remaining = data.Length - offset;
                // Each pass fills one full record with a flag byte plus either 8223 one-byte
                // characters or 8222 bytes of two-byte characters, so no character is split; 10000
                // one-byte characters give 8223 here and then a final record of 1778 bytes.
                while (remaining + 1 > 8224) {
                    if (compressed) {
                        SetRecordLength(8224);
                        bzz = new byte[(int)GetRecordLength()];
                        bzz[0] = 0;
                    } else {
                        SetRecordLength(8223);
                        bzz = new byte[(int)GetRecordLength()];
                        bzz[0] = 1;
                    }
                    System.Array.Copy((System.Array)data, offset, (System.Array)bzz, 1, GetRecordLength() - 1);
                    offset += GetRecordLength() - 1;
                    // Only full pieces are written here; the final piece stays in bzz for the
                    // caller to write.
                    Write(writer);
                    remaining = data.Length - offset;
                }
                SetRecordLength((short)(remaining + 1));
                bzz = new byte[(int)GetRecordLength()];
                bzz[0] = (byte)(compressed ? 0 : 1);
                System.Array.Copy((System.Array)data, offset, (System.Array)bzz, 1, GetRecordLength() - 1);
            }
        }
        /// <summary>
        /// Takes the data as the record's body; the caller keeps filling the same array.
        /// </summary>
        internal void SetData(byte[] data) {
            bzz = data;
            SetRecordLength((short)data.Length);
        }
        /// <summary>
        /// Writes a body that may pass the 8224 bytes a record holds: the first 8224 bytes under
        /// the given type, the rest in continue records of at most 8224 bytes each.
        /// </summary>
        internal static void WriteSplit(BiffStreams.LittleEndianWriter writer, int recordType, byte[] body) {
            int offset = 0;
            int type = recordType;
            do {
                // Each piece gets a 16-bit type and a 16-bit length; a 20000-byte body goes out as
                // 8224 bytes under recordType, then 8224 and 3552 bytes under type 60, and an
                // empty body still writes one header with length 0.
                int count = System.Math.Min(8224, body.Length - offset);
                writer.WriteInt16FromInt(type);
                writer.WriteInt16FromInt(count);
                writer.WriteBytesSegment(body, offset, count);
                offset += count;
                type = 60;
            } while (offset < body.Length);
        }
        /// <summary>
        /// The size of a text as the records hold it: count, 1, then two-byte characters.
        /// </summary>
        internal static int GetStringSize(string text) {
            return 3 + (text == null ? 0 : text.Length * 2);
        }
        /// <summary>
        /// Writes the 16-bit character count, flag 1 and the UTF-16 bytes, then advances offset by
        /// GetStringSize(text); null is written as an empty string, and "ab" takes 7 bytes, so data
        /// must already have that room.
        /// </summary>
        internal static void PutString(byte[] data, ref int offset, string text) {
            if (text == null) text = "";
            System.Array.Copy(System.BitConverter.GetBytes((ushort)text.Length), 0, data, offset, 2);
            data[offset + 2] = 1;
            byte[] chars = System.Text.Encoding.Unicode.GetBytes(text);
            System.Array.Copy(chars, 0, data, offset + 3, chars.Length);
            offset += 3 + chars.Length;
        }
        internal void WriteRecords(System.Collections.ArrayList a) {
            if (Resources2.FeatureFlags.iew(17504)) {
                // Each run takes 8 bytes: X at 0, Y at 2, and the other 4 bytes stay zero from the
                // new array.
                SetRecordLength((short)(a.Count * 8));
                bzz = new byte[(int)GetRecordLength()];
                int position = 0;
                foreach (Geometry.FormatRun run in a) {
                    System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)run.X), 0, (System.Array)bzz, position, 2);
                    System.Array.Copy((System.Array)System.BitConverter.GetBytes((ushort)run.Y), 0, (System.Array)bzz, position + 2, 2);
                    position += 8;
                }
            }
        }
    }
}
