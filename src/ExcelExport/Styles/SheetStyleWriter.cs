/*
 * Writes a workbook's style sheet through an HtmlWriter: a fixed header, a block for the
 * exporter's default style, one block per font in the exporter's layout, a default cell block,
 * then one block per style in the workbook's style collection. Every block is built from the same
 * property writers (number format, alignment, background, font, borders, protection), so changing
 * one of them changes every block that calls it. The exporter supplies the default style, the font
 * list, the workbook and text measurement. Output text joins fixed strings from
 * FeatureFlags.IUuZohKNx with values read from Aspose.Cells styles and fonts.
 */
namespace ExcelExport.Styles
{
    using System;
    using System.Collections;
    using System.Text;
    using Aspose.Cells;
    using App.CellFormatting;
    using CellStyles;
    using HtmlWorkbookExport;
    using HtmlWriting;
    using Resources2;
    using HtmlWriterHelpers;

    internal class SheetStyleWriter
    {
        /// <summary>
        /// Source of the default style, the layout font list, the workbook's styles and the render
        /// context used to measure indent widths.
        /// </summary>
        private HtmlWorkbookExporter exporter;
        /// <summary>
        /// Fetched once in the constructor and written twice, by WriteDefaultStyle and by
        /// WriteDefaultCellStyle.
        /// </summary>
        private Style defaultStyle;

        internal SheetStyleWriter(HtmlWorkbookExporter exporter)
        {
            Runtime3.Bootstrap.Initialize();
            this.exporter = exporter;
            this.defaultStyle = this.exporter.GetDefaultStyle();
        }

        /// <summary>
        /// The order of the calls below sets the order of blocks in the output. The writer is
        /// flushed only at the end, so the early return under flag 23292 writes nothing and flushes
        /// nothing.
        /// </summary>
        internal void WriteStyleSheet(HtmlWriter writer)
        {
            if (FeatureFlags.iew(23292)) return;
            writer.WriteText(FeatureFlags.IUuZohKNx(613716));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613724));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613778));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613836));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613846));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613898));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613956));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(613964));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614032));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614044));
            WriteDefaultStyle(writer);
            WriteFontStyles(writer);
            WriteDefaultCellStyle(writer);
            WriteCellStyles(writer);
            writer.FlushWriter();
        }

        /// <summary>
        /// Passes true for both writeGeneral and writeColor, so the fallback number format line and
        /// the font colour are written even when the default style sets neither.
        /// </summary>
        private void WriteDefaultStyle(HtmlWriter writer)
        {
            Style style = this.defaultStyle;
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614086));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614104));
            this.WriteNumberFormat(writer, style, true);
            this.WriteAlignment(writer, style);
            this.WriteBackground(writer, style);
            this.WriteFont(writer, style.Font, true);
            this.WriteBorders(writer, style);
            this.WriteProtection(writer, style);
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614112));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614162));
        }

        /// <summary>
        /// Each font's position in the layout list becomes its class suffix, so the third font is
        /// written with index 2.
        /// </summary>
        private void WriteFontStyles(HtmlWriter writer)
        {
            ArrayList fonts = this.exporter.GetLayout().Fonts;
            for (int index = 0; index < fonts.Count; index++)
            {
                Font font = (Font) fonts[index];
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614200) + EnumConverters.IntToText(index));
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614214));
                // writeColor is true, so the colour line is written even when
                // StoredColor.method_2() is true.
                this.WriteFont(writer, font, true);
                writer.WriteText(FeatureFlags.IUuZohKNx(614222));
            }
        }

        private void WriteDefaultCellStyle(HtmlWriter writer)
        {
            Style style = this.defaultStyle;
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614230));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614238));
            this.WriteNumberFormat(writer, style, true);
            this.WriteAlignment(writer, style);
            this.WriteBackground(writer, style);
            this.WriteFont(writer, style.Font, true);
            this.WriteBorders(writer, style);
            this.WriteProtection(writer, style);
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614294));
        }

        /// <summary>
        /// Styles are visited by position, and that position becomes the selector suffix in
        /// WriteCellStyle.
        /// </summary>
        private void WriteCellStyles(HtmlWriter writer)
        {
            StyleCollection styles = this.exporter.Workbook.Worksheets.GetStyles();
            for (int index = 0; index < styles.Count; index++)
            {
                Style style = styles.StyleAt(index);
                this.WriteCellStyle(writer, style, index);
            }
        }

        /// <summary>
        /// Writes nothing when flag 23296 is false. Styles where IsCellStyle() is true and those
        /// where it is false get different selector prefixes.
        /// </summary>
        private void WriteCellStyle(HtmlWriter writer, Style style, int index)
        {
            if (!FeatureFlags.iew(23296)) return;
            if (!style.IsCellStyle())
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614340) + EnumConverters.IntToText(index));
            else
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614356) + EnumConverters.IntToText(index));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614364));
            if (style.IsCellStyle())
            {
                string parent = FeatureFlags.IUuZohKNx(614372);
                // A parent index of 0 or less keeps the fixed default parent text; a positive
                // index, such as 3, is written between two fixed strings.
                if (style.GetParentIndex() > 0) parent = FeatureFlags.IUuZohKNx(614426) + EnumConverters.IntToText(style.GetParentIndex()) + FeatureFlags.IUuZohKNx(614476);
                writer.WriteIndented(parent);
            }
            // Passing IsCellStyle() means the fallback number format line is written only for cell
            // styles.
            this.WriteNumberFormat(writer, style, style.IsCellStyle());
            this.WriteAlignment(writer, style);
            this.WriteBackground(writer, style);
            // The font and border lines are written only when GikXRCuE1() or UDnuGM9HW() returns
            // non-null, and writeColor false writes the font colour only when
            // StoredColor.method_2() is false.
            if (style.GikXRCuE1() != null) this.WriteFont(writer, style.Font, false);
            if (style.UDnuGM9HW() != null) this.WriteBorders(writer, style);
            this.WriteProtection(writer, style);
            if (!style.IsCellStyle())
            {
                string name = style.Name;
                // Only styles where IsCellStyle() is false get a name line, and only when Name is
                // non-empty.
                if (name != null && name.Length > 0) writer.WriteIndented(FeatureFlags.IUuZohKNx(614482) + name + FeatureFlags.IUuZohKNx(614518));
            }
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614524));
        }

        /// <summary>
        /// Writes one line whose middle depends on IsLocked and IsFormulaHidden, giving four
        /// possible outputs.
        /// </summary>
        private void WriteProtection(HtmlWriter writer, Aspose.Cells.Style style) => writer.WriteIndented(FeatureFlags.IUuZohKNx(614532) + (style.IsLocked ? FeatureFlags.IUuZohKNx(614590) : FeatureFlags.IUuZohKNx(614568)) + (style.IsFormulaHidden ? FeatureFlags.IUuZohKNx(614626) : FeatureFlags.IUuZohKNx(614608)) + FeatureFlags.IUuZohKNx(614642));

        /// <summary>
        /// Custom takes precedence. When it is empty and Number is above 0, the format text is
        /// looked up from the workbook settings by that number; Number 0 yields no format.
        /// </summary>
        private void WriteNumberFormat(HtmlWriter writer, Style style, bool writeGeneral)
        {
            string format = style.Custom;
            if (format == null || format.Length == 0)
            {
                if (style.Number > 0) format = style.GetWorksheets().GetWorkbook().Settings.method_3().T6luatGVD(style.Number);
            }
            if (format != null && format.Length > 0)
            {
                // The format text passes through ETxAcrDgl before it is written.
                format = HtmlWriterHelpers.HtmlWriterHelper.ETxAcrDgl(format);
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614648) + format.ToString() + FeatureFlags.IUuZohKNx(614692));
                return;
            }
            // Reached only when no format text was found.
            if (writeGeneral) writer.WriteIndented(FeatureFlags.IUuZohKNx(614700));
        }

        /// <summary>
        /// Writes nothing when flag 23300 is false. Horizontal and vertical alignment are always
        /// written, and a wrap line is written in both cases.
        /// </summary>
        private void WriteAlignment(HtmlWriter writer, Style style)
        {
            if (!FeatureFlags.iew(23300)) return;
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614758) + HtmlWriterHelper.caknsuUSr(style.HorizontalAlignment) + FeatureFlags.IUuZohKNx(614764));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(614770) + HtmlWriterHelper.foa(style.VerticalAlignment) + FeatureFlags.IUuZohKNx(614776));
            if (style.IsTextWrapped)
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614782));
            else
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614826));
            if (style.IndentLevel > 0)
            {
                writer.WriteIndented(FeatureFlags.IUuZohKNx(614870) + EnumConverters.IntToText(style.IndentLevel) + FeatureFlags.IUuZohKNx(614920));
                // The padding side comes from the character at index 11 of the horizontal
                // alignment text. 'l' and 'r' each get padding, and any other character gets only
                // the indent level line.
                int indentWidth = this.GetIndentWidth(style);
                char side = HtmlWriterHelper.caknsuUSr(style.HorizontalAlignment)[11];
                if (side == 'l')
                    writer.WriteIndented(FeatureFlags.IUuZohKNx(614926) + EnumConverters.IntToText(indentWidth) + FeatureFlags.IUuZohKNx(614958));
                else if (side == 'r')
                    writer.WriteIndented(FeatureFlags.IUuZohKNx(614968) + EnumConverters.IntToText(indentWidth) + FeatureFlags.IUuZohKNx(615002));
            }
            // An angle of 255 writes its own line and returns, so none of the lines after it are
            // written. An angle of 0 writes no rotation line.
            if (style.RotationAngle == 255)
            {
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615012));
                return;
            }
            if (style.RotationAngle != 0) writer.WriteIndented(FeatureFlags.IUuZohKNx(615060) + EnumConverters.IntToText(style.RotationAngle) + FeatureFlags.IUuZohKNx(615088));
        }

        /// <summary>
        /// Measures a fixed sample string in the style's font and multiplies by the indent level; a
        /// 7 px sample at level 3 gives 21 px.
        /// </summary>
        private int GetIndentWidth(Style style)
        {
            int width = this.exporter.GetRenderContext().MeasureWidthForStyle(style, FeatureFlags.IUuZohKNx(615094));
            return width * style.IndentLevel;
        }

        /// <summary>
        /// Writes nothing when flag 23304 is false. Otherwise it always writes two lines, keeping
        /// the default colour texts unless a colour's method_2() returns false.
        /// </summary>
        public void WriteBackground(HtmlWriter writer, Aspose.Cells.Style style)
        {
            if (!FeatureFlags.iew(23304)) return;
            string background = FeatureFlags.IUuZohKNx(615100);
            string foreground = FeatureFlags.IUuZohKNx(615112);
            string pattern = "";
            switch (style.Pattern)
            {
                // With no pattern, both default colours stay and the pattern text is empty.
                case Aspose.Cells.BackgroundType.None:
                    break;
                case Aspose.Cells.BackgroundType.Solid:
                    // For a solid fill, ForegroundColor is written as the background colour and
                    // the foreground default is kept.
                    if (!style.InternalForegroundColor.method_2()) background = FeatureFlags.IUuZohKNx(615142) + EnumConverters.ColorToRgbHex(style.ForegroundColor);
                    pattern = FeatureFlags.IUuZohKNx(615148);
                    break;
                default:
                    // Other patterns write both colours and append the name from
                    // PatternNames.cUrZR86PD.
                    if (!style.InternalBackgroundColor.method_2()) background = FeatureFlags.IUuZohKNx(615124) + EnumConverters.ColorToRgbHex(style.BackgroundColor);
                    if (!style.InternalForegroundColor.method_2()) foreground = FeatureFlags.IUuZohKNx(615130) + EnumConverters.ColorToRgbHex(style.ForegroundColor);
                    pattern = FeatureFlags.IUuZohKNx(615136) + FillPatternNames.PatternNames.cUrZR86PD(style.Pattern);
                    break;
            }
            writer.WriteIndented(FeatureFlags.IUuZohKNx(615162) + background + FeatureFlags.IUuZohKNx(615190));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(615196) + foreground + pattern + FeatureFlags.IUuZohKNx(615226));
        }

        /// <summary>
        /// Writes nothing when flag 23308 is false. Size, weight and an italic line are always
        /// written; strikeout and underline lines appear only when those are set.
        /// </summary>
        private void WriteFont(HtmlWriter writer, Aspose.Cells.Font font, bool writeColor)
        {
            if (!FeatureFlags.iew(23308)) return;
            if (!font.StoredColor.method_2() || writeColor)
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615232) + EnumConverters.ColorToRgbHex(font.Color) + FeatureFlags.IUuZohKNx(615252));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(615258) + EnumConverters.IntToText(font.Size) + FeatureFlags.IUuZohKNx(615284));
            writer.WriteIndented(FeatureFlags.IUuZohKNx(615294) + EnumConverters.IntToText(font.GetWeight()) + FeatureFlags.IUuZohKNx(615324));
            if (font.IsItalic)
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615330));
            else
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615372));
            if (font.IsStrikeout) writer.WriteIndented(FeatureFlags.IUuZohKNx(615414));
            if (font.Underline != Aspose.Cells.FontUnderlineType.None) writer.WriteIndented(FeatureFlags.IUuZohKNx(615478) + HtmlWriterHelper.AX3tYyyIV(font.Underline));
            // A non-zero method_11() value is written after the font name; otherwise only the name
            // is written.
            if (font.method_11() != 0)
            {
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615484) + font.Name + FeatureFlags.IUuZohKNx(615516) + System.Convert.ToString(font.method_11()) + FeatureFlags.IUuZohKNx(615524));
                return;
            }
            writer.WriteIndented(FeatureFlags.IUuZohKNx(615530) + font.Name + FeatureFlags.IUuZohKNx(615562));
        }

        /// <summary>
        /// Writes nothing when flag 23312 is false. When HasBorders() is true, the sides are
        /// written in top, right, bottom, left order, and each diagonal only when its Borders entry
        /// is non-null.
        /// </summary>
        private void WriteBorders(HtmlWriter writer, Aspose.Cells.Style style)
        {
            if (!FeatureFlags.iew(23312)) return;
            if (style.HasBorders())
            {
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615570) + GetBorderCss(style, Aspose.Cells.BorderType.TopBorder) + FeatureFlags.IUuZohKNx(615598));
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615604) + GetBorderCss(style, Aspose.Cells.BorderType.RightBorder) + FeatureFlags.IUuZohKNx(615636));
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615642) + GetBorderCss(style, Aspose.Cells.BorderType.BottomBorder) + FeatureFlags.IUuZohKNx(615676));
                writer.WriteIndented(FeatureFlags.IUuZohKNx(615682) + GetBorderCss(style, Aspose.Cells.BorderType.LeftBorder) + FeatureFlags.IUuZohKNx(615712));
                if (style.Borders[Aspose.Cells.BorderType.DiagonalDown] != null)
                    writer.WriteIndented(FeatureFlags.IUuZohKNx(615718) + GetBorderCss(style, Aspose.Cells.BorderType.DiagonalDown) + FeatureFlags.IUuZohKNx(615760));
                if (style.Borders[Aspose.Cells.BorderType.DiagonalUp] != null)
                    writer.WriteIndented(FeatureFlags.IUuZohKNx(615766) + GetBorderCss(style, Aspose.Cells.BorderType.DiagonalUp) + FeatureFlags.IUuZohKNx(615804));
                return;
            }
            // A style without borders gets this single line in place of the side lines.
            writer.WriteIndented(FeatureFlags.IUuZohKNx(615810));
        }

        private string GetBorderCss(Aspose.Cells.Style style, Aspose.Cells.BorderType borderType)
        {
            Aspose.Cells.Border border = style.Borders[borderType];
            Aspose.Cells.CellBorderType lineStyle = border.LineStyle;
            // A None line style returns fixed text with no colour part.
            if (lineStyle == Aspose.Cells.CellBorderType.None) return FeatureFlags.IUuZohKNx(615840);
            StringBuilder css = new StringBuilder(FillPatternNames.PatternNames.dqr(lineStyle));
            // The colour is appended as hex only when InternalColor.method_2() is false; otherwise
            // fixed text is appended.
            if (!border.InternalColor.method_2())
                css.Append(FeatureFlags.IUuZohKNx(615852) + EnumConverters.ColorToRgbHex(border.Color));
            else
                css.Append(FeatureFlags.IUuZohKNx(615860));
            return css.ToString();
        }
    }
}
