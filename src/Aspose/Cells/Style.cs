using System;
using System.Drawing;
using System.Runtime.InteropServices;
using App.Styling;
using Aspose.Cells.Drawing;

namespace Aspose.Cells
{
	/// <summary>
	/// The formatting of a cell, a row, a column or a named style: number format, font, alignment,
	/// borders, fill and protection.
	/// </summary>
	[ComVisible(true)]
	public class Style
	{
		private WorksheetCollection worksheets;
		private Font font;
		private BorderCollection borders;
		private CellColor foregroundColor = new CellColor(false);
		private CellColor backgroundColor = new CellColor(false);
		private BackgroundType pattern;
		private bool isGradient;
		private GradientStyleType gradientStyle;
		private int gradientVariant;
		private int number;
		private string custom;
		private int formatIndex = -1;
		private TextAlignmentType horizontalAlignment = TextAlignmentType.General;
		private TextAlignmentType verticalAlignment = TextAlignmentType.Bottom;
		private int indentLevel;
		private int rotationAngle;
		private bool isTextWrapped;
		private bool shrinkToFit;
		private TextDirectionType textDirection = TextDirectionType.Context;
		private bool isLocked = true;
		private bool isFormulaHidden;
		private bool quotePrefix;
		private bool pivotButton;
		private string name;
		// The extended-format side of the style: whether it is a cell format or a style format,
		// its parent style index and the byte of attribute groups that it applies itself.
		private bool isCellFormat = true;
		private int parentIndex;
		private byte appliedGroups;
		private long modified;

		// The attribute groups of the applied byte, as the binary format numbers them.
		private const byte NumberGroup = 0x04, FontGroup = 0x08, AlignmentGroup = 0x10, BorderGroup = 0x20, FillGroup = 0x40, ProtectionGroup = 0x80;

		private static readonly BorderType[] SideTypes = { BorderType.LeftBorder, BorderType.RightBorder, BorderType.TopBorder, BorderType.BottomBorder, BorderType.DiagonalDown, BorderType.DiagonalUp };
		private static readonly StyleModifyFlag[] SideFlags = { StyleModifyFlag.LeftBorder, StyleModifyFlag.RightBorder, StyleModifyFlag.TopBorder, StyleModifyFlag.BottomBorder, StyleModifyFlag.DiagonalDownBorder, StyleModifyFlag.DiagonalUpBorder };

		public Style()
		{
		}

		internal Style(WorksheetCollection worksheets)
		{
			this.worksheets = worksheets;
		}

		internal WorksheetCollection GetWorksheets() => worksheets;

		private Workbook GetWorkbook() => worksheets == null ? null : worksheets.GetWorkbook();

		#region Number format

		public int Number
		{
			get { return number; }
			set
			{
				number = value;
				custom = null;
				formatIndex = value;
				SetModifyFlag(StyleModifyFlag.NumberFormat);
			}
		}

		public string Custom
		{
			get { return custom; }
			set
			{
				custom = value;
				// A custom format gets its index in the workbook's format table when the workbook
				// registers it; until then the style has none.
				formatIndex = (value == null || value.Length == 0) ? number : -1;
				SetModifyFlag(StyleModifyFlag.NumberFormat);
			}
		}

		/// <summary>
		/// The index of the style's number format in the workbook: the built-in number, or the id
		/// that a custom format was read or registered under; -1 when a custom format has none yet.
		/// </summary>
		internal int GetFormatIndex() => formatIndex;

		internal int GetNumberFormatIndex() => GetFormatIndex();

		internal int GetNumberFormatId() => GetFormatIndex();

		internal int GetNumberIndex() => GetFormatIndex();

		/// <summary>
		/// Sets the format index that a record gives; indexes of the built-in range also become the
		/// style's number while it has no custom format.
		/// </summary>
		internal void atv(int index)
		{
			formatIndex = index;
			if ((custom == null || custom.Length == 0) && index < 164)
				number = index;
			SetModifyFlag(StyleModifyFlag.NumberFormat);
		}

		/// <summary>
		/// Sets the number format that a style sheet gives by id and text; an empty text leaves a
		/// built-in format. The text of a format id is kept whether or not it is Unicode.
		/// </summary>
		internal void SetNumberFormat(int id, string text, bool isUnicode)
		{
			if (text != null && text.Length > 0)
				custom = text;
			atv(id);
		}

		#endregion

		#region Font

		public Font Font
		{
			get
			{
				if (font == null)
					font = new Font(worksheets, this, false);
				return font;
			}
		}

		/// <summary>
		/// The style's own font, or null while nothing has asked for one.
		/// </summary>
		internal Font GikXRCuE1() => font;

		internal Font GetFontIfSet() => font;

		internal Font GetFontInternal() => font;

		/// <summary>
		/// The font, made on first use like Font.
		/// </summary>
		internal Font GetFont() => Font;

		#endregion

		#region Alignment

		public TextAlignmentType HorizontalAlignment
		{
			get { return horizontalAlignment; }
			set { horizontalAlignment = value; SetModifyFlag(StyleModifyFlag.HorizontalAlignment); }
		}

		public TextAlignmentType VerticalAlignment
		{
			get { return verticalAlignment; }
			set { verticalAlignment = value; SetModifyFlag(StyleModifyFlag.VerticalAlignment); }
		}

		public int IndentLevel
		{
			get { return indentLevel; }
			set { indentLevel = value; SetModifyFlag(StyleModifyFlag.Indent); }
		}

		/// <summary>
		/// Sets the indent as it is stored, without marking the indent as set.
		/// </summary>
		internal void att(int level) => indentLevel = level;

		public int RotationAngle
		{
			get { return rotationAngle; }
			set { rotationAngle = value; SetModifyFlag(StyleModifyFlag.Rotation); }
		}

		public bool IsTextWrapped
		{
			get { return isTextWrapped; }
			set { isTextWrapped = value; SetModifyFlag(StyleModifyFlag.WrapText); }
		}

		public bool ShrinkToFit
		{
			get { return shrinkToFit; }
			set { shrinkToFit = value; SetModifyFlag(StyleModifyFlag.ShrinkToFit); }
		}

		public TextDirectionType TextDirection
		{
			get { return textDirection; }
			set { textDirection = value; SetModifyFlag(StyleModifyFlag.TextDirection); }
		}

		/// <summary>
		/// Whether any alignment setting is set on this style.
		/// </summary>
		internal bool HasAlignmentSettings() => IsModified(StyleModifyFlag.AlignmentSettings);

		#endregion

		#region Protection

		public bool IsLocked
		{
			get { return isLocked; }
			set { isLocked = value; SetModifyFlag(StyleModifyFlag.Locked); }
		}

		public bool IsFormulaHidden
		{
			get { return isFormulaHidden; }
			set { isFormulaHidden = value; SetModifyFlag(StyleModifyFlag.HideFormula); }
		}

		/// <summary>
		/// Whether the protection of this style is set.
		/// </summary>
		internal bool HasProtectionSettings() => IsModified(StyleModifyFlag.Locked) || IsModified(StyleModifyFlag.HideFormula);

		/// <summary>
		/// Whether text typed in the cell keeps its leading apostrophe.
		/// </summary>
		internal bool GetQuotePrefix() => quotePrefix;

		internal bool IsQuotePrefix() => quotePrefix;

		/// <summary>
		/// Whether the cell shows a pivot table drop-down button.
		/// </summary>
		internal bool GetPivotButton() => pivotButton;

		internal void SetPivotButton(bool value) => pivotButton = value;

		#endregion

		#region Fill

		public BackgroundType Pattern
		{
			get { return pattern; }
			set
			{
				pattern = value;
				isGradient = false;
				SetModifyFlag(StyleModifyFlag.Pattern);
			}
		}

		public Color ForegroundColor
		{
			get { return ToColor(foregroundColor); }
			set { SetRgb(foregroundColor, value); SetModifyFlag(StyleModifyFlag.ForegroundColor); }
		}

		public Color BackgroundColor
		{
			get { return ToColor(backgroundColor); }
			set { SetRgb(backgroundColor, value); SetModifyFlag(StyleModifyFlag.BackgroundColor); }
		}

		/// <summary>
		/// The foreground colour of the fill pattern as it is stored.
		/// </summary>
		internal CellColor InternalForegroundColor
		{
			get { return foregroundColor; }
			set { foregroundColor = value; SetModifyFlag(StyleModifyFlag.ForegroundColor); }
		}

		internal CellColor ForegroundColorData => InternalForegroundColor;

		internal CellColor ForegroundColorInfo => InternalForegroundColor;

		/// <summary>
		/// The background colour of the fill pattern as it is stored.
		/// </summary>
		internal CellColor InternalBackgroundColor
		{
			get { return backgroundColor; }
			set { backgroundColor = value; SetModifyFlag(StyleModifyFlag.BackgroundColor); }
		}

		internal CellColor BackgroundColorData => InternalBackgroundColor;

		internal CellColor BackgroundColorInfo => InternalBackgroundColor;

		/// <summary>
		/// The palette index of the foreground colour; 64, the system foreground, while it is
		/// automatic.
		/// </summary>
		internal int GetForegroundColorIndex() => mMPl8pnSq(foregroundColor, 64);

		/// <summary>
		/// The palette index of the background colour; 65, the system background, while it is
		/// automatic.
		/// </summary>
		internal int GetBackgroundColorIndex() => mMPl8pnSq(backgroundColor, 65);

		/// <summary>
		/// The palette index of a colour of this style, or the given default for an automatic
		/// colour.
		/// </summary>
		internal int mMPl8pnSq(CellColor color, int defaultIndex)
		{
			if (color.IsAutomatic() || worksheets == null)
				return defaultIndex;
			bool found;
			return color.FindOrAddPaletteIndex(worksheets, defaultIndex, out found);
		}

		public bool IsGradient
		{
			get { return isGradient; }
			set { isGradient = value; SetModifyFlag(StyleModifyFlag.CellShading); }
		}

		/// <summary>
		/// The shading style of a two-colour gradient fill.
		/// </summary>
		internal GradientStyleType GetGradientStyle() => gradientStyle;

		/// <summary>
		/// The variant of the gradient's shading style.
		/// </summary>
		internal int GetGradientVariant() => gradientVariant;

		public void SetTwoColorGradient(Color color1, Color color2, GradientStyleType gradientStyleType, int variant)
		{
			SetRgb(foregroundColor, color1);
			SetRgb(backgroundColor, color2);
			gradientStyle = gradientStyleType;
			gradientVariant = variant;
			IsGradient = true;
		}

		private Color ToColor(CellColor color)
		{
			Color c = color.ToDrawingColor(GetWorkbook());
			return c.IsEmpty ? c : Color.FromArgb(255, c);
		}

		private static void SetRgb(CellColor color, Color value)
		{
			color.ClearTints();
			if (value.IsEmpty)
				color.SetColor(ColorType.Automatic, 0);
			else
				color.SetColor(ColorType.RGB, value.ToArgb() & 0xFFFFFF);
		}

		private static void SetColorValue(CellColor color, ColorType type, int value, double tint)
		{
			color.SetColor(type, value);
			color.ClearTints();
			if (tint != 0)
				color.SetTintAmount(tint);
		}

		/// <summary>
		/// Sets one colour of the style from a colour type, a value (a theme, palette or RGB value)
		/// and a tint: kind 0 is the font colour, 1 the pattern's foreground and 2 its background.
		/// </summary>
		internal void SetThemeColor(int kind, ColorType type, int value, double tint)
		{
			switch (kind)
			{
				case 0:
					SetColorValue(Font.InternalColor, type, value, tint);
					Font.AddModifyFlag(StyleModifyFlag.FontColor);
					break;
				case 1:
					SetColorValue(foregroundColor, type, value, tint);
					SetModifyFlag(StyleModifyFlag.ForegroundColor);
					break;
				case 2:
					SetColorValue(backgroundColor, type, value, tint);
					SetModifyFlag(StyleModifyFlag.BackgroundColor);
					break;
			}
		}

		internal void SetThemeColor(StyleColorKind kind, ColorType type, int value, double tint) => SetThemeColor((int)kind, type, value, tint);

		internal void SetColor(int kind, ColorType type, int value, double tint) => SetThemeColor(kind, type, value, tint);

		internal void GfdTZA9gU(int kind, ColorType type, int value, double tint) => SetThemeColor(kind, type, value, tint);

		internal void SetBorder(int kind, ColorType type, int value, double tint) => SetThemeColor(kind, type, value, tint);

		internal void SetBorders(int kind, ColorType type, int value, double tint) => SetThemeColor(kind, type, value, tint);

		#endregion

		#region Borders

		public BorderCollection Borders
		{
			get
			{
				if (borders == null)
					borders = new BorderCollection(this);
				return borders;
			}
		}

		/// <summary>
		/// The style's own borders, or null while nothing has asked for them.
		/// </summary>
		internal BorderCollection UDnuGM9HW() => borders;

		internal BorderCollection GetBorders() => borders;

		internal BorderCollection GetBordersIfSet() => borders;

		internal BorderCollection GetBordersInternal() => borders;

		/// <summary>
		/// Whether any side of the style draws a line.
		/// </summary>
		internal bool HasBorders()
		{
			if (borders == null)
				return false;
			foreach (BorderType type in SideTypes)
				if (borders[type].LineStyle != CellBorderType.None)
					return true;
			return false;
		}

		internal bool IsBorderSet() => HasBorders();

		/// <summary>
		/// True while the borders use the older, default layout of their diagonal and inner
		/// lines.
		/// </summary>
		internal bool IsDefault() => borders == null || !borders.AiHoroWuP;

		/// <summary>
		/// The side that a border index of the built-in style tables names: 0 top, 1 and 2 the
		/// diagonals, 3 left, 4 right, 5 bottom, 7 the inner horizontal and 8 the inner vertical
		/// lines.
		/// </summary>
		private static bool TryGetSide(int index, out BorderType type)
		{
			switch (index)
			{
				case 0: type = BorderType.TopBorder; return true;
				case 1: type = BorderType.DiagonalDown; return true;
				case 2: type = BorderType.DiagonalUp; return true;
				case 3: type = BorderType.LeftBorder; return true;
				case 4: type = BorderType.RightBorder; return true;
				case 5: type = BorderType.BottomBorder; return true;
				case 7: type = BorderType.Horizontal; return true;
				case 8: type = BorderType.Vertical; return true;
			}
			type = BorderType.TopBorder;
			return false;
		}

		private static StyleModifyFlag FlagOf(BorderType type)
		{
			switch (type)
			{
				case BorderType.LeftBorder: return StyleModifyFlag.LeftBorder;
				case BorderType.RightBorder: return StyleModifyFlag.RightBorder;
				case BorderType.TopBorder: return StyleModifyFlag.TopBorder;
				case BorderType.BottomBorder: return StyleModifyFlag.BottomBorder;
				case BorderType.DiagonalDown: return StyleModifyFlag.DiagonalDownBorder;
				case BorderType.DiagonalUp: return StyleModifyFlag.DiagonalUpBorder;
			}
			return StyleModifyFlag.Borders;
		}

		/// <summary>
		/// Sets one border by its index (see TryGetSide), the name of its line style, and its
		/// colour as a colour type, value and tint.
		/// </summary>
		internal void SetThemeBorder(int index, string lineStyle, ColorType type, int value, double tint)
		{
			BorderType side;
			if (!TryGetSide(index, out side))
				return;
			SetThemeBorder(index, App.CellFormatting.EnumConverters.ParseCellBorderType(lineStyle), type, value, tint);
		}

		internal void SetThemeBorder(int index, CellBorderType lineStyle, ColorType type, int value, double tint)
		{
			BorderType side;
			if (!TryGetSide(index, out side))
				return;
			Border border = Borders[side];
			border.LineStyle = lineStyle;
			SetColorValue(border.InternalColor, type, value, tint);
			SetModifyFlag(FlagOf(side));
		}

		internal void SetThemeBorder(BorderEdge edge, string lineStyle, ColorType type, int value, double tint)
		{
			switch (edge)
			{
				case BorderEdge.Left: SetThemeBorder(3, lineStyle, type, value, tint); break;
				case BorderEdge.Right: SetThemeBorder(4, lineStyle, type, value, tint); break;
				case BorderEdge.Top: SetThemeBorder(0, lineStyle, type, value, tint); break;
				case BorderEdge.Bottom: SetThemeBorder(5, lineStyle, type, value, tint); break;
				case BorderEdge.Horizontal: SetThemeBorder(7, lineStyle, type, value, tint); break;
			}
		}

		internal void mwjY4uMHN(int index, string lineStyle, ColorType type, int value, double tint) => SetThemeBorder(index, lineStyle, type, value, tint);

		internal void ApplyBorder(int index, string lineStyle, ColorType type, int value, double tint) => SetThemeBorder(index, lineStyle, type, value, tint);

		internal void SetBorder(int index, string lineStyle, ColorType type, int value, double tint) => SetThemeBorder(index, lineStyle, type, value, tint);

		internal void SetBorders(int index, string lineStyle, ColorType type, int value, double tint) => SetThemeBorder(index, lineStyle, type, value, tint);

		internal void SetBorderThemeColor(int index, string lineStyle, ColorType type, int value, double tint) => SetThemeBorder(index, lineStyle, type, value, tint);

		internal void set_Color(int index, string lineStyle, ColorType type, int value, double tint) => SetThemeBorder(index, lineStyle, type, value, tint);

		/// <summary>
		/// Sets the line style of one border by its index, leaving its colour automatic.
		/// </summary>
		internal void SetBorderLineStyle(int index, string lineStyle) => SetThemeBorder(index, lineStyle, ColorType.Automatic, 0, 0.0);

		#endregion

		#region Name and place in the style table

		public string Name
		{
			get { return name; }
			set { name = value; }
		}

		internal string GetName() => name;

		internal string O2WNIQFKr() => name;

		internal void BnoZQKGn4(string value) => name = value;

		internal void SetName(string value) => name = value;

		/// <summary>
		/// The named style that this format is based on, or null when it has none.
		/// </summary>
		public Style ParentStyle
		{
			get
			{
				if (worksheets == null || parentIndex <= 0 || parentIndex == 4095)
					return null;
				CellStyles.StyleCollection styles = worksheets.GetStyles();
				return parentIndex < styles.Count ? styles[parentIndex] : null;
			}
		}

		/// <summary>
		/// True for a cell format, false for the format of a named style.
		/// </summary>
		internal bool IsCellStyle() => isCellFormat;

		internal void SetIsCellStyle(bool value) => isCellFormat = value;

		internal void SetIsCellFormat(bool value) => isCellFormat = value;

		internal void SetIsNamedStyle(bool value) => isCellFormat = !value;

		internal void SetParentIndex(int value) => parentIndex = value;

		/// <summary>
		/// The index of the parent style in the workbook's style table.
		/// </summary>
		internal int GetParentIndex() => parentIndex;

		internal int GetParentStyleIndex() => parentIndex;

		/// <summary>
		/// The attribute groups that this format applies itself rather than taking them from its
		/// parent: 0x04 number format, 0x08 font, 0x10 alignment, 0x20 borders, 0x40 fill and 0x80
		/// protection.
		/// </summary>
		internal byte GetAppliedGroups() => appliedGroups;

		internal void SetAppliedGroups(byte value) => appliedGroups = value;

		private void SetApplied(byte group, bool value)
		{
			if (value)
				appliedGroups |= group;
			else
				appliedGroups &= (byte)~group;
		}

		internal void SetNumberFormatApplied(bool value) => SetApplied(NumberGroup, value);

		internal void SetFontApplied(bool value) => SetApplied(FontGroup, value);

		internal void SetAlignmentApplied(bool value) => SetApplied(AlignmentGroup, value);

		internal void SetBorderApplied(bool value) => SetApplied(BorderGroup, value);

		internal void SetFillApplied(bool value) => SetApplied(FillGroup, value);

		internal void SetProtectionApplied(bool value) => SetApplied(ProtectionGroup, value);

		internal bool IsNumberApplied() => (appliedGroups & NumberGroup) != 0;

		internal bool IsFontApplied() => (appliedGroups & FontGroup) != 0;

		internal bool IsAlignmentApplied() => (appliedGroups & AlignmentGroup) != 0;

		internal bool IsBorderApplied() => (appliedGroups & BorderGroup) != 0;

		internal bool IsFillApplied() => (appliedGroups & FillGroup) != 0;

		internal bool IsProtectionApplied() => (appliedGroups & ProtectionGroup) != 0;

		#endregion

		#region Modify flags

		private static long Bit(StyleModifyFlag flag) => 1L << (int)flag;

		private static bool IsFontFlag(StyleModifyFlag flag)
		{
			switch (flag)
			{
				case StyleModifyFlag.Font:
				case StyleModifyFlag.FontColor:
				case StyleModifyFlag.FontFamily:
				case StyleModifyFlag.FontWeight:
				case StyleModifyFlag.FontItalic:
				case StyleModifyFlag.FontUnderline:
				case StyleModifyFlag.FontStrike:
				case StyleModifyFlag.FontScript:
				case StyleModifyFlag.FontName:
				case StyleModifyFlag.FontSize:
					return true;
			}
			return false;
		}

		/// <summary>
		/// Marks one setting of the style as set; font settings are marked on the style's font.
		/// </summary>
		internal void SetModifyFlag(StyleModifyFlag flag)
		{
			if (IsFontFlag(flag))
				Font.AddModifyFlag(flag);
			else
				modified |= Bit(flag);
		}

		/// <summary>
		/// Whether a setting, or any setting of a group (Font, Borders, Diagonal, AlignmentSettings,
		/// CellShading), is set on this style. A side that draws a line counts as set.
		/// </summary>
		public bool IsModified(StyleModifyFlag modifyFlag)
		{
			if (IsFontFlag(modifyFlag))
				return font != null && font.IsModified(modifyFlag);
			switch (modifyFlag)
			{
				case StyleModifyFlag.Borders:
					for (int i = 0; i < SideFlags.Length; i++)
						if (IsModified(SideFlags[i]))
							return true;
					return (modified & Bit(StyleModifyFlag.Borders)) != 0;
				case StyleModifyFlag.Diagonal:
					return IsModified(StyleModifyFlag.DiagonalDownBorder) || IsModified(StyleModifyFlag.DiagonalUpBorder);
				case StyleModifyFlag.LeftBorder:
				case StyleModifyFlag.RightBorder:
				case StyleModifyFlag.TopBorder:
				case StyleModifyFlag.BottomBorder:
				case StyleModifyFlag.DiagonalDownBorder:
				case StyleModifyFlag.DiagonalUpBorder:
					if ((modified & Bit(modifyFlag)) != 0)
						return true;
					return borders != null && borders[SideTypes[Array.IndexOf(SideFlags, modifyFlag)]].LineStyle != CellBorderType.None;
				case StyleModifyFlag.AlignmentSettings:
					return (modified & (Bit(StyleModifyFlag.HorizontalAlignment) | Bit(StyleModifyFlag.VerticalAlignment) | Bit(StyleModifyFlag.Indent)
						| Bit(StyleModifyFlag.WrapText) | Bit(StyleModifyFlag.Rotation) | Bit(StyleModifyFlag.ShrinkToFit) | Bit(StyleModifyFlag.TextDirection)
						| Bit(StyleModifyFlag.AlignmentSettings))) != 0;
				case StyleModifyFlag.CellShading:
					return (modified & (Bit(StyleModifyFlag.Pattern) | Bit(StyleModifyFlag.ForegroundColor) | Bit(StyleModifyFlag.BackgroundColor)
						| Bit(StyleModifyFlag.CellShading))) != 0;
			}
			return (modified & Bit(modifyFlag)) != 0;
		}

		#endregion

		#region Copy and compare

		/// <summary>
		/// Copies the formatting of another style and its place in the style table (cell or style
		/// format, parent and applied groups); the name is not copied.
		/// </summary>
		public void Copy(Style style)
		{
			if (style == null || (object)style == (object)this)
				return;
			if (style.font != null)
				Font.CopyFrom(style.font);
			else
				font = null;
			if (style.borders != null)
			{
				BorderCollection mine = Borders;
				mine.AiHoroWuP = style.borders.AiHoroWuP;
				foreach (BorderType type in SideTypes)
					mine[type].CopyFrom(style.borders[type]);
			}
			else
				borders = null;
			foregroundColor.CopyFrom(style.foregroundColor);
			backgroundColor.CopyFrom(style.backgroundColor);
			pattern = style.pattern;
			isGradient = style.isGradient;
			gradientStyle = style.gradientStyle;
			gradientVariant = style.gradientVariant;
			number = style.number;
			custom = style.custom;
			formatIndex = style.formatIndex;
			horizontalAlignment = style.horizontalAlignment;
			verticalAlignment = style.verticalAlignment;
			indentLevel = style.indentLevel;
			rotationAngle = style.rotationAngle;
			isTextWrapped = style.isTextWrapped;
			shrinkToFit = style.shrinkToFit;
			textDirection = style.textDirection;
			isLocked = style.isLocked;
			isFormulaHidden = style.isFormulaHidden;
			quotePrefix = style.quotePrefix;
			pivotButton = style.pivotButton;
			isCellFormat = style.isCellFormat;
			parentIndex = style.parentIndex;
			appliedGroups = style.appliedGroups;
			modified = style.modified;
		}

		/// <summary>
		/// Whether two styles format alike, including their kind of format and applied groups;
		/// names and parents are left to the callers.
		/// </summary>
		internal bool bD4pqMyT4(Style style)
		{
			if ((object)style == (object)this)
				return true;
			if (style == null || isCellFormat != style.isCellFormat || appliedGroups != style.appliedGroups)
				return false;
			return SameGroups(style, 0xFC);
		}

		/// <summary>
		/// Whether this style formats like another in the attribute groups of the given applied
		/// byte; groups that neither applies are taken from the parent and not compared.
		/// </summary>
		internal bool FormatsLike(Style style, byte applied) => style != null && SameGroups(style, applied);

		private bool SameGroups(Style s, int groups)
		{
			if ((groups & NumberGroup) != 0 && (number != s.number || !string.Equals(custom ?? "", s.custom ?? "")))
				return false;
			if ((groups & FontGroup) != 0 && !SameFont(font, s.font))
				return false;
			if ((groups & AlignmentGroup) != 0 && (horizontalAlignment != s.horizontalAlignment || verticalAlignment != s.verticalAlignment
				|| indentLevel != s.indentLevel || rotationAngle != s.rotationAngle || isTextWrapped != s.isTextWrapped
				|| shrinkToFit != s.shrinkToFit || textDirection != s.textDirection))
				return false;
			if ((groups & BorderGroup) != 0 && !SameBorders(s))
				return false;
			if ((groups & FillGroup) != 0 && (pattern != s.pattern || isGradient != s.isGradient
				|| (isGradient && (gradientStyle != s.gradientStyle || gradientVariant != s.gradientVariant))
				|| ((pattern != BackgroundType.None || isGradient) && (foregroundColor.IsDifferentFrom(s.foregroundColor) || backgroundColor.IsDifferentFrom(s.backgroundColor)))))
				return false;
			if ((groups & ProtectionGroup) != 0 && (isLocked != s.isLocked || isFormulaHidden != s.isFormulaHidden))
				return false;
			return quotePrefix == s.quotePrefix && pivotButton == s.pivotButton;
		}

		private static bool SameFont(Font a, Font b)
		{
			if (a == null || b == null)
				return (a ?? b) == null || !(a ?? b).IsModified(StyleModifyFlag.Font);
			return a.IsSameAs(b);
		}

		private bool SameBorders(Style s)
		{
			foreach (BorderType type in SideTypes)
			{
				CellBorderType mine = borders == null ? CellBorderType.None : borders[type].LineStyle;
				CellBorderType theirs = s.borders == null ? CellBorderType.None : s.borders[type].LineStyle;
				if (mine != theirs)
					return false;
				if (mine != CellBorderType.None && borders[type].InternalColor.IsDifferentFrom(s.borders[type].InternalColor))
					return false;
			}
			return true;
		}

		#endregion

		#region Extended format record

		/// <summary>
		/// Reads the 20-byte extended format record of the binary workbook into this style: font
		/// and format indexes, protection, parent, alignment, applied groups, borders and fill.
		/// </summary>
		internal void Read(byte[] data)
		{
			int fontIndex = BitConverter.ToUInt16(data, 0);
			if (worksheets != null)
			{
				foreach (Font item in worksheets.GetFonts())
				{
					if (item.GetIndex() == fontIndex)
					{
						Font.CopyFrom(item);
						break;
					}
				}
			}
			int format = BitConverter.ToUInt16(data, 2);
			if (worksheets != null)
			{
				for (int i = 0; i < worksheets.GetFormatRecords().Count; i++)
				{
					NumberFormatRecords.StringRecord record = (NumberFormatRecords.StringRecord)worksheets.GetFormatRecords()[i];
					if (record.Flags() == format && record.Text() != null && record.Text() != "")
					{
						custom = record.Text();
						break;
					}
				}
			}
			atv(format);
			int options = BitConverter.ToUInt16(data, 4);
			isLocked = (options & 1) != 0;
			isFormulaHidden = (options & 2) != 0;
			isCellFormat = (options & 4) == 0;
			quotePrefix = (options & 8) != 0;
			parentIndex = options >> 4;
			HorizontalAlignment = ErrorValues.AlignmentConverter.cbt(data[6] & 7, false);
			isTextWrapped = (data[6] & 8) != 0;
			VerticalAlignment = ErrorValues.AlignmentConverter.cbt((data[6] & 0x70) >> 4, true);
			// Angles above 90 are stored as 90 plus the size of a downward angle; 255 is stacked
			// text.
			rotationAngle = (data[7] > 90 && data[7] != 255) ? 90 - data[7] : data[7];
			indentLevel = data[8] & 15;
			shrinkToFit = (data[8] & 0x10) != 0;
			switch ((data[8] & 0xC0) >> 6)
			{
				case 1: textDirection = TextDirectionType.LeftToRight; break;
				case 2: textDirection = TextDirectionType.RightToLeft; break;
				default: textDirection = TextDirectionType.Context; break;
			}
			appliedGroups = isCellFormat ? (byte)(data[9] & 0xFC) : (byte)(~data[9] & 0xFC);
			if ((appliedGroups & ProtectionGroup) != 0)
				modified |= Bit(StyleModifyFlag.Locked) | Bit(StyleModifyFlag.HideFormula);
			uint sides = BitConverter.ToUInt32(data, 10);
			uint colors = BitConverter.ToUInt32(data, 14);
			ReadSide(BorderType.LeftBorder, (int)(sides & 15), (int)((sides >> 16) & 0x7F));
			ReadSide(BorderType.RightBorder, (int)((sides >> 4) & 15), (int)((sides >> 23) & 0x7F));
			ReadSide(BorderType.TopBorder, (int)((sides >> 8) & 15), (int)(colors & 0x7F));
			ReadSide(BorderType.BottomBorder, (int)((sides >> 12) & 15), (int)((colors >> 7) & 0x7F));
			int diagonal = (int)(sides >> 30);
			int diagonalStyle = (int)((colors >> 21) & 15);
			int diagonalColor = (int)((colors >> 14) & 0x7F);
			if ((diagonal & 1) != 0)
				ReadSide(BorderType.DiagonalDown, diagonalStyle, diagonalColor);
			if ((diagonal & 2) != 0)
				ReadSide(BorderType.DiagonalUp, diagonalStyle, diagonalColor);
			int fill = (int)(colors >> 26);
			int fillColors = BitConverter.ToUInt16(data, 18);
			if (fill != 0)
			{
				Pattern = (BackgroundType)fill;
				ReadColor(foregroundColor, fillColors & 0x7F, 64);
				ReadColor(backgroundColor, (fillColors >> 7) & 0x7F, 65);
				SetModifyFlag(StyleModifyFlag.ForegroundColor);
				SetModifyFlag(StyleModifyFlag.BackgroundColor);
			}
			pivotButton = (fillColors & 0x4000) != 0;
			if (indentLevel != 0)
				SetModifyFlag(StyleModifyFlag.Indent);
			if (isTextWrapped)
				SetModifyFlag(StyleModifyFlag.WrapText);
			if (rotationAngle != 0)
				SetModifyFlag(StyleModifyFlag.Rotation);
			if (shrinkToFit)
				SetModifyFlag(StyleModifyFlag.ShrinkToFit);
			if (textDirection != TextDirectionType.Context)
				SetModifyFlag(StyleModifyFlag.TextDirection);
		}

		private void ReadSide(BorderType type, int lineStyle, int colorIndex)
		{
			if (lineStyle == 0)
				return;
			Border border = Borders[type];
			border.LineStyle = (CellBorderType)lineStyle;
			ReadColor(border.InternalColor, colorIndex, 64);
			SetModifyFlag(FlagOf(type));
		}

		private static void ReadColor(CellColor color, int index, int automatic)
		{
			color.ClearTints();
			if (index == automatic || index == 0x7F)
				color.SetColor(ColorType.Automatic, 0);
			else
				color.SetColor(ColorType.IndexedColor, index);
		}

		#endregion
	}
}
