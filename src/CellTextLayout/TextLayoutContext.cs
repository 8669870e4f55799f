/*
 * Measures rich-text runs against a width to find where a line of cell text must break.
 * EstimateLineCount turns a font into a small pixel padding based on its digit widths. BreakLine
 * takes that padding off both sides, walks the runs one character at a time, and reports the run
 * and character where the next line starts, with the line size and baseline. BreakLine changes the
 * runs it is given by filling in missing fonts and trimming or stripping their text.
 */
namespace CellTextLayout
{
    internal class TextLayoutContext
    {
        internal System.Collections.ArrayList Runs;
        internal float LeftIndent;
        internal float TopIndent;
        internal float RightIndent;
        internal float BottomIndent;
        internal float LineSpacing;
        internal System.Drawing.SizeF TextSize;
        internal float LineHeight;
        internal static float FirstValue(float value, double[] values) => value;

        public static int EstimateLineCount(string fontName, int fontSize, System.Drawing.FontStyle style)
        {
            // Converts points to 96-DPI pixels by way of twips (×20, then ÷1440), rounding to the
            // nearest value by adding half of 1440; for example, 11 points gives 21840 / 1440 =
            // 15.
            int pixelSize = fontSize * 20 * 96 + 720;
            pixelSize /= 1440;
            pixelSize = ~pixelSize + 1;
            int[] digitWidths = new int[10];
            FontFaceMetrics.LoadedFont measurer = FontCatalog.FontLoader.FindFont(fontName, style, false);
            // Measures the ten characters '0' through '9' (codes 48 to 57) at the absolute pixel
            // size.
            for (int digit = 48; digit < 58; digit++)
            {
                Metrics.CharMetrics metrics = measurer.ComputeCharMetrics(System.Math.Abs(pixelSize), (char)digit, fontSize);
                digitWidths[digit - 48] = metrics.Width;
            }

            int total = 0;
            int width = 0;
            int maxWidth = 0;
            maxWidth = digitWidths[0];

            for (int index = 0; index < 10; index++)
            {
                width = digitWidths[index];
                total += width;
                if (maxWidth < width) maxWidth = width;
            }

            // Takes the average digit width rounded up, then a quarter of that rounded up: digit
            // widths totalling 80 give an average of 8 and a result of 2.
            int average = (total + 9) / 10;
            if (maxWidth < average) maxWidth = average;
            return (average + 3) / 4;
        }

        internal bool BreakLine(Aspose.Cells.Font defaultFont, float maxWidth, System.Collections.ArrayList runs, bool keepLeadingSpace,
            bool singleChar, out int runIndex, out int charIndex,
            out System.Drawing.SizeF size, out float baseline)
        {
            float width = 0f;
            float height = 0f;
            int charCount = -1;
            int breakChar = -1;
            int breakRun = -1;
            int breakPosition = -1;
            float breakWidth = 0f;
            charIndex = -1;
            runIndex = -1;
            size = default(System.Drawing.SizeF);
            baseline = 0f;
            float fontSize = 0f;
            float runHeight = 0f;
            // Both paddings are 1 when there are no runs; otherwise they come from the first run's
            // font, with one extra pixel on the right.
            int leftPadding = 1;
            int rightPadding = 1;
            if (runs.Count > 0)
            {
                Items.TextRun first = (Items.TextRun)runs[0];
                if (first.Font == null) first.Font = defaultFont;
                leftPadding = EstimateLineCount(first.Font.Name, first.Font.Size, first.Font.GetFontStyle());
                rightPadding = EstimateLineCount(first.Font.Name, first.Font.Size, first.Font.GetFontStyle()) + 1;
            }

            for (int runPosition = 0; runPosition < runs.Count; runPosition++)
            {
                Items.TextRun run = (Items.TextRun)runs[runPosition];
                // Leading whitespace of the first run is dropped unless the caller keeps it, and
                // the trimmed text is written back to the run.
                if (runPosition == 0 && !keepLeadingSpace) run.Text = run.Text.TrimStart();
                runIndex++;
                if (run.Font == null) run.Font = defaultFont;
                FontFaceMetrics.LoadedFont measurer = FontCatalog.FontLoader.FindFont(run.Font.Name, run.Font.GetFontStyle(),
                    false);
                fontSize = run.Font.Size;
                baseline = measurer.BaselineToPixels(run.Font.Size);
                runHeight = FontFaceMetrics.LoadedFont.MeasureTextBox(run.Font.Name, run.Font.Size,
                    Resources2.FeatureFlags.GetString(308492), run.Font.GetFontStyle()).Height;
                if (height < runHeight) height = runHeight;
                // A line-break run ends the line at once, with width 1 and the tallest height seen
                // so far, and returns the index of the break run itself.
                if (run.Kind == TextRuns.RunKind.LineBreak)
                {
                    size.Width = 1f;
                    size.Height = height;
                    charIndex = 0;
                    return true;
                }

                run.Text = run.Text.Replace(Resources2.FeatureFlags.GetString(308498), "");
                for (int position = 0; position < run.Text.Length; position++)
                {
                    charCount++;
                    char character = run.Text[position];
                    fontSize = run.Font.Size;
                    float advance = measurer.GetCharAdvance(character, fontSize);
                    // Subscript and superscript characters take 60% of their normal advance.
                    if (run.Font.IsSubscript || run.Font.IsSuperscript) advance *= 0.6f;
                    // Hyphen, slash and space are break points; the latest one is kept, and
                    // breakWidth is the width before that character, so it is left out of the line
                    // width.
                    if (character == '-' || character == '/' || character == ' ')
                    {
                        if (breakPosition < charCount && position < run.Text.Length)
                        {
                            breakRun = runIndex;
                            breakChar = position;
                            breakWidth = width;
                            breakPosition = charCount;
                        }
                    }

                    // A line overflows when the next character would pass the width left after
                    // both paddings, or, in singleChar mode, at the second character overall.
                    if (width + advance > maxWidth - leftPadding - rightPadding || singleChar && charCount > 0)
                    {
                        // An overflow on a run's first character breaks at the end of the previous
                        // run; if this is the first run, nothing fits and the method returns
                        // false.
                        if (position == 0)
                        {
                            runIndex--;
                            if (runIndex < 0)
                            {
                                charIndex = 0;
                                size.Width = width;
                                size.Height = height;
                                return false;
                            }

                            charIndex = ((Items.TextRun)runs[runIndex]).Text.Length;
                            size.Width = width;
                            size.Height = height;
                        }
                        else if (breakPosition >= 0)
                        {
                            runIndex = breakRun;
                            charIndex = breakChar + 1;
                            size.Width = breakWidth;
                            size.Height = height;
                        }
                        else if (runIndex > 0 && breakPosition < 0)
                        {
                            runIndex--;
                            charIndex = int.MaxValue;
                            size.Width = width;
                            size.Height = height;
                        }
                        else
                        {
                            if (runIndex >= 0) charIndex = position;
                            size.Width = width;
                            size.Height = height;
                        }

                        return true;
                    }

                    width += advance;
                }
            }

            // When all runs fit, the method returns false with charIndex -1 and runIndex at the
            // last run.
            size.Width = width;
            size.Height = height;
            return false;
        }
    }
}
