/*
 * Copies a font's colour, bold, italic, strikeout, superscript, name, size and underline into
 * fields read back through getters. It keeps the source font and marks whether the style counts as
 * the default. The outline field is never set by either constructor, so GetOutline returns false.
 */
using Aspose.Cells;
using Font=Aspose.Cells.Font;
using Color=System.Drawing.Color;
namespace FontStyles
{
	internal class FontStyleInfo
	{
		private Color color;

		private bool bold;

		private bool italic;

		private bool strikeout;

		private bool outline;

		private bool superscript;

		private string fontName;

		private double fontSize;

		internal Font SourceFont;

		internal bool IsDefaultStyle;

		private FontUnderlineType underlineType;


		/// <summary>
		/// Stands for the default style with no source font. SourceFont and the font name stay
		/// null, and the size is 0.
		/// </summary>
		internal FontStyleInfo()
		{
			this.IsDefaultStyle = true;
		}


		/// <summary>
		/// The details of a font; a font with an automatic colour counts as the default style.
		/// </summary>
		internal FontStyleInfo(Font font)
		{
			this.SourceFont = font;
			this.color = font.Color;
			this.bold = font.IsBold;
			this.italic = font.IsItalic;
			this.strikeout = font.IsStrikeout;
			this.superscript = font.IsSuperscript;
			this.fontName = font.Name;
			// DoubleSize is used rather than a whole-number size, so fractional point sizes are
			// kept.
			this.fontSize = font.DoubleSize;
			this.underlineType = font.Underline;
			this.IsDefaultStyle = font.StoredColor.IsAutomatic();
		}


		internal Color GetColor()
		{
			return this.color;
		}


		internal bool GetBold()
		{
			return this.bold;
		}


		internal bool GetItalic()
		{
			return this.italic;
		}


		internal bool GetStrikeout()
		{
			return this.strikeout;
		}


		internal bool GetOutline()
		{
			return this.outline;
		}


		internal bool GetSuperscript()
		{
			return this.superscript;
		}


		internal string GetFontName()
		{
			return this.fontName;
		}


		internal double GetFontSize()
		{
			return this.fontSize;
		}


		internal FontUnderlineType GetUnderlineType()
		{
			return this.underlineType;
		}
	}
}
