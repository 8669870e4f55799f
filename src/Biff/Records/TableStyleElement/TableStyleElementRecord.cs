using System;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Rendering;
using Aspose.Cells.StructuredReferences;
using Aspose.Cells.Tables;
using BinaryRecordEnumConversion;

namespace Biff.Records.TableStyleElement
{
    /// <summary>
    /// table style element
    /// </summary>
    internal class TableStyleElementRecord : BinaryPartRecords.RecordBase
    {
        /// <summary>
        /// Fixed 12-byte record, type 512: element type code, size and one more int, each as 4
        /// little-endian bytes.
        /// </summary>
        internal TableStyleElementRecord(Aspose.Cells.Tables.TableStyleElement element)
        {
            base.dvoIq65sW = 512;
            aRHKwoGEL = new byte[12];
            Array.Copy(BitConverter.GetBytes(EnumConverter.m8kdHWZl0(element.Type)), 0, aRHKwoGEL, 0, 4);
            Array.Copy(BitConverter.GetBytes(element.Size), 0, aRHKwoGEL, 4, 4);
            Array.Copy(BitConverter.GetBytes(element.cav), 0, aRHKwoGEL, 8, 4);
        }

        /// <summary>
        /// Writes the element as a binary (BIFF) table style element record (0x890), which the
        /// binary reader takes back: a 12-byte future record header, then the element type, size
        /// and differential format index.
        /// </summary>
        internal void Write(BiffStreams.LittleEndianWriter writer)
        {
            byte[] data = new byte[12 + aRHKwoGEL.Length];
            Array.Copy(BitConverter.GetBytes((ushort)0x890), 0, data, 0, 2);
            Array.Copy(aRHKwoGEL, 0, data, 12, aRHKwoGEL.Length);
            writer.WriteInt16((short)0x890);
            writer.WriteInt16((short)data.Length);
            writer.WriteAllBytes(data);
        }
    }
}
