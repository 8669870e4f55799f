using System;
using System.Collections;
using System.Drawing;

namespace Palette
{
	/// <summary>
	/// Color palette holding packed RGB entries keyed by their index.
	/// </summary>
	[Serializable]
	internal class ColorPalette
	{
		/// <summary>
		/// Indexes 0 to 7 are the fixed entries and 8 to 63 the custom ones, so CUST_COUNT is 56
		/// and the cache slot for index i is i - 8.
		/// </summary>
		const int CUST_START = 8;
		const int CUST_END = 63;
		const int CUST_COUNT = CUST_END - CUST_START + 1;

		private Color[] m_cached;

		/// <summary>
		/// Maps a palette index to a packed int holding red in bits 0-7, green in 8-15 and blue in
		/// 16-23, so pure red is 0x0000FF.
		/// </summary>
		private SortedList m_rgb;

		/// <summary>
		/// Starts with the default palette: the eight fixed colours, then the 56 default custom
		/// ones (their fixed colours repeat the first eight).
		/// </summary>
		internal ColorPalette()
		{
			m_rgb = new SortedList();
			for (int i = 0; i <= CUST_END; i++)
			{
				Color c = Defaults.ColorPalette.GetPaletteColor(i < CUST_START ? i + 1 : i - CUST_START + 1);
				m_rgb[i] = c.R + (c.G << 8) + (c.B << 16);
			}
		}

		/// <summary>
		/// Sets the entry at the index from a packed colour as the palette record holds it (red in
		/// the low byte).
		/// </summary>
		internal void SetColor(int rgb, int index)
		{
			Add(ToColor(rgb), index);
		}

		/// <summary>
		/// Hands out the live table, so changes made through it skip the custom color cache.
		/// </summary>
		internal SortedList IndexTable()
		{
			return m_rgb;
		}

		/// <summary>
		/// Returns the index in the palette that matches, searching the custom
		/// entries from the highest index down first.  Returns -1 if not found
		/// </summary>
		private int GetMatchingIndex(int rgb)
		{
			int i;
			// check custom entries first
			for (i = CUST_END ; i >= CUST_START ; --i)
			{
				// The cast assumes every index searched is present; a missing key yields null and
				// the unboxing throws.
				int comp = (int)m_rgb [i];
				if (rgb == comp)
					return i;
			}
			for (i = 0 ; i < CUST_START ; ++i)
			{
				int comp = (int)m_rgb [i];
				if (rgb == comp)
					return i;
			}
			return -1;
		}

		/// <summary>
		/// Searches for the specified color.  Returns -1 if the palette
		/// holds no exact match.
		/// </summary>
		/// <param name="c">The color to search for.</param>
		internal int FindColorIndex(Color c)
		{
			int r = c.R;
			int g = c.G;
			int b = c.B;
			// Packs to the table's layout with red in the low byte, for example (255, 128, 0)
			// becomes 0x0080FF.
			int rgb = r + (g << 8) + (b << 16);

			return GetMatchingIndex(rgb);
		}

		internal int IndexOf(Color c)
		{
			return FindColorIndex(c);
		}

		/// <summary>
		/// Returns the index of the palette entry closest to the packed
		/// color, custom entries first.
		/// </summary>
		/// <param name="rgb">The packed color.</param>
		internal int FindNearestPackedIndex(int rgb)
		{
			int r, g, b;

			r = rgb & 0xff;
			g = (rgb & 0xff00) >> 8;
			b = (rgb & 0xff0000) >> 16;

			int ret = -1;

			// Starts at int.MaxValue so the first entry compared always becomes the best so far.
			int dist = int.MaxValue;
			int d;
			// The strict comparison below keeps the first of equal distances, so a custom entry
			// beats a fixed entry the same distance away.
			for (int i = CUST_START ; i < 64 ; ++i)
			{
				int comp = (int)m_rgb[i];
				int cr = (comp & 0xff);
				int cg = (comp & 0xff00) >> 8;
				int cb = (comp & 0xff0000) >> 16;
				// no sqrt, faster is better and it does not affect
				// the internal ordering
				d = (r - cr)*(r - cr) + (b - cb)*(b - cb) + (g - cg)*(g - cg);
				if (dist > d)
				{
					dist = d;
					ret = i;
				}
			}
			for (int i = 0 ; i < CUST_START ; ++i)
			{
				int comp = (int)m_rgb[i];
				int cr = (comp & 0xff);
				int cg = (comp & 0xff00) >> 8;
				int cb = (comp & 0xff0000) >> 16;
				d = (r - cr)*(r - cr) + (b - cb)*(b - cb) + (g - cg)*(g - cg);
				if (dist > d)
				{
					dist = d;
					ret = i;
				}
			}
			return ret;
		}

		/// <summary>
		/// Converts a packed value into a color.
		/// </summary>
		/// <param name="rgb">The packed value.</param>
		private Color ToColor(int rgb)
		{
			int r = rgb & 0xff;
			int g = (rgb & 0xff00) >> 8;
			int b = (rgb & 0xff0000) >> 16;
			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Returns the color corresponding to pattern index.
		/// </summary>
		/// <param name="_pattern">The pattern index.</param>
		///<returns>
		/// The according color. (Or if the index is not valid Empty)
		/// </returns>
		internal Color GetColorByCode(int _pattern)
		{

			// auto colors
			// ignore foreground and background colors
			switch (_pattern) {
			case 64 : /* ignore foreground */ /* fall thru */
			case 65 : /* ignore background */ /* fall thru */
			case 67 : /* ignore font */ /* fall thru */
			case 77 : /* foreground chart line */ /* fall thru */
			case 78 : /* background chart area */ /* fall thru */
			case 79 : /* chart text */ /* fall thru */
			case 81 : /* automatic */ /* fall thru */
			case 0x7fff : /* ignore */ /* fall thru */
				return Color.Empty;
			case 80 : /* chart fill color */
				return Color.FromArgb(255, 255, 225);
			default :
				// Index 64 (equal to a full table's Count) passes this check and reaches the
				// lookup; the special codes above return before this point.
				if (_pattern > m_rgb.Count)
					return Color.Empty;
				int rgb = (int)m_rgb [_pattern];
				return ToColor(rgb);
			}
		}

		/// <summary>
		/// Stores a packed color at the given index.
		/// </summary>
		/// <param name="rgb">The packed color.</param>
		/// <param name="index">The color's index.</param>
		internal void SetEntry(int rgb, int index)
		{
			m_rgb[index] = rgb;
		}

		/// <summary>
		/// Adds a custom color to the palette.
		/// </summary>
		/// <param name="color">The color to add.</param>
		/// <param name="index">The color's index.</param>
		internal void Add(Color color, int index)
		{
			int rgb = color.R + (color.G << 8) + (color.B << 16);
			SetEntry(rgb, index);
			if (m_cached != null)
				m_cached[index - CUST_START] = color;
		}

		internal void CopyFrom(ColorPalette pal)
		{
			// Only the custom entries 8 to 63 are copied; the fixed entries 0 to 7 stay as they
			// were, and the color cache is not rebuilt.
			for (int i = CUST_START ; i < 64 ; ++i)
				m_rgb[i] = pal.m_rgb[i];
		}

		/// <summary>
		/// Retrieves a palette entry by index into a Color value.
		/// </summary>
		/// <param name="index">The palette index.</param>
		/// <returns>Color - The palette entry.</returns>
		internal Color GetColor(int index)
		{
			int rgb = (int)m_rgb[index];
			int r = rgb & 0xff;
			int g = (rgb & 0xff00) >> 8;
			int b = (rgb & 0xff0000) >> 16;
			return Color.FromArgb(r, g, b);
		}

		/// <summary>
		/// Switches red and blue components, (BGR) versus how colors are
		/// stored in the Excel palette (RGB).
		/// </summary>
		/// <param name="index">Index of the palette entry to adjust.</param>
		/// <returns>Integer containing the adjusted value.</returns>
		internal int SwapRedBlue(int index)
		{
			int tmp = (int)m_rgb[index];
			int r = tmp & 0xff;
			int b = (tmp & 0xff0000) >> 16;
			// Keeps green and the top byte and clears red and blue; for example 0x0080FF becomes
			// 0xFF8000.
			tmp = (int)(tmp & 0xff00ff00L);
			tmp |= (r << 16);
			tmp |= b;
			return tmp;
		}

		/// <summary>
		/// Returns the index of the palette entry closest to the color,
		/// custom entries first.
		/// </summary>
		/// <param name="r"> Red component of color</param>
		/// <param name="g"> Green component of color</param>
		/// <param name="b"> Blue component of color</param>
		internal int FindNearestIndex(int r, int g, int b)
		{
			int pal_i;
			int dist;
			int rgb;
			int i = -1;
			// Same strict nearest rule as FindNearestPackedIndex: custom entries first, ties go to
			// the earlier index, and -1 is returned only if nothing compares.
			int m = int.MaxValue;
			for (pal_i = CUST_START ; pal_i <= CUST_END ; ++pal_i)
			{
				rgb = (int)m_rgb[pal_i];
				int r2 = rgb & 0xff;
				int g2 = (rgb & 0xff00) >> 8;
				int b2 = (rgb & 0xff0000) >> 16;
				dist = (r - r2) * (r - r2) + (b - b2) * (b - b2) +
					(g - g2) * (g - g2);
				if (m > dist)
				{
					m = dist;
					i = pal_i;
				}
			}
			for (int j = 0 ; j < CUST_START ; ++j)
			{
				rgb = (int)m_rgb [j];
				int r2 = rgb & 0xff;
				int g2 = (rgb & 0xff00) >> 8;
				int b2 = (rgb & 0xff0000) >> 16;
				dist = (r - r2) * (r - r2) + (b - b2) * (b - b2) +
					(g - g2) * (g - g2);
				if (m > dist)
				{
					m = dist;
					i = j;
				}
			}
			return i;
		}

		/// <summary>
		/// Returns the custom colors, built on first use.
		/// </summary>
		internal Color[] GetExtendedColors()
		{
			// The cache is built once; later SetEntry or CopyFrom calls do not refresh it, and
			// only Add writes to it.
			if (m_cached == null)
			{
				m_cached = new Color[CUST_COUNT];
				for (int i = 0 ; i < CUST_COUNT ; ++i)
					m_cached[i] = GetColor(i + CUST_START);
			}
			return m_cached;
		}

		/// <summary>
		/// Whether the palette holds the colour.
		/// </summary>
		internal bool ContainsColor (Color c)
		{
			int rgb = c.R | (c.G << 8) | (c.B << 16);
			// Runs over keys 0 to Count-1 and assumes the keys are contiguous from zero.
			for (int i = 0 ; i < m_rgb.Count; ++i)
			{
				int test = (int)m_rgb [i];
				if (test == rgb)
					return true;
			}

			return false;
		}
	}
}
