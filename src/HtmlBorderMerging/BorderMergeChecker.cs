using Aspose.Cells;

namespace HtmlBorderMerging
{
	/// <summary>
	/// Tells whether the borders of two neighbouring cells let them be written as one HTML cell.
	/// </summary>
	internal class BorderMergeChecker
	{
		private Style spanStyle;
		private Style nextStyle;

		/// <summary>
		/// A missing style of either cell stands for the default style.
		/// </summary>
		internal BorderMergeChecker(Style defaultStyle, Style spanStyle, Style nextStyle)
		{
			this.spanStyle = spanStyle ?? defaultStyle;
			this.nextStyle = nextStyle ?? defaultStyle;
		}

		/// <summary>
		/// The border of one side of a style; null when the side has no line.
		/// </summary>
		private static Border GetBorder(Style style, BorderType side)
		{
			BorderCollection borders = style == null ? null : style.UDnuGM9HW();
			if (borders == null)
				return null;
			Border border = borders[side];
			return border == null || border.LineStyle == CellBorderType.None ? null : border;
		}

		private static bool SameBorder(Border a, Border b)
		{
			if (a == null || b == null)
				return a == b;
			return a.LineStyle == b.LineStyle && !a.InternalColor.IsDifferentFrom(b.InternalColor);
		}

		/// <summary>
		/// No line stands between the two cells: the first has no right border and the second no
		/// left border.
		/// </summary>
		internal bool fqe()
		{
			return GetBorder(spanStyle, BorderType.RightBorder) == null && GetBorder(nextStyle, BorderType.LeftBorder) == null;
		}

		/// <summary>
		/// The two cells have the same fill.
		/// </summary>
		internal bool Sx1NiSOKU()
		{
			if (spanStyle == null || nextStyle == null)
				return spanStyle == nextStyle;
			if (spanStyle.Pattern != nextStyle.Pattern)
				return false;
			if (spanStyle.Pattern == BackgroundType.None)
				return true;
			return spanStyle.ForegroundColor == nextStyle.ForegroundColor && spanStyle.BackgroundColor == nextStyle.BackgroundColor;
		}

		/// <summary>
		/// The two cells have the same top and bottom borders, so one cell can carry them.
		/// </summary>
		internal bool AMUZ69TPn()
		{
			return SameBorder(GetBorder(spanStyle, BorderType.TopBorder), GetBorder(nextStyle, BorderType.TopBorder))
				&& SameBorder(GetBorder(spanStyle, BorderType.BottomBorder), GetBorder(nextStyle, BorderType.BottomBorder));
		}

		/// <summary>
		/// The right border of the second cell, which closes the joined cell; null for none.
		/// </summary>
		internal Border caknsuUSr()
		{
			return GetBorder(nextStyle, BorderType.RightBorder);
		}
	}
}
