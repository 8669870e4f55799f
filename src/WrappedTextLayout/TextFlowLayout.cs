/*
 * Lays out a list of styled text runs inside a rectangle, wraps them to the rectangle's width and
 * draws them. Draw first records the render context and a reference line height. SplitItems then
 * breaks runs at line-break characters and at pattern matches and measures every piece.
 * ArrangeLines gives each piece a position, splitting runs that overflow. AlignHorizontally and
 * AlignVertically shift those positions to match the alignment options, and AlignBaselines lines
 * up runs of different heights on each line. Every step edits the caller's items list in place and
 * reads the renderContext, scaleX, scaleY and averageLineHeight fields, so the steps must run in
 * the order Draw uses.
 */
using System;
using System.Collections;
using RenderTargets;
using TextFormatting;
using System.Drawing;
using System.Text.RegularExpressions;
using Annotations.Rendering;
using TextLayout;
using TextRuns;

namespace WrappedTextLayout
{
    /// <summary>
    /// 处理文字排列，并给出每行字符串与当前的区域，自动换行
    /// </summary>
    internal class TextFlowLayout
    {
        /// <summary>
        ///用于测量字符串的区域大小的对象
        /// </summary>
        private RenderContext renderContext;

        /// <summary>
        ///需要写入的区域
        /// </summary>
        private RectangleF area;

        /// <summary>
        ///排列方式
        /// </summary>
        private TextFormatOptions formatOptions;


        /// <summary>
        ///需要进行处理的文字内容
        /// </summary>
        private ArrayList items;

        /// <summary>
        ///需要写入的字体
        /// </summary>
        private Font font;

        /// <summary>
        ///平均行高
        /// </summary>
        private float averageLineHeight;

        /// <summary>
        ///文字横向的缩放倍数
        /// </summary>
        private float scaleX,scaleY;//y轴缩放倍数

        /// <summary>
        /// 构造实例
        /// </summary>
        /// <param name="area">需要写入的区域</param>
        /// <param name="options">排列方式</param>
        /// <param name="items">需要写入的内容</param>
        /// <param name="font">字体</param>
        public TextFlowLayout(RectangleF area, TextFormatOptions options, ArrayList items, Font font) : this(area,options,items,font,1,1)
        {
        }

        /// <summary>
        /// Stores the inputs without copying the list, so later layout work changes the caller's
        /// ArrayList. The scale factors multiply every measured width and height, and the shorter
        /// constructor passes 1 for both.
        /// </summary>
        public TextFlowLayout(RectangleF area, TextFormatOptions options, ArrayList items, Font font,float scaleX,float scaleY)
        {
            this.area = area;
            formatOptions = options;
            this.items = items;
            this.font = font;
            this.scaleX = scaleX;
            this.scaleY = scaleY;
        }
        /// <summary>
        /// Draws nothing when the area is empty or there are no items. Each pass needs the results
        /// of the pass before it: measured sizes from SplitItems, bounds from ArrangeLines, then
        /// the alignment shifts.
        /// </summary>
        public void Draw(RenderContext context)
        {
            // Must be set before any measuring, because MeasureString and GetLineSpacing both go
            // through this context.
            renderContext = context;
            // Measures a fixed two-character sample in the base font and scales it vertically.
            // ArrangeLines uses the result as the line advance when a line ends before any text
            // run has set its height, and AlignVertically uses it for empty lines.
            averageLineHeight = renderContext.MeasureString("【中", font).Height * scaleY;//获得字符串的大小

            // A zero or negative width or height stops here, after the average height has already
            // been measured.
            if (!IsAreaValid())
            {
                return;
            }
            // A null or empty list skips layout and drawing entirely.
            if (items != null && items.Count > 0)
            {
                StringFormat format = new StringFormat();
                format.Alignment = formatOptions.GetHorizontalAlignment();
                format.LineAlignment = formatOptions.GetVerticalAlignment();

                // After this call the list holds Text, LineBreak and Marker items, each with a
                // scaled measuredSize; ArrangeLines depends on those sizes.
                this.SplitItems(items);

                // All nine combinations start with ArrangeLines, which places lines from the
                // top-left of the area. Near alignment on an axis needs no shift on that axis, so
                // it skips the matching Align call. AlignBaselines always runs last and works on
                // the positions after the other shifts.
                if (formatOptions.GetVerticalAlignment() == StringAlignment.Near)
                {
                    if (formatOptions.GetHorizontalAlignment() == StringAlignment.Near)
                    {
                        this.ArrangeLines(items);
                        this.AlignBaselines(items);

                    }
                    else if (formatOptions.GetHorizontalAlignment() == StringAlignment.Center)
                    {
                        this.ArrangeLines(items);
                        this.AlignHorizontally(items, true);
                        this.AlignBaselines(items);
                    }
                    else
                    {
                        this.ArrangeLines(items);
                        this.AlignHorizontally(items, false);
                        this.AlignBaselines(items);
                    }
                }
                else if (formatOptions.GetVerticalAlignment() == StringAlignment.Far)
                {
                    if (formatOptions.GetHorizontalAlignment() == StringAlignment.Near)
                    {
                        this.ArrangeLines(items);
                        // Passing false pushes the whole block down so its last line ends at the
                        // bottom of the area.
                        this.AlignVertically(items, false);
                        this.AlignBaselines(items);
                    }
                    else if (formatOptions.GetHorizontalAlignment() == StringAlignment.Center)
                    {
                        this.ArrangeLines(items);
                        this.AlignHorizontally(items, true);
                        this.AlignVertically(items, false);
                        this.AlignBaselines(items);
                    }
                    else
                    {
                        this.ArrangeLines(items);
                        this.AlignHorizontally(items, false);
                        this.AlignVertically(items, false);
                        this.AlignBaselines(items);
                    }
                }
                else
                {
                    // This branch covers every vertical alignment other than Near and Far, and it
                    // centres the block vertically by passing true.
                    if (formatOptions.GetHorizontalAlignment() == StringAlignment.Near)
                    {
                        this.ArrangeLines(items);
                        this.AlignVertically(items, true);
                        this.AlignBaselines(items);
                    }
                    else if (formatOptions.GetHorizontalAlignment() == StringAlignment.Center)
                    {
                        this.ArrangeLines(items);
                        this.AlignHorizontally(items, true);
                        this.AlignVertically(items, true);
                        this.AlignBaselines(items);
                    }
                    else
                    {
                        this.ArrangeLines(items);
                        this.AlignHorizontally(items, false);
                        this.AlignVertically(items, true);
                        this.AlignBaselines(items);
                    }
                }

                // Widens the clip 4 units to the left of the area, so glyphs moved left by the gap
                // adjustment below can still appear up to that distance past the left edge.
                RectangleF clip = new RectangleF(area.X-4, area.Y, area.Width+4, area.Height);
                renderContext.SetClip(clip);
                // Only Text items are drawn here. Markers and line breaks take up layout space but
                // produce no output in this loop.
                foreach(TextItem item in items)
                {
                    if (item.textMode == RunKind.Text)
                    {
                        Font itemFont = item.GetFont();
                        // GetLineSpacing gives an integer line height for the font. The three
                        // values below scale the family's design-unit metrics by that height over
                        // the em height. For example, height 20, ascent 1800 and em 2048 give an
                        // ascent of about 17.6.
                        int pixelHeight = GetLineSpacing(itemFont);
                        float ascent = pixelHeight * itemFont.FontFamily.GetCellAscent(itemFont.Style) / itemFont.FontFamily.GetEmHeight(itemFont.Style);
                        float descent = pixelHeight * itemFont.FontFamily.GetCellDescent(itemFont.Style) / itemFont.FontFamily.GetEmHeight(itemFont.Style);
                        float lineSpacing = pixelHeight * itemFont.FontFamily.GetLineSpacing(itemFont.Style) / itemFont.FontFamily.GetEmHeight(itemFont.Style);
                        // Moves the run left by the font's leading, which is line spacing minus
                        // ascent minus descent. This writes to the item's stored bounds, so the
                        // shift stays in the list after Draw returns.
                        item.bounds.X -= lineSpacing - ascent - descent;
                        // Draws with a copy of the typographic format, which does not add the
                        // extra padding that the default StringFormat puts around text. The
                        // position therefore comes only from the computed bounds.
                        StringFormat typographic = new StringFormat(StringFormat.GenericTypographic);


                        // Draws at the top-left of the bounds only; the width and height of the
                        // bounds do not limit the text, and only the clip set above cuts it off.
                        renderContext.DrawString(item.GetText(), item.GetFont(), new SolidBrush(item.GetColor()), item.bounds.Location, typographic);


                    }
                }

                // Resets the clip so later drawing on the same context is not limited to this
                // area.
                renderContext.ResetClip();


            }

        }

        /// <summary>
        /// 判断区域是否有效
        /// </summary>
        /// <returns>是否有效</returns>
        private bool IsAreaValid()
        {
            // Returns true only when the width is greater than zero and the height is greater than
            // zero.
            if (!(area.Width <= 0f) && area.Height > 0f)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 对字符串划分，先按换行分割，再把正则匹配到的部分作为单个字符串
        /// </summary>
        /// <param name="list">需要划分的字符串</param>
        private void SplitItems(ArrayList list)
        {
            // First pass: splits every item's text on the \x18 character. Each non-empty segment
            // becomes a Text item and each separator becomes a LineBreak item. For "ab\x18cd" the
            // pieces are ab, LineBreak, cd. For "ab\x18" they are ab, LineBreak, because the empty
            // last segment stops the loop. For "\x18ab" they are LineBreak, ab.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("\x18");//划分换行符

            for (int index = 0; index < list.Count; index++)
            {
                TextItem item = (TextItem)list[index];
                string[] parts = regex.Split(item.GetText());
                // Items that contain no separator split into a single part and stay as they are.
                if (parts.Length > 1)
                {
                    for (int part = 0; part < parts.Length; part++)
                    {
                        if (parts[part] != "")
                        {
                            TextItem piece = new TextItem(parts[part], item.GetFont(), item.GetColor(), RunKind.Text);
                            // Inserting at index pushes the original item one slot to the right.
                            // Incrementing index keeps it pointing at the original, so every new
                            // piece goes in before it.
                            list.Insert(index, piece);
                            index++;
                        }
                        else if (parts[part] == "" && part == parts.Length - 1)
                        {
                            break;
                        }
                        if (part != parts.Length - 1)
                        {
                            TextItem lineBreak = new TextItem("", item.GetFont(), item.GetColor(), RunKind.LineBreak);
                            list.Insert(index, lineBreak);
                            index++;
                        }
                    }
                    // The original item is now at index. Removing it and stepping index back makes
                    // the loop's increment continue with the first item that was not produced
                    // here.
                    list.RemoveAt(index);
                    index--;

                }
            }

            // Second pass: every match of this fixed pattern is taken out as its own Marker item,
            // and the text around the matches stays as Text items in their original order.
            System.Text.RegularExpressions.Regex regex2 = new System.Text.RegularExpressions.Regex("xkJmuohMsc4jqxvw8o5tssAg485Hdlqwqgl2sQ==");

            for (int index = 0; index < list.Count; index++)
            {
                TextItem item = (TextItem)list[index];
                System.Text.RegularExpressions.MatchCollection matches = regex2.Matches(item.GetText());

                if (matches.Count > 0)
                {
                    // start holds the position just after the previous match, so each gap between
                    // matches is copied exactly once.
                    int start = 0;
                    for (int match = 0; match < matches.Count; match++)
                    {
                        // Text before the match is kept only when it is non-empty, so matches that
                        // touch each other give no empty Text items.
                        if (matches[match].Index > start)
                        {
                            string before = item.GetText().Substring(start, matches[match].Index - start);
                            TextItem piece = new TextItem(before, item.GetFont(), item.GetColor(), RunKind.Text);
                            list.Insert(index, piece);
                            index++;
                        }
                        {
                            // The matched text becomes a Marker. ArrangeLines treats a Marker as a
                            // unit that is never split and that may be cut to the width left on
                            // the line.
                            TextItem piece = new TextItem(matches[match].Value, item.GetFont(), item.GetColor(), RunKind.Marker);
                            list.Insert(index, piece);
                            index++;
                        }

                        start = matches[match].Index + matches[match].Value.Length;
                        // After the last match, any non-empty tail becomes a Text item. For a text
                        // of length 7 with a 3-character match at index 2, start becomes 5 and the
                        // tail is the last 2 characters.
                        if (match == matches.Count - 1 && start <= item.GetText().Length - 1)
                        {
                            string rest = item.GetText().Substring(start, item.GetText().Length - start);
                            TextItem piece = new TextItem(rest, item.GetFont(), item.GetColor(), RunKind.Text);
                            list.Insert(index, piece);
                            index++;
                        }
                    }
                    // Same in-place swap as in the first pass: the original item is removed and
                    // index is stepped back over it.
                    list.RemoveAt(index);
                    index--;
                }



            }

            StringFormat measureFormat = new StringFormat();
            measureFormat.FormatFlags = StringFormatFlags.MeasureTrailingSpaces;

            // Third pass: stores a measured, scaled size on every item, and later passes never
            // re-measure unsplit items. Line breaks have no text of their own, so they are
            // measured on a fixed sample in their font. That height is the advance ArrangeLines
            // uses for an empty line.
            for (int index = 0; index < list.Count; index++)
            {
                TextItem item = (TextItem)list[index];
                if (item.textMode != RunKind.LineBreak)
                {
                    SizeF size = MeasureString(item.GetText(), item.GetFont());
                    // Widths and heights are scaled here, but SplitToWidth measures unscaled text,
                    // so its callers divide the width they pass by scaleX.
                    size.Width *= scaleX;
                    size.Height *= scaleY;
                    item.measuredSize = size;


                }
                else
                {
                    SizeF size = MeasureString("EBi+x9eUwprRt9NH", item.GetFont());
                    size.Width *= scaleX;
                    size.Height *= scaleY;

                    item.measuredSize = size;
                }

            }

        }



        /// <summary>
        /// 划分不超过最大宽度的字符串
        /// </summary>
        /// <param name="text">整串单字符串</param>
        /// <param name="maxWidth">最大宽度</param>
        /// <param name="textFont">字体</param>
        /// <returns>划分为不超过最大宽度的字符串和剩余字符串的组成的数组</returns>
        private string[] SplitToWidth(string text, float maxWidth, Font textFont)
        {
            // Returns a two-element array: the longest prefix whose unscaled width fits maxWidth,
            // and the rest of the text. Null or empty text gives two empty strings, and one
            // character is returned whole as the head whatever its width.
            string[] result;
            if (text != null && text.Length >= 1)
            {
                result = new string[2];
                if (text.Length == 1)
                {
                    return new string[2] { text, "" };
                }

                // Grows the prefix one character at a time and measures it each time, so a long
                // run costs one measurement per character. For example, with maxWidth 30 and
                // prefix widths 10, 20 and 35, the third prefix fails, giving a head of 2
                // characters and a rest starting at index 2. If every prefix fits, the loop ends
                // without a break and both array entries stay null.
                for (int length = 1; length <= text.Length; length++)
                {
                    if (MeasureString(text.Substring(0, length), textFont).Width <= maxWidth)
                    {
                        continue;
                    }

                    // If the first character alone is too wide, the head is empty and the rest is
                    // the whole text. The caller at the start of a line handles that case by
                    // forcing one character.
                    result[0] = text.Substring(0, length - 1);
                    result[1] = text.Substring(length - 1);
                    break;
                }

                return result;
            }

            return new string[2] { "", "" };
        }

        /// <summary>
        /// 返回在字体下字符串需要的大小
        /// </summary>
        /// <param name="text">字符串</param>
        /// <param name="textFont">字体</param>
        /// <returns>大小</returns>

        private SizeF MeasureString(string text, Font textFont)
        {
            // Measures against a very large size so the measurement never wraps, and returns
            // unscaled width and height.
            return AnnotationRenderer.MeasureText(renderContext, text, textFont, new SizeF(int.MaxValue, int.MaxValue));
        }

        /// <summary>
        /// 按区域宽度把字符串排入各行
        /// </summary>
        /// <param name="list">处理后的字符串</param>
        private void ArrangeLines(ArrayList list)
        {
            // position is the pen for the next item. lineHeight is the tallest text height on the
            // current line, and float.MinValue means no text has set it yet.
            PointF position = area.Location;
            float lineHeight = float.MinValue;
            for (int index = 0; index < list.Count; index++)
            {
                TextItem item = (TextItem)list[index];
                // Width left between the pen and the right edge of the area, worked out again for
                // each item.
                float remaining = area.Right - position.X;
                if (item.textMode == RunKind.LineBreak)
                {
                    // A line break takes the full area width at the current Y and resets the pen
                    // to the left edge.
                    item.bounds = new RectangleF(area.X, position.Y, area.Width, item.measuredSize.Height);
                    position.X = area.Location.X;
                    // The next line starts below the tallest text on this line. For a blank line,
                    // it uses the break's own measured height instead.
                    position.Y += (lineHeight == float.MinValue) ? item.measuredSize.Height : lineHeight;
                    lineHeight = float.MinValue;
                }
                else if (item.textMode == RunKind.Marker)
                {
                    // A Marker is placed whole only if it is strictly narrower than the space
                    // left. Markers never raise lineHeight.
                    if (item.measuredSize.Width < remaining)
                    {
                        item.bounds.Location = position;
                        item.bounds.Size = item.measuredSize;
                        position.X += item.measuredSize.Width;
                    }
                    else
                    {
                        // A Marker that does not fit is shrunk to the remaining width, placed, and
                        // ends the line. It is never moved to the next line.
                        item.measuredSize.Width = remaining;
                        item.bounds.Location = position;
                        item.bounds.Size = item.measuredSize;
                        position.X = area.X;
                        position.Y = position.Y + (lineHeight == float.MinValue ? averageLineHeight : lineHeight);
                        lineHeight = float.MinValue;

                    }
                }
                else if (item.textMode == RunKind.Text)
                {
                    // A Text run that follows a Marker is kept together with the Text runs after
                    // it, so it is not left alone at the end of a line.
                    TextItem previous = null;
                    TextItem next = null;
                    if (index > 0)
                    {
                        previous = (TextItem)list[index - 1];
                    }
                    if (index + 1 < list.Count)
                    {
                        next = (TextItem)list[index + 1];
                    }
                    if (previous != null && previous.textMode == RunKind.Marker)
                    {
                        if (item.measuredSize.Width <= remaining)
                        {
                            // Adds the widths of the following Text runs, stopping at a non-Text
                            // item, at a run whose first character passes IsCjkCharacter, or when
                            // the sum passes the remaining width. end is the exclusive bound of
                            // the group.
                            float groupWidth = item.measuredSize.Width;

                            int end;
                            for (end = index + 1; end < list.Count; end++)
                            {
                                if (next.textMode != RunKind.Text)
                                {
                                    break;
                                }
                                next = (TextItem)list[end];
                                if (next.textMode != RunKind.Text || IsCjkCharacter(next.GetText()))
                                {
                                    break;
                                }
                                groupWidth += next.measuredSize.Width;
                                if (groupWidth > remaining)
                                {
                                    break;
                                }
                            }

                            // The whole group fits, so its items are placed one after another.
                            // index has already advanced to end, and index-- makes the loop's
                            // increment start at the first item after the group.
                            if (groupWidth < remaining)
                            {
                                for (; index < end; index++)
                                {
                                    next = (TextItem)list[index];
                                    next.bounds.Location = position;
                                    next.bounds.Size = next.measuredSize;
                                    if (lineHeight < next.measuredSize.Height)
                                    {
                                        lineHeight = next.measuredSize.Height;
                                    }
                                    position.X += next.measuredSize.Width;
                                }
                                index--;
                                continue;
                            }
                            // The group fills the line exactly. After placing it, the pen moves
                            // down by the height of the last placed item rather than by
                            // lineHeight.
                            if (groupWidth == remaining)
                            {
                                for (; index < end; index++)
                                {
                                    next = (TextItem)list[index];
                                    next.bounds.Location = position;
                                    next.bounds.Size = next.measuredSize;
                                    if (lineHeight < next.measuredSize.Height)
                                    {
                                        lineHeight = next.measuredSize.Height;
                                    }
                                    position.X += next.measuredSize.Width;
                                }
                                index--;
                                position.Y = position.Y + next.measuredSize.Height;
                                lineHeight = float.MinValue;
                                continue;
                            }
                            // The group does not fit, but the pen is at the start of the line, so
                            // wrapping would not help. Items are placed in turn, and the first one
                            // that overflows is split.
                            if (position.X == area.X)
                            {
                                bool wrapped = false;
                                for (; index < end; index++)
                                {
                                    next = (TextItem)list[index];
                                    // The group's widths are taken one by one from the remaining
                                    // width to find the first item that crosses the right edge.
                                    remaining -= next.measuredSize.Width;
                                    if (remaining < 0f)
                                    {
                                        // If part of the group is already on this line, the loop
                                        // stops and the group wraps at its boundary instead of
                                        // splitting a run.
                                        if (position.X != area.X)
                                        {
                                            wrapped = true;
                                            break;
                                        }
                                        // Splits against the full area width in unscaled units.
                                        // The head is inserted before the run, and the run keeps
                                        // the rest, re-measured and scaled. The pen then moves to
                                        // a new line, where the rest is placed by the lines after
                                        // this block.
                                        string[] parts = SplitToWidth(next.GetText(), area.Width / scaleX, next.GetFont());
                                        TextItem head = new TextItem(parts[0], next.GetFont(), next.GetColor(), RunKind.Text);
                                        head.bounds = new RectangleF(position, new SizeF(remaining, next.measuredSize.Height));
                                        head.measuredSize = head.bounds.Size;
                                        list.Insert(index, head);
                                        next.SetText(parts[1]);
                                        next.measuredSize = MeasureString(next.GetText(), next.GetFont());
                                        next.measuredSize.Width *= scaleX;
                                        next.measuredSize.Height *= scaleY;
                                        if (lineHeight < next.measuredSize.Height)
                                        {
                                            lineHeight = next.measuredSize.Height;
                                        }
                                        position.X = area.X;
                                        position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                                        lineHeight = float.MinValue;
                                    }

                                    next.bounds.Location = position;
                                    next.bounds.Size = next.measuredSize;
                                    if (lineHeight < next.measuredSize.Height)
                                    {
                                        lineHeight = next.measuredSize.Height;
                                    }
                                    position.X += next.measuredSize.Width;
                                }
                                // After a stop at a group boundary, a new line is started and
                                // index-- makes the loop process the current item again from the
                                // left edge.
                                if (wrapped)
                                {
                                    position.X = area.X;
                                    position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                                    lineHeight = float.MinValue;
                                    index--;
                                    continue;
                                }
                                index--;
                                continue;
                            }
                            // The group does not fit and the line already has content, so the pen
                            // wraps and the same item is tried again on the next line.
                            position.X = area.X;
                            position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                            lineHeight = float.MinValue;
                            index--;
                            continue;
                        }
                        // The run itself is wider than the space after the Marker. It moves to a
                        // new line and is placed whole there, even if it is wider than the area.
                        // lineHeight is seeded with its height before the width checks below.
                        position.X = area.X;
                        position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                        lineHeight = item.measuredSize.Height;
                        remaining = area.Right - position.X;
                        if (item.measuredSize.Width < remaining)
                        {
                            item.bounds.Location = position;
                            item.bounds.Size = item.measuredSize;
                            position.X += item.measuredSize.Width;
                            continue;
                        }
                        if (item.measuredSize.Width == remaining)
                        {
                            item.bounds.Location = position;
                            item.bounds.Size = item.measuredSize;
                            position.X = area.X;
                            position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                            lineHeight = float.MinValue;
                            continue;
                        }
                        item.bounds.Location = position;
                        item.bounds.Size = item.measuredSize;
                        position.X = area.X;
                        position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                        lineHeight = float.MinValue;
                        continue;
                    }
                    // Ordinary Text runs: a run strictly narrower than the space left is placed
                    // and the pen advances; a run that fills it exactly ends the line; a wider run
                    // is split.
                    if (item.measuredSize.Width < remaining)
                    {
                        item.bounds.Location = position;
                        item.bounds.Size = item.measuredSize;
                        if (lineHeight < item.measuredSize.Height)
                        {
                            lineHeight = item.measuredSize.Height;
                        }
                        position.X += item.measuredSize.Width;

                    }
                    else if (item.measuredSize.Width == remaining)
                    {
                        item.bounds.Location = position;
                        item.bounds.Size = item.measuredSize;
                        if (lineHeight < item.measuredSize.Height)
                        {
                            lineHeight = item.measuredSize.Height;
                        }
                        position.X = area.X;
                        position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                        lineHeight = float.MinValue;
                    }
                    else
                    {
                        // Divides the space left by scaleX because SplitToWidth compares unscaled
                        // widths. For example, remaining 50 and scaleX 2 give 25 to measure
                        // against.
                        string[] parts = SplitToWidth(item.GetText(), remaining / scaleX, item.GetFont());
                        // When nothing fits even at the start of a line, one character is forced
                        // onto it so the loop always moves forward.
                        if (parts[0] == "" && position.X == area.X)
                            parts = new string[2] { item.GetText().Substring(0, 1), item.GetText().Substring(1) };
                        TextItem piece = new TextItem(parts[0], item.GetFont(), item.GetColor(), RunKind.Text);
                        // The head gets the remaining width instead of its measured width.
                        // AlignHorizontally therefore counts this line as full and gives it no
                        // offset.
                        piece.bounds = new RectangleF(position, new SizeF(remaining, item.measuredSize.Height));
                        piece.measuredSize = piece.bounds.Size;
                        // The head is inserted at index, which moves the shortened run one slot
                        // right. The loop's increment then visits that run, now starting on the
                        // new line.
                        list.Insert(index, piece);
                        item.SetText(parts[1]);
                        item.measuredSize = MeasureString(item.GetText(), item.GetFont());
                        item.measuredSize.Width *= scaleX;
                        item.measuredSize.Height *= scaleY;
                        if (lineHeight < item.measuredSize.Height)
                        {
                            lineHeight = item.measuredSize.Height;
                        }
                        position.X = area.X;
                        position.Y = position.Y + ((lineHeight == float.MinValue) ? averageLineHeight : lineHeight);
                        lineHeight = float.MinValue;
                    }
                }


            }
        }


        /// <summary>
        /// 每一组中的字符串横向排列是否要居中
        /// </summary>
        /// <param name="list">处理后的字符串</param>
        /// <param name="center">是否需要居中</param>
        private void AlignHorizontally(ArrayList list, bool center)
        {
            // Groups items into lines by watching for Y to increase; line breaks are skipped
            // entirely. lineWidth adds up the measured widths of the items on the current line,
            // and lineStart marks where that line begins.
            int lineStart = 0;
            float lastY = float.MaxValue;
            float lineWidth = 0f;
            for (int index = 0; index < list.Count; index++)
            {
                TextItem item = (TextItem)list[index];
                if (item.textMode != RunKind.LineBreak)
                {
                    if (item.bounds.Y > lastY)
                    {
                        int back;
                        // Walks back from the end of the finished line, taking the widths of
                        // trailing Markers out of lineWidth. It stops at the first Text, so
                        // trailing markers do not change the offset.
                        for (back = index - 1; back > lineStart; back--)
                        {
                            TextItem trailing = (TextItem)list[back];
                            if (trailing.textMode == RunKind.Text)
                            {
                                break;
                            }
                            if (trailing.textMode == RunKind.Marker)
                            {
                                lineWidth -= trailing.measuredSize.Width;
                            }
                        }
                        float offset = 0f;
                        if (center)
                        {
                            // Centre gets half the free width and Far gets all of it. For area
                            // width 200 and line width 120, the offsets are 40 and 80.
                            offset = (area.Width - lineWidth) / 2f;
                        }
                        else
                        {
                            offset = area.Width - lineWidth;
                        }
                        for (int shifted = lineStart; shifted < index; shifted++)
                        {
                            TextItem lineItem = (TextItem)list[shifted];
                            // Only Text items move. Markers keep their positions from
                            // ArrangeLines.
                            if (lineItem.textMode == RunKind.Text)
                            {
                                lineItem.bounds.X += offset;
                            }
                        }
                        lineWidth = 0f;
                        lineStart = index;
                    }
                    lineWidth += item.measuredSize.Width;
                    lastY = item.bounds.Y;
                }
            }
            // The loop only closes a line when the next line starts, so the last line is trimmed
            // and shifted here after the loop.
            for (int index = list.Count - 1; index > lineStart; index--)
            {
                TextItem trailing = (TextItem)list[index];
                if (trailing.textMode == RunKind.Text)
                {
                    break;
                }
                if (trailing.textMode == RunKind.Marker)
                {
                    lineWidth -= trailing.measuredSize.Width;
                }
            }
            float lastOffset = 0f;
            if (center)
            {
                lastOffset = (area.Width - lineWidth) / 2f;
            }
            else
            {
                lastOffset = area.Width - lineWidth;
            }
            for (int index = lineStart; index < list.Count; index++)
            {
                TextItem lineItem = (TextItem)list[index];
                if (lineItem.textMode == RunKind.Text)
                {
                    lineItem.bounds.X += lastOffset;
                }
            }
        }

        /// <summary>
        /// 纵向调整每行字符串，以行内最高的字符串为基准
        /// </summary>
        /// <param name="list">处理后的字符串</param>
        private void AlignBaselines(ArrayList list)
        {
            // For each line whose text runs have different heights, moves every run other than the
            // tallest down by (tallAscent - otherAscent - gap) * scaleY, where gap is the tallest
            // font's leading. For example, tallAscent 18, otherAscent 12 and gap 2 give a move of
            // 4 * scaleY. Lines where all heights are equal are left alone.
            int lineStart = 0;
            float minHeight = float.MaxValue;
            float maxHeight = float.MinValue;
            float lastY = float.MaxValue;
            TextItem tallest = null;
            for (int index = 0; index < list.Count; index++)
            {
                TextItem item = (TextItem)list[index];
                // Only Text items start lines or take part in the height comparison here.
                if (item.textMode == RunKind.Text)
                {
                    if (item.bounds.Y > lastY)
                    {
                        // The first item of a new line resets maxHeight and so becomes the new
                        // tallest, which means tallest is only used after a run on the same line
                        // has set it.
                        if (minHeight != maxHeight)
                        {
                            Font tallestFont = tallest.GetFont();
                            float tallHeight = GetLineSpacing(tallestFont);
                            float tallAscent = tallHeight * tallestFont.FontFamily.GetCellAscent(tallestFont.Style) / tallestFont.FontFamily.GetEmHeight(tallestFont.Style);
                            float tallDescent = tallHeight * tallestFont.FontFamily.GetCellDescent(tallestFont.Style) / tallestFont.FontFamily.GetEmHeight(tallestFont.Style);
                            float tallLineSpacing = tallHeight * tallestFont.FontFamily.GetLineSpacing(tallestFont.Style) / tallestFont.FontFamily.GetEmHeight(tallestFont.Style);
                            float gap = tallLineSpacing - tallAscent - tallDescent;
                            for (int lineIndex = lineStart; lineIndex < index; lineIndex++)
                            {
                                TextItem other = (TextItem)list[lineIndex];
                                if (other.textMode == RunKind.Text && !ReferenceEquals(other, tallest))
                                {
                                    Font otherFont = other.GetFont();
                                    float otherHeight = GetLineSpacing(otherFont);
                                    float otherAscent = otherHeight * otherFont.FontFamily.GetCellAscent(otherFont.Style) / otherFont.FontFamily.GetEmHeight(otherFont.Style);
                                    other.bounds.Y += (tallAscent - otherAscent - gap)*scaleY;//文字往上移动行间距
                                }
                            }
                        }
                        lineStart = index;
                        minHeight = float.MaxValue;
                        maxHeight = float.MinValue;
                    }
                    lastY = item.bounds.Y;
                    if (item.measuredSize.Height < minHeight)
                    {
                        minHeight = item.measuredSize.Height;
                    }
                    if (item.measuredSize.Height > maxHeight)
                    {
                        maxHeight = item.measuredSize.Height;
                        tallest = item;
                    }
                }
            }
            // Handles the last line, which the loop never closes. The guards skip it when no Text
            // item was seen.
            if (minHeight != maxHeight && minHeight != float.MaxValue && maxHeight != float.MinValue && tallest != null)
            {
                Font tallestFont = tallest.GetFont();
                float tallHeight = GetLineSpacing(tallestFont);
                float tallAscent = tallHeight * tallestFont.FontFamily.GetCellAscent(tallestFont.Style) / tallestFont.FontFamily.GetEmHeight(tallestFont.Style);
                float tallDescent = tallHeight * tallestFont.FontFamily.GetCellDescent(tallestFont.Style) / tallestFont.FontFamily.GetEmHeight(tallestFont.Style);
                float tallLineSpacing = tallHeight * tallestFont.FontFamily.GetLineSpacing(tallestFont.Style) / tallestFont.FontFamily.GetEmHeight(tallestFont.Style);
                float gap = tallLineSpacing - tallAscent - tallDescent;
                for (int lineIndex = lineStart; lineIndex < list.Count; lineIndex++)
                {
                    TextItem other = (TextItem)list[lineIndex];
                    if (other.textMode == RunKind.Text && !ReferenceEquals(other, tallest))
                    {
                        Font otherFont = other.GetFont();
                        float otherHeight = GetLineSpacing(otherFont);
                        float otherAscent = otherHeight * otherFont.FontFamily.GetCellAscent(otherFont.Style) / otherFont.FontFamily.GetEmHeight(otherFont.Style);
                        other.bounds.Y += (tallAscent - otherAscent - gap)*scaleY;
                    }
                }
            }
        }

        /// <summary>
        /// 每组的字体排列方式
        /// </summary>
        /// <param name="list">处理后的字符串</param>
        /// <param name="center">是否需要居中</param>
        private void AlignVertically(ArrayList list, bool center)
        {
            // Walks the list backwards, adding up the height of the laid-out block. Each text line
            // adds its tallest run height once, and each line break adds the height of the line
            // after it, or averageLineHeight when the next item is not Text.
            float lineHeight = float.MinValue;
            float lastY = float.MinValue;
            float totalHeight = 0f;
            for (int index = list.Count - 1; index >= 0; index--)
            {
                TextItem item = (TextItem)list[index];
                if (item.textMode == RunKind.LineBreak)
                {
                    // A line break in the last position adds nothing, since no line follows it.
                    if (index < list.Count - 1)
                    {
                        if (((TextItem)list[index + 1]).textMode == RunKind.Text)
                        {
                            totalHeight += lineHeight;
                        }
                        else {
                            totalHeight += averageLineHeight;
                        }
                    }
                    lineHeight = float.MinValue;
                    lastY = float.MinValue;
                }
                else if (item.textMode == RunKind.Text)
                {
                    // Walking backwards, a drop in Y means the item belongs to the line above, so
                    // the finished line's height is added.
                    if (item.bounds.Y < lastY)
                    {
                        totalHeight += lineHeight;
                        lineHeight = float.MinValue;
                    }
                    lastY = item.bounds.Y;
                    if (item.measuredSize.Height > lineHeight)
                    {
                        lineHeight = item.measuredSize.Height;
                    }
                }
            }
            // Adds the topmost line, which no line break or change in Y has closed.
            if (lineHeight != float.MinValue)
            {
                totalHeight += lineHeight;
            }
            float offset;
            if (center)
            {
                // Centre uses half the leftover height and Far uses all of it. For area height 300
                // and total 100, the offsets are 100 and 200. A block taller than the area gets a
                // negative offset and moves up.
                offset = (area.Height - totalHeight) / 2f;
            }
            else
            {
                offset = area.Height - totalHeight;
            }
            for (int index = list.Count - 1; index >= 0; index--)
            {
                TextItem item = (TextItem)list[index];
                if (item.textMode == RunKind.Text)
                {
                    // Only Text items move, so the vertical positions of markers and line breaks
                    // stay as ArrangeLines left them.
                    item.bounds.Y += offset;
                }
            }




        }

        /// <summary>
        /// 返回字体的平均行距
        /// </summary>
        /// <param name="textFont">字体</param>
        /// <returns>行距</returns>
        private int GetLineSpacing(Font textFont)
        {
            // Takes the line height from the context's font metrics and turns it into an integer
            // with AnnotationRenderer.CeilingInt. Draw and AlignBaselines use it as the size to
            // scale font design units by.
            return AnnotationRenderer.CeilingInt(renderContext.GetFontMetrics().GetLineHeight(textFont));
        }

        /// <summary>
        /// Checks only the first character, which must lie strictly between the two bounds, so the
        /// text must not be empty.
        /// </summary>
        private bool IsCjkCharacter(string text) {
            if (text[0] > 19968 && text[0] < 40869) return true;
            return false;
        }
    }


}
