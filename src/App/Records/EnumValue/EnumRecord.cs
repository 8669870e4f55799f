/*
 * SerializeEnum writes an error cell as five bytes: cell.kind as four bytes, then a one-byte code
 * from MapEnumToCode. MapEnumToCode maps each listed ErrorValue to a fixed code, for example
 * DivideByZero to 7 and NotAvailable to 42. Null and any unlisted value both give 0, so the output
 * cannot tell them apart.
 */
using System;
using CellValues;
using ErrorValues2;
using BinaryPartRecords;

namespace App.Records.EnumValue
{
    internal class EnumRecord : RecordBase
    {
        internal EnumRecord()
        {
            Runtime3.Bootstrap.Initialize();
            dvoIq65sW = 370;
        }

        internal void SerializeEnum(CellData cell)
        {
            aRHKwoGEL = new byte[5];
            Array.Copy(BitConverter.GetBytes(cell.kind), 0, aRHKwoGEL, 0, 4);
            // Value must be a boxed ErrorValue, or this cast throws.
            byte number = MapEnumToCode((ErrorValue)cell.Value);
            aRHKwoGEL[4] = number;
        }

        internal static byte MapEnumToCode(ErrorValue error)
        {
            switch (error)
            {
            case ErrorValue.DivideByZero:
                return 7;
            case ErrorValue.NotAvailable:
                return 42;
            case ErrorValue.Name:
                return 29;
            case ErrorValue.Null:
                return 0;
            case ErrorValue.Number:
                return 36;
            case ErrorValue.Reference:
                return 23;
            case ErrorValue.Value:
                return 15;
            default:
                return 0;
            }
        }
    }
}
