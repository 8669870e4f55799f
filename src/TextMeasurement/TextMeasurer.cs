/*
 * Measures text for chart layout through a RenderContext and returns pixel sizes; it also draws
 * text stacked one character per row. The rotation-aware methods switch on the absolute angle. At
 * 0 they measure in the alignment box, and at 90 they measure with the box sides exchanged and
 * exchange the result back. In MeasureRotatedText, 255 sizes a character stack. Any other angle
 * measures the text unbounded and hands it to FitRotatedSize, which takes the rotated bounding box
 * and scales it into the bounds. MeasureWrappedText trims blank right-edge columns by rendering
 * into a bitmap and reading its pixels, and several overloads only convert Size to SizeF or
 * forward.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TextAlignments;
using System.Drawing;
using System.Text.RegularExpressions;

namespace TextMeasurement
{
	internal struct TextMeasurer
	{
		
		public static Size MeasureRotatedText(RenderTargets.RenderContext context, string text, int angle, Font font, SizeF maxSize, TextAlignment horizontal,
		                               TextAlignment vertical)
		{
			Size areaSize;
			// When FeatureFlags reports 9204 enabled, the switch is skipped and every angle takes
			// the unbounded measure and fit below.
			if (Resources2.FeatureFlags.IsEnabled(9204))
			{
				
			}
			else
			{
				// areaSize is computed for every angle but returned only for angle 0; because of
				// Math.Abs, -90 is handled like 90.
				areaSize = MeasureInArea(context, text, font, maxSize, horizontal, vertical);

				switch (Math.Abs(angle))
				{
					case 255:
						// The stack is as wide as one measured resource string and as tall as that
						// string's height times the text length; a 14-pixel sample and a
						// 5-character text give height 70.
						Size charSize = MeasureSingleLine(context,
						                   Resources2.FeatureFlags.GetString(250486),
						                   font);
						charSize.Height = text.Length * charSize.Height;
						return charSize;
					case 90:
						// The box goes in with width and height exchanged, each cast to int and so
						// losing fractions, and the measured width and height are exchanged back.
						Size swapped = MeasureInArea(context, text, font, new SizeF(
							(int)maxSize.Height, (int)maxSize.Width), horizontal, vertical);
						return new Size(swapped.Height, swapped.Width);
					case 0:
						return areaSize;
				}
			}
			
			// Reached for angles other than 0, 90 and 255: the text is measured unwrapped from the
			// origin in typographic format and then fitted.
			var measured = context.MeasureStringAt(text, font, new PointF(0, 0),
			                      new StringFormat(StringFormat.GenericTypographic));
			return FitRotatedSize(measured, maxSize, Math.Abs(angle));
		}
		
		// The other names the chart code measures rotated text in a box under.
		internal static Size MeasureLabel(RenderTargets.RenderContext context, string text, int angle, Font font, SizeF maxSize, TextAlignment horizontal, TextAlignment vertical)
		{
			return MeasureRotatedText(context, text, angle, font, maxSize, horizontal, vertical);
		}

		internal static Size MeasureText(RenderTargets.RenderContext context, string text, int angle, Font font, SizeF maxSize, TextAlignment horizontal, TextAlignment vertical)
		{
			return MeasureRotatedText(context, text, angle, font, maxSize, horizontal, vertical);
		}

		/// <summary>
		/// Takes an integer Size and forwards to MeasureRotatedFromSize, which converts it to SizeF
		/// before measuring.
		/// </summary>
		internal static Size clOuVUoK8(RenderTargets.RenderContext context, string text, int angle, Font font, Size maxSize, TextAlignment horizontal, TextAlignment vertical)
		{
			return MeasureRotatedFromSize(context, text, angle, font, maxSize, horizontal, vertical);
		}

		// One line of text, in whole pixels.
		internal static Size MeasureText(RenderTargets.RenderContext context, string text, Font font)
		{
			return MeasureSingleLine(context, text, font);
		}

		// Unwrapped typographic text, in whole pixels.
		internal static SizeF MeasureString(RenderTargets.RenderContext context, string text, Font font)
		{
			return MeasureUnwrappedText(context, text, font);
		}

		/// <summary>
		/// Uses the default StringFormat plus MeasureTrailingSpaces, so trailing blanks count
		/// toward the width; each dimension goes through CeilToInt.
		/// </summary>
		static Size MeasureInArea(RenderTargets.RenderContext context, string text, Font font, SizeF area, TextAlignment horizontal,
		                   TextAlignment vertical)
		{
			StringFormat format = new StringFormat();
			format.Alignment = ToStringAlignment(horizontal);
			format.LineAlignment = ToStringAlignment(vertical);
			format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
			var size = context.MeasureStringInArea(text, font, area, format);
			int width = AxisLayoutMath.AxisMath.CeilToInt(size.Width);
			int height = AxisLayoutMath.AxisMath.CeilToInt(size.Height);
			return new Size(width, height);
		}

		
		/// <summary>
		/// Computes the bounding box of the rectangle rotated by the angle modulo 90, then shrinks
		/// it proportionally to fit first the bounds width and then the bounds height. Example:
		/// 100x20 at 30 degrees gives 96.6 by 67.3. With bounds 80x50, the width limit makes it 80
		/// by 55.8, and the height limit then makes it 71.8 by 50, before CeilToInt.
		/// </summary>
		static Size FitRotatedSize(SizeF size, SizeF bounds, int angle)
		{
			double height = default(double);
			double width = bounds.Width;
			// With FeatureFlags 9208 enabled, height stays 0 and width is the bounds width, so the
			// result is the bounds width by 0.
			if (Resources2.FeatureFlags.IsEnabled(9208))
			{
				
			}
			else
			{
				// Only the angle modulo 90 matters, so 120 is fitted like 30 and 90 like 0.
				var radians = (Math.Abs(angle % 90)) / 180.0 * Math.PI;
				width = size.Width * Math.Cos(radians) + size.Height * Math.Sin(radians);
				height = size.Width * Math.Sin(radians) + size.Height * Math.Cos(radians);
				if(width > bounds.Width)
				{
					height = bounds.Width * height / width;
					width = bounds.Width;
				}
			}
			if (height > bounds.Height)
			{
				width = bounds.Height * width / height;
				height = bounds.Height;
			}
			return new Size(AxisLayoutMath.AxisMath.CeilToInt(width), AxisLayoutMath.AxisMath.CeilToInt(height));
		}
		
		internal static Size MeasureSingleLine(RenderTargets.RenderContext context, string text, Font font)
		{
			SizeF size = context.MeasureText(text, font);
			int width = AxisLayoutMath.AxisMath.CeilToInt(size.Width);
			int height = AxisLayoutMath.AxisMath.CeilToInt(size.Height);
			return new Size(width, height);
		}
		
		/// <summary>
		/// Measures typographically. Angle 0 goes to MeasureTypographic, and 90 goes to
		/// MeasureHorizontalFromSize with the box sides exchanged and the result swapped back.
		/// Every other angle, 255 included, is fitted by FitRotatedSize. With FeatureFlags 9212
		/// enabled, measured stays empty and the fit runs on a zero size.
		/// </summary>
		public static Size MeasureRotatedFit(RenderTargets.RenderContext context, string text, int angle, Font font, SizeF maxSize, TextAlignment horizontal,
		                           TextAlignment vertical)
		{
			SizeF measured = default(SizeF);
			if (Resources2.FeatureFlags.IsEnabled(9212))
			{
				
			}
			else
			{
				switch (Math.Abs(angle))
				{
					case 90:
						Size swapped = MeasureHorizontalFromSize(context, text, font, new Size(
							(int)maxSize.Height, (int)maxSize.Width), horizontal, vertical);
						return new Size(swapped.Height, swapped.Width);
					case 0:
						return MeasureTypographic(context, text, font, maxSize, horizontal, vertical);
					default:
						measured = context.MeasureStringAt(text, font, new PointF(0, 0), new StringFormat(StringFormat.GenericTypographic));
						break;
				}
			}
			return FitRotatedSize(measured, maxSize, Math.Abs(angle));
		}
		
		/// <summary>
		/// Same as MeasureInArea, but it starts from GenericTypographic and does not add
		/// MeasureTrailingSpaces.
		/// </summary>
		static Size MeasureTypographic(RenderTargets.RenderContext context, string text, Font font, SizeF area, TextAlignment horizontal,
		                   TextAlignment vertical)
		{
			StringFormat format = new StringFormat(
				StringFormat.GenericTypographic);
			format.Alignment = ToStringAlignment(horizontal);
			format.LineAlignment = ToStringAlignment(vertical);
			
			SizeF size = context.MeasureStringInArea(text, font, area, format);
			int width = AxisLayoutMath.AxisMath.CeilToInt(size.Width);
			int height = AxisLayoutMath.AxisMath.CeilToInt(size.Height);
			return new Size(width, height);
		}

		
		public static SizeF MeasureUnwrappedText(RenderTargets.RenderContext context, string text, Font font)
		{
			StringFormat format = new StringFormat(
				StringFormat.GenericTypographic);
			// A width limit of int.MaxValue keeps the text from wrapping; the SizeF holds the
			// whole numbers CeilToInt returns.
			SizeF size = context.MeasureString(text, font, int.MaxValue, format);
			int width = AxisLayoutMath.AxisMath.CeilToInt(size.Width);
			int height = AxisLayoutMath.AxisMath.CeilToInt(size.Height);
			return new SizeF(width, height);
		}
		
		/// 获取字符的宽高，取上限
		public static SizeF MeasureWrappedText(RenderTargets.RenderContext context, string text, Font font, SizeF area)
		{
			// Empty or null text measures as zero width by one line height. Text that passes the
			// two pattern tests below is sized by padding. All other text is measured in the area,
			// and blank right-edge columns are then cut off by drawing into a bitmap.
			int lineHeight = 0;
			if (Resources2.FeatureFlags.IsEnabled(9216))
			{
				
			}
			else
			{
				area = new SizeF(area.Width, area.Height);

				lineHeight = AxisLayoutMath.AxisMath.CeilToInt(context.GetDevice().GetLineHeight(font));
				if (text != null && text.Length > 0)
				{
					Regex specialPattern = new Regex(Resources2.FeatureFlags.GetString(250492));
					Regex blankPattern = new Regex(Resources2.FeatureFlags.GetString(250500));
					// If the whole text does not match blankPattern but its last character does, a
					// resource string is appended before the next test.
					if (!blankPattern.IsMatch(text) && blankPattern.IsMatch(text.Substring(text.Length - 1)))
						text += Resources2.FeatureFlags.GetString(250520);
					if (!specialPattern.IsMatch(text) && blankPattern.IsMatch(text))
					{
						SizeF measured = context.MeasureStringAt(text, font, new PointF(0, 0), new StringFormat(
							StringFormatFlags.MeasureTrailingSpaces));
						// A height above 1.5 line heights means several lines, and that
						// measurement is returned unchanged.
						if (measured.Height > lineHeight * 1.5f)
							return measured;

						string padding = Resources2.FeatureFlags.GetString(250526);
						// The padded text and the padding alone are sized by recursive calls with
						// an unbounded area, and twice the padding width is subtracted from the
						// padded width.
						string padded = padding + text + padding;

						SizeF unlimited = new SizeF(
							Int32.MaxValue, Int32.MaxValue);
						SizeF paddingSize = MeasureWrappedText(context, padding, font, unlimited);
						SizeF paddedSize = MeasureWrappedText(context, padded, font, unlimited);

						// Example: padded 50 and padding 10 give 30. If the difference is 0 or
						// less, a fifth of the line height is used instead, so a 15-pixel line
						// gives 3.
						float width = paddedSize.Width - 2 * paddingSize.Width > 0
							? paddedSize.Width - 2 * paddingSize.Width
							: lineHeight / 5.0f;

						return new SizeF(width, measured.Height);
					}
				}
				else
					return new SizeF(0, lineHeight);


				StringFormat format = new StringFormat(
					StringFormat.GenericTypographic);
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				SizeF textSize = context.MeasureStringInArea(text, font, area, format);

				//MeasureString特性导致1.5位置测出高度偏小
				bool appended = false;
				// For a single line, a resource string is appended and the area widened by one
				// line height before measuring again; appended then selects the second pixel scan
				// below.
				if (textSize.Height < lineHeight * 1.5)
				{
					text += Resources2.FeatureFlags.GetString(250550);
					area.Width += lineHeight;
					textSize = context.MeasureStringInArea(text, font, area, format);
					appended = true;
				}

				int height = AxisLayoutMath.AxisMath.CeilToInt(textSize.Height);
				if (height >= 1 && textSize.Width >= 1)
				{
					// The bitmap covers only the right tenth of the measured width, at least 10
					// pixels, so no more columns than that can be trimmed.
					int sampleWidth = (int)(textSize.Width * 0.1);
					if (sampleWidth < 10)
						sampleWidth = 10;
					Bitmap bitmap = new
						Bitmap(sampleWidth, height);

					Graphics graphics = Graphics.FromImage(bitmap);

					float visibleWidth = AxisLayoutMath.AxisMath.CeilToInt(textSize.Width);
					if (!appended)
					{
						graphics.Clear(Color.White);
						// The text is drawn in a rectangle whose right edge is the bitmap's right
						// edge, and columns are scanned from the right. Each column with no pixel
						// whose red channel differs from 255 takes one pixel off, and the first
						// inked column stops the scan with its decrement undone. Example: width
						// 200 gives a 20-pixel bitmap, and blank columns 19, 18 and 17 with ink in
						// column 16 give 197.
						RectangleF drawRect = new RectangleF(
							sampleWidth - visibleWidth, 0, visibleWidth, height);
						graphics.DrawString(text, font, System.Drawing.Brushes.Black, drawRect, format);
						for (int column = sampleWidth - 1; column >= 0; column--)
						{
							visibleWidth--;
							int row = 0;
							for (; row < height; row++)
								if (bitmap.GetPixel(column, row).R != 255)
									break;
							if (row < height)
							{
								visibleWidth++;
								break;
							}
						}
					}
					else
					{
						graphics.Clear(Color.White);
						// Here the text is drawn from a point and only the row at half a line
						// height is read. The decrement comes before the test, so the first inked
						// column is removed too: width 200 with ink first at column 17 gives 197.
						graphics.DrawString(text, font, System.Drawing.Brushes.Black, sampleWidth - visibleWidth, 0, format);
						for (int column = sampleWidth - 1; column >= 0; column--)
						{
							visibleWidth--;
							if (bitmap.GetPixel(column, lineHeight / 2).R != 255)
								break;
						}
					}

					if (bitmap != null) bitmap.Dispose();
					if (graphics != null) graphics.Dispose();

					return new SizeF(visibleWidth, height);
				}
				// Reached when the rounded height or the width is below 1; the measured size is
				// returned without trimming.
				return textSize;
			}
			// Reached only when FeatureFlags 9216 is enabled.
			return new SizeF(0, lineHeight);
		}
		
		/// <summary>
		/// Left and Top map to Near, Right and Bottom map to Far, and Center or any other value
		/// maps to Center.
		/// </summary>
		public static StringAlignment ToStringAlignment(TextAlignment alignment)
		{
			switch (alignment)
			{
				case TextAlignment.Center:
					return StringAlignment.Center;
				case TextAlignment.Left:
				case TextAlignment.Top:
					return StringAlignment.Near;
				case TextAlignment.Right:
				case TextAlignment.Bottom:
					return StringAlignment.Far;
				default:
					return StringAlignment.Center;
			}
		}
		
		/// 获取字符串中最长行的宽度
		public static float MeasureLongestLine(RenderTargets.RenderContext context, string text, Font font)
		{
			// The text is split with a resource regex pattern, each piece is measured with
			// MeasureSingleLine, and the widest integer width is returned; a null text makes
			// Regex.Split throw ArgumentNullException.
			Regex lineSplitter = new Regex(Resources2.FeatureFlags.GetString(250556));
			var lines = lineSplitter.Split(text);
			var longest = 0;
			for (int index = 0; index < lines.Length; index++)
			{
				Size lineSize = MeasureSingleLine(context, lines[index], font);
				if (lineSize.Width > longest)
					longest = lineSize.Width;
			}
			return longest;
		}
		
		/// 获取字符的去掉边框后的大小
		public static SizeF MeasureOverhang(RenderTargets.RenderContext context, string text, Font font)
		{
			var unlimited = new Size(int.MaxValue, int.MaxValue);
			var lineSize = MeasureSingleLine(context, text, font);
			var trimmedSize = MeasureWrappedFromSize(context, text, font, unlimited);
			// Subtracts the trimmed size that MeasureWrappedText gives in an unbounded area from
			// the plain single-line size, leaving the extra width and height of single-line
			// measurement.
			return new SizeF(lineSize.Width - trimmedSize.Width, lineSize.Height - trimmedSize.Height);
		}
		
		// 以文本框大小为边界时，字符实际大小
		public static Size MeasureRotatedFromSize(RenderTargets.RenderContext context, string text, int angle, Font font, Size maxSize, TextAlignment horizontal,
		                             TextAlignment vertical)
		{
			// Converts the integer box to SizeF and forwards; MeasureRotatedFitFromSize,
			// MeasureHorizontalFromSize and MeasureWrappedFromSize do the same for their targets.
			SizeF area = new SizeF(maxSize.Width, maxSize.Height);
			return MeasureRotatedText(context, text, angle, font, area, horizontal, vertical);
		}
		
		
		public static Size MeasureRotatedFitFromSize(RenderTargets.RenderContext context, string text, int angle, Font font, Size maxSize, TextAlignment horizontal,
		                           TextAlignment vertical)
		{
			SizeF area = new SizeF(maxSize.Width, maxSize.Height);
			return MeasureRotatedFit(context, text, angle, font, area, horizontal, vertical);
		}
		
		public static Size MeasureHorizontalFromSize(RenderTargets.RenderContext context, string text, Font font, Size maxSize, TextAlignment horizontal,
		                           TextAlignment vertical)
		{
			SizeF area = new SizeF(maxSize.Width, maxSize.Height);
			return MeasureTypographic(context, text, font, area, horizontal, vertical);
		}
		
		public static SizeF MeasureWrappedFromSize(RenderTargets.RenderContext context, string text, Font font, Size maxSize)
		{
			SizeF area = new SizeF(maxSize.Width, maxSize.Height);
			return MeasureWrappedText(context, text, font, area);
		}

		/// <summary>
		/// The width of the text: of its longest line where it is split at its line breaks, else of
		/// the whole text on one line.
		/// </summary>
		internal static float MTKHTMhNi(RenderTargets.RenderContext context, string text, Font font, bool byLines)
		{
			if (byLines)
			{
				return MeasureLongestLine(context, text, font);
			}
			return MeasureString(context, text, font).Width;
		}
		
		
		/// <summary>
		/// Draws the characters one below another from (x, y), each row advancing by the first
		/// character's height; width is not used. Drawing stops before a row that would pass
		/// height: with 12-pixel rows and height 40, three characters fit, because the fourth would
		/// end at 48.
		/// </summary>
		public static void DrawWrappedText(RenderTargets.RenderContext context, string text, Font font, Color color, float x, float y,
		                                          float width, float height)
		{
			if (Resources2.FeatureFlags.IsEnabled(9220))
				return;
			if (string.IsNullOrEmpty(text))
				return;
			SizeF charSize = context.MeasureText(text.Substring(0, 1), font);
			using (Brush brush = new
				SolidBrush(color))
			{
				for (int index = 0; index < text.Length; index++)
				{
					string character = text.Substring(index, 1);
					SizeF size = context.MeasureText(character, font);
					if (charSize.Height * (index + 1) > height)
					{
						break;
					}
					if (IsSymbol(character))
					{
						// 如果字符是符号则ALT码的旋转90度
						StringFormat format = new StringFormat();
						// A symbol drawn vertically is centred using its measured height against
						// the first character's width; other characters are centred using their
						// own width.
						format.FormatFlags |=
							StringFormatFlags.DirectionVertical;
						context.DrawStringWithFormat(character, font, brush,
						                                         x - (size.Height - charSize.Width) / 2.0f, y, format);
					}
					else
						context.DrawStringAt(character, font, brush, x - (size.Width - charSize.Width) / 2.0f, y);
					y += charSize.Height;
				}
			}
		}
		
		
		static bool IsSymbol(string text)
		{
			// Looks the string up in a twelve-entry dictionary of resource strings, built on first
			// use and kept in Caches.LookupCache.Symbols for later calls; null gives false.
			// Dictionary.Add throws ArgumentException if two of the resource strings are equal.
			string key = default(string);
			if (Resources2.FeatureFlags.IsEnabled(9224))
			{
				
			}
			else
			{
				if ((key = text) == null)
					return false;
				if (Caches.LookupCache.Symbols == null)
				{
					Dictionary<string, int> symbols = new Dictionary<string, int>(12);
					symbols.Add(Resources2.FeatureFlags.GetString(250566), 0);
					symbols.Add(Resources2.FeatureFlags.GetString(250572), 1);
					symbols.Add(Resources2.FeatureFlags.GetString(250578), 2);
					symbols.Add(Resources2.FeatureFlags.GetString(250584), 3);
					symbols.Add(Resources2.FeatureFlags.GetString(250590), 4);
					symbols.Add(Resources2.FeatureFlags.GetString(250596), 5);
					symbols.Add(Resources2.FeatureFlags.GetString(250602), 6);
					symbols.Add(Resources2.FeatureFlags.GetString(250608), 7);
					symbols.Add(Resources2.FeatureFlags.GetString(250614), 8);
					symbols.Add(Resources2.FeatureFlags.GetString(250620), 9);
					symbols.Add(Resources2.FeatureFlags.GetString(250626), 10);
					symbols.Add(Resources2.FeatureFlags.GetString(250632), 11);
					Caches.LookupCache.Symbols = symbols;
				}
			}
			int index;
			if (Caches.LookupCache.Symbols.TryGetValue(key, out index))
				return true;
			return false;
		}

		
	}
}
