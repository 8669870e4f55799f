/*
 * Reads drawing elements from an XML stream and rebuilds them on a worksheet as auto shapes, text
 * boxes, charts, pictures or embedded objects. ImportShape gathers the element's attributes into a
 * table. It then either builds an auto shape at once or walks the child elements, passing charts
 * to ChartTemplateImporter and picture or object children to ImportPictureOrOle. Text content goes
 * through ReadParagraph, ReadTextRun and AppendText into a list of TextRun values, which
 * ApplyTextRuns turns into one body text with per-range fonts. Binary data comes from entries of
 * the store's package archive, and ReadEntryBytes can repack a group of entries into a new archive
 * with a manifest.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Attributes;
using DrawingFillFormats;
using Caches;
using ChartXmlImport;
using XmlReaderNavigation;
using ArchiveEntryEncoding;
using DrawingTextStyles;
using DrawingAttributeConversion;
using Pairs;
using Q1EbJrFNuTPAvjHp0hi;
using DrawingShapeStyles;
using Resources2;
using RichTextFormatting;
using Runtime3;
using ArchiveCompression;
using PackageArchiveEntries;
using tI7KrWAu8oiGkpTAkfD;
using ULqSkoMz0xfy2QiSPyB;
using XmlValues;
using WorkbookData;
using WorkbookExport;
using Items;

namespace App.ShapeImport
{
    /// <summary>
    /// One instance holds per-element state in its fields, and each import call overwrites or
    /// changes that state. Nested or parallel imports on one instance would therefore share the
    /// same reader, attribute table and object data.
    /// </summary>
    internal class ShapeImporter
    {
        /// <summary>
        /// Set by ImportShape and read by ImportPictureOrOle, ReadParagraph and ReadTextRun, which
        /// take no reader parameter. ImportShape must therefore run first on an instance.
        /// </summary>
        private XmlTextReader xmlReader;
        private WorkbookStore store;
        /// <summary>
        /// Keys come from the attribute-name lookup in ImportShape. Length attributes are stored as
        /// ParseLength results and the others as raw strings.
        /// </summary>
        private Hashtable shapeAttributes;
        private bool isPicture;
        /// <summary>
        /// Filled when an embedded-object element is read, and used by a later element of the other
        /// name in ImportPictureOrOle. ImportShape does not clear it, so its values carry over
        /// between calls until an object is created.
        /// </summary>
        private Hashtable oleInfo;

        internal ShapeImporter(WorkbookStore store)
        {
            Bootstrap.Initialize();
            this.store = store;
            shapeAttributes = new Hashtable();
            // Starts true, so the picture path is the default until an embedded-object element
            // turns it off.
            isPicture = true;
            oleInfo = new Hashtable();
        }

        internal void ImportShape(Worksheet sheet, string autoShapeType, int row, int column, XmlTextReader reader)
        {
            if (FeatureFlags.iew(22020)) return;
            // Hashtable.Add throws on a duplicate key, so values left from the previous shape must
            // be cleared before this element's attributes are added.
            shapeAttributes.Clear();
            xmlReader = reader;
            string attributeName;
            int index;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    if ((attributeName = reader.LocalName) == null) continue;
                    // The name-to-index map is built once and kept in a static cache, so later
                    // calls reuse it. Attribute names not in the map are ignored.
                    if (LookupCache.Ne2KGuFn9V == null)
                    {
                        Dictionary<string, int> map = new Dictionary<string, int>(9);
                        map.Add(FeatureFlags.IUuZohKNx(557354), 0);
                        map.Add(FeatureFlags.IUuZohKNx(557378), 1);
                        map.Add(FeatureFlags.IUuZohKNx(557412), 2);
                        map.Add(FeatureFlags.IUuZohKNx(557424), 3);
                        map.Add(FeatureFlags.IUuZohKNx(557442), 4);
                        map.Add(FeatureFlags.IUuZohKNx(557448), 5);
                        map.Add(FeatureFlags.IUuZohKNx(557454), 6);
                        map.Add(FeatureFlags.IUuZohKNx(557468), 7);
                        map.Add(FeatureFlags.IUuZohKNx(557484), 8);
                        LookupCache.Ne2KGuFn9V = map;
                    }
                    // Indexes 4 to 7 are stored as lengths parsed with store.Scale, and indexes 0
                    // to 3 and 8 as raw strings. Well-formed XML cannot repeat an attribute on one
                    // element, so Add meets no duplicate from a single element.
                    if (LookupCache.Ne2KGuFn9V.TryGetValue(attributeName, out index))
                    {
                        switch (index)
                        {
                            case 0:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557520), reader.Value);
                                continue;
                            case 1:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557542), reader.Value);
                                continue;
                            case 2:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557572), reader.Value);
                                continue;
                            case 3:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557584), reader.Value);
                                continue;
                            case 4:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557600), XmlValueConverter.ParseLength(store.Scale, reader.Value));
                                continue;
                            case 5:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557606), XmlValueConverter.ParseLength(store.Scale, reader.Value));
                                continue;
                            case 6:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557612), XmlValueConverter.ParseLength(store.Scale, reader.Value));
                                continue;
                            case 7:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557626), XmlValueConverter.ParseLength(store.Scale, reader.Value));
                                continue;
                            case 8:
                                shapeAttributes.Add(FeatureFlags.IUuZohKNx(557642), reader.Value);
                                continue;
                        }
                    }
                }
                // Moves the reader back from the last attribute to the element, so IsEmptyElement
                // and Read below act on the element node.
                reader.MoveToElement();
            }
            // With an auto-shape type, the position comes straight from the table and
            // ApplyShapeProperties consumes the element's content, so the child walk below is not
            // run. Each (int) cast unboxes an entry, so every looked-up key must be present and
            // hold an int.
            if (autoShapeType != null)
            {
                Shape shape = sheet.Shapes.AddAutoShape(ShapeConverter.mqLys8gh2(autoShapeType), row, (int)shapeAttributes[FeatureFlags.IUuZohKNx(557678)], column, (int)shapeAttributes[FeatureFlags.IUuZohKNx(557684)], (int)shapeAttributes[FeatureFlags.IUuZohKNx(557690)], (int)shapeAttributes[FeatureFlags.IUuZohKNx(557706)]);
                ApplyShapeProperties(shape, shapeAttributes, reader);
                return;
            }
            // An empty element has no children, and Skip moves past it.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            // Once a chart child is seen, later picture or object siblings in the same element are
            // skipped rather than imported.
            bool chartImported = false;
            isPicture = true;
            reader.Read();
            // Every branch must move the reader forward, by consuming the child or by Skip, or
            // this loop would not advance.
            while (XmlReaderHelper.MSp9pTp4w(reader))
            {
                // Names are compared in lower case, so matching ignores the case of the element
                // name.
                string name = reader.LocalName.ToLower();
                if (name == FeatureFlags.IUuZohKNx(557720))
                {
                    TextBox textBox = sheet.Shapes.AddTextBox(row, (int)shapeAttributes[FeatureFlags.IUuZohKNx(557806)], column, (int)shapeAttributes[FeatureFlags.IUuZohKNx(557812)], (int)shapeAttributes[FeatureFlags.IUuZohKNx(557818)], (int)shapeAttributes[FeatureFlags.IUuZohKNx(557834)]);
                    ApplyShapeProperties(textBox, shapeAttributes, reader);
                }
                else if (name == FeatureFlags.IUuZohKNx(557740))
                {
                    chartImported = true;
                    ChartTemplateImporter chartImporter = new ChartTemplateImporter(store);
                    try
                    {
                        chartImporter.ImportChart(sheet, row, column, shapeAttributes, xmlReader);
                    }
                    catch (Exception)
                    {
                        // Any exception from the chart import is swallowed, and Skip moves on so
                        // the walk continues with the next sibling.
                        reader.Skip();
                    }
                }
                else if (name == FeatureFlags.IUuZohKNx(557756) || name == FeatureFlags.IUuZohKNx(557780))
                {
                    if (chartImported)
                        reader.Skip();
                    else
                        ImportPictureOrOle(sheet, reader.LocalName.ToLower(), row, column, shapeAttributes);
                }
                else
                {
                    reader.Skip();
                }
            }
        }

        internal void ImportPictureOrOle(Worksheet sheet, string elementName, int row, int column, Hashtable attributes)
        {
            if (FeatureFlags.iew(22024)) return;
            // CellFormat serves as a holder for the element's attribute values. Its method_2 value
            // is later used as the archive entry name.
            CellFormat format = new CellFormat();
            if (xmlReader.HasAttributes)
            {
                while (xmlReader.MoveToNextAttribute())
                {
                    // Attribute names are lowercased before comparison, like the element names in
                    // ImportShape.
                    string name = xmlReader.LocalName.ToLower();
                    if (name == FeatureFlags.IUuZohKNx(557848))
                        format.method_1(xmlReader.Value);
                    else if (name == FeatureFlags.IUuZohKNx(557868))
                        format.method_3(XmlValueConverter.TrimFillSetting(xmlReader.Value));
                    else if (name == FeatureFlags.IUuZohKNx(557880))
                        format.duz(ShapeConverter.mmRuuLtZg(xmlReader.Value));
                    else if (name == FeatureFlags.IUuZohKNx(557892))
                        format.method_4(ShapeConverter.aUx2ePxH8(xmlReader.Value));
                }
                xmlReader.MoveToElement();
            }
            if (elementName == FeatureFlags.IUuZohKNx(557910) || elementName == FeatureFlags.IUuZohKNx(557934))
            {
                // isPicture is an instance field. ImportShape sets it again for each element, so
                // only the images after this embedded object in the same element are kept from the
                // picture path.
                isPicture = false;
                // Records three values for a later element: the method_0 value, the bytes read by
                // ReadEntryBytes for the entry name, and the entry name itself.
                oleInfo.Add(FeatureFlags.IUuZohKNx(557950), format.method_0());
                oleInfo.Add(FeatureFlags.IUuZohKNx(557968), ReadEntryBytes(format.method_2()));
                oleInfo.Add(FeatureFlags.IUuZohKNx(557990), format.method_2());
            }
            if (isPicture)
            {
                Picture picture = null;
                // A null or whitespace-only entry name skips picture creation, but the element's
                // text content is still read below.
                if (format.method_2() != null && format.method_2().Trim() != "")
                {
                    try
                    {
                        // OpenEntryStream returns null when no entry matches, and that null goes
                        // to AddPicture.
                        Stream stream = OpenEntryStream(format.method_2());
                        // The picture is added with the fixed values 100 and 100, then placed by
                        // auc using the same four table values as the other shapes.
                        picture = sheet.Shapes.AddPicture(row, column, stream, 100, 100);
                        if (picture != null)
                        {
                            picture.Placement = PlacementType.Move;
                            picture.auc(row, (int)attributes[FeatureFlags.IUuZohKNx(558002)], column, (int)attributes[FeatureFlags.IUuZohKNx(558008)], (int)attributes[FeatureFlags.IUuZohKNx(558014)], (int)attributes[FeatureFlags.IUuZohKNx(558030)]);
                        }
                    }
                    catch (Exception)
                    {
                        // On any failure the whole element is skipped, so its text is not read.
                        xmlReader.Skip();
                        return;
                    }
                }
                if (xmlReader.IsEmptyElement)
                {
                    xmlReader.Skip();
                    return;
                }
                xmlReader.Read();
                // auy(0) supplies the font for runs that carry none.
                Font defaultFont = store.Workbook.Worksheets.auy(0);
                ArrayList runs = new ArrayList();
                // Loose text nodes become runs with no font, and paragraph children go to
                // ReadParagraph, which appends to the same list.
                while (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    xmlReader.MoveToContent();
                    if (xmlReader.NodeType != XmlNodeType.Element)
                    {
                        if (xmlReader.NodeType == XmlNodeType.Text)
                        {
                            TextRun run = new TextRun();
                            run.CnLNKiM8i = xmlReader.Value;
                            runs.Add(run);
                        }
                        xmlReader.Skip();
                    }
                    else if (xmlReader.LocalName.ToLower() == FeatureFlags.IUuZohKNx(558044))
                    {
                        ReadParagraph(runs);
                    }
                    else
                    {
                        xmlReader.Skip();
                    }
                }
                // ReadEndElement consumes the closing tag and throws if the reader is not on an
                // end tag.
                xmlReader.ReadEndElement();
                // Text is applied only when a picture was created and at least one run was read.
                if (picture == null || runs.Count == 0)
                {
                    return;
                }
                ApplyTextRuns(runs, picture.GetTextBody(), defaultFont);
                return;
            }
            // This path runs only for the one element name tested here, and only while oleInfo
            // still holds the value recorded by an earlier embedded-object element.
            if (elementName == FeatureFlags.IUuZohKNx(558050) && oleInfo[FeatureFlags.IUuZohKNx(558064)] != null)
            {
                try
                {
                    byte[] data = ReadEntryBytes(format.method_2());
                    // When no entry is found, or the data starts with the fixed signature tested
                    // by IsMissingOrPlaceholder, ImageStreamLoader.KoTKlWS43 supplies the data
                    // instead.
                    if (IsMissingOrPlaceholder(data)) data = ImageStreamLoader.KoTKlWS43();
                    OleObject oleObject = sheet.Shapes.AddOleObject(row, (int)attributes[FeatureFlags.IUuZohKNx(558086)], column, (int)attributes[FeatureFlags.IUuZohKNx(558092)], (int)attributes[FeatureFlags.IUuZohKNx(558098)], (int)attributes[FeatureFlags.IUuZohKNx(558114)], data);
                    if (oleObject != null)
                    {
                        // The Guid constructor throws FormatException on a malformed string, and
                        // the catch below handles it.
                        if (oleInfo[FeatureFlags.IUuZohKNx(558128)] != null) oleObject.SetClassId(new Guid((string)oleInfo[FeatureFlags.IUuZohKNx(558146)]));
                        // ObjectData takes the bytes recorded from the earlier element, while this
                        // element's own bytes went to AddOleObject.
                        oleObject.ObjectData = (byte[])oleInfo[FeatureFlags.IUuZohKNx(558164)];
                        oleObject.ProgID = FeatureFlags.IUuZohKNx(558186);
                        // oleInfo is cleared only when an object was created, so after a failure
                        // or a null result the recorded values remain for a later element.
                        oleInfo.Clear();
                    }
                }
                catch (Exception)
                {
                    xmlReader.Skip();
                    return;
                }
            }
            // Any content left in this element is skipped so the reader ends past it.
            if (xmlReader.IsEmptyElement)
            {
                xmlReader.Skip();
                return;
            }
            xmlReader.Read();
            while (XmlReaderHelper.MSp9pTp4w(xmlReader))
                xmlReader.Skip();
        }

        internal void ApplyShapeProperties(Shape shape, Hashtable attributes, XmlTextReader reader)
        {
            if (FeatureFlags.iew(22028))
            {
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }
                // Read moves into the element's content before the style lookups, and the text
                // loop below starts from there.
                reader.Read();
                ShapeStyle style;
                // The style comes from store.Links by the attribute's value. If the lookup finds
                // nothing, the shape is left unstyled.
                if (attributes[FeatureFlags.IUuZohKNx(558238)] != null)
                {
                    style = (ShapeStyle)store.Links[attributes[FeatureFlags.IUuZohKNx(558260)]];
                    if (shape != null && style != null) ApplyStyle(shape, style);
                }
                Font font = null;
                DrawingTextStyle textStyle;
                // The default font comes from the text style in store.Names. It falls back to
                // auy(0) when there is no attribute, no matching style, or the style's dvy is
                // null.
                if (attributes[FeatureFlags.IUuZohKNx(558282)] != null)
                {
                    textStyle = (DrawingTextStyle)store.Names[attributes[FeatureFlags.IUuZohKNx(558312)]];
                    if (textStyle != null && textStyle.dvy != null) font = textStyle.dvy;
                    else font = store.Workbook.Worksheets.auy(0);
                }
                else font = store.Workbook.Worksheets.auy(0);
                if (attributes[FeatureFlags.IUuZohKNx(558342)] != null) shape.Name = (string)attributes[FeatureFlags.IUuZohKNx(558354)];
                // int.Parse throws FormatException when the value is not numeric.
                if (attributes[FeatureFlags.IUuZohKNx(558366)] != null) shape.ZOrderPosition = int.Parse((string)attributes[FeatureFlags.IUuZohKNx(558382)]);
                ArrayList runs = new ArrayList();
                // This walk matches the one in ImportPictureOrOle: loose text becomes runs with no
                // font, and paragraphs are read by ReadParagraph.
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element)
                    {
                        if (reader.NodeType == XmlNodeType.Text)
                        {
                            TextRun run = new TextRun();
                            run.CnLNKiM8i = reader.Value;
                            runs.Add(run);
                        }
                        reader.Skip();
                    }
                    else if (reader.LocalName.ToLower() == FeatureFlags.IUuZohKNx(558398))
                    {
                        ReadParagraph(runs);
                    }
                    else
                    {
                        reader.Skip();
                    }
                }
                reader.ReadEndElement();
                // ApplyTextRuns is skipped when no text was found, so the shape's body is left
                // unchanged.
                if (runs.Count != 0) ApplyTextRuns(runs, shape.GetTextBody(), font);
            }
        }

        [Marker(true)]
        internal void ReadParagraph(ArrayList runs)
        {
            // Must be called with xmlReader on a paragraph element; it returns with the reader
            // past that element.
            if (FeatureFlags.iew(22032))
            {
                // An empty paragraph returns before the separator step, so it adds no break to the
                // text.
                if (xmlReader.IsEmptyElement)
                {
                    xmlReader.Skip();
                    return;
                }
                string styleId = null;
                TextRun last;
                // Appends the fixed separator to the previous run so that paragraphs stay apart
                // once the runs are joined. For example, runs ["A"] followed by a paragraph "B"
                // give "A" plus the separator, then "B". The first paragraph gets no leading
                // separator.
                if (runs.Count != 0)
                {
                    last = (TextRun)runs[runs.Count - 1];
                    last.CnLNKiM8i = last.CnLNKiM8i + FeatureFlags.IUuZohKNx(558404);
                    runs[runs.Count - 1] = last;
                }
                if (xmlReader.HasAttributes)
                {
                    while (xmlReader.MoveToNextAttribute())
                    {
                        // Every attribute is scanned and the last match wins; the reader is not
                        // moved back to the element before Read.
                        if (xmlReader.LocalName == FeatureFlags.IUuZohKNx(558410)) styleId = xmlReader.Value;
                    }
                }
                xmlReader.Read();
                // font stays null when there is no style attribute or no matching style.
                // ApplyTextRuns later swaps a null font for the default.
                Font font = null;
                if (styleId != null)
                {
                    DrawingTextStyle textStyle = (DrawingTextStyle)store.Names[styleId];
                    if (textStyle != null) font = textStyle.dvy;
                }
                while (xmlReader.NodeType != XmlNodeType.EndElement)
                {
                    xmlReader.MoveToContent();
                    if (xmlReader.NodeType != XmlNodeType.Element)
                    {
                        if (xmlReader.NodeType == XmlNodeType.Text)
                        {
                            TextRun run = new TextRun();
                            run.CnLNKiM8i = xmlReader.Value;
                            run.dvz = font;
                            runs.Add(run);
                        }
                        xmlReader.Skip();
                    }
                    else if (xmlReader.LocalName.ToLower() == FeatureFlags.IUuZohKNx(558434))
                    {
                        // ReadTextRun gets the paragraph's font as the run's starting font.
                        ReadTextRun(runs, font);
                    }
                    else
                    {
                        xmlReader.Skip();
                    }
                }
                xmlReader.ReadEndElement();
            }
        }

        [Marker(true)]
        internal void ReadTextRun(ArrayList runs, Font font)
        {
            if (FeatureFlags.iew(22036))
            {
                if (xmlReader.IsEmptyElement)
                {
                    xmlReader.Skip();
                    return;
                }
                // The run starts with the paragraph font, and a matching attribute replaces it
                // with the value looked up in store.Colors.
                TextRun run = new TextRun();
                run.dvz = font;
                if (xmlReader.HasAttributes)
                {
                    while (xmlReader.MoveToNextAttribute())
                    {
                        if (xmlReader.LocalName == FeatureFlags.IUuZohKNx(558446)) run.dvz = (Font)store.Colors[xmlReader.Value];
                    }
                    xmlReader.MoveToElement();
                }
                // A run element with no content adds no run.
                if (xmlReader.IsEmptyElement)
                {
                    xmlReader.Skip();
                    return;
                }
                StringBuilder text = new StringBuilder();
                // AppendText joins all nested text inside the run, so inner markup is flattened
                // into one string.
                AppendText(text, xmlReader);
                run.CnLNKiM8i = text.ToString();
                runs.Add(run);
            }
        }

        /// <summary>
        /// Joins the text nodes under the current element depth-first and in document order, then
        /// consumes its end tag. For example, an element holding a, then a child holding c, then d
        /// gives "acd". MoveToContent passes over whitespace-only nodes and comments, so they add
        /// nothing. CDATA nodes are not of type Text and are skipped.
        /// </summary>
        [Marker(true)]
        private void AppendText(StringBuilder builder, XmlTextReader reader)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Text)
                {
                    builder.Append(reader.Value);
                    reader.Skip();
                }
                else if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.IsEmptyElement) reader.Skip();
                else AppendText(builder, reader);
            }
            reader.ReadEndElement();
        }

        private void ApplyStyle(Shape shape, ShapeStyle style)
        {
            if (FeatureFlags.iew(22040)) return;
            ShapeProperties.TextBodySettings options = style.HpuNTjLia;
            // ParseYesNo turns the stored string into the wrap flag.
            if (options.CnLNKiM8i != null) shape.IsTextWrapped = XmlValueConverter.ParseYesNo(options.CnLNKiM8i);
            if (options.dve != null && options.dve == FeatureFlags.IUuZohKNx(558470)) shape.aty = false;
            // If any one of the four margins is set, all four are written and automatic margins
            // are turned off.
            if (options.dvb != null || options.BDDuI4NBA != null || options.dvc != null || options.pGZ8de8uX != null)
            {
                MsoTextFrame textFrame = shape.TextFrame;
                textFrame.method_6(XmlValueConverter.ParseLength(store.Scale, options.dvb));
                textFrame.method_8(XmlValueConverter.ParseLength(store.Scale, options.BDDuI4NBA));
                textFrame.method_2(XmlValueConverter.ParseLength(store.Scale, options.dvc));
                textFrame.method_4(XmlValueConverter.ParseLength(store.Scale, options.pGZ8de8uX));
                textFrame.IsAutoMargin = false;
            }
            // Alignment is applied only when both the vertical and the horizontal values are
            // present.
            if (options.dvd != null && options.yaNLW86B5 != null)
            {
                CommentTextBody body = shape.GetTextBody();
                body.SetTextVerticalAlignment(XmlValueConverter.ParseAlignment(options.dvd));
                body.SetHorizontalAlignment(XmlValueConverter.ParseAlignmentName(options.yaNLW86B5));
            }
            // Texture fills are applied only when store.Comments holds entries. The fill format is
            // looked up there by options.o3VUhY3YB.
            if (store.Comments != null && store.Comments.Count > 0)
            {
                if (options.YriPa81n3 != null && options.YriPa81n3 == FeatureFlags.IUuZohKNx(558488)) shape.Fill.Type = FillType.Texture;
                if (options.o3VUhY3YB != null)
                {
                    CellFormat fillFormat = (CellFormat)store.Comments[options.o3VUhY3YB];
                    if (fillFormat != null) ApplyTextureFill(shape, fillFormat);
                }
            }
            // The line is shown only when dvf is set and differs from the compared constant.
            // Otherwise it is hidden, so a style without a line turns off any default line.
            if (options.dvf != null && options.dvf != FeatureFlags.IUuZohKNx(558504))
            {
                shape.LineFormat.dkv(ShapeConverter.ITr9XCOyT(options.dvf));
                shape.LineFormat.Weight = XmlValueConverter.ParseLength(store.Scale, options.JlDIjULoF);
                shape.LineFormat.ForeColor = options.dvg;
                if (options.dvh != null) shape.LineFormat.method_3(XmlValueConverter.ParseDashStyle(options.dvh));
                shape.LineFormat.IsVisible = true;
            }
            else shape.LineFormat.IsVisible = false;
        }

        /// <summary>
        /// Reads the entry named by the format's method_2 value as image bytes, using the size
        /// recorded in the entry. It then marks the fill as a texture and stores that name on the
        /// fill.
        /// </summary>
        private void ApplyTextureFill(Shape shape, CellFormat format)
        {
            PackageArchives.PackageArchive archive = store.Options;
            ArchiveEntry entry = archive.f60nenXeL(format.method_2());
            Stream stream = archive.CTA6OEGO5(entry);
            byte[] data = new byte[(int)entry.bwwNpjE9qV()];
            stream.Read(data, 0, (int)entry.bwwNpjE9qV());
            shape.FillFormat.ImageData = data;
            shape.FillFormat.method_5(ShapeFillModes.FillMode.Texture);
            shape.FillFormat.method_3(format.method_2());
        }

        /// <summary>
        /// Returns null instead of throwing when the archive has no entry by this name.
        /// </summary>
        private Stream OpenEntryStream(string name)
        {
            PackageArchives.PackageArchive archive = store.Options;
            ArchiveEntry entry = archive.f60nenXeL(name);
            if (entry == null) return null;
            return archive.CTA6OEGO5(entry);
        }

        /// <summary>
        /// Returns the bytes of the named entry when it exists. Otherwise the name is treated as a
        /// prefix: every entry under it is repacked into a new archive in memory, with a manifest.
        /// If nothing matches, null is returned.
        /// </summary>
        private byte[] ReadEntryBytes(string name)
        {
            PackageArchives.PackageArchive archive = store.Options;
            ArchiveEntry entry = archive.f60nenXeL(name);
            byte[] result = null;
            if (entry != null)
            {
                Stream stream = archive.CTA6OEGO5(entry);
                result = new byte[(int)entry.bwwNpjE9qV()];
                int offset = 0;
                // Stream.Read may return fewer bytes than asked for, so the loop reads until the
                // buffer is full or the stream ends.
                while (offset < result.Length)
                {
                    int count = stream.Read(result, offset, result.Length - offset);
                    if (count <= 0) break;
                    offset += count;
                }
                stream.Close();
                return result;
            }
            MemoryStream buffer = new MemoryStream();
            Packaging.PackageArchive output = new Packaging.PackageArchive(buffer);
            output.method_6(ArchiveSetting.TarBinFile);
            output.method_10(EntryCompressionLevel.Normal);
            ArrayList manifest = new ArrayList();
            bool headerAdded = false;
            for (int index = 0; index < archive.VlT2QToN6(); index++)
            {
                string entryName = archive.JobAlVjgn(index).bfd();
                // Only entries whose names start with the name plus the fixed separator are kept.
                // Substring(name.Length + 1) then removes the name and one more character. For a
                // name of 4 characters, the first 5 characters of each entry name are dropped.
                if (!entryName.StartsWith(name + FeatureFlags.IUuZohKNx(558516))) continue;
                // The header pair is added once, before the first matching entry, so a match
                // always leaves the manifest non-empty.
                if (!headerAdded)
                {
                    manifest.Add(new StringPair(FeatureFlags.IUuZohKNx(558522), FeatureFlags.IUuZohKNx(558542)));
                    headerAdded = true;
                }
                // This one child entry is not copied. Only a fixed pair for it is recorded in the
                // manifest.
                if (entryName == name + FeatureFlags.IUuZohKNx(558588))
                {
                    manifest.Add(new StringPair(FeatureFlags.IUuZohKNx(558594), FeatureFlags.IUuZohKNx(558676)));
                    continue;
                }
                // Entries for which method_18 is true are created in the output without data. All
                // others are copied with CopyEntry.
                if (archive.JobAlVjgn(index).method_18())
                {
                    ArchiveEntry directory = output.kuhuTsZSe(archive.JobAlVjgn(index).bfd().Substring(name.Length + 1));
                    directory.method_5(DateTime.Now);
                    output.Flush();
                }
                else
                {
                    CopyEntry(archive.JobAlVjgn(index), archive, output, name.Length + 1);
                }
                // Each copied entry is listed in the manifest under its shortened name.
                manifest.Add(new StringPair(FeatureFlags.IUuZohKNx(558682), archive.JobAlVjgn(index).bfd().Substring(name.Length + 1)));
            }
            if (manifest.Count > 0) WriteManifest(manifest, output);
            output.qj1L5l5M9();
            output.Close();
            // result stays null when no entry matched, and IsMissingOrPlaceholder treats that as
            // missing.
            if (manifest.Count > 0) result = buffer.ToArray();
            buffer.Close();
            return result;
        }

        /// <summary>
        /// Returns true for null data, or for data longer than six bytes whose first six bytes
        /// equal the fixed signature. An array of exactly six bytes never matches, because the
        /// length test is strictly greater than 6.
        /// </summary>
        private bool IsMissingOrPlaceholder(byte[] data)
        {
            if (data == null) return true;
            if (data.Length > 6 && data[0] == 86 && data[1] == 67 && data[2] == 76 && data[3] == 77 && data[4] == 84 && data[5] == 70) return true;
            return false;
        }

        /// <summary>
        /// Copies one entry's bytes, by its recorded size, into a new output entry whose name has
        /// the first prefixLength characters removed and whose time is set to now.
        /// </summary>
        private void CopyEntry(ArchiveEntry entry, PackageArchives.PackageArchive source, Packaging.PackageArchive output, int prefixLength)
        {
            Stream stream = source.CTA6OEGO5(entry);
            byte[] data = new byte[(int)entry.bwwNpjE9qV()];
            stream.Read(data, 0, (int)entry.bwwNpjE9qV());
            stream.Close();
            ArchiveEntry copy = output.kuhuTsZSe(entry.bfd().Substring(prefixLength));
            copy.method_5(DateTime.Now);
            output.Write(data, 0, data.Length);
            output.Flush();
        }

        /// <summary>
        /// Writes the manifest as its own XML entry in the output archive. It has one root element
        /// with a namespace attribute and one child per pair, in list order, holding GetFirst and
        /// GetSecond as two attributes.
        /// </summary>
        private void WriteManifest(ArrayList entries, Packaging.PackageArchive output)
        {
            if (FeatureFlags.iew(22048)) return;
            XmlTextWriter writer = WorkbookExporter.CreateXmlEntry(FeatureFlags.IUuZohKNx(558702), output);
            writer.WriteStartDocument();
            writer.WriteStartElement(FeatureFlags.IUuZohKNx(558748));
            writer.WriteAttributeString(FeatureFlags.IUuZohKNx(558786), FeatureFlags.IUuZohKNx(558800), null, FeatureFlags.IUuZohKNx(558820));
            for (int index = 0; index < entries.Count; index++)
            {
                StringPair pair = (StringPair)entries[index];
                writer.WriteStartElement(FeatureFlags.IUuZohKNx(558924));
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(558966), FeatureFlags.IUuZohKNx(558986), null, pair.GetFirst());
                writer.WriteAttributeString(FeatureFlags.IUuZohKNx(559010), FeatureFlags.IUuZohKNx(559030), null, pair.GetSecond());
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteEndDocument();
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.Flush();
        }

        /// <summary>
        /// A single run sets the body text and font directly. Several runs are joined into one
        /// string, and each run gets a FontSetting covering its start offset and length.
        /// </summary>
        private void ApplyTextRuns(ArrayList runs, CommentTextBody body, Font defaultFont)
        {
            if (FeatureFlags.iew(22052))
            {
                if (runs.Count < 0)
                {
                    body.SetBodyFont(defaultFont);
                    return;
                }
                TextRun single;
                if (runs.Count == 1)
                {
                    single = (TextRun)runs[0];
                    body.SetBodyText(single.CnLNKiM8i);
                    body.SetBodyFont(single.dvz == null ? defaultFont : single.dvz);
                    return;
                }
                StringBuilder text = new StringBuilder();
                ArrayList settings = new ArrayList();
                // For runs "Ab" with font F and "cde" with no font, the text becomes "Abcde". The
                // settings are offset 0 length 2 with F, and offset 2 length 3 with the default
                // font.
                for (int index = 0; index < runs.Count; index++)
                {
                    TextRun run = (TextRun)runs[index];
                    // The offset is read before Append, so each setting starts where its run
                    // begins in the joined text.
                    FontSetting setting = new FontSetting(text.Length, run.CnLNKiM8i.Length, store.Workbook.Worksheets, true);
                    text.Append(run.CnLNKiM8i);
                    if (run.dvz == null) setting.Font.CopyFrom(defaultFont);
                    else setting.Font.CopyFrom(run.dvz);
                    settings.Add(setting);
                }
                body.SetBodyText(text.ToString());
                // The body font is set to the default, and the settings list overrides it for each
                // run's range.
                body.SetBodyFont(defaultFont);
                body.SetFontSettingList(settings);
            }
        }
    }
}
