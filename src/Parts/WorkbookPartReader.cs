/*
 * Reads one XML part of the package and hands each recognised section to a specialised reader, all
 * sharing one WorkbookStore. Cache sections are parsed here into key/value pairs in store.Cache,
 * while stylesheet, style and rich-text sections go to their own readers and any other element is
 * skipped whole. ReadParts sets the reader field, and ReadCaches and ReadCacheEntry then use it,
 * so those helpers work only while a ReadParts call is in progress.
 */
using System.Xml;

using Loading;
using Resources2;
using RichTextImport;
using Spreadsheet.Xml;
using SpreadsheetXmlImport;
using WorkbookData;
using PackageArchives;
using XmlReaderNavigation;

namespace Parts
{
    class WorkbookPartReader
    {
        WorkbookStore store;
        XmlTextReader reader;

        internal WorkbookPartReader(WorkbookStore store)
        {
            this.store = store;
        }

        internal void ReadParts(PackageArchive package)
        {
            // The reader must be on the root after opening, and an empty root means there is
            // nothing to read.
            reader = WorkbookLoader.OpenXmlReader(package, FeatureFlags.GetString(633238));
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            // Read plus MoveToNextElement moves to the root's first element child, and the Read
            // below enters that child, so the dispatch loop walks that child's element children.
            reader.Read();
            if (!XmlReaderHelper.MoveToNextElement(reader))
                return;

            reader.Read();
            while (XmlReaderHelper.MoveToNextElement(reader))
            {
                // Lower-casing makes this dispatch case-insensitive, unlike the exact name
                // comparisons in ReadCaches and ReadCacheEntry.
                string name = reader.LocalName.ToLower();
                if (name == FeatureFlags.GetString(633262))
                {
                    ReadCaches();
                }
                else if (name == FeatureFlags.GetString(633296))
                {
                    WorkbookStyleReader styleReader = new WorkbookStyleReader(store, true);
                    styleReader.ReadStyleSheet(reader);
                }
                else if (name == FeatureFlags.GetString(633312))
                {
                    StylesXmlReader stylesReader = new StylesXmlReader(store);
                    stylesReader.ReadStyles(reader);
                }
                else if (name == FeatureFlags.GetString(633348))
                {
                    RichTextReader richTextReader = new RichTextReader(store);
                    richTextReader.ReadRichText(reader);
                }
                else
                {
                    reader.Skip();
                }
            }
        }

        /// <summary>
        /// Passes each matching entry element of the cache section to ReadCacheEntry and skips any
        /// other child, and an empty section is skipped at once.
        /// </summary>
        private void ReadCaches()
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (XmlReaderHelper.MoveToNextElement(reader))
            {
                if (reader.LocalName == FeatureFlags.GetString(633378))
                    ReadCacheEntry();
                else
                    reader.Skip();
            }
        }

        private void ReadCacheEntry()
        {
            string key = null;
            string value = null;

            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    string name = reader.LocalName;
                    if (name == FeatureFlags.GetString(633400))
                        key = reader.Value;
                    else if (name == FeatureFlags.GetString(633412))
                        value = reader.Value;
                }
            }

            // Only entries with a key are stored, and a key already mapped to a non-null value
            // keeps its first value. The stored value is null when its attribute is absent.
            if (key != null && store.Cache[key] == null)
                store.Cache.Add(key, value);

            reader.Skip();
        }
    }
}
