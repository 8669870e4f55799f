/*
 * Serialises a formula cell as a result whose layout depends on the value type, then a 2-byte
 * option field, then the bytes from cell.GetFormulaData(). Each case sets offset to where the
 * option field starts, so the shared tail can place the column at 0-3, the style id at 4-7 and the
 * formula at offset + 2. Error results become a code byte through a table built once and kept in
 * Caches.LookupCache.IKfYxGBouw. The method returns early when FeatureFlags.iew(18208) is true.
 */
using System;
using System.Collections;
using System.Text;
using System.Collections.Generic;
using Aspose.Cells;

namespace Biff.Records.FormulaCell
{
    internal class FormulaCellRecord : BinaryPartRecords.RecordBase
    {
        internal FormulaCellRecord()
        {
        }

        internal void BuildFormulaCellData(Cell cell, System.Collections.Hashtable styleIds)
        {
            if (Resources2.FeatureFlags.iew(18208))
                return;
            int offset = 0;

            int len = 0;
            byte[] formulaData = cell.GetFormulaData();
            len = formulaData.Length;
            object oValue = cell.Value;
            // Each case picks dvoIq65sW and sizes a fresh buffer to hold its result, the option
            // field and len formula bytes.
            switch (cell.Type)
            {
                case CellValueType.IsBool:
                    // In the bool layout the value byte is at 8, the options at 9-10 and the
                    // formula from 11, so the buffer is 11 + len bytes.
                    dvoIq65sW = 10;
                    aRHKwoGEL = new byte[11 + len];
                    if ((bool)oValue)
                        aRHKwoGEL[8] = 0x1;
                    offset = 9;
                    break;
                case CellValueType.IsError:
                    {
                        // The error layout matches the bool one: the code byte sits at 8 and the
                        // formula starts at 11.
                        dvoIq65sW = 11;
                        aRHKwoGEL = new byte[11 + len];
                        string errValue = (string)oValue;

                        if (errValue != null)
                        {
                            // The table is built on first use and reused by later calls. Its
                            // numbers only select which code byte the switch below writes.
                            if (Caches.LookupCache.IKfYxGBouw == null)
                            {
                                Dictionary<string, int> dictionary =
                                    new Dictionary<string, int>(7);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409698), 0);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409714),
                                    1);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409732),
                                    2);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409750),
                                    3);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409764),
                                    4);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409780),
                                    5);
                                dictionary.Add(
                                    Resources2.FeatureFlags.IUuZohKNx(409794),
                                    6);
                                Caches.LookupCache.IKfYxGBouw = dictionary;
                            }

                            int num;
                            // An error string missing from the table, or a null one, leaves byte 8
                            // at zero, the same as entry 0.
                            if (Caches.LookupCache.IKfYxGBouw.TryGetValue(errValue, out num))
                            {
                                switch (num)
                                {
                                    case 0:
                                        aRHKwoGEL[8] = 0x0;
                                        break;
                                    case 1:
                                        aRHKwoGEL[8] = 0x7;
                                        break;
                                    case 2:
                                        aRHKwoGEL[8] = 0xF;
                                        break;
                                    case 3:
                                        aRHKwoGEL[8] = 0x17;
                                        break;
                                    case 4:
                                        aRHKwoGEL[8] = 0x1D;
                                        break;
                                    case 5:
                                        aRHKwoGEL[8] = 0x24;
                                        break;
                                    case 6:
                                        aRHKwoGEL[8] = 0x2A;
                                        break;
                                }
                            }
                        }

                        offset = 9;
                        break;
                    }
                case CellValueType.IsDateTime:
                case CellValueType.IsNumeric:
                    {
                        // Numeric and date results share one layout: the double at 8-15, options
                        // at 16-17 and the formula from 18, in 18 + len bytes. Dates are written
                        // as cell.DoubleValue.
                        dvoIq65sW = 9;
                        aRHKwoGEL = new byte[18 + len];
                        double value = 0;
                        value = cell.DoubleValue;
                        Array.Copy(BitConverter.GetBytes(value), 0, aRHKwoGEL, 8, 8);

                        offset = 16;
                        break;
                    }
                case CellValueType.IsNull:
                case CellValueType.IsString:
                    {
                        dvoIq65sW = 8;
                        string sValue = (string)oValue;
                        // A null value is written as an empty string.
                        if (sValue == null)
                            sValue = "";
                        // The size allows 4 bytes plus two per character for the codec's text,
                        // written from offset 8, before the options and the formula. For "abc"
                        // that is 20 + len bytes.
                        aRHKwoGEL = new byte[14 + sValue.Length * 2 + len];
                        offset = 8;
                        RecordFieldCoding.RecordFieldCodec.dvoIq65sW(aRHKwoGEL,
                            ref offset, sValue);
                        break;
                    }
            }

            // These shared fields are written after the switch because each case allocates a new
            // buffer.
            Array.Copy(BitConverter.GetBytes(cell.Column), 0, aRHKwoGEL, 0, 4);


            // styleIds must contain the cell's style index as a key, or the unboxing cast throws.
            int i32DitID = (int)styleIds[cell.GetStyleIndexOrDefault()];
            Array.Copy(BitConverter.GetBytes(i32DitID), 0, aRHKwoGEL, 4, 4);

            // When ReCalculateOnOpen is set, the low byte of the option field gets 0x2; otherwise
            // the field stays zero.
            if (cell.GetCells().GetWorksheets().GetWorkbook().Settings.ReCalculateOnOpen)
                aRHKwoGEL[offset] = 0x2;
            // The formula bytes follow the 2-byte option field, in the len bytes each case's size
            // reserves for them.
            Array.Copy(formulaData, 0, aRHKwoGEL, offset + 2, formulaData.Length);
        }
    }
}
