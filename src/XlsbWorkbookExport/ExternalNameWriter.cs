using System;
using RecordFieldCoding;

namespace XlsbWorkbookExport
{
    /// <summary>
    /// Writes a defined name of a link target.
    /// </summary>
    internal class ExternalNameWriter : BinaryPartRecords.RecordBase
    {
        /// <summary>
        /// The record of a name of a link target: the name, as the reader takes it back.
        /// </summary>
        internal ExternalNameWriter(NameModels.LinkedExternalName name)
        {
            RecordType = 361;
            string text = name.GetName() ?? "";
            byte[] data = new byte[4 + text.Length * 2];
            int offset = 0;
            RecordFieldCodec.dvoIq65sW(data, ref offset, text);
            Data = data;
        }
    }
}
