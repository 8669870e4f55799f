/*
 * Holds three 16-bit header values (flags, length and kind), set together by the constructor and
 * kept in internal mutable fields.
 */
using System;
using System.Web;
using System.Windows.Forms;

namespace Protocol.Headers
{
    internal class PacketHeader
    {
        internal ushort Flags;

        internal ushort Length;

        internal ushort Kind;

        internal PacketHeader(ushort flags, ushort length, ushort kind)
        {
            Flags = flags;
            Length = length;
            Kind = kind;
        }
    }
}
