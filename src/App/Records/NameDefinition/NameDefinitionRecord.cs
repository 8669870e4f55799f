using System;
using BinaryPartRecords;
using LinkModel;
using NameModels;

namespace App.Records.NameDefinition
{
    /// <summary>
    /// The record of the definition of a name of an external link in a binary workbook part.
    /// </summary>
    internal class NameDefinitionRecord : RecordBase
    {
        /// <summary>
        /// The name's bits record (586), as the link reader takes it back: the name's option bits
        /// in two bytes, then its sheet index (or storage id) in four. The layout is the same for
        /// every kind of link target.
        /// </summary>
        internal NameDefinitionRecord(LinkTarget target, LinkedExternalName name)
        {
            RecordType = 586;
            byte[] data = new byte[6];
            Array.Copy(BitConverter.GetBytes(name.GetOptions()), 0, data, 0, 2);
            Array.Copy(BitConverter.GetBytes(name.method_1()), 0, data, 2, 4);
            Data = data;
        }
    }
}
