/*
 * Reads the extended document-properties XML part into the workbook's built-in document
 * properties, but only when a feature-flag check passes. ReadExtendedProperties first calls
 * InitNameTable, which atomizes two namespace strings in the reader's name table and checks that
 * the reader is on the expected root element. It then walks the root's direct children, matching
 * each local name against resource strings and copying that child's text into one property.
 * Integer-valued children go through ReadIntElement, whose -1 result leaves the property
 * unchanged. Unknown children are skipped along with their subtrees.
 */
using System;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Properties;
using App.CellFormatting;
using SheetImportRegistry;

namespace App.BuiltInProperties
{
    /// <summary>
    /// One instance holds the registry whose workbook receives the values. InitNameTable refills
    /// the namespace fields on each read.
    /// </summary>
    internal class ExtendedPropertiesReader
    {
        private WorksheetRegistry registry;
        /// <summary>
        /// Atomized copy of the root namespace, so InitNameTable can compare it with NamespaceURI
        /// by reference instead of by content.
        /// </summary>
        private string rootNamespace;
        private string secondaryNamespace;

        /// <summary>
        /// Stores the registry only; the built-in property collection is fetched from it on each
        /// read.
        /// </summary>
        internal ExtendedPropertiesReader(WorksheetRegistry a)
        {
            Runtime3.Bootstrap.Initialize();
            registry = a;
        }

        internal void ReadExtendedProperties(XmlTextReader a)
        {
            // When the flag check fails, nothing is read and the reader stays where it was.
            if (Resources2.FeatureFlags.IsEnabled(18400))
            {
                InitNameTable(a);
                // A self-closing root has no children and no end tag, so the loop below would walk
                // past it into whatever follows.
                if (a.IsEmptyElement) return;
                BuiltInDocumentPropertyCollection builtinProps = registry.Workbook.Worksheets.BuiltInDocumentProperties;
                // Moves from the root start tag to its first child. The loop stops at the root's
                // end tag because every branch consumes a whole child, through ReadElementString
                // or Skip, and leaves the reader after it.
                a.Read();
                while (a.NodeType != XmlNodeType.EndElement)
                {
                    a.MoveToContent();
                    // Text or other non-element content at this level is passed over.
                    if (a.NodeType != XmlNodeType.Element) a.Skip();
                    else
                    {
                        string name = a.LocalName;
                        // Local names are compared by value against resource strings; the child's
                        // namespace is not checked in this method.
                        if (name == Resources2.FeatureFlags.GetString(413582))
                            builtinProps.NameOfApplication = a.ReadElementString();
                        else if (name == Resources2.FeatureFlags.GetString(413608))
                            builtinProps.Manager = a.ReadElementString();
                        else if (name == Resources2.FeatureFlags.GetString(413626))
                            builtinProps.Company = a.ReadElementString();
                        else if (name == Resources2.FeatureFlags.GetString(413644))
                            builtinProps.HyperlinkBase = a.ReadElementString();
                        else if (name == Resources2.FeatureFlags.GetString(413674))
                        {
                            // The text is parsed as a double and the cast truncates toward zero,
                            // so a parsed 12.7 gives Version 12; a parse failure is swallowed and
                            // leaves Version unchanged.
                            string s = a.ReadElementString();
                            try
                            {
                                builtinProps.Version = (int)EnumConverters.ParseDouble(s);
                            }
                            catch { }
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413698))
                        {
                            // ReadIntElement has already consumed the element, so continue just
                            // moves on to the next child; -1 leaves the target untouched.
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.SetIntValue(intv);
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413724))
                            builtinProps.Template = a.ReadElementString();
                        else if (name == Resources2.FeatureFlags.GetString(413744))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.Pages = intv;
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413758))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.Words = intv;
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413772))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.Characters = intv;
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413796))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.Lines = intv;
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413810))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.Paragraphs = intv;
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413834))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            // The integer is divided by 60, so 90 becomes 1.5.
                            builtinProps.TotalEditingTime = ((double)intv) / 60.0;
                            continue;
                        }
                        else if (name == Resources2.FeatureFlags.GetString(413856))
                        {
                            int intv = ReadIntElement(a);
                            if (intv == -1)
                            {
                                continue;
                            }
                            builtinProps.CharactersWithSpaces = intv;
                            continue;
                        }
                        else
                        {
                            a.Skip();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reads the current element's text and parses it as an int, returning -1 when parsing
        /// throws; the reader ends up after the element either way. Because -1 is also the failure
        /// marker, every caller treats a literal -1 in the document as unreadable.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private int ReadIntElement(XmlTextReader a)
        {
            int retInt = -1;
            string s = a.ReadElementString();
            try
            {
                retInt = EnumConverters.ParseInt32(s);
            }
            catch
            {
                retInt = -1;
            }
            return retInt;
        }

        /// <summary>
        /// Must run before the child loop. It sets whitespace handling and adds both namespace
        /// strings to the reader's name table; Add returns the stored instance, so NamespaceURI for
        /// the same namespace is the same object. It then moves to the root and throws
        /// CellsException with InvalidData if the root is not an element, is in another namespace
        /// or has another local name.
        /// </summary>
        private void InitNameTable(XmlTextReader a)
        {
            a.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
            XmlNameTable nameTable = a.NameTable;
            rootNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(413900));
            secondaryNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(414050));
            a.MoveToContent();
            if (a.NodeType != XmlNodeType.Element ||
                !System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace) ||
                a.LocalName != Resources2.FeatureFlags.GetString(414190))
            {
                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(414214));
            }
        }
    }
}
