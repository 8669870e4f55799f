/*
 * Reads the shared-string part of a spreadsheet XML stream with an XmlTextReader and stores it as
 * one RichTextRun in the workbook store. ReadRichText walks the root's children and hands the sst
 * element to ReadSharedStrings. ReadSharedStrings fills a three-slot array per string item, and
 * separate arrays for the phonetic elements, through ReadStringItem. ReadStringItem, ReadRun and
 * ReadText descend the element tree recursively, sharing the reader field and the last-font field,
 * and flatten text and formatting into strings with inline marker tokens. AppendFontChange writes
 * the markers that describe how one run's Aspose.Cells font differs from the previous one.
 */
using System;
using System.Xml;
using System.Text;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using XmlReaderNavigation;

namespace RichTextImport
{
    class RichTextReader
    {
        /// <summary>
        /// Workbook store, set once in the constructor, that supplies the table the result is added
        /// to, the font lookup by name and the default font.
        /// </summary>
        private WorkbookData.WorkbookStore wb;
        /// <summary>
        /// Set by ReadRichText and used by every other method, so the private readers only work
        /// after ReadRichText has been entered.
        /// </summary>
        private XmlTextReader reader;
        /// <summary>
        /// Font of the most recent rFont seen, which AppendFontChange compares the next font
        /// against. It is reset to null at each sst child, string item and run, so the first font
        /// of a run is compared against null.
        /// </summary>
        private Font flastFrag;

        /// <summary>
        /// Keeps the workbook store; the reader itself is supplied later through ReadRichText.
        /// </summary>
        internal RichTextReader(WorkbookData.WorkbookStore a)
        {
            
            wb = a;
        }

        /// <summary>
        /// Expects the reader on the root element and dispatches only sst children; a self-closing
        /// root has no children and no end tag, so it is skipped whole, a guard every reader method
        /// repeats.
        /// </summary>
        [Attributes.Marker(true)]
        internal void ReadRichText(XmlTextReader a)
        {
            reader = a;
            if (a.IsEmptyElement)
            {
                a.Skip();
                return;
            }
            // Steps from the start tag into the content so ReadToNextElement looks at the children
            // rather than at the root itself.
            a.Read();
            while (XmlReaderHelper.ReadToNextElement(a))
            {
                string str = a.LocalName;
                switch (str)
                {
                    case "sst":
                        ReadSharedStrings();
                        break;
                    // Any other top-level element is skipped with its whole subtree, keeping the
                    // reader aligned on the next sibling.
                    default:
                        a.Skip();
                        break;
                }
            }
        }

        [Attributes.Marker(true)]
        private void ReadSharedStrings()
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            // One RichTextRun collects the whole table: all string items go into its strArray and
            // the phonetic elements into their own arrays.
            RichTextRun sst = new RichTextRun();
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    switch (reader.LocalName)
                    {
                        case "count":
                            // The count attribute is stored in the index field, which then serves
                            // as the key for the table entry.
                            sst.index = reader.Value;
                            break;
                        case "uniqueCount":
                            sst.uniqueCount = reader.Value;
                            break;
                    }
                }
                // Returns from the last attribute to the element node, which Read needs in order
                // to enter the element's content.
                reader.MoveToElement();
            }
            // Registers sst under the count value before any child of the table has been parsed.
            wb.Hyperlinks.Add((object)sst.index, (object)sst);
            reader.Read();
            while (XmlReaderHelper.ReadToNextElement(reader))
            {
                // Clears the previous font so font comparisons never carry over from one child of
                // the table to the next.
                flastFrag = null;
                switch (reader.LocalName)
                {
                    case "si":
                        {
                            // Each string item adds its own three entries after those of the items
                            // before it, so no item overwrites another.
                            int start = sst.strArray == null ? 0 : sst.strArray.Length;
                            // For the second si, start is 3 and the array grows from 3 to 6 slots;
                            // Array.Resize on a null array creates a new one, so the first si
                            // starts at 0.
                            Array.Resize(ref sst.strArray, start + 3);
                            // Slot 2 receives the text of a b child through ReadRun(…, 2); slots
                            // for which no text is produced stay null.
                            string[] item = new string[3];
                            // The first element of each item holds the result of ReadRun(…, 0) and
                            // the second holds plain t and rPr text; ReadStringItem returns true
                            // unless an fPhonetic attribute reads false.
                            if (ReadStringItem(item))
                                sst.isRichText = true;
                            Array.Copy(item, 0, sst.strArray, start, 3);
                            break;
                        }
                    case "phoneticPr":
                        // Each phonetic array is created on first use and shared by every later
                        // element of the same name, so a later element overwrites only the slots
                        // for which it produced text.
                        if (sst.phon == null)
                            sst.phon = new string[3];
                        // The return value is ignored here; only si and rPh act on it.
                        ReadStringItem(sst.phon);
                        break;
                    case "rPh":
                        if (sst.customPhon == null)
                            sst.customPhon = new string[3];
                        // Once set, the flag stays true even if a later rPh returns false.
                        if (ReadStringItem(sst.customPhon))
                            sst.isCustomPhonetic = true;
                        break;
                    case "customPhoneticPr":
                        if (sst.custom == null)
                            sst.custom = new string[3];
                        ReadStringItem(sst.custom);
                        break;
                }
            }
        }
        /// <summary>
        /// Reads one item element into the slots of a: r children into slot 0, rStyle into slot 1,
        /// b into slot 2, and the text of t and rPr children into slot 1. It returns false for a
        /// self-closing item; otherwise it returns the fPhonetic attribute, which defaults to true.
        /// </summary>
        private bool ReadStringItem(string[] a)
        {
            bool b = true;
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return false;
            }
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    switch (reader.LocalName)
                    {
                        case "fPhonetic":
                            // bool.Parse accepts true or false in any letter case and throws
                            // FormatException on any other value, which stops the whole read.
                            b = bool.Parse(reader.Value);
                            break;
                    }
                }
                reader.MoveToElement();
            }
            // t and rPr children share this buffer, so their text joins in document order, e.g. t
            // "ab" then t "cd" gives "abcd".
            StringBuilder txt = new StringBuilder();
            flastFrag = null;

            reader.Read();
            while (XmlReaderHelper.ReadToNextElement(reader))
            {
                switch (reader.LocalName)
                {
                    case "r":
                        // Each r overwrites slot 0 when it yields text, so with several runs the
                        // last non-empty one is kept.
                        ReadRun(a, 0);
                        break;
                    case "t":
                        ReadText(txt);
                        break;
                    case "rPr":
                        if (reader.HasAttributes)
                        {
                            while (reader.MoveToNextAttribute())
                            {
                                switch (reader.LocalName)
                                {
                                    case "":
                                        _ = reader.Value;
                                        break;
                                }
                            }
                            reader.MoveToElement();
                        }

                        // The rPr content goes through ReadText, which turns formatting children
                        // into markers in the same buffer.
                        ReadText(txt);
                        break;
                    case "rStyle":
                        ReadRun(a, 1);
                        break;
                    case "b":
                        ReadRun(a, 2);
                        break;
                }
            }
            // This write comes after all children, so plain text replaces a slot-1 value from an
            // rStyle child when both are present; with no t or rPr text, the rStyle result stands.
            if (txt.Length != 0)
                a[1] = txt.ToString();
            return b;
        }

        /// <summary>
        /// Reads a run element into a[b], with the slot chosen by the caller (0 for r, 1 for
        /// rStyle, 2 for b). It writes only when the run produced text, so an empty run keeps
        /// earlier content.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadRun(string[] a, int b)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            StringBuilder txt = new StringBuilder();

            flastFrag = null;
            reader.Read();
            while (XmlReaderHelper.ReadToNextElement(reader))
            {
                switch (reader.LocalName)
                {
                    case "rPr":
                        // Consecutive rPr blocks in one run are separated by a newline; the first
                        // gets none because the buffer is still empty.
                        if (txt.Length != 0)
                            txt.Append('\n');
                        ReadText(txt);
                        break;
                    case "rFont":
                        {
                            string fontName = null;
                            if (reader.HasAttributes)
                            {
                                while (reader.MoveToNextAttribute())
                                {
                                    switch (reader.LocalName)
                                    {
                                        case "val":
                                            fontName = reader.Value;
                                            break;
                                    }
                                }
                                reader.MoveToElement();
                            }
                            Font currFont = null;
                            if (fontName != null)
                                currFont = (Font)wb.Layout.Fonts[fontName];
                            // Markers for the change from the previous font are written before the
                            // rFont's own content, and currFont then becomes the base for the next
                            // comparison.
                            AppendFontChange(flastFrag, currFont, txt);
                            flastFrag = currFont;
                            ReadText(txt);
                            break;
                        }
                }
            }
            if (txt != null && txt.Length != 0)
                a[b] = txt.ToString();
        }

        /// <summary>
        /// Appends the content of the current element to txt: text nodes as text, whitespace nodes
        /// as single spaces and known formatting children as markers, recursing for nested rPr and
        /// rFont. It consumes the element's end tag, so the caller's loop resumes at the next
        /// sibling.
        /// </summary>
        [Attributes.Marker(true)]
        private void ReadText(StringBuilder txt)
        {
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            reader.Read();
            // Loops until this element's closing tag; nested elements are consumed by Skip or by a
            // recursive call that reads its own end tag.
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                if (reader.NodeType == XmlNodeType.Whitespace)
                {
                    // A whitespace-only node becomes one space whatever its length, e.g. a newline
                    // plus four spaces gives a single space.
                    txt.Append(' ');
                    reader.Skip();
                    continue;
                }

                // MoveToContent passes over comments, processing instructions and similar nodes;
                // if the next content node is the closing tag, the loop ends.
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.EndElement)
                    break;
                if (reader.NodeType != XmlNodeType.Element)
                {
                    // Any literal "&gt;" sequence still present in the value is turned into ">".
                    string str = reader.Value.Replace("&gt;", ">");
                    // Text of two or more characters that starts with a digit gets a separating
                    // space when the buffer ends in digits preceded by &. With the buffer ending
                    // "&12" and text "34", the scan passes '2' and '1', meets '&' and gives "&12
                    // 34". A buffer ending in a non-digit, such as a marker's last letter, or an
                    // empty buffer adds no space.
                    if (str.Length > 1 && str[0] >= '0' && str[0] <= '9')
                    {
                        bool hasText = false;
                        for (int i = txt.Length - 1; i >= 0; i--)
                        {
                            if (txt[i] == '&')
                            {
                                hasText = true;
                                break;
                            }

                            if (txt[i] < '0' || txt[i] > '9')
                            {
                                break;
                            }
                        }
                        if (hasText)
                            txt.Append(' ');
                    }
                    txt.Append(str);
                    // Skip on a text node moves to the following sibling node.
                    reader.Skip();
                    continue;
                }

                switch (reader.LocalName)
                {
                    case "rPr":
                        if (txt.Length != 0)
                            txt.Append('\n');
                        ReadText(txt);
                        break;
                    case "b":
                        // Bold, underline, italic and strike children become fixed markers; their
                        // attributes are not read, so a u element gives the single-underline
                        // marker whatever its value.
                        txt.Append("1234567890b");
                        reader.Skip();
                        break;
                    case "u":
                        txt.Append("1234567890u");
                        reader.Skip();
                        break;
                    case "i":
                        txt.Append("1234567890i");
                        reader.Skip();
                        break;
                    case "strike":
                        txt.Append("1234567890strike");
                        reader.Skip();
                        break;
                    case "vertAlign":
                        {
                            // Any val other than superscript, including a missing val, yields the
                            // subscript marker.
                            bool isSuperscript = false;
                            if (reader.HasAttributes)
                            {
                                while (reader.MoveToNextAttribute())
                                {
                                    switch (reader.LocalName)
                                    {
                                        case "val":
                                            isSuperscript = reader.Value == "superscript";
                                            break;
                                    }
                                }
                                reader.MoveToElement();
                            }
                            if (isSuperscript)
                                txt.Append("1234567890superscript");
                            else
                                txt.Append("1234567890subscript");
                            reader.Skip();
                            break;
                        }
                    case "rFont":
                        {
                            string fontName = null;
                            if (reader.HasAttributes)
                            {
                                while (reader.MoveToNextAttribute())
                                {
                                    switch (reader.LocalName)
                                    {
                                        case "val":
                                            fontName = reader.Value;
                                            break;
                                    }
                                }
                                reader.MoveToElement();
                            }
                            Font currFont = null;
                            if (fontName != null)
                                currFont = (Font)wb.Layout.Fonts[fontName];
                            // Same handling as in ReadRun; flastFrag is shared across the
                            // recursion, so a nested rFont is compared with the last font seen in
                            // the current item.
                            AppendFontChange(flastFrag, currFont, txt);
                            flastFrag = currFont;
                            ReadText(txt);
                            break;
                        }
                    // Unknown children are skipped with their subtrees and add nothing to the
                    // text.
                    default:
                        reader.Skip();
                        break;
                }
            }

            // Consumes this element's end tag and leaves the reader on the node that follows the
            // element.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Appends markers to c for how font b differs from the previous font a: nothing when both
        /// are null, b's settings in full when only b is set, a's style flags when only a is set,
        /// and a change list when both are set and IsSameFont reports a difference.
        /// </summary>
        private void AppendFontChange(Font a, Font b, StringBuilder c)
        {
            if (a == null && b == null)
                return;

            if (a == null && b != null)
            {
                // The name is written only when it differs from the workbook's default font, and
                // the size only when the font marks it as modified, so a font with the default
                // name and an unmodified size adds only its style markers.
                if (b.Name != wb.Workbook.Worksheets.GetDefaultFont().Name)
                {
                    c.Append("<" + "1234567890fontname" + "=");
                    c.Append(b.Name);
                    c.Append(">");
                }
                if (b.IsModified(StyleModifyFlag.FontSize))
                {
                    c.Append("<" + "1234567890fontsize" + "=");
                    c.Append(b.Size);
                }
                if (b.IsBold)
                    c.Append("1234567890b");
                if (b.IsItalic)
                    c.Append("1234567890i");
                // Single and Accounting share one marker, Double and DoubleAccounting another; any
                // other underline value, such as None, adds nothing.
                switch (b.Underline)
                {
                    case FontUnderlineType.Single:
                    case FontUnderlineType.Accounting:
                        c.Append("1234567890u");
                        break;
                    case FontUnderlineType.Double:
                    case FontUnderlineType.DoubleAccounting:
                        c.Append("1234567890uu");
                        break;
                }
                if (b.IsStrikeout)
                    c.Append("1234567890strike");
                if (b.IsSubscript)
                    c.Append("1234567890subscript");
                if (b.IsSuperscript)
                    c.Append("1234567890superscript");
            }
            else if (a != null && b == null)
            {
                // With no current font, the previous font's style flags are written with the same
                // markers used for a new font; its name and size are not written.
                if (a.IsBold)
                    c.Append("1234567890b");
                if (a.IsItalic)
                    c.Append("1234567890i");
                switch (a.Underline)
                {
                    case FontUnderlineType.Single:
                    case FontUnderlineType.Accounting:
                        c.Append("1234567890u");
                        break;
                    case FontUnderlineType.Double:
                    case FontUnderlineType.DoubleAccounting:
                        c.Append("1234567890uu");
                        break;
                }
                if (a.IsStrikeout)
                    c.Append("1234567890strike");
                if (a.IsSubscript)
                    c.Append("1234567890subscript");
                if (a.IsSuperscript)
                    c.Append("1234567890superscript");
            }
            else if (!a.IsSameFont(b))
            {
                // Markers for attributes the previous font had and the new one lacks come first,
                // then name and size changes, then markers for attributes the new font gains, then
                // colour; e.g. a bold a and an italic b give the allb-ending marker, then the
                // toi-ending marker.
                if (a.IsSubscript && !b.IsSubscript)
                    c.Append("1234567890allsubscript");
                if (a.IsSuperscript && !b.IsSuperscript)
                    c.Append("1234567890allsuperscript");
                if (a.IsStrikeout && !b.IsStrikeout)
                    c.Append("1234567890allstrike");
                // When underline differs, the old kind is written here and the new kind further
                // down; a change to None writes only the old marker, and a change from None only
                // the new one.
                if (a.Underline != b.Underline)
                {
                    switch (a.Underline)
                    {
                        case FontUnderlineType.Single:
                        case FontUnderlineType.Accounting:
                            c.Append("1234567890allu");
                            break;
                        case FontUnderlineType.Double:
                        case FontUnderlineType.DoubleAccounting:
                            c.Append("1234567890alluu");
                            break;
                    }
                }
                if (a.IsItalic && !b.IsItalic)
                    c.Append("1234567890alli");
                if (a.IsBold && !b.IsBold)
                    c.Append("1234567890allb");
                // A changed name is written as b's name between an opening and a closing fontname
                // marker.
                if (a.Name != b.Name)
                {
                    c.Append("<" + "1234567890fontname" + ">");
                    c.Append(b.Name);
                    c.Append("</" + "1234567890fontname" + ">");
                }
                if (a.Size != b.Size)
                {
                    c.Append("<" + "1234567890fontsize" + ">");
                    c.Append(b.Size);
                }
                if (b.IsItalic && !a.IsItalic)
                    c.Append("1234567890toi");
                if (b.IsBold && !a.IsBold)
                    c.Append("1234567890tob");
                if (b.Underline != a.Underline)
                {
                    switch (b.Underline)
                    {
                        case FontUnderlineType.Single:
                        case FontUnderlineType.Accounting:
                            c.Append("1234567890tou");
                            break;
                        case FontUnderlineType.Double:
                        case FontUnderlineType.DoubleAccounting:
                            c.Append("1234567890touu");
                            break;
                    }
                }
                if (b.IsStrikeout && !a.IsStrikeout)
                    c.Append("1234567890tostrike");
                if (b.IsSubscript && !a.IsSubscript)
                    c.Append("1234567890tosubscript");
                if (b.IsSuperscript && !a.IsSuperscript)
                    c.Append("1234567890tosuperscript");
                // Colour is written whenever b marks it as modified, even when a has the same
                // colour, using the text that XmlValueConverter.FormatColor produces.
                if (b.IsModified(StyleModifyFlag.FontColor))
                {
                    c.Append("<" + "1234567890fontcolor" + ">");
                    c.Append(XmlValues.XmlValueConverter.FormatColor(b.Color));
                }
            }
        }
    }
}
