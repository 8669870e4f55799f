/*
 * Bundles a 16-bit flags word, an ObjectDataKind handler and an untyped payload. Flags are fixed
 * at construction, while the handler and payload can be replaced through their setters.
 */
using System.Windows.Forms;
using ShapePropertyValueKinds;

namespace Protocol.Packets
{
    internal class Packet
    {
        private ushort flags;

        private ObjectDataKind handler;

        private object payload;

        internal Packet(ushort flags, ObjectDataKind handler, object payload)
        {
            this.flags = flags;
            this.payload = payload;
            this.handler = handler;
        }

        /// <summary>
        /// Masks bit 15 (32768 = 0x8000), so flags 0x8001 gives true and 0x7FFF gives false.
        /// </summary>
        internal bool IsHighBitSet() => (flags & 32768) != 0;

        internal ushort GetFlags() => flags;

        internal ObjectDataKind GetHandler() => handler;

        internal void SetHandler(ObjectDataKind value)
        {
            handler = value;
        }

        internal object GetPayload() => payload;

        internal void SetPayload(object value)
        {
            payload = value;
        }
    }
}
