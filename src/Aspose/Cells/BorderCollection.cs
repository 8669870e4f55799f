using System.Collections;
using App.Styling;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
	/// <summary>
	/// The borders of a style, one for each border type.
	/// </summary>
	[ComVisible(true)]
	public class BorderCollection
	{
		private Style style;

		/// <summary>
		/// The borders made so far, by border type.
		/// </summary>
		private Hashtable borders = new Hashtable();

		private bool newLayout;

		internal BorderCollection(Style style)
		{
			this.style = style;
		}

		/// <summary>
		/// The border of a side, a diagonal or the inner horizontal or vertical lines; made on
		/// first use.
		/// </summary>
		public Border this[BorderType borderType]
		{
			get
			{
				Border border = (Border)borders[borderType];
				if (border == null)
				{
					border = new Border(style.GetWorksheets());
					borders[borderType] = border;
				}
				return border;
			}
		}

		/// <summary>
		/// True when the borders use the newer layout of their diagonal and inner lines.
		/// </summary>
		internal bool AiHoroWuP
		{
			get { return newLayout; }
			set { newLayout = value; }
		}

		private Border GetIfMade(BorderType borderType)
		{
			return (Border)borders[borderType];
		}

		private bool IsSet(BorderType borderType)
		{
			Border border = GetIfMade(borderType);
			return border != null && border.LineStyle != CellBorderType.None;
		}

		/// <summary>
		/// The line style of the diagonal: the down diagonal's when it is set, else the up one's.
		/// </summary>
		internal CellBorderType DiagonalStyle
		{
			get
			{
				if (IsSet(BorderType.DiagonalDown))
				{
					return this[BorderType.DiagonalDown].LineStyle;
				}
				if (IsSet(BorderType.DiagonalUp))
				{
					return this[BorderType.DiagonalUp].LineStyle;
				}
				return CellBorderType.None;
			}
		}

		/// <summary>
		/// The colour of the diagonal, taken as DiagonalStyle takes its line style.
		/// </summary>
		internal CellColor method_7()
		{
			if (!IsSet(BorderType.DiagonalDown) && IsSet(BorderType.DiagonalUp))
			{
				return this[BorderType.DiagonalUp].InternalColor;
			}
			return this[BorderType.DiagonalDown].InternalColor;
		}

		/// <summary>
		/// Which diagonals are drawn: 1 down, 2 up, 3 both, 0 none.
		/// </summary>
		internal int method_8()
		{
			int diagonals = 0;
			if (IsSet(BorderType.DiagonalDown))
			{
				diagonals |= 1;
			}
			if (IsSet(BorderType.DiagonalUp))
			{
				diagonals |= 2;
			}
			return diagonals;
		}

		/// <summary>
		/// True when any border has a line.
		/// </summary>
		internal bool method_4()
		{
			foreach (Border border in borders.Values)
			{
				if (border.LineStyle != CellBorderType.None)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gives every border of the six sides the line style.
		/// </summary>
		internal void SetStyle(CellBorderType lineStyle)
		{
			foreach (BorderType borderType in Sides)
			{
				this[borderType].LineStyle = lineStyle;
			}
		}

		/// <summary>
		/// Copies the borders and the layout of another collection.
		/// </summary>
		internal void CopyFrom(BorderCollection source)
		{
			if (source == null)
			{
				return;
			}
			newLayout = source.newLayout;
			foreach (DictionaryEntry entry in source.borders)
			{
				this[(BorderType)entry.Key].CopyFrom((Border)entry.Value);
			}
		}

		private static readonly BorderType[] Sides = new BorderType[]
		{
			BorderType.TopBorder, BorderType.BottomBorder, BorderType.LeftBorder,
			BorderType.RightBorder, BorderType.DiagonalDown, BorderType.DiagonalUp
		};
	}
}
