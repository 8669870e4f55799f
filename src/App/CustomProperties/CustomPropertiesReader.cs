/*
 * Reads the custom document-properties XML part into the workbook's custom property collection.
 * ReadCustomProperties validates the root through InitNameTable, then hands each child with the
 * matching local name to ReadProperty. ReadProperty takes the name and optional link attributes
 * and reads that property's value children. SetPropertyValue turns each value's text into a date,
 * int, double, bool or string, chosen by the value element's local name. It then either adds a new
 * property or updates the linked one created beforehand.
 */
using System;
using System.Xml;
using System.Globalization;
using Aspose.Cells;
using Aspose.Cells.Properties;
using App.CellFormatting;
using SheetImportRegistry;

namespace App.CustomProperties
{
    internal class CustomPropertiesReader
    {
        private WorksheetRegistry registry;
        private string rootNamespace;
        private string valueNamespace;
        /// <summary>
        /// Fetched once in the constructor; every property this instance reads is added to this
        /// collection.
        /// </summary>
        private CustomDocumentPropertyCollection customProperties;

        internal CustomPropertiesReader(WorksheetRegistry a)
        {
            Runtime3.Bootstrap.Initialize();
            registry = a;
            customProperties = registry.Workbook.Worksheets.CustomDocumentProperties;
        }

        internal void ReadCustomProperties(XmlTextReader a)
        {
            InitNameTable(a);
            // A self-closing root has no children and no end tag to stop the loop, so reading ends
            // here.
            if (a.IsEmptyElement) return;
            a.Read();
            while (a.NodeType != XmlNodeType.EndElement)
            {
                a.MoveToContent();
                // Children with other local names are skipped whole, so their contents never reach
                // ReadProperty.
                if (a.NodeType != XmlNodeType.Element) a.Skip();
                else if (a.LocalName == Resources2.FeatureFlags.GetString(414276)) ReadProperty(a);
                else a.Skip();
            }
        }

        /// <summary>
        /// Expects the reader on a property element. Self-closing elements and elements without a
        /// non-empty name attribute are skipped. Otherwise every child in the value namespace is
        /// decoded and stored, and the property's end tag is consumed.
        /// </summary>
        internal void ReadProperty(XmlTextReader a)
        {
            if (Resources2.FeatureFlags.IsEnabled(18404))
            {
                string name = a.GetAttribute(Resources2.FeatureFlags.GetString(414296));
                if (!a.IsEmptyElement && name != null && name.Length != 0)
                {
                    DocumentProperty dp = null;
                    // When the link attribute is present, the property is first created as a link,
                    // and the values below update it instead of adding a separate property.
                    string link_target = a.GetAttribute(Resources2.FeatureFlags.GetString(414308));
                    if (link_target != null)
                        dp = customProperties.AddLinkToContent(name, link_target);
                    a.Read();
                    while (a.NodeType != XmlNodeType.EndElement)
                    {
                        a.MoveToContent();
                        // Only children in the value namespace are read; the reference comparison
                        // works because InitNameTable atomized that namespace in the same name
                        // table.
                        if (a.NodeType != XmlNodeType.Element) a.Skip();
                        else if (System.Object.ReferenceEquals(a.NamespaceURI, (object)valueNamespace))
                        {
                            string lnm = a.LocalName;
                            string val = EnumConverters.DecodeName(a.ReadElementString());
                            // Each matching child triggers one store; without a link, each one
                            // calls Add with the same name.
                            SetPropertyValue(dp, name, val, lnm);
                        }
                        else a.Skip();
                    }
                    // Consumes the property's end tag; if it were left in place, the loop in
                    // ReadCustomProperties would see it and stop early.
                    a.ReadEndElement();
                }
                else a.Skip();
            }
        }

        /// <summary>
        /// a is the linked property or null, b the property name, c the decoded text, and e the
        /// value element's local name, which selects the type. Any parse exception falls back to
        /// storing c as a string, so an unparsable number or date still produces a property holding
        /// the raw text.
        /// </summary>
        private void SetPropertyValue(DocumentProperty a, string b, string c, string e)
        {
            if (Resources2.FeatureFlags.IsEnabled(18408))
            {
                try
                {
                    if (e == Resources2.FeatureFlags.GetString(414332))
                    {
                        // The date must match the resource format exactly and is parsed with the
                        // invariant culture, whatever the machine's locale.
                        DateTime dt = DateTime.ParseExact(c, Resources2.FeatureFlags.GetString(414420), CultureInfo.InvariantCulture);
                        if (a == null) { customProperties.Add(b, dt); }
                        else { a.Value = dt; }
                    }
                    else if (e == Resources2.FeatureFlags.GetString(414352) ||
                             e == Resources2.FeatureFlags.GetString(414360) ||
                             e == Resources2.FeatureFlags.GetString(414368))
                    {
                        int i = EnumConverters.ParseInt32(c);
                        if (a == null) { customProperties.Add(b, i); }
                        else { a.Value = i; }
                    }
                    else if (e == Resources2.FeatureFlags.GetString(414376) ||
                             e == Resources2.FeatureFlags.GetString(414384))
                    {
                        double dbl = EnumConverters.ParseDouble(c);
                        if (a == null) { customProperties.Add(b, dbl); }
                        else { a.Value = dbl; }
                    }
                    else if (e == Resources2.FeatureFlags.GetString(414392))
                    {
                        // The text is lowercased and compared with one resource string; any other
                        // text yields false rather than an error.
                        bool bl = c.ToLower().Equals(Resources2.FeatureFlags.GetString(414468));
                        if (a == null) { customProperties.Add(b, bl); }
                        else { a.Value = bl; }
                    }
                    else
                    {
                        // Unrecognized value types keep the text as a string.
                        if (a == null) customProperties.Add(b, c);
                        else a.Value = c;
                    }
                }
                catch
                {
                    if (a == null) customProperties.Add(b, c);
                    else a.Value = c;
                }
            }
        }

        private void InitNameTable(XmlTextReader a)
        {
            a.WhitespaceHandling = System.Xml.WhitespaceHandling.Significant;
            XmlNameTable nameTable = a.NameTable;
            rootNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(414480));
            valueNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(414626));
            a.MoveToContent();
            if (a.NodeType != XmlNodeType.Element ||
                !System.Object.ReferenceEquals(a.NamespaceURI, rootNamespace) ||
                a.LocalName != Resources2.FeatureFlags.GetString(414766))
            {
                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(414790));
            }
        }
    }
}
