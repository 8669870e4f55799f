/*
 * Writes a link target into a buffer whose first two bytes hold a kind code: 0 for internal links,
 * 1 for DDE links and 2 for any other kind. SerializeName fills the buffer after construction.
 * When FeatureFlags.iew(17984) is true it returns at once and assigns no buffer. Each branch first
 * sizes the buffer from the strings it will write. It then writes them in order through
 * RecordFieldCodec.dvoIq65sW, which moves the shared start index forward.
 */
using System;
using CellType;
using RecordFieldCoding;
using BinaryPartRecords;
using LinkModel;
using Resources2;

namespace App.Records.CellName
{
    internal class CellNameRecord : RecordBase
    {
        internal CellNameRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 360;
        }

        internal void SerializeName(LinkTarget link)
        {
            if (FeatureFlags.iew(17984))
            {
                return;
            }
            // Every kind starts from the two bytes of the kind code.
            int size = 2;
            if (link.Kind() == LinkKind.Internal)
            {
                // Internal links add 12 + 4 bytes to the kind field, for an 18-byte buffer.
                size += 12;
                size += 4;
                aRHKwoGEL = new byte[size];
                byte[] value = new byte[4]
                {
                    byte.MaxValue,
                    byte.MaxValue,
                    byte.MaxValue,
                    byte.MaxValue
                };
                Array.Copy(BitConverter.GetBytes((short)0), 0, aRHKwoGEL, 0, 2);
                int startIndex = 2;
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex, FeatureFlags.IUuZohKNx(405322));
                // The four 0xFF bytes go right after the string, at whatever index the codec left.
                Array.Copy(value, 0, aRHKwoGEL, startIndex, 4);
            }
            else if (link.Kind() == LinkKind.Dde)
            {
                link.SplitTarget(out string topic, out string server);
                // The 8 extra bytes are the allowance for the two strings beyond their characters.
                // For example, server "ab" and topic "x" give 2 + 8 + 4 + 2 = 16 bytes.
                size += 8 + server.Length * 2 + topic.Length * 2;
                aRHKwoGEL = new byte[size];
                Array.Copy(BitConverter.GetBytes((short)1), 0, aRHKwoGEL, 0, 2);
                int startIndex2 = 2;
                // Server is written before topic, the reverse of the order in which SplitTarget
                // returns them.
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex2, server);
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex2, topic);
            }
            else
            {
                link.SplitTargetWithDrive(out string path, out string _);
                // 16 bytes beyond the path characters cover the fixed string written first as well
                // as the path itself.
                size += 16 + path.Length * 2;
                aRHKwoGEL = new byte[size];
                Array.Copy(BitConverter.GetBytes((short)2), 0, aRHKwoGEL, 0, 2);
                int startIndex3 = 2;
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex3, FeatureFlags.IUuZohKNx(405334));
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref startIndex3, path);
            }
        }
    }
}
