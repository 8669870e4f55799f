namespace FontFaceMetrics
{
	internal class LoadedFont
	{
		private FontOs2Tables.Os2Table format;

		private string fontFamily;

		private string fallbackFamily;

		private string text;

		private string locale;

		private string language;

		private GlyphMaps.GlyphMap glyphs;

		private System.Drawing.FontStyle style;

		private int size;

		private int ascent;

		private int descent;

		private int baseline;

		private int lineGap;

		private int underlinePosition;

		private int xMin;

		private int yMin;

		private int xMax;

		private int yMax;

		private int weight;

		private int scaleX;

		private int scaleY;

		private int indent;

		private int gutter;

		private float opacity;

		private int decoration;

		private ushort codePage;

		private FontTableDirectory.FontTableEntry bitmap;

		private FontTableDirectory.FontTableEntry canvas;

		private Sheets.FontFace fontFace;

		private bool embedded;

		private CharacterMaps.CharacterMap textBlock;

		private bool isItalic;

		private Models.CharacterMapTable palette;

		private bool isVertical;

		private bool isBold;

		internal System.Collections.ArrayList pendingRecords;

		private static System.Collections.Hashtable lineHeightCache;

		private static System.Collections.Hashtable widthAdjustmentCache;

		public string FontFamily()
		{
			return fontFamily;
		}

		public void SetFontFamily(string value)
		{
			fontFamily = value;
		}

		public void FallbackFamily(string value)
		{
			fallbackFamily = value;
		}

		public string Text()
		{
			return text;
		}

		public void SetText(string value)
		{
			text = value;
		}

		public string Locale()
		{
			return locale;
		}

		public void SetLocale(string value)
		{
			locale = value;
		}

		public string Language()
		{
			return language;
		}

		public void SetLanguage(string value)
		{
			language = value;
		}

		public GlyphMaps.GlyphMap Glyphs()
		{
			return glyphs;
		}

		public void SetGlyphs(GlyphMaps.GlyphMap value)
		{
			glyphs = value;
		}

		public System.Drawing.FontStyle Style()
		{
			return style;
		}

		public void SetStyle(System.Drawing.FontStyle value)
		{
			style = value;
		}

		public int Size()
		{
			return size;
		}

		public void SetSize(int value)
		{
			size = value;
		}

		public int Ascent()
		{
			return ascent;
		}

		public void SetAscent(int value)
		{
			ascent = value;
		}

		public int Descent()
		{
			return descent;
		}

		public void SetDescent(int value)
		{
			descent = value;
		}

		public int LineHeight()
		{
			return ascent + descent;
		}

		public int Baseline()
		{
			return baseline;
		}

		public void SetBaseline(int value)
		{
			baseline = value;
		}

		public float BaselineToPixels(float pointSize)
		{
			return ConvertUnits(Baseline(), pointSize);
		}

		public void SetLineGap(int value)
		{
			lineGap = value;
		}

		public float DescentToPixels(float pointSize)
		{
			return ConvertUnits(Descent(), pointSize);
		}

		public void SetXMin(int value)
		{
			xMin = value;
		}

		public void SetYMin(int value)
		{
			yMin = value;
		}

		public void SetXMax(int value)
		{
			xMax = value;
		}

		public void SetYMax(int value)
		{
			yMax = value;
		}

		public void SetUnderlinePosition(int value)
		{
			underlinePosition = value;
		}

		public int Weight()
		{
			return weight;
		}

		public void SetWeight(int value)
		{
			weight = value;
		}

		internal Models.CharacterMapTable Palette()
		{
			return palette;
		}

		internal void SetPalette(Models.CharacterMapTable value)
		{
			palette = value;
		}

		public int ScaleX()
		{
			return scaleX;
		}

		public void SetScaleX(int value)
		{
			scaleX = value;
		}

		public int ScaleY()
		{
			return scaleY;
		}

		public void SetScaleY(int value)
		{
			scaleY = value;
		}

		public int Indent()
		{
			return indent;
		}

		public void SetIndent(int value)
		{
			indent = value;
		}

		public int Gutter()
		{
			return gutter;
		}

		public void SetGutter(int value)
		{
			gutter = value;
		}

		public float Opacity()
		{
			return opacity;
		}

		public void SetOpacity(float value)
		{
			opacity = value;
		}

		/// <summary>
		/// Returns the glyph index, not a width; ComputeCharMetrics uses it to look up device width
		/// tables.
		/// </summary>
		public int GetCharWidth(char ch)
		{
			GlyphMetrics.GlyphInfo glyph = glyphs.GetGlyph(ch);
			return glyph.GlyphIndex();
		}

		public int MeasureStringWidth(string value)
		{
			int width = 0;
			for (int i = 0; i < value.Length; i++)
			{
				char ch = value[i];
				GlyphMetrics.GlyphInfo glyph = glyphs.GetGlyph(ch);
				width += glyph.AdvanceWidth();
			}
			return width;
		}

		public float ScaleCharWidth(char ch, float pointSize)
		{
			GlyphMetrics.GlyphInfo glyph = glyphs.GetGlyph(ch);
			// Font units scaled to the requested point size, then multiplied by 1.3334 (96/72) to
			// get pixels.
			return (float)glyph.AdvanceWidth() * pointSize / (float)Size() * 1.3334f;
		}

		public float GetCharAdvance(char ch, float pointSize)
		{
			// Point size to pixels at 96 DPI with rounding: points*20 gives twips, /1440 gives
			// inches, *96 gives pixels, and +720 rounds half up. For 11pt: (4400*96+720)/1440 =
			// 293 (integer), so 293.8 truncates to 293.
			int pixelSize = (int)((pointSize * 20f * 96f + 720f) / 1440f);
			// Two's-complement negation, so pixelSize becomes negative; the caller negates it
			// again, so ComputeCharMetrics receives the positive pixel count.
			pixelSize = ~pixelSize + 1;
			Metrics.CharMetrics metrics = ComputeCharMetrics(-pixelSize, ch, (int)pointSize);
			return metrics.Advance;
		}

		public float MeasureScaledWidth(string value, float pointSize)
		{
			int pixelSize;
			{
				pixelSize = (int)((pointSize * 20f * 96f + 720f) / 1440f);
				pixelSize = ~pixelSize + 1;
				int width = 0;
				string chars = value;
				for (int i = 0; i < chars.Length; i++)
				{
					char ch = chars[i];
					Metrics.CharMetrics metrics = ComputeCharMetrics(-pixelSize, ch, (int)pointSize);
					width += metrics.Advance;
				}
				// Divides by 1.3333 (96/72) to turn the pixel total back into points.
				return (float)width / 1.3333f;
			}
		}

		public int MeasureStringUnits(string value, float pointSize)
		{
			int pixelSize;
			{
				pixelSize = (int)((pointSize * 20f * 96f + 720f) / 1440f);
				pixelSize = ~pixelSize + 1;
				int width = 0;
				string chars = value;
				for (int i = 0; i < chars.Length; i++)
				{
					char ch = chars[i];
					Metrics.CharMetrics metrics = ComputeCharMetrics(-pixelSize, ch, (int)pointSize);
					width += metrics.Advance;
				}
				return width;
			}
		}

		public float MeasureStringInPoints(string value, float pointSize)
		{
			int width = MeasureStringWidth(value);
			return ConvertUnits(width, pointSize);
		}

		/// <summary>
		/// Size is font units per em, so units * pointSize / Size gives points. With 2048 units and
		/// 12pt, 1024 units gives 6pt.
		/// </summary>
		public float ConvertUnits(float units, float pointSize)
		{
			float unitsPerPoint = (float)Size() / pointSize;
			return (float)units / unitsPerPoint;
		}

		public FontOs2Tables.Os2Table Format()
		{
			return format;
		}

		public void SetFormat(FontOs2Tables.Os2Table value)
		{
			format = value;
		}

		public int Decoration()
		{
			return decoration;
		}

		public void SetDecoration(int value)
		{
			decoration = value;
		}

		public void SetCodePage(ushort value)
		{
			codePage = value;
		}

		internal void SetTextBlock(CharacterMaps.CharacterMap value)
		{
			textBlock = value;
		}

		internal Sheets.FontFace FontFaceInfo()
		{
			return fontFace;
		}

		internal void SetFontFaceInfo(Sheets.FontFace value)
		{
			fontFace = value;
		}

		internal void SetEmbedded(bool value)
		{
			embedded = value;
		}

		internal void SetBitmap(FontTableDirectory.FontTableEntry value)
		{
			bitmap = value;
		}

		internal FontTableDirectory.FontTableEntry Canvas()
		{
			return canvas;
		}

		internal void SetCanvas(FontTableDirectory.FontTableEntry value)
		{
			canvas = value;
		}

		internal bool IsItalic()
		{
			return isItalic;
		}

		internal void SetIsItalic(bool value)
		{
			isItalic = value;
		}

		/// <summary>
		/// Computes 26.6 fixed-point scaled metrics for one character at a pixel size. The advance
		/// comes from a device width table when one matches the pixel size; otherwise it comes from
		/// the scaled glyph advance plus an optional per-character adjustment byte. Ascender,
		/// descender and height are returned in whole pixels.
		/// </summary>
		internal Metrics.CharMetrics ComputeCharMetrics(int pixelSize, char ch, int pointSize)
		{
			Metrics.CharMetrics result = default(Metrics.CharMetrics);
			int xSize = pixelSize;
			int ySize = pixelSize;
			if (xSize >= 65535)
			{
				xSize = 65535;
			}
			if (ySize >= 65535)
			{
				ySize = 65535;
			}
			// Shifts to 26.6 fixed point (64 per pixel); the clamp above keeps 65535 << 6 within
			// int range.
			xSize <<= 6;
			ySize <<= 6;
			int xUnits = Size();
			int yUnits = Size();
			int x = xSize;
			int y = ySize;
			result.XScale = Arithmetic.FixedMath.Divide(x, xUnits);
			result.YScale = Arithmetic.FixedMath.Divide(y, yUnits);
			// Rounds the 26.6 value to the nearest whole pixel: +32 is half of 64.
			result.XPpem = (ushort)((xSize + 32) >> 6);
			result.YPpem = (ushort)((ySize + 32) >> 6);
			result.Ascender = Arithmetic.FixedMath.Ceiling(Arithmetic.FixedMath.Multiply(Ascent(), result.YScale));
			result.Descender = Arithmetic.FixedMath.Floor(Arithmetic.FixedMath.Multiply(-Descent(), result.YScale));
			result.Height = Arithmetic.FixedMath.Round(Arithmetic.FixedMath.Multiply(LineHeight(), result.YScale));
			result.MaxAdvance = Arithmetic.FixedMath.Round(Arithmetic.FixedMath.Multiply(Decoration(), result.XScale));
			// The return value is discarded.
			Canvas();
			int glyphIndex = GetCharWidth(ch);
			// Returns -1 when no width table matches, which selects the computed path below.
			int deviceWidth = GetDeviceWidth(glyphIndex, pixelSize, FontFaceInfo());
			if (deviceWidth > 0)
			{
				int advance = deviceWidth << 6;
				advance = Arithmetic.FixedMath.Round(advance);
				// (advance + 63) >> 6 rounds up to whole pixels.
				result.Advance = (advance + 63) >> 6;
			}
			else
			{
				GlyphMetrics.GlyphInfo glyph = Glyphs().GetGlyph(ch);
				int advance = glyph.AdvanceWidth();
				advance = Arithmetic.FixedMath.Multiply(advance, result.XScale);
				advance = Arithmetic.FixedMath.Round(advance);
				result.Advance = (advance + 63) >> 6;
				byte[] adjustments = LoadWidthAdjustments(FontFamily(), pointSize, Style());
				if (adjustments != null)
				{
					if (adjustments.Length > 0)
					{
						// Adjustments exist only for the 96 printable ASCII characters from space
						// (32) through DEL (127).
						if (ch <= '\u007f')
						{
							if (ch >= ' ')
							{
								// The table holds 96 bytes per point size starting at size 2, so
								// 10pt 'A' reads index (10-2)*96 + 65-32 = 801. pointSize is 2..33
								// here, because LoadWidthAdjustments otherwise returns null.
								int adjustment = adjustments[(pointSize - 2) * 96 + ch - 32];
								if (adjustment > 128)
								{
									// The byte is read as signed, so 200 becomes -56. Exactly 128
									// stays +128, because the test is > rather than >=.
									adjustment -= 256;
								}
								result.Advance += adjustment;
							}
						}
					}
				}
			}
			// Converts from 26.6 to whole pixels with rounding. Descender was floored as a
			// negative value, so Abs gives its magnitude.
			result.Ascender = (result.Ascender + 32) >> 6;
			result.Descender = (System.Math.Abs(result.Descender) + 32) >> 6;
			// The extra 1 pixel is added to every height.
			result.Height = result.Ascender + result.Descender + 1;
			return result;
		}

		/// <summary>
		/// Sums per-character pixel advances for the width and takes the largest per-character
		/// height, using the cached height when available and otherwise the baseline converted to
		/// pixels.
		/// </summary>
		internal static System.Drawing.Size MeasureTextBox(string fontName, int pointSize, string value, System.Drawing.FontStyle fontStyle)
		{
			int pixelSize = (pointSize * 20 * 96 + 720) / 1440;
			pixelSize = ~pixelSize + 1;
			LoadedFont measurer = FontCatalog.FontLoader.FindFont(fontName, fontStyle, false);
			System.Drawing.Size result = default(System.Drawing.Size);
			for (int i = 0; i < value.Length; i++)
			{
				char ch = value[i];
				Metrics.CharMetrics metrics = measurer.ComputeCharMetrics(-pixelSize, ch, pointSize);
				result.Width += metrics.Advance;
				int cachedHeight = -1;
				if (measurer.TryGetCachedWidth(fontName, pointSize, fontStyle, ref cachedHeight))
				{
					metrics.Height = cachedHeight;
				}
				else
				{
					metrics.Height = (int)(measurer.ConvertUnits(measurer.Baseline(), (float)pointSize) * 1.3333f);
				}
				if (result.Height < metrics.Height)
				{
					result.Height = metrics.Height;
				}
			}
			return result;
		}

		/// <summary>
		/// Looks up a per-size line height from a 64-byte table in the fallback font archive.
		/// Regular sizes 2..33 are at bytes 0..31 and bold sizes at 32..63. A missing entry is
		/// cached as -1, so later calls return false without hitting the archive again.
		/// </summary>
		internal bool TryGetCachedWidth(string fontName, int pointSize, System.Drawing.FontStyle fontStyle, ref int value)
		{
			if (pointSize >= 2 && pointSize <= 33)
			{
				string key = fontName + pointSize + fontStyle;
				lock (lineHeightCache)
				{
					object cached = lineHeightCache[key];
					if (cached == null)
					{
						PackageArchiveEntries.ArchiveEntry entry = FontCatalog.FontLoader.FallbackFont.FindEntry(fontName + ".sfnt");
						if (entry == null)
						{
							lineHeightCache[key] = -1;
							return false;
						}
						System.IO.BinaryReader reader = new System.IO.BinaryReader(FontCatalog.FontLoader.FallbackFont.OpenEntry(entry));
						int offset = 0;
						if ((fontStyle & System.Drawing.FontStyle.Bold) != 0)
						{
							offset = 32;
						}
						byte[] heights = reader.ReadBytes(64);
						// Index for 12pt bold is 12+32-2 = 42.
						value = heights[pointSize + offset - 2];
						lineHeightCache[fontName + pointSize + fontStyle] = value;
					}
					else
					{
						if ((int)cached == -1)
						{
							return false;
						}
						value = (int)lineHeightCache[key];
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null outside sizes 2..33. Returns an empty array, which is also cached, when the
		/// archive has no file, so callers must check both. Other style combinations, such as
		/// underline, keep the bare family name as the key.
		/// </summary>
		private byte[] LoadWidthAdjustments(string fileName, int pointSize, System.Drawing.FontStyle fontStyle)
		{
			if (pointSize >= 2 && pointSize <= 33)
			{
				if (fontStyle == System.Drawing.FontStyle.Regular)
				{
					fileName += ".wig";
				}
				else if (fontStyle == System.Drawing.FontStyle.Bold)
				{
					fileName += ".b.wig";
				}
				else if (fontStyle == System.Drawing.FontStyle.Italic)
				{
					fileName += ".i.wig";
				}
				else if (fontStyle == (System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))
				{
					fileName += ".bi.wig";
				}
				byte[] result = null;
				lock (widthAdjustmentCache)
				{
					if (widthAdjustmentCache[fileName] == null)
					{
						PackageArchiveEntries.ArchiveEntry entry = FontCatalog.FontLoader.FallbackFont.FindEntry(fileName);
						if (entry == null)
						{
							result = new byte[0];
							widthAdjustmentCache[fileName] = result;
							return result;
						}
						System.IO.BinaryReader reader = new System.IO.BinaryReader(FontCatalog.FontLoader.FallbackFont.OpenEntry(entry));
						// The whole entry is read. The indexing in ComputeCharMetrics assumes 96
						// bytes per size.
						result = new byte[(int)entry.GetLength()];
						reader.Read(result, 0, result.Length);
						widthAdjustmentCache[fileName] = result;
						return result;
					}
					return (byte[])widthAdjustmentCache[fileName];
				}
			}
			return null;
		}

		private static int GetDeviceWidth(int glyphIndex, int pixelSize, Sheets.FontFace face)
		{
			// Uses the first table with an exact pixel size match whose width list covers the
			// glyph index.
			if (face.WidthTables != null && face.WidthTables.Length > 0)
			{
				KerningTables.KerningTable[] tables = face.WidthTables;
				foreach (KerningTables.KerningTable table in tables)
				{
					if (table.PixelSize == pixelSize && glyphIndex < table.Widths.Length)
					{
						int result = table.Widths[glyphIndex];
						return result;
					}
				}
			}
			return -1;
		}

		internal bool IsVertical()
		{
			return isVertical;
		}

		internal void SetIsVertical(bool value)
		{
			isVertical = value;
		}

		internal void SetIsBold(bool value)
		{
			isBold = value;
		}

		public int CurrentSize()
		{
			return size;
		}

		public LoadedFont()
		{
			pendingRecords = new System.Collections.ArrayList();
		}

		/// <summary>
		/// Synchronized wrappers. Lookups are also under explicit locks, so the check-then-fill
		/// steps run atomically.
		/// </summary>
		static LoadedFont()
		{
			lineHeightCache = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
			widthAdjustmentCache = System.Collections.Hashtable.Synchronized(new System.Collections.Hashtable());
		}
	}
}
