/*
 * Holds a fill as a pattern name plus foreground and background colours, and converts it to and
 * from a Style. FromStyle copies both colours, replaces an automatic colour with an
 * automatic-index colour taken from the style, and stores the pattern as text. ApplyToStyle writes
 * back only what is set, and marks each colour it writes as modified on the style. AreEqual
 * compares two fills field by field.
 */
using Aspose.Cells;

namespace App.Formatting
{
	internal class StyleFormat
	{
		// Fields
		internal string PatternName;
		/// <summary>
		/// Both colours are created in the constructor, so every method uses them without null
		/// checks.
		/// </summary>
		internal App.Styling.CellColor ForegroundColor;
		internal App.Styling.CellColor BackgroundColor;

		/// <summary>
		/// The name of the fill pattern.
		/// </summary>
		internal string PatternType
		{
			get { return PatternName; }
		}

		// Methods
		internal static bool AreEqual(StyleFormat d1, StyleFormat d2)
		{
			// Two nulls count as equal and a single null as unequal. Otherwise both colours and
			// the pattern name, compared ordinally and case-sensitively, must match.
			if ((d1 == null) && (d2 == null))
			{
				return true;
			}
			if ((d1 != null) && (d2 != null))
			{
				if (d1.ForegroundColor.IsDifferentFrom(d2.ForegroundColor))
				{
					return false;
				}
				if (d1.BackgroundColor.IsDifferentFrom(d2.BackgroundColor))
				{
					return false;
				}
				if (!string.Equals(d1.PatternName, d2.PatternName))
				{
					return false;
				}
				return true;
			}
			return false;
		}

		internal static StyleFormat FromStyle(Aspose.Cells.Style style)
		{
			StyleFormat format = new StyleFormat();
			// The colour is copied first and then overwritten when it is automatic, so an
			// automatic colour ends up holding the style's colour index.
			format.BackgroundColor.CopyFrom(style.BackgroundColorData);
			if (style.BackgroundColorData.IsAutomatic())
			{
				format.BackgroundColor.SetColor(Aspose.Cells.ColorType.AutomaticIndex, style.GetBackgroundColorIndex());
			}
			format.ForegroundColor.CopyFrom(style.ForegroundColorData);
			if (style.ForegroundColorData.IsAutomatic())
			{
				format.ForegroundColor.SetColor(Aspose.Cells.ColorType.AutomaticIndex, style.GetForegroundColorIndex());
			}
			format.PatternName = App.CellFormatting.EnumConverters.FormatBackgroundType(style.Pattern);
			return format;
		}

		internal void ApplyToStyle(Aspose.Cells.Style style)
		{
			// A null or empty name leaves the style's pattern unchanged.
			if ((PatternName != null) && (PatternName.Length > 0))
			{
				style.Pattern = App.CellFormatting.EnumConverters.ParseBackgroundType(PatternName);
			}
			// An automatic colour is skipped, leaving both the style's colour and its modify flag
			// untouched.
			if (!ForegroundColor.IsAutomatic())
			{
				style.ForegroundColorData.CopyFrom(ForegroundColor);
				style.SetModifyFlag(Aspose.Cells.StyleModifyFlag.ForegroundColor);
			}
			if (!BackgroundColor.IsAutomatic())
			{
				style.BackgroundColorData.CopyFrom(BackgroundColor);
				style.SetModifyFlag(Aspose.Cells.StyleModifyFlag.BackgroundColor);
			}
		}

		public StyleFormat()
		{
			ForegroundColor = new App.Styling.CellColor(false);
			BackgroundColor = new App.Styling.CellColor(false);
		}
	}
}
