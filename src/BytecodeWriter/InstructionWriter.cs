/*
 * Serialises a LinkTarget into records in a memory stream, then stores that stream as one archive
 * entry. The layout matches what the reader expects: a name record, an optional sheet list, each
 * named entry closed by 587, each sheet block closed by 364, and a final 588. Write can be called
 * only once per instance, because it closes and drops the stream.
 */
using System;
using System.IO;
using App.Records;
using App.Records.BoolValue;
using App.Records.CellName;
using App.Records.EnumValue;
using App.Records.Flag;
using App.Records.NameDefinition;
using App.Records.RangeValue;
using App.Records.RawData;
using App.Records.SheetList;
using App.Records.Text;
using App.Records.TextValue;
using Biff.CellIndex;
using CellRecordStorage;
using CellValues;
using LinkModel;
using NameModels;
using Packaging;
using Serialization;
using SheetOptions;
using BinaryPartRecords;
using BinaryPartWriting;
using ExtensionDataKeys;

namespace BytecodeWriter
{
    internal class InstructionWriter
    {
        private LinkTarget target;
        /// <summary>
        /// Holds all records in memory until Write hands them to the archive.
        /// </summary>
        private MemoryStream stream;
        private ChunkSerializer serializer;

        internal InstructionWriter(ChunkSerializer chunkSerializer, LinkTarget linkTarget)
        {
            serializer = chunkSerializer;
            target = linkTarget;
            stream = new MemoryStream();
        }
        internal void Write(String entryName, PackageArchive archive)
        {
            WriteRecords();
            ChunkSerializer.WriteEntry(entryName, stream, archive);
            stream.Close();
            stream = null;
        }
        /// <summary>
        /// The trailing 588 is required, because it is the reader's only way out of its top-level
        /// loop.
        /// </summary>
        private void WriteRecords()
        {
            CellNameRecord nameRecord = new CellNameRecord();
            nameRecord.SerializeName(target);
            nameRecord.WriteTo(stream);
            // The sheet list is written only when names exist; WriteSheets also returns early on
            // null.
            if (target.SheetNames() != null)
            {
                SheetListRecord sheetListRecord = new SheetListRecord((LinkTarget)target);
                sheetListRecord.WriteTo(stream);
            }
            WriteNames();
            WriteSheets();
            RecordBase endRecord = new RecordBase(588);
            endRecord.WriteTo(stream);
        }
        private void WriteNames()
        {
            System.Collections.ArrayList arrayList = target.Names();
            if (arrayList.Count == 0) return;
            for (int i = 0; i < arrayList.Count; i++)
            {
                // Each name gets a text record, a raw-data record only if raw data is set, a
                // definition record, and then the 587 end that closes the reader's per-name loop.
                LinkedExternalName cell = (LinkedExternalName)arrayList[i];
                TextRecord textRecord = new TextRecord(cell);
                textRecord.WriteTo(stream);
                if (cell.GetRawData() != null)
                {
                    RawDataRecord rawDataRecord = new RawDataRecord(cell);
                    rawDataRecord.WriteTo(stream);
                }
                NameDefinitionRecord definitionRecord = new NameDefinitionRecord((LinkTarget)target, cell);
                definitionRecord.WriteTo(stream);
                RecordBase endRecord = new RecordBase(587);
                endRecord.WriteTo(stream);
            }
        }
        private void WriteSheets()
        {
            // Sheets are written in SheetNames order, and the flag record carries each sheet's
            // position i. Names without a slot are skipped, but i still advances: for names [A, B,
            // C] where only C has a slot, one block is written with index 2.
            String[] stringArray = target.SheetNames();
            if (stringArray == null || stringArray.Length == 0) return;
            int length = stringArray.Length;
            // This scan stops the method when no listed name has a slot.
            bool notNull = false;
            for (int i = 0; i < length; i++)
            {
                if (target.GetSlotByName(stringArray[i]) != null)
                {
                    notNull = true;
                    break;
                }
            }
            if (!notNull) return;

            for (int i = 0; i < length; i++)
            {
                SortedCellIndex sheet = target.GetSlotByName(stringArray[i]);
                if (sheet == null) continue;
                bool bfix = false;
                object tvv = sheet.get_Options().GetOption(ExtensionKey.FixedState);
                // Only the exact string "Fixed" marks the sheet, which is the same option the
                // reader sets from bit 0 of the opening record.
                if (tvv != null && ((string)tvv).Equals("Fixed")) bfix = true;
                FlagRecord flagRecord = new FlagRecord(i, bfix);
                flagRecord.WriteTo(stream);

                // A row record is written even when the row has no values, so empty rows still
                // appear in the output.
                if (sheet.HasEntries())
                {
                    System.Collections.ArrayList arrayList = sheet.entries;
                    int length2 = arrayList.Count;
                    for (int j = 0; j < length2; j++)
                    {
                        CellRecord row = (CellRecord)arrayList[j];
                        RecordBase rowRecord = new RecordBase(366, row.GetRowIndex());
                        rowRecord.WriteTo(stream);
                        if (row.HasEntries())
                        {
                            System.Collections.ArrayList arrayList1 = row.GetValues();
                            int length3 = arrayList1.Count;
                            for (int k = 0; k < length3; k++)
                            {
                                CellData cellData = (CellData)arrayList1[k];
                                WriteCellValue(cellData);
                            }
                        }
                    }
                }
                // The 364 closing record is written for every sheet that has a slot, including
                // sheets with no rows.
                RecordBase endRecord = new RecordBase(364);
                endRecord.WriteTo(stream);
            }
        }
        /// <summary>
        /// Only bool, error, numeric and string cells produce a record; any other value type, such
        /// as a blank cell, is written as nothing.
        /// </summary>
        private void WriteCellValue(CellData value)
        {
            switch (value.GetValueType())
            {
                case Aspose.Cells.CellValueType.IsBool:
                    {
                        BoolRecord boolRecord = new BoolRecord();
                        boolRecord.SerializeFlag(value);
                        boolRecord.WriteTo(stream);
                        break;
                    }

                case Aspose.Cells.CellValueType.IsError:
                    {
                        EnumRecord enumRecord = new EnumRecord();
                        enumRecord.SerializeEnum(value);
                        enumRecord.WriteTo(stream);
                        break;
                    }

                case Aspose.Cells.CellValueType.IsNumeric:
                    {
                        RangeValueRecord numberRecord = new RangeValueRecord();
                        numberRecord.SerializeNumber(value);
                        numberRecord.WriteTo(stream);
                        break;
                    }

                case Aspose.Cells.CellValueType.IsString:
                    {
                        TextValueRecord textRecord = new TextValueRecord();
                        textRecord.SerializeText(value);
                        textRecord.WriteTo(stream);
                        break;
                    }
            }
        }
    }

}
