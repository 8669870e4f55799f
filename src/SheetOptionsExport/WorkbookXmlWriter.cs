using Resources2;
namespace SheetOptionsExport { using Attributes; using XmlValues; using Runtime3; using NumericTextParsing; using FontStyles; using System; using System.Xml; using Aspose.Cells; 

    internal class WorkbookXmlWriter {
        private XmlTextWriter writer;
        private ExcelExport.WorkbookExporter exporter;
        public WorkbookXmlWriter(ExcelExport.WorkbookExporter 
        exporter) {
            Bootstrap.Initialize();
            this.exporter = exporter; }

        [MarkerAttribute(true)]
        internal void WriteWorkbook(XmlTextWriter output) {
            // Everything below runs only when this check passes. Otherwise nothing is written, and
            // the writer field stays unset, which the private methods rely on because they only
            // use that field.
            if (FeatureFlags.IsEnabled(23504)) { writer = output;
                output.WriteStartElement(FeatureFlags.GetString(621838));
                // Each sheet gets one options element, and all of them come before any style
                // element. Keep this order if output readers expect the sheets first.
                for (int i = 0; i < exporter.Workbook.Worksheets.Count; i++) {
                    Worksheet sheet = exporter.Workbook.Worksheets[i];
                    WriteWorksheetOptions(sheet); }
                if (exporter.CellResults.Count > 0) {
                    for (int i = 0; i < exporter.CellResults.Count; i++) {
                        // The cast assumes every entry in CellResults is a Font. Any other type
                        // throws InvalidCastException part way through, leaving the outer element
                        // unclosed.
                        Font font = (Font)exporter.CellResults[i];
                        // Style numbers start at 1, so the first font becomes style 1, the second
                        // style 2, and so on. When the list is empty, no style elements are
                        // written.
                        WriteStyle(i + 1, font); } } output.WriteEndElement(); } }

        [MarkerAttribute(true)]
        private void WriteWorksheetOptions(Worksheet sheet) { PageSetup pageSetup = sheet.PageSetup;
            // The sheet identifier is one-based, so a sheet with Index 0 is written with suffix 1.
            writer.WriteStartElement(FeatureFlags.GetString(621888)); writer.WriteAttributeString(FeatureFlags.GetString(621926), FeatureFlags.GetString(621940), null, string.Concat(FeatureFlags.GetString(621952), (sheet.Index + 1))); WritePageSetup(pageSetup); WriteHeader(pageSetup); WriteFooter(pageSetup); writer.WriteEndElement(); }

        [MarkerAttribute(true)]
        private void WritePageSetup(PageSetup pageSetup) { if (FeatureFlags.IsEnabled(23508)) return;
            writer.WriteStartElement(FeatureFlags.GetString(621960));
            // Any orientation other than Landscape, including portrait, takes the second branch,
            // so this attribute is always written.
            if (pageSetup.Orientation == PageOrientationType.Landscape) writer.WriteAttributeString(FeatureFlags.GetString(622020), FeatureFlags.GetString(622034), null, FeatureFlags.GetString(622072)); else writer.WriteAttributeString(FeatureFlags.GetString(622094), FeatureFlags.GetString(622108), null, FeatureFlags.GetString(622146)); double kk;
            // The paper width and height come back through out parameters and are rounded to 4
            // decimals, so 8.26771653 is written as 8.2677. The scale is written as either a
            // percentage zoom or a pair of fit-to-pages counts, never both.
            double mm; NumericText.GetPaperSize(pageSetup, out kk, out mm); writer.WriteAttributeString(FeatureFlags.GetString(622166), FeatureFlags.GetString(622174), null, XmlValueConverter.FormatDouble(Math.Round(kk, 4)) + FeatureFlags.GetString(622198)); writer.WriteAttributeString(FeatureFlags.GetString(622206), FeatureFlags.GetString(622214), null, XmlValueConverter.FormatDouble(Math.Round(mm, 4)) + FeatureFlags.GetString(622240)); if (pageSetup.IsPercentScale) writer.WriteAttributeString(FeatureFlags.GetString(622248), FeatureFlags.GetString(622262), null, XmlValueConverter.FormatInt(pageSetup.Zoom) + FeatureFlags.GetString(622282)); else { writer.WriteAttributeString(FeatureFlags.GetString(622288), FeatureFlags.GetString(622302), null, XmlValueConverter.FormatInt(pageSetup.FitToPagesWide)); writer.WriteAttributeString(FeatureFlags.GetString(622326), FeatureFlags.GetString(622340), null, XmlValueConverter.FormatInt(pageSetup.FitToPagesTall)); }
            // Print order is written only for the two known values; any other value omits the
            // attribute. For centring, both flags, horizontal only, and vertical only each write
            // their own value, and when neither is set nothing is written. Margins are rounded to
            // 4 decimals, like the paper size.
            if (pageSetup.Order == PrintOrderType.OverThenDown) writer.WriteAttributeString(FeatureFlags.GetString(622364), FeatureFlags.GetString(622378), null, FeatureFlags.GetString(622414)); else if (pageSetup.Order == PrintOrderType.DownThenOver) writer.WriteAttributeString(FeatureFlags.GetString(622424), FeatureFlags.GetString(622438), null, FeatureFlags.GetString(622474)); writer.WriteAttributeString(FeatureFlags.GetString(622484), FeatureFlags.GetString(622492), null, XmlValueConverter.FormatDouble(Math.Round(pageSetup.LeftMarginInch, 4)) + FeatureFlags.GetString(622518)); writer.WriteAttributeString(FeatureFlags.GetString(622526), FeatureFlags.GetString(622534), null, XmlValueConverter.FormatDouble(Math.Round(pageSetup.RightMarginInch, 4)) + FeatureFlags.GetString(622562)); writer.WriteAttributeString(FeatureFlags.GetString(622570), FeatureFlags.GetString(622578), null, XmlValueConverter.FormatDouble(Math.Round(pageSetup.HeaderMarginInch, 4)) + FeatureFlags.GetString(622602)); writer.WriteAttributeString(FeatureFlags.GetString(622610), FeatureFlags.GetString(622618), null, XmlValueConverter.FormatDouble(Math.Round(pageSetup.FooterMarginInch, 4)) + FeatureFlags.GetString(622648)); if (pageSetup.IsAutoFirstPageNumber) writer.WriteAttributeString(FeatureFlags.GetString(622656), FeatureFlags.GetString(622670), null, FeatureFlags.GetString(622708)); else writer.WriteAttributeString(FeatureFlags.GetString(622728), FeatureFlags.GetString(622742), null, XmlValueConverter.FormatInt(pageSetup.FirstPageNumber)); if (pageSetup.CenterHorizontally) if (pageSetup.CenterVertically) writer.WriteAttributeString(FeatureFlags.GetString(622780), FeatureFlags.GetString(622794), null, FeatureFlags.GetString(622828)); else writer.WriteAttributeString(FeatureFlags.GetString(622840), FeatureFlags.GetString(622854), null, FeatureFlags.GetString(622888)); else if (pageSetup.CenterVertically) writer.WriteAttributeString(FeatureFlags.GetString(622912), FeatureFlags.GetString(622926), null, FeatureFlags.GetString(622960));
            // The options value always starts from this fixed prefix. Flags are appended in a
            // fixed order: headings, gridlines, draft, comments.
            System.Text.StringBuilder options = new System.Text.StringBuilder(FeatureFlags.GetString(622980));
            // Any comment mode except PrintNoComments adds the same single flag, so the different
            // comment modes cannot be told apart in the output.
            if (pageSetup.PrintHeadings) options.Append(FeatureFlags.GetString(623006)); if (pageSetup.PrintGridlines) options.Append(FeatureFlags.GetString(623026)); if (pageSetup.PrintDraft) options.Append(FeatureFlags.GetString(623040)); if (pageSetup.PrintComments != PrintCommentsType.PrintNoComments) options.Append(FeatureFlags.GetString(623092));
            // This attribute is written even when no flags were appended, in which case it holds
            // only the prefix.
            writer.WriteAttributeString(FeatureFlags.GetString(623120), FeatureFlags.GetString(623134), null, options.ToString());
            writer.WriteEndElement(); }

        [MarkerAttribute(true)]
        private void WriteHeader(PageSetup pageSetup) { writer.WriteStartElement(FeatureFlags.GetString(623148));
            WriteHeaderFooter(pageSetup, true); writer.WriteEndElement(); }

        [MarkerAttribute(true)]
        private void WriteFooter(PageSetup pageSetup) { writer.WriteStartElement(FeatureFlags.GetString(623188));
            WriteHeaderFooter(pageSetup, false); writer.WriteEndElement(); }

        [MarkerAttribute(true)]
        private void WriteHeaderFooter(PageSetup pageSetup, bool isHeader) { if (FeatureFlags.IsEnabled(23512)) return; writer.WriteStartElement(FeatureFlags.GetString(623228));
            // The distance is the space between the page edge margin and the header margin. For
            // example, a top margin of 1.0 and a header margin of 0.3 give 0.7. A header margin
            // larger than the top margin produces a negative value.
            if (isHeader) { writer.WriteAttributeString(FeatureFlags.GetString(623292), FeatureFlags.GetString(623300), null, XmlValueConverter.FormatDouble(Math.Round(pageSetup.TopMarginInch - pageSetup.HeaderMarginInch, 4)) + FeatureFlags.GetString(623324)); writer.WriteAttributeString(FeatureFlags.GetString(623332), FeatureFlags.GetString(623340), null, FeatureFlags.GetString(623366)); writer.WriteAttributeString(FeatureFlags.GetString(623376), FeatureFlags.GetString(623384), null, FeatureFlags.GetString(623412)); writer.WriteAttributeString(FeatureFlags.GetString(623422), FeatureFlags.GetString(623430), null, FeatureFlags.GetString(623460)); }
            else { writer.WriteAttributeString(FeatureFlags.GetString(623470), FeatureFlags.GetString(623478), null, XmlValueConverter.FormatDouble(Math.Round(pageSetup.BottomMarginInch - pageSetup.FooterMarginInch, 4)) + FeatureFlags.GetString(623502)); writer.WriteAttributeString(FeatureFlags.GetString(623510), FeatureFlags.GetString(623518), null, FeatureFlags.GetString(623544)); writer.WriteAttributeString(FeatureFlags.GetString(623554), FeatureFlags.GetString(623562), null, FeatureFlags.GetString(623590)); writer.WriteAttributeString(FeatureFlags.GetString(623600), FeatureFlags.GetString(623608), null, FeatureFlags.GetString(623632)); } writer.WriteEndElement(); }

        [MarkerAttribute(true)]
        private void WriteStyle(int index, Font font) { writer.WriteStartElement(FeatureFlags.GetString(623642)); writer.WriteAttributeString(FeatureFlags.GetString(623668), FeatureFlags.GetString(623682), null, string.Concat(FeatureFlags.GetString(623694), index)); writer.WriteAttributeString(FeatureFlags.GetString(623700), FeatureFlags.GetString(623714), null, FeatureFlags.GetString(623730)); WriteFont(new FontStyleInfo(font)); writer.WriteEndElement(); }

        [MarkerAttribute(true)]
        private void WriteFont(FontStyleInfo style) { if (FeatureFlags.IsEnabled(23516)) return; FontUnderlineType underline = style.GetUnderlineType(); writer.WriteStartElement(FeatureFlags.GetString(623742)); if (!XmlValueConverter.IsNullOrEmpty(style.GetFontName())) { writer.WriteAttributeString(FeatureFlags.GetString(623790), FeatureFlags.GetString(623804), null, style.GetFontName()); writer.WriteAttributeString(FeatureFlags.GetString(623826), FeatureFlags.GetString(623840), null, style.GetFontName()); } if (style.GetBold()) { writer.WriteAttributeString(FeatureFlags.GetString(623874), FeatureFlags.GetString(623882), null, FeatureFlags.GetString(623908)); writer.WriteAttributeString(FeatureFlags.GetString(623920), FeatureFlags.GetString(623934), null, FeatureFlags.GetString(623972)); writer.WriteAttributeString(FeatureFlags.GetString(623984), FeatureFlags.GetString(623998), null, FeatureFlags.GetString(624040)); } if (style.GetItalic()) { writer.WriteAttributeString(FeatureFlags.GetString(624052), FeatureFlags.GetString(624060), null, FeatureFlags.GetString(624084)); writer.WriteAttributeString(FeatureFlags.GetString(624100), FeatureFlags.GetString(624114), null, FeatureFlags.GetString(624150)); writer.WriteAttributeString(FeatureFlags.GetString(624166), FeatureFlags.GetString(624180), null, FeatureFlags.GetString(624220)); } if (style.GetStrikeout()) writer.WriteAttributeString(FeatureFlags.GetString(624236), FeatureFlags.GetString(624250), null, FeatureFlags.GetString(624300)); if (style.GetFontSize() != 0) writer.WriteAttributeString(FeatureFlags.GetString(624314), FeatureFlags.GetString(624322), null, XmlValueConverter.FormatNumber(style.GetFontSize()) + FeatureFlags.GetString(624344)); if (!style.GetColor().IsEmpty) { string s = XmlValueConverter.FormatColor(style.GetColor()); writer.WriteAttributeString(FeatureFlags.GetString(624352), FeatureFlags.GetString(624360), null, s); } switch (underline) { case FontUnderlineType.Double: case FontUnderlineType.DoubleAccounting: writer.WriteAttributeString(FeatureFlags.GetString(624518), FeatureFlags.GetString(624532), null, FeatureFlags.GetString(624576)); writer.WriteAttributeString(FeatureFlags.GetString(624590), FeatureFlags.GetString(624604), null, FeatureFlags.GetString(624646)); break; case FontUnderlineType.Single: case FontUnderlineType.Accounting: writer.WriteAttributeString(FeatureFlags.GetString(624374), FeatureFlags.GetString(624388), null, FeatureFlags.GetString(624432));
                    // Superscript and outline are checked independently, so both can appear on the
                    // same font.
                    writer.WriteAttributeString(FeatureFlags.GetString(624446), FeatureFlags.GetString(624460), null, FeatureFlags.GetString(624502)); break; } if (style.GetSuperscript()) writer.WriteAttributeString(FeatureFlags.GetString(624662), FeatureFlags.GetString(624676), null, FeatureFlags.GetString(624706)); if (style.GetOutline()) writer.WriteAttributeString(FeatureFlags.GetString(624724), FeatureFlags.GetString(624738), null, FeatureFlags.GetString(624768)); writer.WriteEndElement(); }

    } }
