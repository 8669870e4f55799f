/*
 * Reads the core document-properties XML part into built-in properties such as Title, Author,
 * Keywords and the created, saved and printed times. ReadCoreProperties calls InitNameTable to
 * atomize five namespace strings and check the root. It then walks the root's children, matching
 * each by local name and, for all but the revision number, by namespace reference. Text children
 * are copied as they are, the revision number is parsed as an int, and the three dates are parsed
 * with exact formats. The whole walk sits inside a try, so the first failure not caught inside
 * stops reading and keeps the properties already set.
 */
using System;
using System.Xml;
using System.Globalization;
using Aspose.Cells;
using Aspose.Cells.Properties;
using App.CellFormatting;
using SheetImportRegistry;

namespace App.DocumentProperties
{
    internal class CorePropertiesReader
    {
        private WorksheetRegistry registry;
        private string rootNamespace;
        private string elementNamespace;
        private string dateNamespace;
        private string otherNamespace;
        private string additionalNamespace;

        internal CorePropertiesReader(WorksheetRegistry a)
        {
            Runtime3.Bootstrap.Initialize();
            this.registry = a;
        }

        internal void ReadCoreProperties(XmlTextReader a)
        {
            if (Resources2.FeatureFlags.IsEnabled(18392))
            {
                // Fills the namespace fields that the reference comparisons below rely on, so it
                // has to run before the loop.
                InitNameTable(a);
                // A self-closing root has no children and no end tag to stop the loop.
                if (a.IsEmptyElement) return;
                BuiltInDocumentPropertyCollection builtinProps = registry.Workbook.Worksheets.BuiltInDocumentProperties;
                a.Read();
                // Any exception in the loop, such as a date that does not fit its format, ends the
                // read silently. Properties set before it keep their values, and later children
                // are not read.
                try
                {
                    while (a.NodeType != XmlNodeType.EndElement)
                    {
                        a.MoveToContent();
                        // Title, Author, Subject and Comments must be in elementNamespace and the
                        // next five in rootNamespace; the same local name in another namespace is
                        // skipped.
                        if (a.NodeType != XmlNodeType.Element) a.Skip();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412636) && System.Object.ReferenceEquals(a.NamespaceURI, elementNamespace)) builtinProps.Title = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412650) && System.Object.ReferenceEquals(a.NamespaceURI, elementNamespace)) builtinProps.Author = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412668) && System.Object.ReferenceEquals(a.NamespaceURI, elementNamespace)) builtinProps.Subject = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412686) && System.Object.ReferenceEquals(a.NamespaceURI, elementNamespace)) builtinProps.Comments = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412712) && System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace)) builtinProps.LastSavedBy = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412744) && System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace)) builtinProps.Keywords = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412764) && System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace)) builtinProps.Category = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412784) && System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace)) builtinProps.ContentType = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412810) && System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace)) builtinProps.ContentStatus = a.ReadElementString();
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412840))
                        {
                            // Matched by local name only, in any namespace; a parse failure is
                            // caught here, so the loop goes on with the next child.
                            try { builtinProps.RevisionNumber = EnumConverters.ParseInt32(a.ReadElementString()); }
                            catch { }
                        }
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412860) && System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace))
                        {
                            string dt = a.ReadElementString();
                            // An empty date element is consumed but leaves the property unchanged.
                            if (dt.Length > 0)
                            {
                                // ParseExact with the invariant culture: text that differs from
                                // the resource format throws and, through the outer catch, stops
                                // the read.
                                DateTime tm = DateTime.ParseExact(dt, Resources2.FeatureFlags.GetString(412886), CultureInfo.InvariantCulture);
                                builtinProps.LastPrinted = tm;
                            }
                        }
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(412934) && System.Object.ReferenceEquals(a.NamespaceURI, dateNamespace))
                        {
                            string dt = a.ReadElementString();
                            if (dt.Length > 0)
                            {
                                // Created and saved times are matched in dateNamespace, while
                                // LastPrinted is matched in rootNamespace.
                                DateTime tm = DateTime.ParseExact(dt, Resources2.FeatureFlags.GetString(412952), CultureInfo.InvariantCulture);
                                builtinProps.CreatedTime = tm;
                            }
                        }
                        else if (a.LocalName == Resources2.FeatureFlags.GetString(413000) && System.Object.ReferenceEquals(a.NamespaceURI, dateNamespace))
                        {
                            string dt = a.ReadElementString();
                            if (dt.Length > 0)
                            {
                                DateTime tm = DateTime.ParseExact(dt, Resources2.FeatureFlags.GetString(413020), CultureInfo.InvariantCulture);
                                builtinProps.LastSavedTime = tm;
                            }
                        }
                        else a.Skip();
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Atomizes the five namespace strings in the reader's name table so NamespaceURI can be
        /// compared by reference. It then moves to the root and throws CellsException with
        /// InvalidData unless the root is an element in rootNamespace with the expected local name.
        /// </summary>
        private void InitNameTable(XmlTextReader a)
        {
            // When this flag check passes, the method returns at once. The namespace fields keep
            // their previous values (null on a first call), whitespace handling is unchanged, and
            // the root is neither located nor checked.
            if (Resources2.FeatureFlags.IsEnabled(18396)) return;
            a.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
            XmlNameTable nameTable = a.NameTable;
            rootNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(413068));
            elementNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(413214));
            dateNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(413282));
            otherNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(413336));
            additionalNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(413396));
            a.MoveToContent();
            if (a.NodeType != XmlNodeType.Element ||
                !System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace) ||
                a.LocalName != Resources2.FeatureFlags.GetString(413482))
            {
                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(413514));
            }
        }
    }
}
