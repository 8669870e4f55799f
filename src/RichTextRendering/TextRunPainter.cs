/*
 * Wraps one text run as a drawable item. The constructor measures the run and sets Width and
 * Height, and Draw later adds a PageTextRun for it to the page group. Both paths build their font
 * through CreateFont. Drawing places the text one ascent above the given point, so that point acts
 * as the baseline.
 */
namespace RichTextRendering
{
    internal class TextRunPainter : Layout.DrawableItem
    {
        private Items.TextRun run;

        public TextRunPainter(Items.TextRun textRun)
        {
            run = textRun;
            System.Drawing.SizeF size;
            // When the text equals one resource string, the height comes from measuring a second
            // resource string; then the text is emptied and the width set to 0, so the item keeps
            // a line height but takes no width.
            if (run.Text == Resources2.FeatureFlags.GetString(308474))
            {
                run.Text = Resources2.FeatureFlags.GetString(308480);
                size = Measure(run);
                run.Text = "";
                size.Width = 0f;
            }
            else
            {
                size = Measure(textRun);
            }

            base.Height = size.Height;
            base.Width = size.Width;
        }

        public override void Draw(ref PageGroups.PageGroup context, System.Drawing.PointF location)
        {
            float x = location.X;
            float y = location.Y;
            DrawRun(ref context, run, new System.Drawing.PointF(x, y));
        }

        private System.Drawing.SizeF Measure(Items.TextRun textRun)
        {
            Fonts.FontHandle font = CreateFont(textRun);
            Shapes.PageTextRun textBox = new Shapes.PageTextRun(font, System.Drawing.Color.Black,
                new System.Drawing.PointF(0f, 0f), textRun.Text, textRun.Font.IsSuperscript,
                textRun.Font.IsSubscript);
            // The width is that of the text as drawn; the height comes from a resource sample
            // string in the same font, with the size truncated to int.
            System.Drawing.SizeF size = new System.Drawing.SizeF(textBox.Size.Width,
                FontFaceMetrics.LoadedFont.MeasureTextBox(font.GetFamilyName(), (int)font.GetSize(),
                    Resources2.FeatureFlags.GetString(308486), font.GetStyle()).Height);
            return size;
        }

        private void DrawRun(ref PageGroups.PageGroup context, Items.TextRun textRun, System.Drawing.PointF location)
        {
            Fonts.FontHandle font = CreateFont(textRun);
            // Empty text draws nothing.
            if (textRun.Text.Length > 0)
            {
                // The font's RGB values are kept but alpha is forced to 255, so drawn text is
                // always opaque.
                int alpha = 255;
                byte red = textRun.Font.Color.R;
                byte green = textRun.Font.Color.G;
                System.Drawing.Color fontColor = textRun.Font.Color;
                System.Drawing.Color color = System.Drawing.Color.FromArgb(alpha, red, green, fontColor.B);
                // Carriage returns become spaces, and the run's text is changed in place.
                textRun.Text = textRun.Text.Replace('\r', ' ');
                Shapes.PageTextRun textBox = new Shapes.PageTextRun(font, color,
                    new System.Drawing.PointF(location.X, location.Y - font.GetAscent()), textRun.Text, textRun.Font.IsSuperscript,
                    textRun.Font.IsSubscript);
                context.Add(textBox);
            }
        }

        private Fonts.FontHandle CreateFont(Items.TextRun textRun)
        {
            // The size is clamped to at least 1, so a size of 0 becomes 1; any underline type
            // other than None maps to Underline.
            float size = System.Math.Max(1f, textRun.Font.Size);
            System.Drawing.FontStyle style =
                (textRun.Font.IsBold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular) |
                (textRun.Font.IsItalic ? System.Drawing.FontStyle.Italic : System.Drawing.FontStyle.Regular) |
                (textRun.Font.IsStrikeout ? System.Drawing.FontStyle.Strikeout : System.Drawing.FontStyle.Regular) |
                (textRun.Font.Underline != Aspose.Cells.FontUnderlineType.None ? System.Drawing.FontStyle.Underline : System.Drawing.FontStyle.Regular);
            return Fonts.FontHandle.Create(textRun.Font.Name, size, style);
        }
    }
}
