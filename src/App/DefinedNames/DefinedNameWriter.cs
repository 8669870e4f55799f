/*
 * Builds the binary record for one defined name: the sheet index, a flag and index when the name
 * matches a built-in name, a numeric suffix, and the full name text.
 */
using System;
using BinaryPartRecords;
using RecordFieldCoding;
using BinaryRecordEnumConversion;

namespace App.DefinedNames
{
    internal class DefinedNameWriter : RecordBase
    {
        internal DefinedNameWriter()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 48;
        }

        internal void WriteDefinedName(App.NameModel.DefinedNameData data)
        {
            if (Resources2.FeatureFlags.iew(18244))
            {
                string name = data.Name;
                // Sized from the full name: an 8-byte header, then 4 bytes plus two per character
                // for the text written at offset 8.
                aRHKwoGEL = new byte[12 + name.Length * 2];
                int suffix = 0;
                // A trailing "_N" is split off, so "Print_Area_2" gives suffix 2 and lookup name
                // "Print_Area". An underscore at index 0 or a tail with a dot keeps the whole
                // name.
                int underscore = name.LastIndexOf('_');
                if (underscore != -1 && underscore != 0)
                {
                    string tail = name.Substring(underscore + 1);
                    if (NumericTextParsing.NumericText.yjHc20JTn(tail) && tail.IndexOf('.') == -1)
                    {
                        suffix = int.Parse(tail);
                        name = name.Substring(0, underscore);
                    }
                }
                int builtInIndex = EnumConverter.TViknTksF(name);
                Array.Copy(BitConverter.GetBytes(data.SheetIndex), 0, aRHKwoGEL, 0, 4);
                int flags = 0;
                if (builtInIndex != -1) flags |= 1;
                aRHKwoGEL[4] = (byte)flags;
                if (builtInIndex != -1) aRHKwoGEL[6] = (byte)builtInIndex;
                aRHKwoGEL[7] = (byte)suffix;
                int offset = 8;
                // Writes data.Name, not the trimmed name, so the suffix stays in the stored text.
                RecordFieldCodec.dvoIq65sW(aRHKwoGEL, ref offset, data.Name);
            }
        }
    }
}
