/*
 * SerializeIconSet fills six bytes. Bytes 0–3 hold the icon set type as converted by
 * EnumConverter.ays. Byte 4 is a flag byte with 0x02 when ShowValue is false and 0x04 when Reverse
 * is true. Byte 5 stays zero.
 */
using System;
using Aspose.Cells;
using BinaryPartRecords;

namespace App.Records.IconSets
{
    internal class IconSetRecord : RecordBase
    {
        internal IconSetRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 465;
        }

        internal void SerializeIconSet(IconSet iconSet)
        {
            aRHKwoGEL = new byte[6];
            Array.Copy(BitConverter.GetBytes(BinaryRecordEnumConversion.EnumConverter.ays(iconSet.Type)), 0, aRHKwoGEL, 0, 4);
            if (!iconSet.ShowValue)
            {
                aRHKwoGEL[4] |= 2;
            }
            if (iconSet.Reverse)
            {
                aRHKwoGEL[4] |= 4;
            }
        }
    }
}
