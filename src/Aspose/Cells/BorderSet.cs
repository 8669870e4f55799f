using App.CellFormatting;

namespace Aspose.Cells
{
    /// <summary>
    /// The borders of one style sheet entry.
    /// </summary>
    internal class BorderSet
    {
        internal BorderInfo Left;

        internal BorderInfo Right;

        internal BorderInfo Top;

        internal BorderInfo Bottom;

        internal BorderInfo Diagonal;

        internal BorderInfo Vertical;

        internal BorderInfo Horizontal;

        internal bool DiagonalUp;

        internal bool DiagonalDown;

        // The entry's position in the style sheet's border list.
        internal int Index;

        /// <summary>
        /// The borders of a style: its four sides and its diagonal, which is drawn up, down or both
        /// ways with the line of whichever diagonal is set.
        /// </summary>
        internal static BorderSet FromStyle(Style style)
        {
            BorderSet set = new BorderSet();
            set.Left = FromBorder(style.Borders[BorderType.LeftBorder]);
            set.Right = FromBorder(style.Borders[BorderType.RightBorder]);
            set.Top = FromBorder(style.Borders[BorderType.TopBorder]);
            set.Bottom = FromBorder(style.Borders[BorderType.BottomBorder]);
            Border up = style.Borders[BorderType.DiagonalUp];
            Border down = style.Borders[BorderType.DiagonalDown];
            set.DiagonalUp = up.LineStyle != CellBorderType.None;
            set.DiagonalDown = down.LineStyle != CellBorderType.None;
            set.Diagonal = FromBorder(set.DiagonalUp || !set.DiagonalDown ? up : down);
            return set;
        }

        private static BorderInfo FromBorder(Border border)
        {
            BorderInfo info = new BorderInfo();
            info.LineStyle = EnumConverters.FormatCellBorderType(border.LineStyle);
            info.Color.CopyFrom(border.InternalColor);
            return info;
        }

        /// <summary>
        /// Sets these borders on a style; sides that the entry does not have are left as they are.
        /// </summary>
        internal void ApplyTo(Style style)
        {
            ApplyBorder(Left, style.Borders[BorderType.LeftBorder]);
            ApplyBorder(Right, style.Borders[BorderType.RightBorder]);
            ApplyBorder(Top, style.Borders[BorderType.TopBorder]);
            ApplyBorder(Bottom, style.Borders[BorderType.BottomBorder]);
            if (DiagonalUp)
            {
                ApplyBorder(Diagonal, style.Borders[BorderType.DiagonalUp]);
            }
            if (DiagonalDown)
            {
                ApplyBorder(Diagonal, style.Borders[BorderType.DiagonalDown]);
            }
        }

        private static void ApplyBorder(BorderInfo info, Border border)
        {
            if (info == null || info.LineStyle == null)
            {
                return;
            }
            border.LineStyle = EnumConverters.ParseCellBorderType(info.LineStyle);
            border.InternalColor.CopyFrom(info.Color);
        }

        internal static bool AreEqual(BorderSet a, BorderSet b)
        {
            return a.DiagonalUp == b.DiagonalUp && a.DiagonalDown == b.DiagonalDown
                && SameEdge(a.Left, b.Left) && SameEdge(a.Right, b.Right) && SameEdge(a.Top, b.Top)
                && SameEdge(a.Bottom, b.Bottom) && SameEdge(a.Diagonal, b.Diagonal)
                && SameEdge(a.Vertical, b.Vertical) && SameEdge(a.Horizontal, b.Horizontal);
        }

        private static bool SameEdge(BorderInfo a, BorderInfo b)
        {
            if (a == null)
            {
                return b == null;
            }
            return a.IsSameAs(b);
        }
    }
}
