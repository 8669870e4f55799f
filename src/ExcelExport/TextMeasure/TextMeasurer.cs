/*
 * Measures text widths in pixels and finds how many leading characters of a string fit a given
 * pixel width. Widths come from font metrics that FontLoader finds for a System.Drawing font built
 * from an Aspose.Cells font, converted to pixels with the workbook's DPI. Fit counts start from an
 * average character width and then step one character at a time through MeasureWidth. Fit results
 * are cached per font, text and width. The style-based entry points drop a font whose index is 0,
 * so the default font is measured instead.
 */
namespace ExcelExport.TextMeasure
{
    using System;
    using System.Collections;
    using System.Drawing;
    using Aspose.Cells;
    using FontCatalog;
    using Resources2;
    using MeasureCaching;
    using HtmlWriterHelpers;

    internal class TextMeasurer
    {
        private Graphics graphics;
        private System.Drawing.Font defaultFont;
        private int dpi;
        private Hashtable widthCache;
        private Hashtable fitCache;

        internal TextMeasurer(Workbook workbook)
        {
            Runtime3.Bootstrap.Initialize();
            // 96 is set first and then replaced by the workbook's DPI below.
            this.dpi = 96;
            this.widthCache = new Hashtable();
            this.fitCache = new Hashtable();
            Bitmap bitmap = new Bitmap(10, 10);
            this.graphics = Graphics.FromImage(bitmap);
            // The default font comes from workbook.Worksheets.teWNlluGJM(); MeasureWidth uses it
            // whenever no font is passed.
            this.defaultFont = this.ToDrawingFont(workbook.Worksheets.teWNlluGJM());
            this.dpi = workbook.Worksheets.GetDpi();
        }

        internal int MeasureWidthForStyle(Style style, string text)
        {
            Aspose.Cells.Font font = null;
            if(style != null)
            {
                font = style.GikXRCuE1();
                // A font with index 0 is treated as null, so MeasureWidth falls back to
                // defaultFont.
                if(font != null && font.GetIndex() == 0) font = null;
            }

            return this.MeasureWidth(font, text);
        }

        internal int MeasureWidth(Aspose.Cells.Font font, string text)
        {
            // Returns 0 when flag 23316 is set, and also for null or empty text.
            if(FeatureFlags.iew(23316)) return 0;
            if(text == null || text.Length <= 0) return 0;
            MeasureCacheKey key = new MeasureCacheKey(font, text);
            // A width stored under the same font and text key is returned without measuring.
            object cached = this.widthCache[key];
            if(cached != null) return (int) cached;
            System.Drawing.Font drawingFont = this.defaultFont;
            if(font != null) drawingFont = this.ToDrawingFont(font);
            CharacterRange[] ranges = new CharacterRange[1];
            ranges[0] = new CharacterRange(0, text.Length);
            CharacterRange[] measuredRanges = ranges;
            StringFormat format = new StringFormat();
            format.SetMeasurableCharacterRanges(measuredRanges);
            FontFaceMetrics.LoadedFont metrics = FontLoader.FindFont(drawingFont.Name, drawingFont.Style, false);
            // Scales the metric width to the font's size, and Q3rkSKpyf then converts it to pixels
            // using dpi.
            float width = metrics.MeasureScaledWidth(text, drawingFont.Size);
            int pixels = HtmlWriterHelpers.HtmlWriterHelper.Q3rkSKpyf(this.dpi, width);
            return pixels;
        }

        internal int MeasureText(Style style, string text) => this.MeasureWidthForStyle(style, text);

        internal int MeasureRun(Aspose.Cells.Font font, string text) => this.MeasureWidth(font, text);

        internal int CountFittingCharsForStyle(Style style, string text, int width)
        {
            Aspose.Cells.Font font = null;
            if(style != null)
            {
                font = style.GikXRCuE1();
                if(font != null && font.GetIndex() == 0) font = null;
            }

            return this.CountFittingChars(font, text, width);
        }

        /// <summary>
        /// Width left after the first length characters, less a 4 px margin; with width 95 and an
        /// 88 px prefix the result is 3.
        /// </summary>
        internal int RemainingSpace(Aspose.Cells.Font font, string text, int width, int length)
        {
            string part = text.Substring(0, length);
            int partWidth = this.MeasureWidth(font, part);
            return width - partWidth - 4;
        }

        /// <summary>
        /// Returns -1 when the whole text is narrower than width, 0 when it is exactly as wide, and
        /// otherwise a character count.
        /// </summary>
        internal int CountFittingChars(Aspose.Cells.Font font, string text, int width)
        {
            if(FeatureFlags.iew(23320)) return 0;
            MeasureCacheKey key = new MeasureCacheKey(font, text, width);
            object cached = this.fitCache[key];
            if(cached != null) return (int) cached;
            int textWidth = this.MeasureWidth(font, text);
            int count = 0;
            int length = 0;
            float charWidth = 0;
            if(textWidth < width)
            {
                count = -1;
            }
            else if(textWidth == width)
            {
                count = 0;
            }
            else
            {
                length = text.Length;
                charWidth = (float) textWidth / (float) length;
                // For text wider than 1600 px, the measured width of a fixed sample string
                // replaces the average.
                if(textWidth > 1600) charWidth = this.MeasureWidth(font, FeatureFlags.IUuZohKNx(615886));
                count = (int)(width / charWidth);
                // Capped at the text length so that Substring in RemainingSpace stays in range.
                if(count > length) count = length;
                int remaining = this.RemainingSpace(font, text, width, count);
                // Trace: text 200 px long with 20 characters gives charWidth 10, and width 95
                // gives count 9. Stepping happens only when the remaining space is more than one
                // character width from zero. Positive space counts up until the space is no longer
                // positive, then backs off one; negative space counts down until it is no longer
                // negative.
                if(Math.Abs(remaining) > charWidth)
                {
                    if(remaining > 0)
                    {
                        for(; remaining > 0; remaining = this.RemainingSpace(font, text, width, count)) count ++;
                        count --;
                    }
                    else
                    {
                        while(remaining < 0)
                        {
                            count --;
                            remaining = this.RemainingSpace(font, text, width, count);
                        }
                    }
                }
            }

            this.fitCache[key] = count;
            return count;
        }

        private System.Drawing.Font ToDrawingFont(Aspose.Cells.Font font)
        {
            // Returns null when flag 23324 is set.
            if(FeatureFlags.iew(23324)) return null;
            string name = FeatureFlags.IUuZohKNx(615892);
            int size = 10;
            FontStyle style = FontStyle.Regular;
            // A null font keeps the fixed default name at 10 points with regular style.
            if(font != null)
            {
                name = font.Name;
                size = font.Size;
                if(font.IsBold) style |= FontStyle.Bold;
                if(font.IsItalic) style |= FontStyle.Italic;
                if(font.IsStrikeout) style |= FontStyle.Strikeout;
                if(font.Underline != Aspose.Cells.FontUnderlineType.None) style |= FontStyle.Underline;
            }

            return new System.Drawing.Font(name, size, style, GraphicsUnit.Point);
        }

        /// <summary>
        /// Truncates toward zero; 12 points at 96 dpi gives 16 px.
        /// </summary>
        internal int PointsToPixels(double points)
        {
            double pixels = points * this.dpi / 72;
            return (int) pixels;
        }

        /// <summary>
        /// The inverse of PointsToPixels without truncation; 16 px at 96 dpi gives 12.0 points.
        /// </summary>
        internal double PixelsToPoints(int pixels) => pixels * 72d / this.dpi;
    }
}
