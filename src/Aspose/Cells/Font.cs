using System;
using System.Collections;
using System.Drawing;
using System.Text;
using App.Styling;
using FontScriptPositions;

namespace Aspose.Cells
{
    /// <summary>
    /// The font of a cell, a style or a chart text.
    /// </summary>
    public class Font
    {
        private WorksheetCollection worksheets;
        private object parent;
        private bool isDefault;
        private string name;
        private string latinName;
        private double size = 11;
        private int weight = 400;
        private bool isItalic;
        private bool isStrikeout;
        private FontUnderlineType underline;
        private ScriptPosition script;
        private CellColor color = new CellColor(false);
        private byte family;
        private byte charset;
        private string scheme;
        private int index;
        private long modified;

        /// <summary>
        /// A new font starts as the workbook's first font, or, in a workbook that has none yet, as
        /// the theme's body font at 11 points. Nothing is marked as set.
        /// </summary>
        internal Font(WorksheetCollection worksheets, object parent, bool isDefault)
        {
            this.worksheets = worksheets;
            this.parent = parent;
            this.isDefault = isDefault;
            ArrayList fonts = worksheets == null ? null : worksheets.GetFonts();
            if (fonts != null && fonts.Count > 0 && fonts[0] is Font)
            {
                CopyFrom((Font)fonts[0]);
                modified = 0;
            }
            else
            {
                name = new FontNames.FontNameDefaults(true).MinorFont;
            }
        }

        private Workbook GetWorkbook() => worksheets == null ? null : worksheets.GetWorkbook();

        #region Modify flags

        private static long Bit(StyleModifyFlag flag) => 1L << (int)flag;

        internal void AddModifyFlag(StyleModifyFlag flag) => modified |= Bit(flag);

        /// <summary>
        /// Marks every setting as unset, so that the font counts as the inherited one.
        /// </summary>
        internal void ClearModified() => modified = 0;

        /// <summary>
        /// Whether a setting of the font is set; StyleModifyFlag.Font asks for any setting.
        /// </summary>
        internal bool IsModified(StyleModifyFlag flag)
        {
            if (flag == StyleModifyFlag.Font)
                return modified != 0;
            return (modified & Bit(flag)) != 0;
        }

        internal bool HasModifyFlag(StyleModifyFlag flag) => IsModified(flag);

        internal bool IsStyleModified(StyleModifyFlag flag) => IsModified(flag);

        /// <summary>
        /// The drawing style of the font: bold, italic, underline and strikeout.
        /// </summary>
        internal System.Drawing.FontStyle GetFontStyle()
        {
            System.Drawing.FontStyle style = System.Drawing.FontStyle.Regular;
            if (IsBold) style |= System.Drawing.FontStyle.Bold;
            if (IsItalic) style |= System.Drawing.FontStyle.Italic;
            if (Underline != FontUnderlineType.None) style |= System.Drawing.FontStyle.Underline;
            if (IsStrikeout) style |= System.Drawing.FontStyle.Strikeout;
            return style;
        }

        #endregion

        #region Name

        public string Name
        {
            get { return name ?? latinName; }
            set
            {
                // A name set by hand no longer follows the theme's font scheme.
                SetNameDirect(value);
                scheme = null;
            }
        }

        /// <summary>
        /// Sets the name and keeps the font's scheme.
        /// </summary>
        internal void SetNameDirect(string value)
        {
            name = value;
            AddModifyFlag(StyleModifyFlag.FontName);
        }

        internal void SetName(string value) => Name = value;

        /// <summary>
        /// The Latin typeface, which names the font while it has no name of its own.
        /// </summary>
        internal void SetLatinName(string value) => latinName = value;

        /// <summary>
        /// Sets the name and the kind of the font colour; the default kind is the automatic
        /// colour.
        /// </summary>
        internal void SetNameAndColorKind(string value, FontColorKind.NamedColorKind colorKind)
        {
            Name = value;
            if (colorKind == FontColorKind.NamedColorKind.Default)
                color.SetColor(ColorType.Automatic, 0);
        }

        internal string GetScheme() => scheme;

        internal string GetSchemeType() => scheme;

        internal byte GetFamily() => family;

        internal void SetFamily(byte value)
        {
            family = value;
            AddModifyFlag(StyleModifyFlag.FontFamily);
        }

        internal byte GetCharset() => charset;

        /// <summary>
        /// The character set, as a number.
        /// </summary>
        internal int method_11() => charset;

        #endregion

        #region Size and weight

        public int Size
        {
            get { return (int)size; }
            set { DoubleSize = value; }
        }

        public double DoubleSize
        {
            get { return size; }
            set
            {
                size = value;
                AddModifyFlag(StyleModifyFlag.FontSize);
            }
        }

        /// <summary>
        /// The size in twentieths of a point.
        /// </summary>
        internal int GetHeight() => (int)Math.Round(size * 20);

        internal int GetHeightInTwips() => GetHeight();

        internal void SetSizeTwips(int twips) => DoubleSize = twips / 20.0;

        public bool IsBold
        {
            get { return weight > 400; }
            set { SetWeight(value ? (ushort)700 : (ushort)400); }
        }

        /// <summary>
        /// The weight, 400 for normal and 700 for bold.
        /// </summary>
        internal int GetWeight() => weight;

        internal void SetWeight(ushort value)
        {
            weight = value;
            AddModifyFlag(StyleModifyFlag.FontWeight);
        }

        #endregion

        #region Style

        public bool IsItalic
        {
            get { return isItalic; }
            set { isItalic = value; AddModifyFlag(StyleModifyFlag.FontItalic); }
        }

        public bool IsStrikeout
        {
            get { return isStrikeout; }
            set { isStrikeout = value; AddModifyFlag(StyleModifyFlag.FontStrike); }
        }

        public FontUnderlineType Underline
        {
            get { return underline; }
            set { underline = value; AddModifyFlag(StyleModifyFlag.FontUnderline); }
        }

        public bool IsSuperscript
        {
            get { return script == ScriptPosition.Superscript; }
            set
            {
                if (value)
                    SetScriptPosition(ScriptPosition.Superscript);
                else if (script == ScriptPosition.Superscript)
                    SetScriptPosition(ScriptPosition.Default);
            }
        }

        public bool IsSubscript
        {
            get { return script == ScriptPosition.Subscript; }
            set
            {
                if (value)
                    SetScriptPosition(ScriptPosition.Subscript);
                else if (script == ScriptPosition.Subscript)
                    SetScriptPosition(ScriptPosition.Default);
            }
        }

        /// <summary>
        /// Sets the script position: normal, superscript or subscript.
        /// </summary>
        internal void SetScriptPosition(ScriptPosition value)
        {
            script = value;
            AddModifyFlag(StyleModifyFlag.FontScript);
        }

        /// <summary>
        /// The script position as the records store it: 0 normal, 1 superscript, 2 subscript.
        /// </summary>
        internal int GetEscapement() => (int)script;

        internal ushort GetScriptOffset() => (ushort)script;

        internal byte GetScriptType() => (byte)script;

        #endregion

        #region Colour

        public Color Color
        {
            get
            {
                Color c = color.ToDrawingColor(GetWorkbook());
                return c.IsEmpty ? c : Color.FromArgb(255, c);
            }
            set
            {
                color.ClearTints();
                if (value.IsEmpty)
                    color.SetColor(ColorType.Automatic, 0);
                else
                    color.SetColor(ColorType.RGB, value.ToArgb() & 0xFFFFFF);
                AddModifyFlag(StyleModifyFlag.FontColor);
            }
        }

        /// <summary>
        /// The colour as it is stored.
        /// </summary>
        internal CellColor StoredColor
        {
            get { return color; }
            set { color = value; AddModifyFlag(StyleModifyFlag.FontColor); }
        }

        internal CellColor InternalColor => color;

        internal CellColor ColorData => color;

        internal CellColor ColorInfo => color;

        internal CellColor ColorValue
        {
            get { return color; }
            set { color.CopyFrom(value); AddModifyFlag(StyleModifyFlag.FontColor); }
        }

        /// <summary>
        /// The worksheets whose palette resolves the colour.
        /// </summary>
        internal WorksheetCollection Palette => worksheets;

        /// <summary>
        /// The palette index of the colour; 0x7FFF for the automatic colour.
        /// </summary>
        internal int GetColorIndex()
        {
            if (color.IsAutomatic() || worksheets == null)
                return 0x7FFF;
            bool found;
            return color.FindOrAddPaletteIndex(worksheets, 0x7FFF, out found);
        }

        #endregion

        #region Index in the workbook's font table

        internal int GetIndex() => index;

        internal void SetIndex(int value) => index = value;

        internal int GetFontIndex() => index;

        #endregion

        #region Copy and compare

        /// <summary>
        /// Copies every setting of another font, its index and its set flags.
        /// </summary>
        internal void CopyFrom(Font font)
        {
            if (font == null || (object)font == (object)this)
                return;
            name = font.name;
            latinName = font.latinName;
            size = font.size;
            weight = font.weight;
            isItalic = font.isItalic;
            isStrikeout = font.isStrikeout;
            underline = font.underline;
            script = font.script;
            color.CopyFrom(font.color);
            family = font.family;
            charset = font.charset;
            scheme = font.scheme;
            index = font.index;
            modified = font.modified;
        }

        /// <summary>
        /// Takes over the settings that are set on another font and leaves the others.
        /// </summary>
        internal void TakeSetValues(Font font)
        {
            if (font.IsModified(StyleModifyFlag.FontName)) { name = font.name; scheme = font.scheme; }
            if (font.IsModified(StyleModifyFlag.FontSize)) size = font.size;
            if (font.IsModified(StyleModifyFlag.FontWeight)) weight = font.weight;
            if (font.IsModified(StyleModifyFlag.FontItalic)) isItalic = font.isItalic;
            if (font.IsModified(StyleModifyFlag.FontStrike)) isStrikeout = font.isStrikeout;
            if (font.IsModified(StyleModifyFlag.FontUnderline)) underline = font.underline;
            if (font.IsModified(StyleModifyFlag.FontScript)) script = font.script;
            if (font.IsModified(StyleModifyFlag.FontColor)) color.CopyFrom(font.color);
            if (font.IsModified(StyleModifyFlag.FontFamily)) family = font.family;
            modified |= font.modified;
        }

        /// <summary>
        /// Whether two fonts look alike: name, size, weight, style, script, colour, family and
        /// character set.
        /// </summary>
        internal bool IsSameAs(Font font)
        {
            return font != null && string.Equals(Name, font.Name, StringComparison.OrdinalIgnoreCase) && size == font.size
                && weight == font.weight && isItalic == font.isItalic && isStrikeout == font.isStrikeout
                && underline == font.underline && script == font.script && !color.IsDifferentFrom(font.color)
                && family == font.family && charset == font.charset;
        }

        internal bool IsSameFont(Font font) => IsSameAs(font);

        /// <summary>
        /// Takes the settings of the font of the workbook's style at the given index.
        /// </summary>
        internal void ChangeData(int styleIndex)
        {
            CellStyles.StyleCollection styles = worksheets.GetStyles();
            if (styleIndex >= 0 && styleIndex < styles.Count)
                CopyFrom(styles[styleIndex].Font);
        }

        #endregion

        #region Font record

        /// <summary>
        /// Reads the font record of the binary workbook: height, italic and strikeout bits,
        /// colour index, weight, script, underline, family, character set and name.
        /// </summary>
        internal void Read(byte[] data)
        {
            SetSizeTwips(BitConverter.ToUInt16(data, 0));
            int options = BitConverter.ToUInt16(data, 2);
            IsItalic = (options & 2) != 0;
            IsStrikeout = (options & 8) != 0;
            int colorIndex = BitConverter.ToUInt16(data, 4);
            color.ClearTints();
            if (colorIndex == 0x7FFF)
                color.SetColor(ColorType.Automatic, 0);
            else
                color.SetColor(ColorType.IndexedColor, colorIndex);
            AddModifyFlag(StyleModifyFlag.FontColor);
            SetWeight(BitConverter.ToUInt16(data, 6));
            SetScriptPosition((ScriptPosition)BitConverter.ToUInt16(data, 8));
            switch (data[10])
            {
                case 1: Underline = FontUnderlineType.Single; break;
                case 2: Underline = FontUnderlineType.Double; break;
                case 33: Underline = FontUnderlineType.Accounting; break;
                case 34: Underline = FontUnderlineType.DoubleAccounting; break;
                default: Underline = FontUnderlineType.None; break;
            }
            SetFamily(data[11]);
            charset = data[12];
            int length = data[14];
            string text = data[15] == 0 ? Encoding.GetEncoding(1252).GetString(data, 16, length) : Encoding.Unicode.GetString(data, 16, 2 * length);
            Name = text;
        }

        #endregion
    }
}
