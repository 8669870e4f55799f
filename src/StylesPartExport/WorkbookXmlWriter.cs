namespace StylesPartExport
{
    using System;
    using System.Collections;
    using System.Xml;

    using Aspose.Cells;
    using Aspose.Cells.Tables;

    using App.AlignmentModel;
    using App.CellFormatting;
    using App.NameModel;
    using App.ProtectionModel;
    using App.StyleModel;
    using App.Styling;
    using Attributes;
    using NumberFormatRecords;
    using ExcelExport.FontIndex;
    using Resources2;
    using StyleSerialization;
    using ExtensionDataKeys;
    using StreamKeyFormatting;

    /// <summary>
    /// Creates XML Excel Files.
    /// </summary>
    internal class WorkbookXmlWriter
    {
        private Workbook mWorkbook;
        private UniqueFontList XlsStyles;
        private StyleSheet xlsAtts;

        /// <summary>
        /// Creates a new writer for a Workbook.
        /// </summary>
        /// <param name="w">Workbook</param>
        /// <param name="atts">Style sheet</param>
        internal WorkbookXmlWriter(Workbook w, StyleSheet atts)
        {
            mWorkbook = w;
            xlsAtts = atts;
        }

        /// <summary>
        /// Exports to XML Excel File.
        /// </summary>
        /// <param name="textWriter">xmltw to write the xml document.</param>
        internal void WriteWorkbook(XmlTextWriter textWriter)
        {
            // The whole document is written only while this flag is on; otherwise the writer is
            // left untouched and nothing is flushed.
            if (FeatureFlags.IsEnabled(24136))
            {
                // XlsStyles must be built before any section runs, because WriteFonts and every
                // WriteStyle(StyleInfo2) call read the font list and font index map from it.
                XlsStyles = UniqueFontList.Create(mWorkbook);

                // Passing true adds standalone="yes" to the XML declaration.
                textWriter.WriteStartDocument(true);

                textWriter.WriteStartElement(FeatureFlags.GetString(661346));
                // This must run straight after the root start tag. XmlTextWriter can only add
                // attributes while a start tag is still open, so any child element written first
                // would leave these attributes with nowhere to go.
                WriteWorkbookElement(textWriter);
                // The order of the sections below is the order of the child elements in the
                // output. The style records refer to fonts, fills and borders by position in those
                // lists, so reordering the calls changes the layout of the file, not the meaning
                // of the indexes.
                WriteWorkSheet(textWriter);
                WriteFonts(textWriter);
                WriteFills(textWriter, xlsAtts);
                WriteStylesBorder(textWriter, xlsAtts);
                WriteCellStyleXfs(textWriter, xlsAtts);
                WriteStylesXFs(textWriter, xlsAtts);
                WriteStyleNames(textWriter, xlsAtts);
                WriteStyles(textWriter);
                WriteTableStyles(textWriter);
                WritePalette(textWriter);
                // The stored workbook XML is copied in last and unescaped. It must already be a
                // well-formed fragment or the finished document will not parse.
                WriteExceWorkBook(textWriter);
                textWriter.WriteEndElement();

                textWriter.WriteEndDocument();
                // Flush pushes everything out, but the caller still owns the writer and must close
                // it.
                textWriter.Flush();
            }
        }

        /// <summary>
        /// Writes Out Document Header
        /// </summary>
        /// <param name="textWriter">xmltw to write the xml document.</param>
        [Marker(true)]
        private void WriteWorkbookElement(XmlTextWriter textWriter)
        {
            if (FeatureFlags.IsEnabled(24140))
            {
                // Exactly one of these two root attributes is written, chosen by the encoding
                // setting.
                if (EnumConverters.UseLegacyNameEncoding)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(661370), EnumConverters.PlaceholderText1);
                }
                else
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(661384), EnumConverters.PlaceholderText2);
                }

                // With no extended settings, only the single attribute above is written on the
                // root.
                if (mWorkbook.ExtendedSettings != null)
                {
                    object workbookAttr = mWorkbook.ExtendedSettings.Values.GetValue(ExtensionKey.XmlAttributeWorkbook);

                    if (workbookAttr != null)
                    {
                        // The stored value is cast to ArrayList, and each item to KeyValue, so
                        // anything else stored under this key throws InvalidCastException at this
                        // point.
                        foreach (KeyValue att in (ArrayList)workbookAttr)
                        {
                            textWriter.WriteAttributeString(att.Name, att.Value);
                        }
                    }
                }
            }
        }

        [Marker(true)]
        private void WriteExceWorkBook(System.Xml.XmlTextWriter textWriter)
        {
            // Without extended settings there is no stored workbook XML, so nothing is appended.
            if (mWorkbook.ExtendedSettings == null)
            {
                return;
            }

            object workbookAttr = mWorkbook.ExtendedSettings.Values.GetValue(ExtensionKey.ExcelWorkBook);

            if (workbookAttr != null)
            {
                // WriteRaw bypasses escaping and well-formedness checks, so the stored string is
                // emitted exactly as held.
                textWriter.WriteRaw((string)workbookAttr);
            }
        }

        [Marker(true)]
        private void WriteTableStyles(System.Xml.XmlTextWriter textWriter)
        {
            // This section is skipped while the flag is on, which is the opposite sense from
            // WriteWorkbook.
            if (FeatureFlags.IsEnabled(24144))
            {
                return;
            }

            TableStyleCollection tableStyles = mWorkbook.Worksheets.GetTableStyles();
            if (tableStyles == null)
            {
                return;
            }

            // The count attribute always equals the number of child elements written by the loop
            // below.
            int Count = tableStyles.Count;

            textWriter.WriteStartElement(FeatureFlags.GetString(661398));

            textWriter.WriteAttributeString(FeatureFlags.GetString(661424), EnumConverters.IntToString(Count));
            string tableStyle = tableStyles.GetDefaultTableStyle();

            // The default table style and default pivot style attributes are each written only
            // when the collection reports one.
            if (tableStyle != null)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(661438), tableStyles.GetDefaultTableStyle());
            }

            if (tableStyles.GetDefaultPivotStyle() != null)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(661476), tableStyles.GetDefaultPivotStyle());
            }

            for (int i = 0; i < Count; i++)
            {
                TableStyle tableStyle1 = tableStyles[i];
                WriteTableStyle(tableStyle1, textWriter);
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteTableStyle(TableStyle tableStyle, System.Xml.XmlTextWriter textWriter)
        {
            if (FeatureFlags.IsEnabled(24148))
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(661514));
                textWriter.WriteAttributeString(FeatureFlags.GetString(661538), tableStyle.Name);

                // This attribute marks a style that is not a table style.
                if (!tableStyle.IsTableStyle())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(661550), FeatureFlags.GetString(661564));
                }

                // This attribute marks a style that is not a pivot style.
                if (!tableStyle.IsPivotStyle())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(661570), FeatureFlags.GetString(661584));
                }

                TableStyleElementCollection eleCollection = tableStyle.TableStyleElements;

                // A style with a null or empty element collection gets no count attribute and no
                // children, only its name and flags.
                if (eleCollection != null && eleCollection.Count != 0)
                {
                    int Count = eleCollection.Count;

                    textWriter.WriteAttributeString(FeatureFlags.GetString(661590), EnumConverters.IntToString(Count));

                    for (int i = 0; i < Count; i++)
                    {
                        TableStyleElement ele = eleCollection[i];
                        TableStyleElementType eleType = ele.Type;

                        // The grand total element types are rewritten for every style except one
                        // that is a pivot style and not a table style. For example, GrandTotalRow
                        // on a table style is written as TotalRow, while on a pure pivot style it
                        // is kept unchanged.
                        if (tableStyle.IsTableStyle() || !tableStyle.IsPivotStyle())
                        {
                            if (eleType == TableStyleElementType.GrandTotalColumn)
                            {
                                eleType = TableStyleElementType.LastColumn;
                            }
                            else if (eleType == TableStyleElementType.GrandTotalRow)
                            {
                                eleType = TableStyleElementType.TotalRow;
                            }
                        }

                        textWriter.WriteStartElement(FeatureFlags.GetString(661604));
                        textWriter.WriteAttributeString(FeatureFlags.GetString(661642), EnumConverters.FormatTableStyleElement(eleType));

                        // A size of 1 is treated as the default and omitted.
                        if (ele.Size != 1)
                        {
                            textWriter.WriteAttributeString(FeatureFlags.GetString(661654), EnumConverters.IntToString(ele.Size));
                        }

                        // A stripe of -1 means it is not set, so the attribute is left out.
                        if (ele.Stripe != -1)
                        {
                            textWriter.WriteAttributeString(FeatureFlags.GetString(661666), EnumConverters.IntToString(ele.Stripe));
                        }

                        textWriter.WriteEndElement();
                    }
                }

                textWriter.WriteEndElement();
            }
        }

        [Marker(true)]
        private void WritePalette(System.Xml.XmlTextWriter textWriter)
        {
            // The palette is nested two elements deep, and both are closed after the colours.
            textWriter.WriteStartElement(FeatureFlags.GetString(661680));
            textWriter.WriteStartElement(FeatureFlags.GetString(661696));

            // This covers palette indexes 0 to 63, because the end index is exclusive: 64 colours
            // in all.
            WriteColorContent(textWriter, 0, 64);

            textWriter.WriteEndElement();
            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteColorContent(System.Xml.XmlTextWriter textWriter, int startIndex, int endIndex)
        {
            for (int i = startIndex; i < endIndex; i++)
            {
                // The palette is fetched again for every index, so all 64 entries are read from
                // whatever palette the worksheets hold at that moment.
                System.Drawing.Color color = mWorkbook.Worksheets.GetPalette().GetColor(i);
                int colorArgb = color.ToArgb();
                // The first two characters of the hex text are dropped. If ToHex gives eight
                // digits for the ARGB value, 0xFF336699 becomes "FF336699" and then "336699",
                // leaving only the RGB part after the prefix.
                string colorString = FeatureFlags.GetString(661726) + KeyFormatter.ToHex(colorArgb).Substring(2);
                textWriter.WriteStartElement(FeatureFlags.GetString(661734));
                textWriter.WriteAttributeString(FeatureFlags.GetString(661754), colorString);
                textWriter.WriteEndElement();
            }
        }

        [Marker(true)]
        private void WriteWorkSheet(System.Xml.XmlTextWriter textWriter)
        {
            if (FeatureFlags.IsEnabled(24152))
            {
                return;
            }

            ArrayList arrayList = mWorkbook.Worksheets.GetSheetNameRecords();

            int Count = arrayList.Count;
            // A workbook with no sheet name records gets no sheet element at all, rather than an
            // empty one with a count of 0.
            if (Count == 0)
            {
                return;
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(661764));
            textWriter.WriteAttributeString(FeatureFlags.GetString(661782), EnumConverters.IntToString(Count));

            foreach (StringRecord s in arrayList)
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(661796));
                textWriter.WriteAttributeString(FeatureFlags.GetString(661812), EnumConverters.IntToString(s.Flags()));
                textWriter.WriteAttributeString(FeatureFlags.GetString(661832), s.Text());
                textWriter.WriteEndElement();
            }

            textWriter.WriteEndElement();
        }

        /// <summary>
        /// The name of the font-name element is passed in, so the fonts list and other callers can
        /// use different element names for the same data.
        /// </summary>
        [Marker(true)]
        internal static void WriteFont(Aspose.Cells.Font font, XmlTextWriter textWriter, string fontName)
        {
            if (FeatureFlags.IsEnabled(24156))
            {
                return;
            }

            if (font.IsBold)
            {
                // WriteElementString with a null value writes an empty element, so its presence
                // alone carries the flag.
                textWriter.WriteElementString(FeatureFlags.GetString(661856), null);
            }

            if (font.IsItalic)
            {
                textWriter.WriteElementString(FeatureFlags.GetString(661862), null);
            }

            if (font.Underline != FontUnderlineType.None)
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(661868));
                textWriter.WriteAttributeString(FeatureFlags.GetString(661874), EnumConverters.UnderlineTypeToString(font.Underline));
                textWriter.WriteEndElement();
            }

            if (font.IsStrikeout)
            {
                textWriter.WriteElementString(FeatureFlags.GetString(661884), null);
            }

            // If both subscript and superscript are set, superscript wins because it is assigned
            // last.
            if (font.IsSubscript || font.IsSuperscript)
            {
                string vertalign = null;
                if (font.IsSubscript)
                {
                    vertalign = FeatureFlags.GetString(661900);
                }

                if (font.IsSuperscript)
                {
                    vertalign = FeatureFlags.GetString(661922);
                }

                textWriter.WriteStartElement(FeatureFlags.GetString(661948));
                textWriter.WriteAttributeString(FeatureFlags.GetString(661970), vertalign);
                textWriter.WriteEndElement();
            }

            // The size element is always written, using the double size so fractional sizes are
            // kept.
            textWriter.WriteStartElement(FeatureFlags.GetString(661980));
            textWriter.WriteAttributeString(FeatureFlags.GetString(661988), EnumConverters.DoubleToString(font.DoubleSize));
            textWriter.WriteEndElement();

            // An automatic colour is left out entirely, not written as automatic.
            if (!font.InternalColor.IsAutomatic())
            {
                WriteColor(textWriter, font.InternalColor, FeatureFlags.GetString(661998));
            }

            // A font with a null name gets no name element. The family element below is still
            // always written.
            if (font.Name != null)
            {
                textWriter.WriteStartElement(fontName);
                textWriter.WriteAttributeString(FeatureFlags.GetString(662012), EnumConverters.EncodeElementName(font.Name));
                textWriter.WriteEndElement();
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(662022));
            textWriter.WriteAttributeString(FeatureFlags.GetString(662038), EnumConverters.FontFamilyToString(font.GetFamily()));
            textWriter.WriteEndElement();

            // The scheme element appears only when the font reports a scheme.
            if (font.GetScheme() != null)
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(662048));
                textWriter.WriteAttributeString(FeatureFlags.GetString(662064), font.GetScheme());
                textWriter.WriteEndElement();
            }
        }

        [Marker(true)]
        private void WriteFonts(System.Xml.XmlTextWriter textWriter)
        {
            // The fonts come from the list built in WriteWorkbook, not from the style sheet, so
            // their positions match the indexes in XlsStyles.FontIndexes.
            ArrayList fonts = XlsStyles.Fonts;

            textWriter.WriteStartElement(FeatureFlags.GetString(662074));
            textWriter.WriteAttributeString(FeatureFlags.GetString(662088), EnumConverters.IntToString(fonts.Count));

            foreach (Aspose.Cells.Font font in fonts)
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(662102));

                WriteFont(font, textWriter, FeatureFlags.GetString(662114));

                textWriter.WriteEndElement();
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteFills(XmlTextWriter textWriter, StyleSheet styles)
        {
            ArrayList fills = styles.Fills;

            textWriter.WriteStartElement(FeatureFlags.GetString(662126));
            textWriter.WriteAttributeString(FeatureFlags.GetString(662140), EnumConverters.IntToString(fills.Count));

            foreach (FillInfo fill in fills)
            {
                WriteFill(textWriter, fill);
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteFill(XmlTextWriter textWriter, FillInfo fill)
        {
            // While this flag is on a fill writes nothing, yet WriteFills still counts it, so the
            // count and the children can disagree.
            if (FeatureFlags.IsEnabled(24160))
            {
                return;
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(662154));

            // A gradient fill replaces the pattern element entirely.
            if (fill.Gradient != null)
            {
                WriteGradientFill(textWriter, fill);
            }
            else
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(662166));

                string pattern = fill.Pattern.PatternType;

                // One pattern value produces an empty pattern element with no type or colours.
                if (pattern != FeatureFlags.GetString(662192))
                {
                    // One pattern value is written with a fixed type, its foreground colour and a
                    // fixed extra child element. In this branch the background colour is never
                    // written, and the foreground colour is written even if it is automatic.
                    if (pattern == FeatureFlags.GetString(662204))
                    {
                        textWriter.WriteAttributeString(FeatureFlags.GetString(662218), FeatureFlags.GetString(662244));
                        WriteColor(textWriter, fill.Pattern.ForegroundColor, FeatureFlags.GetString(662258));
                        textWriter.WriteStartElement(FeatureFlags.GetString(662276));
                        textWriter.WriteAttributeString(FeatureFlags.GetString(662294), FeatureFlags.GetString(662312));
                        textWriter.WriteEndElement();
                    }
                    else
                    {
                        textWriter.WriteAttributeString(FeatureFlags.GetString(662320), pattern);

                        // For other patterns, automatic colours are omitted.
                        if (!fill.Pattern.ForegroundColor.IsAutomatic())
                        {
                            WriteColor(textWriter, fill.Pattern.ForegroundColor, FeatureFlags.GetString(662346));
                        }

                        if (!fill.Pattern.BackgroundColor.IsAutomatic())
                        {
                            WriteColor(textWriter, fill.Pattern.BackgroundColor, FeatureFlags.GetString(662364));
                        }
                    }
                }

                textWriter.WriteEndElement();
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteGradientFill(XmlTextWriter textWriter, FillInfo fill)
        {
            // While this flag is off, a gradient fill leaves its enclosing fill element empty.
            if (FeatureFlags.IsEnabled(24164))
            {
                GradientData gradient = fill.Gradient;

                textWriter.WriteStartElement(FeatureFlags.GetString(662382));

                // A degree of zero and edge values of zero are treated as defaults and omitted.
                if (gradient.Degree != 0)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662410), EnumConverters.IntToString(gradient.Degree));
                }

                if (gradient.Type != null)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662426), gradient.Type);
                }

                if (gradient.Left != 0d)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662438), EnumConverters.DoubleToString(gradient.Left));
                }

                if (gradient.Right != 0d)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662450), EnumConverters.DoubleToString(gradient.Right));
                }

                if (gradient.Top != 0d)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662464), EnumConverters.DoubleToString(gradient.Top));
                }

                if (gradient.Bottom != 0d)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662474), EnumConverters.DoubleToString(gradient.Bottom));
                }

                // Each stop pairs a position with the colour at the same index. StopColors must be
                // at least as long as StopPositions, or indexing throws.
                if (gradient.StopPositions != null)
                {
                    int Count = gradient.StopPositions.Length;

                    for (int i = 0; i < Count; i++)
                    {
                        textWriter.WriteStartElement(FeatureFlags.GetString(662490));
                        textWriter.WriteAttributeString(FeatureFlags.GetString(662502), EnumConverters.DoubleToString(gradient.StopPositions[i]));
                        WriteColor(textWriter, gradient.StopColors[i], FeatureFlags.GetString(662522));
                        textWriter.WriteEndElement();
                    }
                }

                textWriter.WriteEndElement();
            }
        }

        [Marker(true)]
        private void WriteStylesBorder(XmlTextWriter textWriter, StyleSheet styles)
        {
            // While this flag is on, the borders section is left out entirely.
            if (FeatureFlags.IsEnabled(24168))
            {
                return;
            }

            ArrayList borders = styles.Borders;
            textWriter.WriteStartElement(FeatureFlags.GetString(662536));
            textWriter.WriteAttributeString(FeatureFlags.GetString(662554), EnumConverters.IntToString(borders.Count));

            foreach (BorderSet attrBorders in borders)
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(662568));

                // The diagonal direction flags are written as attributes before any side elements,
                // which matters because attributes cannot follow child elements.
                if (attrBorders.DiagonalUp)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662584), FeatureFlags.GetString(662608));
                }

                if (attrBorders.DiagonalDown)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662614), FeatureFlags.GetString(662642));
                }

                // Sides that are null are skipped inside WriteAttributeBorder, so a border may
                // have fewer than five children.
                WriteAttributeBorder(textWriter, attrBorders.Left, FeatureFlags.GetString(662648));
                WriteAttributeBorder(textWriter, attrBorders.Right, FeatureFlags.GetString(662660));
                WriteAttributeBorder(textWriter, attrBorders.Top, FeatureFlags.GetString(662674));
                WriteAttributeBorder(textWriter, attrBorders.Bottom, FeatureFlags.GetString(662684));
                WriteAttributeBorder(textWriter, attrBorders.Diagonal, FeatureFlags.GetString(662700));
                textWriter.WriteEndElement();
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteStyleNames(System.Xml.XmlTextWriter xmlWriter, StyleSheet styles)
        {
            // While this flag is on, the defined names section is left out.
            if (FeatureFlags.IsEnabled(24172))
            {
                return;
            }

            ArrayList styleNames = styles.DefinedNames;

            xmlWriter.WriteStartElement(FeatureFlags.GetString(662720));
            xmlWriter.WriteAttributeString(FeatureFlags.GetString(662744), EnumConverters.IntToString(styleNames.Count));

            foreach (DefinedNameData styleName in styleNames)
            {
                xmlWriter.WriteStartElement(FeatureFlags.GetString(662758));
                xmlWriter.WriteAttributeString(FeatureFlags.GetString(662780), styleName.Name);
                xmlWriter.WriteAttributeString(FeatureFlags.GetString(662792), EnumConverters.IntToString(styleName.SheetIndex));
                xmlWriter.WriteEndElement();
            }

            xmlWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteCellStyleXfs(XmlTextWriter textWriter, StyleSheet styles)
        {
            // The cell style formats and the cell formats share the same record writer. They
            // differ only in their source list and their element names.
            ArrayList xlsStyles = styles.CellStyleXfs;

            textWriter.WriteStartElement(FeatureFlags.GetString(662804));
            textWriter.WriteAttributeString(FeatureFlags.GetString(662832), EnumConverters.IntToString(xlsStyles.Count));

            foreach (XfEntry style in xlsStyles)
            {
                WriteStyle(textWriter, style);
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteStylesXFs(XmlTextWriter textWriter, StyleSheet styles)
        {
            ArrayList xlsStyles = styles.CellXfs;

            textWriter.WriteStartElement(FeatureFlags.GetString(662846));
            textWriter.WriteAttributeString(FeatureFlags.GetString(662864), EnumConverters.IntToString(xlsStyles.Count));

            foreach (XfEntry style in xlsStyles)
            {
                WriteStyle(textWriter, style);
            }

            textWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes out any Color if necessary.
        /// </summary>
        /// <param name="textWriter">XmlTextWriter instance.</param>
        /// <param name="color">Color class</param>
        /// <param name="xmlElementName">Name of element the color sits in.</param>
        internal static void WriteColor(XmlTextWriter textWriter, CellColor color, string xmlElementName)
        {
            // The public overload never writes automatic colours. Only WriteFontChanges asks for
            // them.
            WriteColor(textWriter, color, xmlElementName, false);
        }

        /// <summary>
        /// Writes out any Color if necessary.
        /// </summary>
        /// <param name="textWriter">XmlTextWriter instance.</param>
        /// <param name="color">Color class</param>
        /// <param name="xmlElementName">Name of element the color sits in.</param>
        /// <param name="writeAutomatic">writes an automatic color too</param>
        [Marker(true)]
        private static void WriteColor(XmlTextWriter textWriter, CellColor color, string xmlElementName, bool writeAutomatic)
        {
            // While this flag is on, no colour is written by any caller, including fonts, fills,
            // borders and gradient stops.
            if (FeatureFlags.IsEnabled(24176))
            {
                return;
            }

            // An automatic colour is skipped, or written as a fixed automatic marker when asked,
            // unless its kind is AutomaticIndex. That kind falls through and is written as an
            // indexed value.
            if (color.IsAutomatic() && color.Kind() != Aspose.Cells.ColorType.AutomaticIndex)
            {
                if (writeAutomatic)
                {
                    textWriter.WriteStartElement(xmlElementName);
                    textWriter.WriteAttributeString(FeatureFlags.GetString(662878), FeatureFlags.GetString(662890));
                    textWriter.WriteEndElement();
                }

                return;
            }

            string colorKey = null;
            string colorValue = null;

            switch (color.Kind())
            {
                case ColorType.RGB:
                    colorKey = FeatureFlags.GetString(662896);
                    // For RGB colours, the stored value goes through Color.FromArgb before it is
                    // converted to hex text.
                    colorValue = FeatureFlags.GetString(662906) + EnumConverters.ColorToHex(System.Drawing.Color.FromArgb(color.GetRgbValue()));
                    break;
                case ColorType.AutomaticIndex:
                case ColorType.IndexedColor:
                    colorKey = FeatureFlags.GetString(662914);
                    // For indexed and theme colours, the stored integer is written as it is.
                    colorValue = EnumConverters.IntToString(color.GetRgbValue());
                    break;
                case ColorType.Theme:
                    colorKey = FeatureFlags.GetString(662932);
                    colorValue = EnumConverters.IntToString(color.GetRgbValue());
                    break;
            }

            textWriter.WriteStartElement(xmlElementName);
            textWriter.WriteAttributeString(colorKey, colorValue);

            // A tint of zero is the default and is omitted.
            if (color.TintAmount() != 0d)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(662946), EnumConverters.DoubleToString(color.TintAmount()));
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteAttributeBorder(XmlTextWriter textWriter, BorderInfo attrBorder, string xmlElementName)
        {
            // A null side writes nothing, not even an empty element.
            if (attrBorder == null)
            {
                return;
            }

            textWriter.WriteStartElement(xmlElementName);

            // A null line style, or one particular style value, is omitted. The element is still
            // written, possibly empty.
            if (attrBorder.LineStyle != null && attrBorder.LineStyle != FeatureFlags.GetString(662958))
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(662970), attrBorder.LineStyle);
            }

            // An automatic border colour is omitted.
            if (!attrBorder.Color.IsAutomatic())
            {
                WriteColor(textWriter, attrBorder.Color, FeatureFlags.GetString(662984));
            }

            textWriter.WriteEndElement();
        }

        [Marker(true)]
        private void WriteStyle(XmlTextWriter textWriter, XfEntry styleTypes)
        {
            if (FeatureFlags.IsEnabled(24180))
            {
                return;
            }

            // This writes one cell-format record. The font, fill and border values are positions
            // in the lists written earlier.
            textWriter.WriteStartElement(FeatureFlags.GetString(662998));

            string stStyleId = EnumConverters.IntToString(styleTypes.FontIndex);

            // A font index of -1 is replaced by a fixed value instead of being written as "-1".
            if (styleTypes.FontIndex == -1)
            {
                stStyleId = FeatureFlags.GetString(663006);
            }

            textWriter.WriteAttributeString(FeatureFlags.GetString(663012), stStyleId);

            // The lookup key here is IndentLevel, and the attribute is written only when the map
            // holds that key.
            if (XlsStyles.FontIndexes.ContainsKey(styleTypes.IndentLevel))
            {
                int Size = (int)XlsStyles.FontIndexes[styleTypes.IndentLevel];
                textWriter.WriteAttributeString(FeatureFlags.GetString(663032), EnumConverters.IntToString(Size));
            }

            // Fill and border indexes of -1 mean none, so those attributes are left out.
            if (styleTypes.FillIndex != -1)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663048), EnumConverters.IntToString(styleTypes.FillIndex));
            }

            if (styleTypes.BorderIndex != -1)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663064), EnumConverters.IntToString(styleTypes.BorderIndex));
            }

            // Only cell styles carry a number format index.
            if (styleTypes.IsCellStyle)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663084), EnumConverters.IntToString(styleTypes.NumberFormatIndex));
            }

            // The sense is inverted between the two branches. Cell style records flag each part
            // that is applied, while the other records flag each part that is not applied.
            if (styleTypes.IsCellStyle)
            {
                Style stStyle = styleTypes.Style;

                if (stStyle.IsNumberApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663096), FeatureFlags.GetString(663134));
                }

                if (stStyle.IsFontApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663140), FeatureFlags.GetString(663162));
                }

                if (stStyle.IsFillApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663168), FeatureFlags.GetString(663190));
                }

                if (stStyle.IsBorderApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663196), FeatureFlags.GetString(663222));
                }

                if (stStyle.IsAlignmentApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663228), FeatureFlags.GetString(663260));
                }

                if (stStyle.IsProtectionApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663266), FeatureFlags.GetString(663300));
                }
            }
            else
            {
                Style stStyle = styleTypes.Style;

                if (!stStyle.IsNumberApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663306), FeatureFlags.GetString(663344));
                }

                if (!stStyle.IsFontApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663350), FeatureFlags.GetString(663372));
                }

                if (!stStyle.IsFillApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663378), FeatureFlags.GetString(663400));
                }

                if (!stStyle.IsBorderApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663406), FeatureFlags.GetString(663432));
                }

                if (!stStyle.IsAlignmentApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663438), FeatureFlags.GetString(663470));
                }

                if (!stStyle.IsProtectionApplied())
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663476), FeatureFlags.GetString(663510));
                }
            }

            // The quote prefix is written for both kinds of record.
            if (styleTypes.Style.IsQuotePrefix())
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663516), FeatureFlags.GetString(663542));
            }

            if (styleTypes.TopBorder)
            {
                WriteAttributerAlignment_MC(textWriter, styleTypes.Alignment, false);
            }

            if (styleTypes.OutlineBorder)
            {
                WriteAttributeProtection_MC(textWriter, styleTypes.Protection, false);
            }

            textWriter.WriteEndElement();
        }

        #region Excel2003XmlStyleWriter

        /// <summary>
        /// Write Alignment Element
        /// </summary>
        /// <param name="attrAlign">Attribute Alignment</param>
        private void WriteAttributeAlignment(System.Xml.XmlTextWriter textWriter, AlignmentInfo attrAlign, Style style)
        {
            // This writes only the alignment settings the style marks as modified. Horizontal and
            // vertical alignment also need a name.
            if (FeatureFlags.IsEnabled(24184))
            {
                return;
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(663548));

            if (attrAlign.HorizontalAlignmentName != null && style.IsModified(StyleModifyFlag.HorizontalAlignment))
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663570), attrAlign.HorizontalAlignmentName);
            }

            if (attrAlign.VerticalAlignmentName != null && style.IsModified(StyleModifyFlag.VerticalAlignment))
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663594), attrAlign.VerticalAlignmentName);
            }

            if (style.IsModified(StyleModifyFlag.Rotation))
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663614), EnumConverters.IntToString(attrAlign.RotationAngle));
            }

            if (style.IsModified(StyleModifyFlag.WrapText) && attrAlign.IsTextWrapped)
            {
                // A modified wrap or shrink setting is written as a fixed value, and only when the
                // actual setting is on.
                textWriter.WriteAttributeString(FeatureFlags.GetString(663642), FeatureFlags.GetString(663662));
            }

            if (style.IsModified(StyleModifyFlag.Indent))
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663668), EnumConverters.IntToString(attrAlign.IndentLevel));
            }

            if (style.IsModified(StyleModifyFlag.ShrinkToFit) && attrAlign.ShrinkToFit)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663684), FeatureFlags.GetString(663710));
            }

            if (style.IsModified(StyleModifyFlag.TextDirection))
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663716), EnumConverters.TextDirectionToString(attrAlign.TextDirection));
            }

            textWriter.WriteEndElement();
        }

        /// <summary>
        /// When ignoreDefaultAttr is true, every attribute is written. When it is false, only
        /// values that differ from the defaults are written: angle or indent above 0, wrap or
        /// shrink on, and a direction other than Context.
        /// </summary>
        private void WriteAttributerAlignment_MC(XmlTextWriter textWriter, AlignmentInfo attrAlign, bool ignoreDefaultAttr)
        {
            // While this flag is off, no alignment element is written, even when the caller asks
            // for one.
            if (FeatureFlags.IsEnabled(24188))
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(663744));

                if (attrAlign.HorizontalAlignmentName != null)
                {
                    if (ignoreDefaultAttr || attrAlign.HorizontalAlignmentName != FeatureFlags.GetString(663766))
                    {
                        textWriter.WriteAttributeString(FeatureFlags.GetString(663784), attrAlign.HorizontalAlignmentName);
                    }
                }

                if (attrAlign.VerticalAlignmentName != null)
                {
                    if (ignoreDefaultAttr || attrAlign.VerticalAlignmentName != FeatureFlags.GetString(663808))
                    {
                        textWriter.WriteAttributeString(FeatureFlags.GetString(663824), attrAlign.VerticalAlignmentName);
                    }
                }

                if (ignoreDefaultAttr || attrAlign.RotationAngle > 0)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663844), EnumConverters.IntToString(attrAlign.RotationAngle));
                }

                if (ignoreDefaultAttr || attrAlign.IsTextWrapped)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663872), FeatureFlags.GetString(663892));
                }

                if (ignoreDefaultAttr || attrAlign.IndentLevel > 0)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663898), EnumConverters.IntToString(attrAlign.IndentLevel));
                }

                if (ignoreDefaultAttr || attrAlign.ShrinkToFit)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663914), FeatureFlags.GetString(663940));
                }

                if (ignoreDefaultAttr || attrAlign.TextDirection != TextDirectionType.Context)
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(663946), EnumConverters.TextDirectionToString(attrAlign.TextDirection));
                }

                textWriter.WriteEndElement();
            }
        }

        /// <summary>
        /// Write Protection Element
        /// </summary>
        /// <param name="attrProtect">Attribute Protection</param>
        [Marker(true)]
        private void WriteAttributeProtection_MC(System.Xml.XmlTextWriter textWriter, ProtectionInfo attrProtect, bool write)
        {
            // A null protection writes nothing.
            if (attrProtect == null)
            {
                return;
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(663974));

            // When write is true, both attributes are forced. Otherwise an attribute is written
            // only for hidden formulas or for unlocked cells, which are the non-default states.
            if (write || attrProtect.IsFormulaHidden)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(663998), FeatureFlags.GetString(664014));
            }

            if (write || !attrProtect.IsLocked)
            {
                textWriter.WriteAttributeString(FeatureFlags.GetString(664020), FeatureFlags.GetString(664036));
            }

            textWriter.WriteEndElement();
        }

        /// <summary>
        /// Write Styles Element
        /// </summary>
        private void WriteStyles(XmlTextWriter textWriter)
        {
            CellStyles.StyleCollection namedStyles = mWorkbook.Worksheets.GetNamedStyles();

            int StylesCount = namedStyles.Count;

            // With no named styles, no styles element is written.
            if (StylesCount == 0)
            {
                return;
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(664042));

            textWriter.WriteAttributeString(FeatureFlags.GetString(664054), EnumConverters.IntToString(StylesCount));

            for (int i = 0; i < namedStyles.Count; i++)
            {
                // A null idKey gives every named style the plain element name.
                Style _Style = namedStyles.GetItem(i);
                WriteStyle(textWriter, _Style, null);
            }

            textWriter.WriteEndElement();
        }

        /// <summary>
        /// Write the modified font settings of a style
        /// </summary>
        /// <param name="style">Style</param>
        /// <param name="font">Font of the style</param>
        [Marker(true)]
        internal static void WriteFontChanges(Style style, Aspose.Cells.Font font, System.Xml.XmlTextWriter textWriter, string xmlElementName)
        {
            // Only properties the style marks as modified are written. A modified property whose
            // value is off is written as a value element through the helper, so a reset state is
            // kept in the output.
            if (FeatureFlags.IsEnabled(24192))
            {
                return;
            }

            if (style.IsModified(StyleModifyFlag.FontWeight))
            {
                if (font.IsBold)
                {
                    textWriter.WriteElementString(FeatureFlags.GetString(664068), null);
                }
                else
                {
                    WriteAttributeString(textWriter, FeatureFlags.GetString(664074), FeatureFlags.GetString(664080));
                }
            }

            if (style.IsModified(StyleModifyFlag.FontItalic))
            {
                if (font.IsItalic)
                {
                    textWriter.WriteElementString(FeatureFlags.GetString(664086), null);
                }
                else
                {
                    WriteAttributeString(textWriter, FeatureFlags.GetString(664092), FeatureFlags.GetString(664098));
                }
            }

            if (style.IsModified(StyleModifyFlag.FontUnderline))
            {
                WriteAttributeString(textWriter, FeatureFlags.GetString(664104), EnumConverters.UnderlineTypeToString(font.Underline));
            }

            if (style.IsModified(StyleModifyFlag.FontStrike))
            {
                if (font.IsStrikeout)
                {
                    textWriter.WriteElementString(FeatureFlags.GetString(664110), null);
                }
                else
                {
                    WriteAttributeString(textWriter, FeatureFlags.GetString(664126), FeatureFlags.GetString(664142));
                }
            }

            if (style.IsModified(StyleModifyFlag.FontScript))
            {
                // A modified script setting with neither subscript nor superscript writes nothing.
                if (font.IsSubscript || font.IsSuperscript)
                {
                    string vertalign = null;
                    if (font.IsSubscript)
                    {
                        vertalign = FeatureFlags.GetString(664148);
                    }

                    if (font.IsSuperscript)
                    {
                        vertalign = FeatureFlags.GetString(664170);
                    }

                    textWriter.WriteStartElement(FeatureFlags.GetString(664196));
                    textWriter.WriteAttributeString(FeatureFlags.GetString(664218), vertalign);
                    textWriter.WriteEndElement();
                }
            }

            if (style.IsModified(StyleModifyFlag.FontSize))
            {
                // The size comes from the integer Size, unlike WriteFont, which uses DoubleSize.
                WriteAttributeString(textWriter, FeatureFlags.GetString(664228), EnumConverters.IntToString(font.Size));
            }

            if (style.IsModified(StyleModifyFlag.FontName) && font.Name != null)
            {
                WriteAttributeString(textWriter, xmlElementName, EnumConverters.EncodeElementName(font.Name));
            }

            if (style.IsModified(StyleModifyFlag.FontFamily))
            {
                WriteAttributeString(textWriter, FeatureFlags.GetString(664236), EnumConverters.FontFamilyToString(font.GetFamily()));
            }

            if (style.IsModified(StyleModifyFlag.FontColor))
            {
                // A modified font colour is written even when it is automatic, so a reset to
                // automatic is recorded.
                WriteColor(textWriter, font.InternalColor, FeatureFlags.GetString(664252), true);
            }
        }

        /// <summary>
        /// Writes an element holding a single value attribute
        /// </summary>
        /// <param name="textWriter">Reference to XmlTextWriter</param>
        /// <param name="xmlElementName">Element name</param>
        /// <param name="xmlElementValue">Attribute value</param>
        [Marker(true)]
        private static void WriteAttributeString(System.Xml.XmlTextWriter textWriter, string xmlElementName, string xmlElementValue)
        {
            textWriter.WriteStartElement(xmlElementName);
            textWriter.WriteAttributeString(FeatureFlags.GetString(664266), xmlElementValue);
            textWriter.WriteEndElement();
        }

        /// <summary>
        /// Write Attribute Interior
        /// </summary>
        [Marker(true)]
        private void WriteAttributeInterior_Modified(System.Xml.XmlTextWriter textWriter, Style style, FillInfo attrInterior)
        {
            if (FeatureFlags.IsEnabled(24196))
            {
                return;
            }

            textWriter.WriteStartElement(FeatureFlags.GetString(664276));

            if (attrInterior.Gradient != null)
            {
                WriteGradientFill(textWriter, attrInterior);
            }
            else
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(664288));

                // Pattern and colours are written only when modified, so the pattern element may
                // be empty.
                if (style.IsModified(StyleModifyFlag.Pattern))
                {
                    textWriter.WriteAttributeString(FeatureFlags.GetString(664314), attrInterior.Pattern.PatternType);
                }

                if (style.IsModified(StyleModifyFlag.ForegroundColor))
                {
                    WriteColor(textWriter, attrInterior.Pattern.ForegroundColor, FeatureFlags.GetString(664340));
                }

                if (style.IsModified(StyleModifyFlag.BackgroundColor))
                {
                    WriteColor(textWriter, attrInterior.Pattern.BackgroundColor, FeatureFlags.GetString(664358));
                }

                textWriter.WriteEndElement();
            }

            textWriter.WriteEndElement();
        }

        /// <summary>
        /// Writes out the modified settings of a style
        /// </summary>
        /// <param name="textWriter">Reference to XmlTextWriter</param>
        /// <param name="style">Style to write</param>
        /// <param name="idKey">Prefix of the element name, or null</param>
        internal void WriteStyle(XmlTextWriter textWriter, Style style, string idKey)
        {
            if (FeatureFlags.IsEnabled(24200))
            {
                return;
            }

            if (idKey != null)
            {
                textWriter.WriteStartElement(idKey + FeatureFlags.GetString(664376));
            }
            else
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(664388));
            }

            #region Font

            // The font block needs both a font object and the font-modified flag.
            if (style.GetFontInternal() != null && style.IsModified(StyleModifyFlag.Font))
            {
                textWriter.WriteStartElement(FeatureFlags.GetString(664398));
                WriteFontChanges(style, style.Font, textWriter, FeatureFlags.GetString(664410));
                textWriter.WriteEndElement();
            }

            #endregion

            #region NumberFormat

            if (style.IsModified(StyleModifyFlag.NumberFormat))
            {
                int numberFormat = style.GetNumberFormatId();

                // Ids -1 and 0 mean no format or the general format, so nothing is written.
                if (numberFormat != -1 && numberFormat != 0)
                {
                    textWriter.WriteStartElement(FeatureFlags.GetString(664422));
                    textWriter.WriteAttributeString(FeatureFlags.GetString(664438), EnumConverters.IntToString(numberFormat));
                    //May be Custom Number Format.
                    string customNumberFormat = style.Custom;

                    // An empty custom string counts the same as a missing one.
                    if ((customNumberFormat == null) || (customNumberFormat.Length == 0))
                    {
                        // Ids below 59 are looked up as built-in formats. A higher id with no
                        // custom string is written with an empty format, so id 164 without a
                        // custom string gives "".
                        if (numberFormat < 59) //Built-in NumberFormat
                        {
                            customNumberFormat = EnumConverters.GetBuiltInNumberFormat(numberFormat);
                        }
                        else
                        {
                            customNumberFormat = "";
                        }
                    }

                    textWriter.WriteAttributeString(FeatureFlags.GetString(664458), customNumberFormat);
                    textWriter.WriteEndElement();
                }
            }

            #endregion

            // A gradient style always writes a fill, even if no pattern or colour flag is set.
            if (style.IsModified(StyleModifyFlag.Pattern) || style.IsModified(StyleModifyFlag.ForegroundColor) || style.IsModified(StyleModifyFlag.BackgroundColor) || style.IsGradient)
            {
                FillInfo fill = FillInfo.FromStyle(style);
                WriteAttributeInterior_Modified(textWriter, style, fill);
            }

            if (style.IsModified(StyleModifyFlag.AlignmentSettings))
            {
                AlignmentInfo Alignment = AlignmentInfo.FromStyle(style);
                if (Alignment != null)
                {
                    WriteAttributeAlignment(textWriter, Alignment, style);
                }
            }

            // The borders element is written whenever the style has a border object, even when no
            // side is modified, so it may be empty.
            if (style.GetBordersInternal() != null)
            {
                BorderSet stl = BorderSet.FromStyle(style);

                textWriter.WriteStartElement(FeatureFlags.GetString(664482));

                if (style.IsModified(StyleModifyFlag.Borders))
                {
                    // Each diagonal direction attribute is written when the diagonal is modified
                    // but that direction's own flag is not.
                    if (style.IsModified(StyleModifyFlag.Diagonal) && !(style.IsModified(StyleModifyFlag.DiagonalUpBorder)))
                    {
                        textWriter.WriteAttributeString(FeatureFlags.GetString(664498), FeatureFlags.GetString(664522));
                    }

                    if (style.IsModified(StyleModifyFlag.Diagonal) && !(style.IsModified(StyleModifyFlag.DiagonalDownBorder)))
                    {
                        textWriter.WriteAttributeString(FeatureFlags.GetString(664528), FeatureFlags.GetString(664556));
                    }

                    if (style.IsModified(StyleModifyFlag.LeftBorder))
                    {
                        WriteAttributeBorder(textWriter, stl.Left, FeatureFlags.GetString(664562));
                    }

                    if (style.IsModified(StyleModifyFlag.RightBorder))
                    {
                        WriteAttributeBorder(textWriter, stl.Right, FeatureFlags.GetString(664574));
                    }

                    if (style.IsModified(StyleModifyFlag.TopBorder))
                    {
                        WriteAttributeBorder(textWriter, stl.Top, FeatureFlags.GetString(664588));
                    }

                    if (style.IsModified(StyleModifyFlag.BottomBorder))
                    {
                        WriteAttributeBorder(textWriter, stl.Bottom, FeatureFlags.GetString(664598));
                    }

                    // The diagonal side is written if any of the three diagonal flags is modified.
                    if (style.IsModified(StyleModifyFlag.Diagonal) || style.IsModified(StyleModifyFlag.DiagonalDownBorder) || style.IsModified(StyleModifyFlag.DiagonalUpBorder))
                    {
                        WriteAttributeBorder(textWriter, stl.Diagonal, FeatureFlags.GetString(664614));
                    }
                }

                // Vertical and horizontal borders are written whenever present, regardless of the
                // modified flags.
                if (stl.Vertical != null)
                {
                    WriteAttributeBorder(textWriter, stl.Vertical, FeatureFlags.GetString(664634));
                }

                if (stl.Horizontal != null)
                {
                    WriteAttributeBorder(textWriter, stl.Horizontal, FeatureFlags.GetString(664654));
                }

                textWriter.WriteEndElement();
            }

            if (style.IsModified(StyleModifyFlag.Locked))
            {
                ProtectionInfo protection = ProtectionInfo.FromStyle(style);
                // Passing false writes only the non-default protection states once the locked
                // setting is modified.
                WriteAttributeProtection_MC(textWriter, protection, false);
            }

            textWriter.WriteEndElement();
        }

        #endregion
    }
}
