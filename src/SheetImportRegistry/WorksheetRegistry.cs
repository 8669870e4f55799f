/*
 * Holds the per-workbook lookup state used while reading sheet parts. Its main piece is a table of
 * sheet contexts keyed by sheet index: RegisterSheet fills it and GetSheet reads it, so a sheet
 * must be registered before it is fetched. A name table and an alias table start null and are
 * swapped in through setters. RegisterHeaders and RegisterFooters hand whatever the name table
 * then holds to MappingParser, together with fixed resource names.
 */
namespace SheetImportRegistry
{
    using Aspose.Cells;
    using App.CellFormatting;
    using RelationshipParsing;
    using Resources2;
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using SheetLoadContexts;

    internal class WorksheetRegistry
    {
        internal Workbook workbook;
        /// <summary>
        /// Null until SetNameTable or WriteNameTable runs, and both setters write this same field.
        /// </summary>
        private Hashtable nameTable;
        /// <summary>
        /// Maps sheet index to SheetContext and is filled only by RegisterSheet.
        /// </summary>
        private Hashtable bindings;
        private Hashtable aliasTable;
        internal Hashtable sheetCache;
        internal Hashtable lookupTable;
        internal Hashtable indexTable;
        internal string Label;
        internal ArrayList pendingNames;
        private Hashtable sharedTable;
        internal ArrayList history;

        /// <summary>
        /// Creates only five collections here, so nameTable, aliasTable, sheetCache and lookupTable
        /// stay null until assigned.
        /// </summary>
        internal WorksheetRegistry(Workbook a)
        {
            this.pendingNames = new ArrayList();
            this.sharedTable = new Hashtable();
            this.history = new ArrayList();
            this.workbook = a;
            this.bindings = new Hashtable();
            this.indexTable = new Hashtable();
        }

        /// <summary>
        /// The workbook whose parts are read or written.
        /// </summary>
        internal Workbook Workbook => this.workbook;

        /// <summary>
        /// Returns the same workbook as Workbook.
        /// </summary>
        internal Workbook InnerWorkbook => this.workbook;

        /// <summary>
        /// The picture store index of each image part read, by its part name.
        /// </summary>
        internal Hashtable ImageIndexes => this.indexTable;

        /// <summary>
        /// b becomes the lookup key for GetSheet, c must parse to an index of 1 or more, and e
        /// becomes the context title.
        /// </summary>
        internal void RegisterSheet(Worksheet a, int b, string c, string e)
        {
            int num = EnumConverters.ParseIndex(c);
            // A parsed index below 1 rejects the reference, and c is appended to the error
            // message.
            if (num < 1)
            {
                throw new ApplicationException(FeatureFlags.GetString(0x17f12) + c);
            }
            SheetContext context = new SheetContext(this, a) {
                SheetIndex = b,
                Reference = c,
                Title = e
            };
            // Hashtable.Add throws when b is already present, so each sheet index can be bound
            // only once.
            this.bindings.Add(b, context);
        }

        /// <summary>
        /// An unregistered index throws rather than returning null.
        /// </summary>
        internal Worksheet GetSheet(int a)
        {
            if (!this.bindings.ContainsKey(a))
            {
                throw new ApplicationException(FeatureFlags.GetString(0x17f36));
            }
            return ((SheetContext) this.bindings[a]).Sheet;
        }

        internal void SetNameTable(Hashtable a)
        {
            this.nameTable = a;
        }

        internal Hashtable GetNameTable()
        {
            return this.nameTable;
        }

        /// <summary>
        /// Returns the same field as GetNameTable.
        /// </summary>
        [SpecialName]
        internal Hashtable ReadNameTable()
        {
            return this.nameTable;
        }

        [SpecialName]
        internal void WriteNameTable(Hashtable a)
        {
            this.nameTable = a;
        }

        [SpecialName]
        internal Hashtable ReadAliasTable()
        {
            return this.aliasTable;
        }

        [SpecialName]
        internal void WriteAliasTable(Hashtable a)
        {
            this.aliasTable = a;
        }

        /// <summary>
        /// Returns the live table, the same one GetBindings returns, so changes by callers affect
        /// GetSheet.
        /// </summary>
        [SpecialName]
        internal Hashtable ReadBindings()
        {
            return this.bindings;
        }

        [SpecialName]
        internal Hashtable ReadSharedTable()
        {
            return this.sharedTable;
        }

        [SpecialName]
        internal void WriteSharedTable(Hashtable a)
        {
            this.sharedTable = a;
        }

        internal Hashtable GetBindings()
        {
            return this.bindings;
        }

        /// <summary>
        /// Adds eight mappings, each named by a resource string, from a into the current name
        /// table.
        /// </summary>
        internal void RegisterHeaders(ArrayList a)
        {
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x17f62));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x18004));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x180a2));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x18132));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x181d0));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x1827a));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x1831c));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x183a4));
        }

        /// <summary>
        /// Adds six other resource-named mappings from a into the same name table that
        /// RegisterHeaders uses.
        /// </summary>
        internal void RegisterFooters(ArrayList a)
        {
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x18436));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x184c6));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x18564));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x1860e));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x186b0));
            MappingParser.AddMapping(this.nameTable, a, FeatureFlags.GetString(0x18738));
        }
    }
}
