/*
 * Holds the per-worksheet collections that track ranges, shapes, links and relationships for one
 * Aspose.Cells Worksheet. The constructor creates them all empty, and other code fills them. Each
 * RangeEntry in RangeEntries stores its area as reference text in fdu, so the shift and reset
 * methods parse that text into a CellArea before working on it, and the shift methods write the
 * result back as text. ResetTrackedRanges clears the cells those entries cover, empties the table
 * and drops the matching ShapeItems entries, while RemoveShapeLink drops a ShapeLink matched by
 * the trailing number of a shape's import-state ids; both are gated by a FeatureFlags check.
 */
using System.Collections;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using ExtensionDataSets;
using App.CellFormatting;
using RangeShifting;
using TrackedRanges;
using Descriptors;
using ShapeCellLinks;

namespace WorksheetCellTracking
{
    /// <summary>
    /// One instance belongs to the Worksheet passed to the constructor and kept in Sheet;
    /// ShapeItems is exposed through both UsedRelationships and AhlcxD4mm, so a change made through
    /// one is seen through the other.
    /// </summary>
    internal class WorksheetRangeTracker
    {
        #region 字段

        internal Worksheet Sheet; //当前工作表

        internal string Label = "";

        internal string Title = "";
        internal string Description = "";
        internal string Key = "";
        internal string Comment = "";

        internal ExtensionDataSet Options;

        internal ArrayList PendingEntries;
        internal ArrayList Notifications;
        internal ArrayList ShapeLinks;
        internal ArrayList Formulas;
        internal ArrayList ShapeItems;
        internal ArrayList RecentEdits;
        internal ArrayList Ranges;
        internal ArrayList Hyperlinks;
        internal ArrayList Validations;
        internal ArrayList Notes;
        internal ArrayList Charts;
        internal Hashtable RangeEntries;
        internal string SheetName = "";
        internal Hashtable IndexMap;

        // The relationships of the sheet part by id, and the parts of its VML drawings by id.
        internal Hashtable Relationships = new Hashtable();
        internal Hashtable VmlParts = new Hashtable();
        // The package name of the sheet part as read.
        internal string PartPath;
        // The extension list of a chart sheet as read, the chart sheet's own code, the path of
        // its drawing.
        internal string ehb;
        internal string jCUYYJ5DG;
        internal string VuhPpv3is;
        // Names of the sheet's drawing shapes, ids of its VML shapes, id pairs of VML pictures.
        internal ArrayList IeemfD8pa = new ArrayList();
        internal ArrayList ehd = new ArrayList();
        internal ArrayList ehe = new ArrayList();
        // Shape ids of OLE objects, and the embedded objects (EmbeddedObjectEntry) of the sheet.
        internal ArrayList OleShapeIds = new ArrayList();
        internal ArrayList EmbeddedObjectList = new ArrayList();
        // Name to reference replacements (ReferenceInfo) for the extension list on save.
        internal ArrayList References = new ArrayList();

        #endregion 字段

        #region 构造函数

        internal WorksheetRangeTracker(Worksheet worksheet)
        {
            Runtime3.Bootstrap.Initialize();
            Options = new ExtensionDataSet();
            PendingEntries = new ArrayList();
            Notifications = new ArrayList();
            ShapeLinks = new ArrayList();
            Formulas = new ArrayList();
            ShapeItems = new ArrayList();
            // Created with room for one element; it still grows like any ArrayList when more are
            // added.
            RecentEdits = new ArrayList(1);
            Ranges = new ArrayList();
            Hyperlinks = new ArrayList();
            Validations = new ArrayList();
            Notes = new ArrayList();
            Charts = new ArrayList();

            RangeEntries = new Hashtable();
            IndexMap = new Hashtable();
            Sheet = worksheet;
        }

        #endregion 构造函数

        #region 属性

        /// <summary>
        /// The range entries (RangeEntry) of the sheet by key.
        /// </summary>
        internal Hashtable YkqnpOSKB
        {
            get { return RangeEntries; }
        }

        /// <summary>
        /// The relationships (ReferenceInfo) that the sheet's drawings and shapes use.
        /// </summary>
        internal ArrayList UsedRelationships
        {
            get { return ShapeItems; }
            // Assigning null stores a new empty list instead, so a set through this property never
            // leaves ShapeItems null for the Count reads in ResetTrackedRanges.
            set { ShapeItems = value == null ? new ArrayList() : value; }
        }

        internal ArrayList AhlcxD4mm
        {
            // Returns the same list object as UsedRelationships, not a copy, and has no setter.
            get { return ShapeItems; }
        }

        internal ExtensionDataSet DataSet
        {
            get { return Options; }
        }

        internal Hashtable RelationshipScope
        {
            get { return Relationships; }
        }

        /// <summary>
        /// Shape groups that a drawing import could not complete are kept with the pending
        /// entries.
        /// </summary>
        internal void AddGroups(ArrayList groups)
        {
            // The groups are appended after any entries already pending; AddRange throws when
            // groups is null.
            PendingEntries.AddRange(groups);
        }

        #endregion 属性

        #region 方法

        internal void ShiftRangesDown(int index, int count)
        {
            IDictionaryEnumerator enumerator = RangeEntries.GetEnumerator();
            // Only fields of the entry values are changed, never the table's keys, so the
            // Hashtable can be enumerated while entries are updated.
            while (enumerator.MoveNext())
            {
                RangeEntry entry = (RangeEntry) enumerator.Value;
                if (entry != null)
                {
                    CellArea area = EnumConverters.ParseCellArea(entry.fdu);
                    bool changed = false;
                    // The changed flag is filled in by RangeShifter but never read, so every
                    // non-null entry gets its fdu rewritten, even when its area did not move.
                    area = RangeShifter.cnsZcMBPg(area, index, count, ref changed);
                    entry.fdu = EnumConverters.CellAreaToReference(area);
                }
            }
        }

        internal void ShiftRangesUp(int index, int count)
        {
            IDictionaryEnumerator enumerator = RangeEntries.GetEnumerator();
            while (enumerator.MoveNext())
            {
                RangeEntry entry = (RangeEntry) enumerator.Value;
                if (entry != null)
                {
                    CellArea area = EnumConverters.ParseCellArea(entry.fdu);
                    bool changed = false;
                    // Same steps as ShiftRangesDown, but the area goes through
                    // RangeShifter.jKcuwmi8H; again the changed flag is ignored and fdu is always
                    // rewritten.
                    area = RangeShifter.jKcuwmi8H(area, index, count, ref changed);
                    entry.fdu = EnumConverters.CellAreaToReference(area);
                }
            }
        }

        internal void ResetTrackedRanges()
        {
            // The whole reset, including the list pruning and the workbook call at the end, is
            // skipped when this check returns true.
            if (Resources2.FeatureFlags.iew(17436)) return;
            IDictionaryEnumerator enumerator = RangeEntries.GetEnumerator();
            while (enumerator.MoveNext())
            {
                RangeEntry entry = (RangeEntry) enumerator.Value;
                if (entry != null)
                {
                    CellArea area = EnumConverters.ParseCellArea(entry.fdu);
                    int startRow = area.StartRow;
                    // When ygRuKX36k holds a count, the clear starts that many rows plus one above
                    // the area: an area starting at row 10 with ygRuKX36k "2" is cleared from row
                    // 7 down to its EndRow.
                    if (!(entry.ygRuKX36k == null))
                    {
                        int headerRows = EnumConverters.ParseInvariantInt(entry.ygRuKX36k);
                        startRow -= (headerRows + 1);
                    }
                    Sheet.Cells.ClearRange(startRow, area.StartColumn, area.EndRow, area.EndColumn);
                }
            }
            // Emptied only after the loop, because each entry's area is needed to know which cells
            // to clear.
            RangeEntries.Clear();
            // Matches are collected first and removed in a second loop, because removing by index
            // inside the first loop would shift the later items down and skip some of them.
            var toRemove = new ArrayList();
            var count = ShapeItems.Count;
            for (var i = 0; i < count; i++)
            {
                var item = (ReferenceInfo) ShapeItems[i];
                if (item.Scope == Resources2.FeatureFlags.IUuZohKNx(382616))
                    toRemove.Add(item);
            }

            count = toRemove.Count;
            for (var i = 0; i < count; i++)
            {
                var removed = toRemove[i];
                ShapeItems.Remove(removed);
            }

            Sheet.Workbook.ati.bjsOixt0J();
        }

        internal void RemoveShapeLink(Shape shape)
        {
            // All work here happens only when this check returns true; otherwise the method does
            // nothing.
            if (Resources2.FeatureFlags.iew(17440))
            {
                if (shape.ImportState == null) return;
                // -1 marks an id that is absent or has no trailing number; when both are -1
                // nothing can match and the method returns early.
                var firstIndex = -1;
                var secondIndex = -1;
                if (!(shape.ImportState.fco == null))
                    firstIndex = EnumConverters.TrailingNumber(shape.ImportState.fco);
                if (!(shape.ImportState.hPNZtWh3q == null))
                    secondIndex = EnumConverters.TrailingNumber(shape.ImportState.hPNZtWh3q);

                if (firstIndex == -1 && secondIndex == -1) return;
                ShapeLink found = null;
                foreach (var item in ShapeLinks)
                {
                    var link = (ShapeLink) item;
                    // Each link's ncvNJrB6V is compared as text with the two numbers, so a link
                    // matches if it names either of the shape's ids.
                    if (link.ncvNJrB6V == EnumConverters.IntToText(firstIndex) || link.ncvNJrB6V == EnumConverters.IntToText(secondIndex))
                        found = link;
                }

                if (found == null) return;
                ShapeLinks.Remove(found);
            }
        }

        #endregion 方法
    }
}
