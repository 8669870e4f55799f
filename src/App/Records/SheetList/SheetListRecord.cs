using System;
using RecordFieldCoding;
using BinaryPartRecords;
using LinkModel;

namespace App.Records.SheetList
{
    /// <summary>
    /// The record of the sheet names of an external link in a binary workbook part.
    /// </summary>
    internal class SheetListRecord : RecordBase
    {
        /// <summary>
        /// The sheet names record (359), as the link reader takes it back: their count, then each
        /// name as a wide string.
        /// </summary>
        internal SheetListRecord(LinkTarget target)
        {
            RecordType = 359;
            string[] names = target.SheetNames();
            int size = 4;
            foreach (string name in names)
            {
                size += RecordFieldCodec.SizeOf(name);
            }
            byte[] data = new byte[size];
            Array.Copy(BitConverter.GetBytes(names.Length), 0, data, 0, 4);
            int offset = 4;
            foreach (string name in names)
            {
                RecordFieldCodec.dvoIq65sW(data, ref offset, name);
            }
            Data = data;
        }
    }
}
