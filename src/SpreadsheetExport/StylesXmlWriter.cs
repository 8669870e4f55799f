/*
 * Writes an exported workbook's font faces, column widths, row-section settings, sheets, cell
 * styles, fonts and shapes as one XML document through an XmlTextWriter. WriteDocument is the
 * entry point: it stores the output in the writer field that every other method writes through,
 * then calls the section writers in a fixed order. WriteFontFaces runs before the workbook element
 * is opened, so its calcPr element sits outside that element. Data comes from the
 * WorkbookExporter's collections and its Aspose.Cells workbook. Each cell style becomes a style
 * element whose optional style_type, text_align and font_type children depend on the entry's
 * flags.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using ExportedRowSections;
using RichTextFormatting;
using XmlValueConverter = XmlValues.XmlValueConverter;
using ShapeConverter = DrawingAttributeConversion.ShapeConverter;

namespace SpreadsheetExport
{
    /// <summary>
    /// Keeps no state beyond the exporter it reads from and the writer it writes to, so one
    /// instance can serve several documents if WriteDocument is called with each new output.
    /// </summary>
    class StylesXmlWriter
    {
        /// <summary>
        /// Every Write method writes through this field, so it must be set by WriteDocument or by
        /// the two-argument constructor before any of them runs.
        /// </summary>
        private XmlTextWriter writer;
        private ExcelExport.WorkbookExporter exporter;

        /// <summary>
        /// Leaves the writer unset; WriteDocument supplies it.
        /// </summary>
        public StylesXmlWriter(ExcelExport.WorkbookExporter exporter)
        {
            this.exporter = exporter;
        }

        /// <summary>
        /// Lets internal callers such as WriteCellStyles or WriteCellStyleEntry write single parts
        /// into an existing writer without going through WriteDocument.
        /// </summary>
        internal StylesXmlWriter(ExcelExport.WorkbookExporter exporter, XmlTextWriter writer)
        {
            this.exporter = exporter;
            this.writer = writer;
        }

        internal void WriteDocument(XmlTextWriter output)
        {
            // Assigned before any section writer runs, because those methods use the field and not
            // the parameter.
            writer = output;
            WriteFontFaces();
            // Sections after this point are nested inside the workbook element, which closes only
            // after the shapes are written.
            output.WriteStartElement("workbook");
            WriteColumnWidths();
            WriteProtectionSettings();
            WriteSheets();
            WriteCellStyles();
            WriteFonts();
            WriteSheetShapes();
            output.WriteEndElement();
        }

        [Attributes.Marker(true)]
        void WriteFontFaces()
        {
            // One calcPr element wraps a property element for each font key.
            writer.WriteStartElement("calcPr");
            foreach (FontTracking.FontKey fontKey in exporter.FontMatchers)
                WriteFontFace(fontKey);

            writer.WriteEndElement();
        }

        void WriteColumnWidths()
        {
            // Each DeferredItems entry is cast to ColumnWidth by the foreach, so an entry of any
            // other type throws InvalidCastException.
            foreach (ColumnWidths.ColumnWidth width in exporter.DeferredItems)
                WriteColumnWidth(width);
        }

        void WriteProtectionSettings()
        {
            foreach (ExportedRowSection settings in exporter.ExtraItems)
                WriteProtection(settings);
        }

        void WriteSheets()
        {
            foreach (Worksheet sheet in exporter.Workbook.Worksheets)
                WriteSheet(sheet);
        }


        internal void WriteCellStyles()
        {
            // Only entries whose CellStyle has a null name are written; named styles are skipped
            // here.
            foreach (StyleInfo.StyleEntry entry in exporter.StyleEntries)
                if (entry.CellStyle.Name == null)
                    WriteCellStyleEntry(entry);
        }

        void WriteFonts()
        {
            // The ids come from each font's GetIndex, not from its position in this list.
            ArrayList lst = exporter.Workbook.Worksheets.GetFonts();
            for (int i = 0; i < lst.Count; i++)
            {
                Aspose.Cells.Font font = (Aspose.Cells.Font)lst[i];
                WriteFont(font.GetIndex(), font);
            }
        }

        void WriteSheetShapes()
        {
            // A null or empty handler list writes nothing.
            if (exporter.SheetHandlers != null && exporter.SheetHandlers.Count > 0)
            {
                foreach (SheetExport.SheetLayoutBuilder builder in exporter.SheetHandlers)
                    WriteShapes(builder);
            }
        }



        [Attributes.Marker(true)]
        void WriteFontFace(FontTracking.FontKey fontKey)
        {
            // The font name is written as both the key and the value of the property.
            writer.WriteStartElement("property");
            writer.WriteAttributeString("style", "key", null, fontKey.GetFontName());
            writer.WriteAttributeString("style", "value", null, fontKey.GetFontName());
            writer.WriteEndElement();
        }

        [Attributes.Marker(true)]
        void WriteColumnWidth(ColumnWidths.ColumnWidth width)
        {
            // Writes a createdBy element with a nested formula element; the outer element carries
            // the width text and the inner one carries the converted format and the width.
            writer.WriteStartElement("createdBy");
            writer.WriteAttributeString("style", "cellIndex", null, width.GetWidthText());
            writer.WriteAttributeString("style", "formula", null, "true");
            writer.WriteStartElement("formula");
            writer.WriteAttributeString("style", "value", null, ShapeConverter.VnQNNmMZI(width.GetFormat()));
            // The width is rendered as text in inches, followed by its "in" unit.
            writer.WriteAttributeString("style", "index", null, XmlValueConverter.LengthToText(width.GetWidthInches()) + "in");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        [Attributes.Marker(true)]
        void WriteProtection(ExportedRowSection settings)
        {
            // Mirrors WriteColumnWidth: the outer element takes the text from fsb, and the nested
            // formula takes UHJ9Qsy3Z, method_2 and method_0.
            writer.WriteStartElement("definedname");
            writer.WriteAttributeString("style", "text", null, settings.fsb());
            writer.WriteAttributeString("style", "formula", null, "true");
            writer.WriteStartElement("formula");
            // The height is likewise rendered in inches with its "in" unit.
            writer.WriteAttributeString("style", "cellIndex", null, XmlValueConverter.LengthToText(settings.UHJ9Qsy3Z()) + "in");
            writer.WriteAttributeString("style", "value", null, ShapeConverter.VnQNNmMZI(settings.method_2()));
            // method_0 is written as text by BoolToText under the index attribute.
            writer.WriteAttributeString("style", "index", null, XmlValueConverter.BoolToText(settings.method_0()));
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        [Attributes.Marker(true)]
        void WriteSheet(Worksheet sheet)
        {
            writer.WriteStartElement("sheet");
            // Sheet ids are one-based, so the first sheet becomes "sheet1". The name attribute
            // is the sheet's own name.
            int order = sheet.Index + 1;
            writer.WriteAttributeString("style", "id", null, "sheet" + order);
            writer.WriteAttributeString("style", "classid", null, "Classic.Worksheet");
            writer.WriteAttributeString("style", "name", null, sheet.Name);
            writer.WriteStartElement("property");
            // The value is always "true"; visibility is carried only by which key name is chosen.
            writer.WriteAttributeString("style", "key", null, sheet.IsVisible ? "worksheet_visible" : "worksheet_invisible");
            writer.WriteAttributeString("style", "value", null, "true");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        [Attributes.Marker(true)]
        internal void WriteCellStyleEntry(StyleInfo.StyleEntry entry)
        {
            writer.WriteStartElement("style");
            // The element's name attribute holds the format code, while the number format and
            // label are written only when they are not blank.
            writer.WriteAttributeString("style", "name", null, entry.GetFormatCode());
            writer.WriteAttributeString("style", "classid", null, "Classic.Style2Class");
            if (!XmlValueConverter.IsBlank(entry.GetNumberFormat()))
                writer.WriteAttributeString("style", "text", null, entry.GetNumberFormat());
            if (!XmlValueConverter.IsBlank(entry.Label))
                writer.WriteAttributeString("style", "basestyle", null, entry.Label);

            // style_type is written only when at least one of the four flags is set; its sections
            // are each gated by one of them.
            if (entry.IsMerged || entry.IsShrinkToFit || entry.IsWrapped || entry.HasFill)
                WriteStyleType(entry, entry.CellStyle);

            // Passing true writes the font name even when it was not marked as modified.
            if (entry.FontInfo != null)
                WriteFontType(entry.FontInfo, true);

            writer.WriteEndElement();
        }

        [Attributes.Marker(true)]
        void WriteFont(int fontIndex, Aspose.Cells.Font font)
        {
            writer.WriteStartElement("font");
            // Uses the index passed by WriteFonts, so a font with GetIndex 3 gets the id "font3".
            writer.WriteAttributeString("style", "id", null, "font" + fontIndex);
            writer.WriteAttributeString("style", "classid", null, "Classic.Font");
            // Passing false writes the font name only when it is non-blank and was modified.
            WriteFontType(new FontStyles.FontStyleInfo(font), false);
            writer.WriteEndElement();
        }

        void WriteShapes(SheetExport.SheetLayoutBuilder builder)
        {
            if (builder == null)
                return;
            // A null builder or one with no shape anchors writes nothing.
            if (builder.ShapeAnchors != null && builder.ShapeAnchors.Count > 0)
            {
                foreach (Spreadsheet.Drawings.ShapeSnapshot snapshot in builder.ShapeAnchors)
                {
                    writer.WriteStartElement("shape");
                    // The id adds the sheet's index to the shape's index in its collection, plus
                    // one; a shape at index 3 on the sheet at index 2 gets "sheet6".
                    int index = builder.Sheet.Index + snapshot.Shape.GetIndexInCollection() + 1;
                    writer.WriteAttributeString("style", "id", null, "sheet" + index);
                    writer.WriteAttributeString("style", "classid", null, "Classic.Shape");
                    WriteShapeProperties(snapshot);
                    // The shape's vertical alignment is passed as the alignment; the new Style is
                    // read only for its indent level when that alignment is Left.
                    WriteTextAlignment(snapshot.Shape.GetTextBody().GetTextVerticalAlignment(), new Style(snapshot.Shape.GetParentSheet()));
                    writer.WriteEndElement();
                }
            }
        }

        /// <summary>
        /// Writes an inner shape element inside the one opened by WriteShapes; a null snapshot
        /// writes nothing.
        /// </summary>
        private void WriteShapeProperties(Spreadsheet.Drawings.ShapeSnapshot snapshot)
        {
            if (snapshot == null)
                return;
            Shape shape = snapshot.Shape;

            writer.WriteStartElement("shape");
            CommentTextBody textBody = shape.GetTextBody();
            // The alignment attributes follow only when the text body is visible; the size
            // attribute carries the horizontal alignment and alternative carries the vertical one.
            writer.WriteAttributeString("style", "default", null, XmlValueConverter.YesNoToText(textBody.IsVisible));
            if(textBody.IsVisible) {
                writer.WriteAttributeString("style", "size", null, XmlValueConverter.HorizontalAlignmentToText(textBody.GetTextHorizontalAlignment()));
                writer.WriteAttributeString("style", "alternative", null, XmlValueConverter.VerticalAlignmentToText(textBody.GetTextVerticalAlignment()));
            }

            FillFormat fill = shape.Fill;
            // Picture attributes are written only when the fill has image data.
            if(fill.ImageData != null)
            {
                FillType fillType = fill.Type;
                if(fillType == FillType.Texture)
                    writer.WriteAttributeString("style", "picture", null, "true");

                // Same id formula as in WriteShapes, so the image id matches the id of the shape
                // element that encloses it.
                int index = shape.GetWorksheet().Index + shape.GetIndexInCollection() + 1;
                writer.WriteAttributeString("style", "image", null, "sheet" + index);

                // pictureASWMF is written when aty is false.
                if(!shape.aty)
                    writer.WriteAttributeString("style", "pictureASWMF", null, "true");
            }

            MsoLineFormat line = shape.LineFormat;
            // Line attributes are written only for a visible line.
            if(line.IsVisible)
            {
                writer.WriteAttributeString("style", "isline", null, "true");
                // The cast to int drops any fractional part of the weight before it is converted
                // with the sheet's dpi, so 1.75 becomes 1.
                writer.WriteAttributeString("style", "lineweight", null, XmlValueConverter.PointsToText(shape.GetParentSheet().GetDpi(), (int)line.Weight));
                writer.WriteAttributeString("style", "linecolor", null, XmlValueConverter.ColorToHex(line.ForeColor));
                writer.WriteAttributeString("style", "linestyle", null, XmlValueConverter.DashStyleToText(line.DashStyle));

            }

            MsoTextFrame textFrame = shape.TextFrame;
            // The four margins and the Clip overflow values are written only when automatic
            // margins are off.
            if(!textFrame.IsAutoMargin)
            {
                writer.WriteAttributeString("style", "InnerLeftMargin", null, XmlValueConverter.PointsToText(shape.GetParentSheet().GetDpi(), textFrame.method_5()));
                writer.WriteAttributeString("style", "InnerRightMargin", null, XmlValueConverter.PointsToText(shape.GetParentSheet().GetDpi(), textFrame.method_7()));
                writer.WriteAttributeString("style", "InnerTopMargin", null, XmlValueConverter.PointsToText(shape.GetParentSheet().GetDpi(), textFrame.method_1()));
                writer.WriteAttributeString("style", "InnerBottomMargin", null, XmlValueConverter.PointsToText(shape.GetParentSheet().GetDpi(), textFrame.method_3()));
                writer.WriteAttributeString("style", "TextHorzOverflow", null, "Clip");
                writer.WriteAttributeString("style", "TextVertOverflow", null, "Clip");

            }

            writer.WriteEndElement();
		}


        [Attributes.Marker(true)]
        void WriteStyleType(StyleInfo.StyleEntry entry, Style style)
        {
            // Each block below is gated by one of the flags that made WriteCellStyleEntry call
            // this method.
            writer.WriteStartElement("style_type");

            // With no borders, a single border_style of "none" is written instead of the per-side
            // attributes.
            if (entry.IsShrinkToFit)
            {
                if (style.HasBorders())
                {
                    // Each call passes a _color string as the attribute prefix and a _style string
                    // as the local name; a side whose line style is None is skipped inside
                    // WriteBorder.
                    WriteBorder(style.Borders[BorderType.LeftBorder], "left_border_color", "left_border_style");
                    WriteBorder(style.Borders[BorderType.RightBorder], "right_border_color", "right_border_style");
                    WriteBorder(style.Borders[BorderType.TopBorder], "top_border_color", "top_border_style");
                    WriteBorder(style.Borders[BorderType.BottomBorder], "bottom_border_color", "bottom_border_style");
                    // The DiagonalDown border is written under the diagonaldown names and
                    // DiagonalUp under the diagonalup names.
                    WriteBorder(style.Borders[BorderType.DiagonalDown], "diagonaldown_border_color", "diagonaldown_border_style");
                    WriteBorder(style.Borders[BorderType.DiagonalUp], "diagonalup_border_color", "diagonalup_border_style");
                }
                else
                    writer.WriteAttributeString("style", "border_style", null, "none");
            }

            // Read here because it is used both inside the merged block and after style_type is
            // closed.
            TextAlignmentType alignment = style.HorizontalAlignment;
            if (entry.IsMerged)
            {
                int rotation = style.RotationAngle;
                string rotationText = null;
                string wrapMode = "word_wrap";
                // A rotation of 255 becomes the vertical wrap mode with angle "0"; a negative
                // angle is shifted into 0 to 359, so -45 becomes 315; a positive angle is written
                // as is.
                if (rotation != 0)
                {
                    if (rotation == 255)
                    {
                        wrapMode = "word_wrap_vertical";
                        rotationText = "0";
                    }
                    else if (rotation < 0)
                    {
                        rotation = 360 + rotation;
                        rotationText = rotation.ToString();
                    }
                    else
                        rotationText = rotation.ToString();

                    writer.WriteAttributeString("style", "rotation_angle", null, rotationText);
                    // A non-zero rotation writes shrink_to_fit "false" here, before the style's
                    // own ShrinkToFit is checked below.
                    writer.WriteAttributeString("style", "shrink_to_fit", null, "false");
                    writer.WriteAttributeString("style", "word_wrap", null, wrapMode);
                }

                if (style.ShrinkToFit)
                    writer.WriteAttributeString("style", "shrink_to_fit", null, "true");

                if (style.IsTextWrapped)
                    writer.WriteAttributeString("style", "word_wrap", null, "true");

                string verticalText = null;
                TextAlignmentType verticalAlignment = style.VerticalAlignment;
                // General writes no vertical alignment; Top, Bottom and Center are mapped, and any
                // other value leaves verticalText null.
                if (verticalAlignment != TextAlignmentType.General)
                {
                    switch (verticalAlignment)
                    {
                        case TextAlignmentType.Top:
                            verticalText = "text_align_vertical_top";
                            break;
                        case TextAlignmentType.Bottom:
                            verticalText = "text_align_vertical_bottom";
                            break;
                        case TextAlignmentType.Center:
                            verticalText = "text_align_vertical_center";
                            break;
                    }
                    writer.WriteAttributeString("style", "text_align_vertical", null, verticalText);
                }
                // Fill alignment adds align_fill_row here and also maps to left in
                // WriteTextAlignment.
                if (alignment == TextAlignmentType.Fill)
                    writer.WriteAttributeString("style", "align_fill_row", null, "true");
            }

            if (entry.HasFill)
            {
                Color foreground = style.ForegroundColor;
                // An explicit color is written only when there is a pattern and the color is not
                // empty; otherwise "[no_color]" is written.
                if (style.Pattern != BackgroundType.None && !foreground.IsEmpty)
                {
                    string colorText = XmlValueConverter.ColorToHex(foreground);
                    writer.WriteAttributeString("style", "foreground_color", null, colorText);
                }
                else
                    writer.WriteAttributeString("style", "foreground_color", null, "[no_color]");

            }

            if (entry.IsWrapped)
            {
                // Written only for unnamed styles or styles with protection settings. An else
                // pairs with the nearest if: hidden and locked gives cell_lock "true", hidden only
                // gives cell_protected "true:cell_hidden", locked only gives cell_lock
                // "true:calc_link", and neither gives cell_hidden "true:calc_link".
                if (style.Name == null || style.HasProtectionSettings())
                    if (style.IsFormulaHidden)
                        if (style.IsLocked)
                            writer.WriteAttributeString("style", "cell_lock", null, "true");
                        else
                            writer.WriteAttributeString("style", "cell_protected", null, "true:cell_hidden");
                    else if (style.IsLocked)
                        writer.WriteAttributeString("style", "cell_lock", null, "true:calc_link");
                    else
                        writer.WriteAttributeString("style", "cell_hidden", null, "true:calc_link");

            }

            // style_type is closed first, so text_align becomes its sibling inside the style
            // element, written only for merged entries.
            writer.WriteEndElement();
            if (entry.IsMerged)
                WriteTextAlignment(alignment, style);
        }

        internal void WriteBorder(Border border, string prefix, string localName)
        {
            // A None line style writes no attribute. Otherwise the line name is written, with the
            // color hex appended only when InternalColor.method_2 returns false.
            if (border.LineStyle == CellBorderType.None) return;
            string name = XmlValueConverter.BorderLineName(border.LineStyle);
            if (!border.InternalColor.method_2())
                name += XmlValueConverter.ColorToHex(border.Color);
            writer.WriteAttributeString(prefix, localName, null, name);
        }

        [Attributes.Marker(true)]
        void WriteTextAlignment(TextAlignmentType alignment, Style style)
        {
            writer.WriteStartElement("text_align");
            string text = null;
            // Paired cases share one value; General and any other unlisted alignment leave text
            // null, so no type attribute is written.
            switch (alignment)
            {
                case TextAlignmentType.CenterAcross:
                case TextAlignmentType.Center:
                    text = "text_align_horz_center";
                    break;
                case TextAlignmentType.Distributed:
                case TextAlignmentType.Justify:
                    text = "text_align_horz_justify";
                    break;
                case TextAlignmentType.Fill:
                case TextAlignmentType.Left:
                    text = "text_align_horz_left";
                    break;
                case TextAlignmentType.Right:
                    text = "text_align_horz_right";
                    break;
            }

            string indent = null;
            // Only Left gets an indent, of 0.353 mm per level; level 2 gives 0.706, written as
            // LengthToText of that value plus "mm".
            if (alignment == TextAlignmentType.Left)
            {
                double indentSize = style.IndentLevel * 0.353;
                indent = XmlValueConverter.LengthToText(indentSize) + "mm";
            }

            // The type attribute is written whenever text is set, and the indent follows it when
            // present.
            if (indent != null)
                if (text != null)
                {
                    writer.WriteAttributeString("style", "type", null, text);
                    writer.WriteAttributeString("style", "indent", null, indent);
                }
                else
                    writer.WriteAttributeString("style", "indent", null, indent);
            else if (text != null)
                writer.WriteAttributeString("style", "type", null, text);

            writer.WriteEndElement();
		}

        [Attributes.Marker(true)]
        void WriteFontType(FontStyles.FontStyleInfo fontInfo, bool alwaysWriteName)
        {
            // Read up front and used only by the underline switch at the end.
            FontUnderlineType underline = fontInfo.GetUnderlineType();
            writer.WriteStartElement("font_type");
            // && binds tighter than ||, so the name is written when alwaysWriteName is true, or
            // when the name is non-blank and was modified.
            if (alwaysWriteName || !XmlValueConverter.IsBlank(fontInfo.GetFontName()) && fontInfo.SourceFont.IsModified(StyleModifyFlag.FontName))
            {
                writer.WriteAttributeString("style", "fontname", null, fontInfo.GetFontName());
                writer.WriteAttributeString("style", "ascii_font", null, fontInfo.GetFontName());
            }
            // Bold and regular each write a fixed weight and hint string, so all three attributes
            // appear in both cases.
            if (fontInfo.GetBold())
            {
                writer.WriteAttributeString("style", "bold", null, "true");
                writer.WriteAttributeString("style", "weight", null, "45");
                writer.WriteAttributeString("style", "hint_weight", null, "bold");
            }
            else
            {
                writer.WriteAttributeString("style", "bold", null, "false");
                writer.WriteAttributeString("style", "weight", null, "35");
                writer.WriteAttributeString("style", "hint_weight", null, "regular");
            }

            // Italic likewise always writes all three attributes, with a fixed angle.
            if (fontInfo.GetItalic())
            {
                writer.WriteAttributeString("style", "italic", null, "true");
                writer.WriteAttributeString("style", "italic_angle", null, "12.000000");
                writer.WriteAttributeString("style", "hint_italic", null, "italic");
            }
            else
            {
                writer.WriteAttributeString("style", "italic", null, "false");
                writer.WriteAttributeString("style", "italic_angle", null, "0.000000");
                writer.WriteAttributeString("style", "hint_italic", null, "none");
            }

            if (fontInfo.GetStrikeout())
                writer.WriteAttributeString("style", "strikeout", null, "single");
            else
                writer.WriteAttributeString("style", "strikeout", null, "none");

            // A size of zero writes no size attributes; otherwise size, ascent and descent all
            // carry the same value in points.
            if (fontInfo.GetFontSize() != 0)
            {
                writer.WriteAttributeString("style", "size", null, XmlValueConverter.FontSizeToText(fontInfo.GetFontSize()) + "pt");
                writer.WriteAttributeString("style", "ascent", null, XmlValueConverter.FontSizeToText(fontInfo.GetFontSize()) + "pt");
                writer.WriteAttributeString("style", "descent", null, XmlValueConverter.FontSizeToText(fontInfo.GetFontSize()) + "pt");
            }

            // A font in the default style gets automaticcolor instead of an explicit color.
            if (!fontInfo.IsDefaultStyle)
            {
                string fontCorlor = XmlValueConverter.ColorToHex(fontInfo.GetColor());
                writer.WriteAttributeString("style", "color", null, fontCorlor);
            }
            else
                writer.WriteAttributeString("style", "automaticcolor", null, "true");

            // The double kinds map to UnderlineBold and the single kinds to UnderlineSingle, both
            // with multiline; every other type writes "none" and no multiline.
            switch (underline)
            {

                case FontUnderlineType.Double:
                case FontUnderlineType.DoubleAccounting:
                    writer.WriteAttributeString("style", "stylename", null, "UnderlineBold");
                    writer.WriteAttributeString("style", "multiline", null, "true");
                    break;
                case FontUnderlineType.Accounting:
                case FontUnderlineType.Single:
                    writer.WriteAttributeString("style", "stylename", null, "UnderlineSingle");
                    writer.WriteAttributeString("style", "multiline", null, "true");
                    break;
                default:
                    writer.WriteAttributeString("style", "stylename", null, "none");
                    break;
            }

            // Superscript is written under the shadow attribute and outline under locked, as the
            // names stand.
            if (fontInfo.GetSuperscript())
                writer.WriteAttributeString("style", "shadow", null, "true");

            if (fontInfo.GetOutline())
                writer.WriteAttributeString("style", "locked", null, "true");

            // Closes font_type; the caller closes its own style or font element.
            writer.WriteEndElement();
		}
	}
}
