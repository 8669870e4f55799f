/*
 * Builds a record with id 443 whose two-byte body is the given 16-bit value, in BitConverter's
 * byte order.
 */
namespace Networking {
    internal class PortCommand : BiffRecordBase.BiffRecord {
        internal PortCommand(ushort a) {
            Runtime3.Bootstrap.Initialize();
            SetRecordId(443);
            SetRecordLength(2);
            bzz = new byte[(int)GetRecordLength()];
            System.Array.Copy((System.Array)System.BitConverter.GetBytes(a), 0, (System.Array)bzz, 0, 2);
        }
    }
}
