using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using App.ShapeLinks;
using Aspose.Cells;
using Aspose.Cells.Pivot;
using Formulas;
using PivotCacheItems;
using Pivot.Cache;
using Xunit;
using CacheField = PivotCacheFields.PivotCacheField;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// PivotTable.RefreshData. The sheet's tables have no public Add, so a table and its list
    /// cache are set up as the package reader sets them up: a cache in the workbook's cache list
    /// whose source area is a range of the sheet, and a table of the sheet that shows it.
    /// </summary>
    public class PivotTests
    {
        private static PivotTable Table(Worksheet sheet, string area)
        {
            var caches = sheet.Workbook.Worksheets.GetPivotCaches();
            var cache = new PivotTableData(caches);
            caches.Add(cache);
            cache.SourceType = PivotTableSourceType.ListDatabase;
            var source = new SheetRangeRecord(cache, sheet, area);
            source.Area = sheet.Cells.CreateRange(area);
            cache.SourceAreas = new[] { source };
            var table = new PivotTable(sheet.PivotTables);
            sheet.PivotTables.Add(table);
            table.CacheDefinition = cache;
            return table;
        }

        private static List<object> CacheItems(PivotTable table, int field)
        {
            var items = new List<object>();
            foreach (CacheItem item in ((CacheField)table.CacheDefinition.Fields[field]).mJSUNv6uL)
            {
                items.Add(item.Value);
            }
            return items;
        }

        private static List<object> Items(PivotField field)
        {
            var items = new List<object>();
            foreach (PivotItem item in field.PivotItems)
            {
                items.Add(item.Value);
            }
            return items;
        }

        [Fact]
        public void ARefreshGivesTheCacheFieldsTheItemsOfTheSourceCells()
        {
            var workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            Cells cells = sheet.Cells;
            // B3:D6 is the source; its last row is below the used cells, so it reads as blanks.
            cells[2, 1].PutValue("Region");
            cells[2, 2].PutValue("Region");
            cells[2, 3].PutValue("Sales");
            cells[3, 1].PutValue("East");
            cells[3, 2].PutValue("Pen");
            cells[3, 3].PutValue(10);
            cells[4, 1].PutValue("west");
            cells[4, 3].PutValue(2.5);
            cells[5, 1].PutValue("WEST");
            cells[5, 2].PutValue("Ink");
            cells[5, 3].PutValue(10);
            PivotTable table = Table(sheet, "B3:D7");

            table.RefreshData();

            PivotTableData cache = table.CacheDefinition;
            Assert.Equal(3, cache.Fields.Count);
            Assert.Equal(new[] { "Region", "Region2", "Sales" }, new[] { ((CacheField)cache.Fields[0]).Name, ((CacheField)cache.Fields[1]).Name, ((CacheField)cache.Fields[2]).Name });
            Assert.Equal(new object[] { "East", "west", null }, CacheItems(table, 0));
            Assert.Equal(new object[] { "Pen", null, "Ink" }, CacheItems(table, 1));
            Assert.Equal(new object[] { 10, 2.5, null }, CacheItems(table, 2));
            Assert.Equal(3, table.BaseFields.Count);
            Assert.Equal(new object[] { "East", "west", null }, Items(table.BaseFields[0]));
            Assert.Equal("west", cache.GetRecordValue(2, 0));
            Assert.Equal("Ink", cache.GetRecordValue(2, 1));
            Assert.Null(cache.GetRecordValue(1, 1));
            Assert.True(table.IsInitialized);
        }

        /// <summary>
        /// A repeated header whose numbered name is itself an earlier header takes the next free
        /// number.
        /// </summary>
        [Fact]
        public void ARefreshNumbersARepeatedHeaderPastAnEarlierHeadersName()
        {
            var workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue("Sales");
            cells[0, 1].PutValue("Sales2");
            cells[0, 2].PutValue("Sales");
            cells[1, 0].PutValue(1);
            cells[1, 1].PutValue(2);
            cells[1, 2].PutValue(3);
            PivotTable table = Table(workbook.Worksheets[0], "A1:C2");

            table.RefreshData();

            PivotTableData cache = table.CacheDefinition;
            Assert.Equal(new[] { "Sales", "Sales2", "Sales3" }, new[] { ((CacheField)cache.Fields[0]).Name, ((CacheField)cache.Fields[1]).Name, ((CacheField)cache.Fields[2]).Name });
            Assert.Equal(new object[] { 3 }, CacheItems(table, 2));
        }

        /// <summary>
        /// A hidden item stays hidden by its value when the source's values change their order.
        /// </summary>
        [Fact]
        public void ARefreshKeepsHiddenTheValueThatWasHidden()
        {
            var workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue("Region");
            cells[1, 0].PutValue("East");
            cells[2, 0].PutValue("West");
            PivotTable table = Table(workbook.Worksheets[0], "A1:A3");
            table.RefreshData();
            table.BaseFields[0].PivotItems[1].IsHidden = true;
            cells[1, 0].PutValue("West");
            cells[2, 0].PutValue("East");

            table.RefreshData();

            PivotItemCollection items = table.BaseFields[0].PivotItems;
            Assert.Equal(new object[] { "West", "East" }, Items(table.BaseFields[0]));
            Assert.True(items[0].IsHidden);
            Assert.False(items[1].IsHidden);
        }

        /// <summary>
        /// The cache stream: a calculated item's filter item names its items in one record, and
        /// a cache field is followed by the record of its SQL type.
        /// </summary>
        [Fact]
        public void ACacheStreamWritesAFilterItemsIndexesTogetherAndAFieldsSqlType()
        {
            var workbook = new Workbook();
            var cache = Table(workbook.Worksheets[0], "A1:A3").CacheDefinition;
            var formula = new CalculatedItemFormula(cache) { Pipeline = new PivotAreaReferences.CellFormatOptions() };
            var item = new PivotAxisItems.PivotFieldItem();
            item.FV3KOagYu.Add(1);
            item.FV3KOagYu.Add(3);
            formula.Pipeline.ReferenceList.Add(item);
            cache.PivotTables = new FormulaCollections.FormulaList();
            cache.PivotTables.Add(formula);
            cache.Fields = new System.Collections.ArrayList { new CacheField(cache, "Region", false) { SqlType = 12 } };
            var stream = new MemoryStream();

            cache.SaveToStream(stream);

            var records = new List<KeyValuePair<int, byte[]>>();
            byte[] bytes = stream.ToArray();
            for (int i = 0; i + 4 <= bytes.Length; i += 4 + BitConverter.ToUInt16(bytes, i + 2))
            {
                byte[] body = new byte[BitConverter.ToUInt16(bytes, i + 2)];
                Array.Copy(bytes, i + 4, body, 0, body.Length);
                records.Add(new KeyValuePair<int, byte[]>(BitConverter.ToUInt16(bytes, i), body));
            }
            int filter = records.FindIndex(r => r.Key == 0xF2);
            Assert.Equal(0xF5, records[filter + 1].Key);
            Assert.Equal(new byte[] { 1, 0, 3, 0 }, records[filter + 1].Value);
            Assert.NotEqual(0xF5, records[filter + 2].Key);
            int field = records.FindIndex(r => r.Key == 0xC7);
            Assert.Equal(0x1BB, records[field + 1].Key);
            Assert.Equal(new byte[] { 12, 0 }, records[field + 1].Value);
        }

        /// <summary>
        /// The table definition part, as the package saver writes it behind its flag: a page
        /// field that repeats its item labels (set up as the definition reader sets up a page
        /// field) keeps its siblings inside the field list, the page fields go in their list, and
        /// the page order over then down is kept.
        /// </summary>
        [Fact]
        public void ATableDefinitionKeepsItsPageFieldsAndTheirOrder()
        {
            var workbook = new Workbook();
            Cells cells = workbook.Worksheets[0].Cells;
            cells[0, 0].PutValue("Region");
            cells[0, 1].PutValue("Sales");
            cells[1, 0].PutValue("East");
            cells[1, 1].PutValue(1);
            PivotTable table = Table(workbook.Worksheets[0], "A1:B2");
            table.RefreshData();
            PivotField page = table.BaseFields[0];
            table.PageFields.Add(page);
            page.DataFieldSettings = new PivotDataFieldSettings.DataFieldInfo();
            page.PageFieldLink = new DataFieldLinks.FieldLink(page);
            page.IsRepeatItemLabels = true;
            table.PageFieldOrder = PrintOrderType.OverThenDown;
            var stream = new MemoryStream();

            new PivotTablePartWriting.PivotTableWriter(table, "0").WriteXml(new XmlTextWriter(stream, Encoding.UTF8));

            var document = new XmlDocument();
            document.Load(new MemoryStream(stream.ToArray()));
            XmlElement root = document.DocumentElement;
            Assert.Equal("1", root.GetAttribute("pageOverThenDown"));
            Assert.Equal(2, root["pivotFields"].GetElementsByTagName("pivotField").Count);
            Assert.Equal("0", ((XmlElement)root["pageFields"].FirstChild).GetAttribute("fld"));
        }

        /// <summary>
        /// The definition reader, called as the package reader calls it, switches row grand totals
        /// on where the part asks for them.
        /// </summary>
        [Fact]
        public void ATableDefinitionWithRowGrandTotalsReadsThemOn()
        {
            var workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            var registry = new SheetImportRegistry.WorksheetRegistry(workbook);
            var reader = new XmlPivotTableImport.PivotTableReader(registry, new SheetLoadContexts.SheetContext(registry, sheet), "pivotTable1");

            reader.ReadPivotTable(new XmlTextReader(new StringReader("<pivotTableDefinition xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\" name=\"P\" cacheId=\"0\" rowGrandTotals=\"1\"></pivotTableDefinition>")));

            Assert.True(sheet.PivotTables[0].RowGrand);
        }
    }
}
