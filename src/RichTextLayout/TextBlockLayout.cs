using ChartLabelRunLists;
using RenderTargets;
using ChartTextFormats;
using TextRunKinds;
using ChartLabelTextRuns;
using System;
using System.Collections;
using System.Drawing;
using System.Text.RegularExpressions;

namespace RichTextLayout
{
	/// <summary>
	/// Lays out a list of text runs inside a rectangle, then draws them. ComputeLayoutBounds must
	/// run before Draw, and Draw runs it itself when it has not. Layout edits the run list in
	/// place: runs are split, inserted and removed.
	/// </summary>
	internal class TextBlockLayout
	{
		private RenderContext g;

		private RectangleF bounds;

		private TextFormat format;

		private Font defaultFont;

		private float lineHeight;

		private float scaleX;

		private float scaleY;

		private ArrayList richTextItems;

		private bool isLaidOut;

		public TextBlockLayout(RectangleF bounds, TextFormat format, RunList richTextItems, Font font)
			: this(bounds, format, richTextItems, font, 1f, 1f)
		{
		}

		/// <summary>
		/// The run list is copied into a private ArrayList, because layout inserts and removes
		/// entries. The caller's RunList keeps its original runs. Runs reached through both lists
		/// are the same objects, so their positions and texts still change.
		/// </summary>
		public TextBlockLayout(RectangleF bounds, TextFormat format, RunList richTextItems, Font font, float scaleX, float scaleY)
		{
			this.bounds = bounds;
			this.format = format;
            this.richTextItems = new ArrayList();
            for (int i = 0; i < richTextItems.Count; i++)
            {
                this.richTextItems.Add(richTextItems[i]);
            }
            defaultFont = font;
			this.scaleX = scaleX;
			this.scaleY = scaleY;
		}

		/// <summary>
		/// Returns the union of the rectangles of all Normal runs after layout. Returns
		/// RectangleF.Empty when the bounds have no area or there are no runs. A second call splits
		/// the already split list again.
		/// </summary>
		public RectangleF ComputeLayoutBounds(RenderContext context)
		{
			if (!HasValidBounds())
			{
				return RectangleF.Empty;
			}
			this.g = context;
			// This height is the line advance for blank lines and forced breaks, taken from the
			// default font and scaled by scaleY.
			lineHeight = this.g.MeasureString("ÌÁg!", defaultFont).Height * scaleY;
			if (richTextItems != null && richTextItems.Count > 0)
			{
				SplitRuns(richTextItems);
				// Every branch wraps first, because the alignment passes read the line rectangles
				// that WrapRuns assigns. Baselines come last so their per-run shifts are not
				// undone. The Near first-axis branch never calls AlignVertically, so text stays at
				// the top.
				if (format.IpPthpHCw() == StringAlignment.Near)
				{
					if (format.cvv() == StringAlignment.Near)
					{
						WrapRuns(richTextItems);
						AlignBaselines(richTextItems);
					}
					else if (format.cvv() == StringAlignment.Center)
					{
						WrapRuns(richTextItems);
						AlignHorizontally(richTextItems, center: true);
						AlignBaselines(richTextItems);
					}
					else
					{
						WrapRuns(richTextItems);
						AlignHorizontally(richTextItems, center: false);
						AlignBaselines(richTextItems);
					}
				}
				else if (format.IpPthpHCw() == StringAlignment.Far)
				{
					if (format.cvv() == StringAlignment.Near)
					{
						WrapRuns(richTextItems);
						AlignVertically(richTextItems, center: false);
						AlignBaselines(richTextItems);
					}
					else if (format.cvv() == StringAlignment.Center)
					{
						WrapRuns(richTextItems);
						AlignHorizontally(richTextItems, center: true);
						AlignVertically(richTextItems, center: false);
						AlignBaselines(richTextItems);
					}
					else
					{
						WrapRuns(richTextItems);
						AlignHorizontally(richTextItems, center: false);
						AlignVertically(richTextItems, center: false);
						AlignBaselines(richTextItems);
					}
				}
				else if (format.cvv() == StringAlignment.Near)
				{
					WrapRuns(richTextItems);
					AlignVertically(richTextItems, center: true);
					AlignBaselines(richTextItems);
				}
				else if (format.cvv() == StringAlignment.Center)
				{
					WrapRuns(richTextItems);
					AlignHorizontally(richTextItems, center: true);
					AlignVertically(richTextItems, center: true);
					AlignBaselines(richTextItems);
				}
				else
				{
					WrapRuns(richTextItems);
					AlignHorizontally(richTextItems, center: false);
					AlignVertically(richTextItems, center: true);
					AlignBaselines(richTextItems);
				}
				float num = 0f;
				float y = 0f;
				float num2 = 0f;
				float width = 0f;
				bool flag = true;
				// NewLine and Space runs are left out, so the union covers only visible text.
				for (int i = 0; i < richTextItems.Count; i++)
				{
					TextRun richTextFormatItem = (TextRun)richTextItems[i];
					if (richTextFormatItem.GetKind() != RunKind.Normal)
					{
						continue;
					}
					if (flag)
					{
						num = richTextFormatItem.crv.Left;
						y = richTextFormatItem.crv.Top;
						width = richTextFormatItem.crv.Right;
						num2 = richTextFormatItem.crv.Bottom;
						flag = false;
					}
					else
					{
						if (richTextFormatItem.crv.Left < num)
						{
							num = richTextFormatItem.crv.Left;
						}
						if (richTextFormatItem.crv.Top < y)
						{
							y = richTextFormatItem.crv.Top;
						}
						if (richTextFormatItem.crv.Right > width)
						{
							width = richTextFormatItem.crv.Right;
						}
						if (richTextFormatItem.crv.Bottom > num2)
						{
							num2 = richTextFormatItem.crv.Bottom;
						}
					}
				}
				isLaidOut = true;
				return new RectangleF(num, y, width - num, num2 - y);
			}
			return RectangleF.Empty;
		}

		public void Draw(RenderContext context)
		{
			if (!HasValidBounds())
			{
				return;
			}
			this.g = context;
			if (!isLaidOut)
			{
				ComputeLayoutBounds(context);
			}
			foreach (TextRun item in richTextItems)
			{
				if (item.GetKind() != RunKind.Normal)
				{
					continue;
				}
				Font font = item.Font;
				// Ascent, descent and line spacing are converted from font design units to pixels:
				// the size times the metric divided by the em height. For example, a 16 px font
				// with ascent 1638, descent 410, line spacing 2355 and em 2048 gives 12.8, 3.2 and
				// 18.4, so the gap is 2.4.
				float num = GetFontHeight(font) * (float)font.FontFamily.GetCellAscent(font.Style) / (float)font.FontFamily.GetEmHeight(font.Style);
				float num2 = GetFontHeight(font) * (float)font.FontFamily.GetCellDescent(font.Style) / (float)font.FontFamily.GetEmHeight(font.Style);
				float num3 = GetFontHeight(font) * (float)font.FontFamily.GetLineSpacing(font.Style) / (float)font.FontFamily.GetEmHeight(font.Style);
				// The run is drawn left of its place by the line gap (spacing minus ascent minus
				// descent). crv itself is left as laid out, so each Draw call draws it in one place.
				PointF location = new PointF(item.crv.X - (num3 - num - num2), item.crv.Y);
				StringFormat format = new StringFormat(StringFormat.GenericTypographic);
				g.DrawString(item.Text, item.Font, new SolidBrush(item.FontColor), location, format);
			}
		}

		/// <summary>
		/// Both width and height must be strictly positive. A NaN width passes this test, because
		/// NaN &lt;= 0 is false.
		/// </summary>
		private bool HasValidBounds()
		{
			if (!(bounds.Width <= 0f) && bounds.Height > 0f)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// The first pass splits each run on the character \x00 into Normal runs with NewLine runs
		/// between them. For example, "a\0b" becomes Normal "a", NewLine, Normal "b". An empty last
		/// piece adds no trailing NewLine. The original run is removed after its pieces are
		/// inserted ahead of it.
		/// </summary>
		private void SplitRuns(ArrayList richTextItems)
		{
			Regex regex = new Regex("\\x00");
			for (int i = 0; i < richTextItems.Count; i++)
			{
				TextRun richTextFormatItem = (TextRun)richTextItems[i];
				string[] array = regex.Split(richTextFormatItem.Text);
				if (array.Length > 1)
				{
					for (int j = 0; j < array.Length; j++)
					{
						if (array[j] != "")
						{
							TextRun value = new TextRun(array[j], richTextFormatItem.Font, richTextFormatItem.FontColor, RunKind.Normal);
							richTextItems.Insert(i, value);
							i++;
						}
						else if (j == array.Length - 1)
						{
							break;
						}
						if (j != array.Length - 1)
						{
							TextRun value2 = new TextRun("", richTextFormatItem.Font, richTextFormatItem.FontColor, RunKind.NewLine);
							richTextItems.Insert(i, value2);
							i++;
						}
					}
					richTextItems.RemoveAt(i);
					i--;
				}
			}
			// The second pass cuts out runs of two or more whitespace characters as Space runs, so
			// they can be measured and can break lines. A single space stays inside its Normal
			// run.
			Regex regex2 = new Regex("\\s{2,}");
			for (int k = 0; k < richTextItems.Count; k++)
			{
				TextRun richTextFormatItem2 = (TextRun)richTextItems[k];
				MatchCollection matchCollection = regex2.Matches(richTextFormatItem2.Text);
				if (matchCollection.Count <= 0)
				{
					continue;
				}
				int num = 0;
				for (int l = 0; l < matchCollection.Count; l++)
				{
					if (matchCollection[l].Index > num)
					{
						string text = richTextFormatItem2.Text.Substring(num, matchCollection[l].Index - num);
						TextRun value3 = new TextRun(text, richTextFormatItem2.Font, richTextFormatItem2.FontColor, RunKind.Normal);
						richTextItems.Insert(k, value3);
						k++;
					}
					TextRun value4 = new TextRun(matchCollection[l].Value, richTextFormatItem2.Font, richTextFormatItem2.FontColor, RunKind.Space);
					richTextItems.Insert(k, value4);
					k++;
					num = matchCollection[l].Index + matchCollection[l].Value.Length;
					// The tail is added only when text is left after the last gap. A gap that ends
					// the run therefore leaves nothing after it.
					if (l == matchCollection.Count - 1 && num <= richTextFormatItem2.Text.Length - 1)
					{
						string text2 = richTextFormatItem2.Text.Substring(num, richTextFormatItem2.Text.Length - num);
						TextRun value5 = new TextRun(text2, richTextFormatItem2.Font, richTextFormatItem2.FontColor, RunKind.Normal);
						richTextItems.Insert(k, value5);
						k++;
					}
				}
				richTextItems.RemoveAt(k);
				k--;
			}
			// Each run is measured once here and scaled by scaleX/scaleY. A NewLine run has no
			// text, so it takes the size of "1" to get a line height.
			for (int m = 0; m < richTextItems.Count; m++)
			{
				TextRun richTextFormatItem3 = (TextRun)richTextItems[m];
				if (richTextFormatItem3.GetKind() != RunKind.NewLine)
				{
					SizeF sizeF = MeasureText(richTextFormatItem3.Text, richTextFormatItem3.Font);
					sizeF.Width *= scaleX;
					sizeF.Height *= scaleY;
					richTextFormatItem3.XlFuBELOy = sizeF;
					continue;
				}
				SizeF sizeF2 = MeasureText("1", richTextFormatItem3.Font);
				sizeF2.Width *= scaleX;
				sizeF2.Height *= scaleY;
				richTextFormatItem3.XlFuBELOy = sizeF2;
			}
		}

		/// <summary>
		/// Returns the longest prefix that fits in width, plus the rest. The rest begins at the
		/// cut. A one-character text is always returned whole. If the whole text fits, both
		/// entries stay null.
		/// </summary>
		private string[] SplitTextToWidth(string text, float width, Font font)
		{
			if (text != null && text.Length >= 1)
			{
				string[] array = new string[2];
				if (text.Length == 1)
				{
					return new string[2]
					{
						text,
						""
					};
				}
				for (int i = 1; i <= text.Length; i++)
				{
					string text2 = text.Substring(0, i);
					if (MeasureText(text2, font).Width * scaleX > width)
					{
						array[0] = text.Substring(0, i - 1);
						array[1] = text.Substring(i - 1);
						break;
					}
				}
				return array;
			}
			return new string[2]
			{
				"",
				""
			};
		}

		private SizeF MeasureText(string text, Font font)
		{
			// The limit is close to int.MaxValue, so the measure call never wraps the text.
			return MeasureTextCore(g, text, font, new SizeF(2.14748365E+09f, 2.14748365E+09f));
		}

		private SizeF MeasureTextCore(RenderContext g, string text, Font font, SizeF size)
		{
			// This is one line's height in whole pixels. Below 1.5 times this value a result
			// counts as a single line, and an empty text returns it as its height.
			int num = (int)Math.Ceiling(g.GetMeasurer().GetFontHeight(font));
			if (text != null && text.Length != 0)
			{
				// The regex matches non-word characters other than whitespace, such as punctuation
				// and symbols. The second test, on the last character, adds nothing, because the
				// first test already covers that character.
				Regex regex = new Regex("[\\W_-[\\x20_\\x09-\\x0D\\x85\\xA0\\x1680\\x2000-\\x200A\\x2028\\x2029\\x202F\\x205F\\x3000]]");
				if (regex.IsMatch(text) || regex.IsMatch(text.Substring(text.Length - 1)))
				{
					SizeF sizeF = g.MeasureString(text, font, new PointF(0f, 0f), new StringFormat(StringFormatFlags.MeasureTrailingSpaces));
					if (sizeF.Height > (float)num * 1.5f)
					{
						return sizeF;
					}
					// The text is placed between two copies of the same wide CJK character, and
					// twice that character's width is subtracted. This leaves the text's width
					// inside a line. For example, 60 minus 2×16 gives 28. If the result is not
					// positive, one fifth of the line height is used instead.
					string text2 = "啊";
					string text3 = text2 + text + text2;
					SizeF sizeF2 = new SizeF(2.14748365E+09f, 2.14748365E+09f);
					SizeF sizeF3 = MeasureTextCore(g, text2, font, sizeF2);
					SizeF sizeF4 = MeasureTextCore(g, text3, font, sizeF2);
					float num2 = ((!(sizeF4.Width - 2f * sizeF3.Width > 0f)) ? ((float)num / 5f) : (sizeF4.Width - 2f * sizeF3.Width));
					return new SizeF(num2, sizeF.Height);
				}
				// For plain single-line text a trailing space is appended before measuring. The
				// width is then fixed up by scanning rendered pixels.
				StringFormat format = new StringFormat(StringFormat.GenericTypographic);
				format.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces;
				SizeF sizeF5 = g.MeasureString(text, font, size, format);
				int num3 = 0;
				if (sizeF5.Height < (float)num * 1.5f)
				{
					text += " ";
					size.Width += num;
					sizeF5 = g.MeasureString(text, font, size, format);
					num3 = 1;
				}
				int num4 = (int)Math.Ceiling(sizeF5.Height);
				if (num4 >= 1 && sizeF5.Width >= 1f)
				{
					float num6 = (int)Math.Ceiling(sizeF5.Width);
					// The bitmap is only a tenth of the measured width, but at least 10 px. Text
					// is drawn right-aligned into it so that only the right edge is checked.
					int num7 = (int)(sizeF5.Width * 0.1);
					if (num7 < 10)
					{
						num7 = 10;
					}
					Bitmap bitmap = new Bitmap(num7, num4);
					Graphics graphics = Graphics.FromImage(bitmap);
					if (num3 == 0)
					{
						graphics.Clear(Color.White);
						RectangleF layoutRectangle = new RectangleF((float)num7 - num6, 0f, num6, num4);
						graphics.DrawString(text, font, System.Drawing.Brushes.Black, layoutRectangle, format);
						int j;
						// Scans columns from the right until one holds a non-white pixel in any
						// row. Each blank column takes one pixel off the width.
						for (j = num7 - 1; j >= 0; j--)
						{
							num6 -= 1f;
							int k;
							for (k = 0; k < num4 && bitmap.GetPixel(j, k).R == byte.MaxValue; k++)
							{
							}
							if (k < num4)
							{
								num6 += 1f;
								break;
							}
						}
					}
					else
					{
						// For the space-padded case, the right edge is found with one space and
						// again with two. The right ink edge is checked only on the middle row.
						// Half the distance between the two edges is then taken off the first
						// width, as an estimate of trailing space.
						float num8 = num6;
						graphics.Clear(Color.White);
						graphics.DrawString(text, font, System.Drawing.Brushes.Black, (float)num7 - num8, 0f, format);
						int k2;
						for (k2 = num7 - 1; k2 >= 0; k2--)
						{
							num8 -= 1f;
							if (bitmap.GetPixel(k2, num / 2).R != byte.MaxValue)
							{
								break;
							}
						}
						text += " ";
						SizeF sizeF6 = g.MeasureString(text, font, size, format);
						int num9 = (int)(sizeF5.Width * 0.1);
						if (num9 < 10)
						{
							num9 = 10;
						}
						float num10 = (int)Math.Ceiling(sizeF6.Width);
						graphics.Clear(Color.White);
						graphics.DrawString(text, font, System.Drawing.Brushes.Black, (float)num9 - num10, 0f, format);
						int num11;
						for (num11 = num9 - 1; num11 >= 0; num11--)
						{
							num10 -= 1f;
							if (bitmap.GetPixel(num11, num / 2).R != byte.MaxValue)
							{
								break;
							}
						}
						num6 = num8 - (num10 - num8) / 2f;
					}
					if (bitmap != null)
					{
						bitmap.Dispose();
					}
					if (graphics != null)
					{
						graphics.Dispose();
					}
					return new SizeF(num6, num4);
				}
				return sizeF5;
			}
			return new SizeF(0f, num);
		}

		/// <summary>
		/// Places each run at a pen position from the top-left of the bounds. num is the tallest
		/// run on the current line, and float.MinValue means none yet. In that case a break
		/// advances by lineHeight. Runs too wide for the space left are split, and the first part
		/// is inserted before the rest.
		/// </summary>
		private void WrapRuns(ArrayList richTextItems)
		{
			PointF pointF = bounds.Location;
			float num = float.MinValue;
			for (int i = 0; i < richTextItems.Count; i++)
			{
				TextRun richTextFormatItem = (TextRun)richTextItems[i];
				float num2 = bounds.Right - pointF.X;
				if (richTextFormatItem.GetKind() == RunKind.NewLine)
				{
					richTextFormatItem.crv = new RectangleF(bounds.X, pointF.Y, bounds.Width, richTextFormatItem.XlFuBELOy.Height);
					pointF.X = bounds.Location.X;
					// A blank line, with no Normal run on it yet, advances by the NewLine run's
					// own measured height.
					pointF.Y += ((num == float.MinValue) ? richTextFormatItem.XlFuBELOy.Height : num);
					num = float.MinValue;
					continue;
				}
				if (richTextFormatItem.GetKind() == RunKind.Space)
				{
					// A space gap that does not fit is cut to the remaining width and ends the
					// line. It is never carried to the next line.
					if (richTextFormatItem.XlFuBELOy.Width < num2)
					{
						richTextFormatItem.crv.Location = pointF;
						richTextFormatItem.crv.Size = richTextFormatItem.XlFuBELOy;
						pointF.X += richTextFormatItem.XlFuBELOy.Width;
						continue;
					}
					richTextFormatItem.XlFuBELOy.Width = num2;
					richTextFormatItem.crv.Location = pointF;
					richTextFormatItem.crv.Size = richTextFormatItem.XlFuBELOy;
					pointF.X = bounds.X;
					pointF.Y += ((num == float.MinValue) ? lineHeight : num);
					num = float.MinValue;
					continue;
				}
				if (richTextFormatItem.GetKind() != RunKind.Normal)
				{
					continue;
				}
				TextRun richTextFormatItem2 = null;
				TextRun richTextFormatItem3 = null;
				if (i > 0)
				{
					richTextFormatItem2 = (TextRun)richTextItems[i - 1];
				}
				if (i + 1 < richTextItems.Count)
				{
					richTextFormatItem3 = (TextRun)richTextItems[i + 1];
				}
				// After a gap, the whole word group up to the next non-Normal run is measured so
				// it is kept together. The group must fit strictly, or exactly, on the current
				// line.
				if (richTextFormatItem2 != null && richTextFormatItem2.GetKind() == RunKind.Space)
				{
					if (richTextFormatItem.XlFuBELOy.Width <= num2)
					{
						float num3 = richTextFormatItem.XlFuBELOy.Width;
						int num4 = i + 1;
						while (num4 < richTextItems.Count)
						{
							if (richTextFormatItem3.GetKind() != RunKind.Normal)
							{
								break;
							}
							richTextFormatItem3 = (TextRun)richTextItems[num4];
							if (richTextFormatItem3.GetKind() != RunKind.Normal)
							{
								break;
							}
							num3 += richTextFormatItem3.XlFuBELOy.Width;
							if (num3 > num2)
							{
								break;
							}
							num4++;
						}
						if (num3 < num2)
						{
							while (i < num4)
							{
								richTextFormatItem3 = (TextRun)richTextItems[i];
								richTextFormatItem3.crv.Location = pointF;
								richTextFormatItem3.crv.Size = richTextFormatItem3.XlFuBELOy;
								if (num < richTextFormatItem3.XlFuBELOy.Height)
								{
									num = richTextFormatItem3.XlFuBELOy.Height;
								}
								pointF.X += richTextFormatItem3.XlFuBELOy.Width;
								i++;
							}
							i--;
						}
						else if (num3 == num2)
						{
							while (i < num4)
							{
								richTextFormatItem3 = (TextRun)richTextItems[i];
								richTextFormatItem3.crv.Location = pointF;
								richTextFormatItem3.crv.Size = richTextFormatItem3.XlFuBELOy;
								if (num < richTextFormatItem3.XlFuBELOy.Height)
								{
									num = richTextFormatItem3.XlFuBELOy.Height;
								}
								pointF.X += richTextFormatItem3.XlFuBELOy.Width;
								i++;
							}
							i--;
							pointF.Y += richTextFormatItem3.XlFuBELOy.Height;
							num = float.MinValue;
						}
						else if (pointF.X == bounds.X)
						{
							while (i < num4)
							{
								richTextFormatItem3 = (TextRun)richTextItems[i];
								num2 -= richTextFormatItem3.XlFuBELOy.Width;
								if (num2 < 0f)
								{
									// Only a run that starts at the left margin is split at the
									// full bounds width. Otherwise the group moves to the next
									// line.
									if (pointF.X == bounds.X)
									{
										string[] array = SplitTextToWidth(richTextFormatItem3.Text, bounds.Width, richTextFormatItem3.Font);
										TextRun value = new TextRun(array[0], richTextFormatItem3.Font, richTextFormatItem3.FontColor, RunKind.Normal)
										{
											crv = new RectangleF(pointF, new SizeF(num2, richTextFormatItem3.XlFuBELOy.Height))
										};
										value.XlFuBELOy = value.crv.Size;
										richTextItems.Insert(i, value);
										richTextFormatItem3.Text = array[1];
										richTextFormatItem3.XlFuBELOy = MeasureText(richTextFormatItem3.Text, richTextFormatItem3.Font);
										richTextFormatItem3.XlFuBELOy.Width *= scaleX;
										richTextFormatItem3.XlFuBELOy.Height *= scaleY;
										if (num < richTextFormatItem3.XlFuBELOy.Height)
										{
											num = richTextFormatItem3.XlFuBELOy.Height;
										}
										pointF.X = bounds.X;
										pointF.Y += ((num == float.MinValue) ? lineHeight : num);
										num = float.MinValue;
									}
									else
									{
										pointF.X = bounds.X;
										pointF.Y += ((num == float.MinValue) ? lineHeight : num);
										num = float.MinValue;
										break;
									}
								}
								richTextFormatItem3.crv.Location = pointF;
								richTextFormatItem3.crv.Size = richTextFormatItem3.XlFuBELOy;
								if (num < richTextFormatItem3.XlFuBELOy.Height)
								{
									num = richTextFormatItem3.XlFuBELOy.Height;
								}
								pointF.X += richTextFormatItem3.XlFuBELOy.Width;
								i++;
							}
							i--;
						}
						else
						{
							pointF.X = bounds.X;
							pointF.Y += ((num == float.MinValue) ? lineHeight : num);
							num = float.MinValue;
							i--;
						}
						continue;
					}
					// Here the word after a gap is wider than the space left, so it moves to a new
					// line. That new line's height starts at this run's height.
					pointF.X = bounds.X;
					pointF.Y += ((num == float.MinValue) ? lineHeight : num);
					num = richTextFormatItem.XlFuBELOy.Height;
					num2 = bounds.Right - pointF.X;
					if (richTextFormatItem.XlFuBELOy.Width < num2)
					{
						richTextFormatItem.crv.Location = pointF;
						richTextFormatItem.crv.Size = richTextFormatItem.XlFuBELOy;
						pointF.X += richTextFormatItem.XlFuBELOy.Width;
						continue;
					}
					if (richTextFormatItem.XlFuBELOy.Width == num2)
					{
						richTextFormatItem.crv.Location = pointF;
						richTextFormatItem.crv.Size = richTextFormatItem.XlFuBELOy;
						pointF.X = bounds.X;
						pointF.Y += ((num == float.MinValue) ? lineHeight : num);
						num = float.MinValue;
						continue;
					}
					string[] array2 = SplitTextToWidth(richTextFormatItem.Text, num2, richTextFormatItem.Font);
					if (array2[0] == "" && pointF.X == bounds.X)
						array2 = new string[2] { richTextFormatItem.Text.Substring(0, 1), richTextFormatItem.Text.Substring(1) };
					TextRun value2 = new TextRun(array2[0], richTextFormatItem.Font, richTextFormatItem.FontColor, RunKind.Normal)
					{
						crv = new RectangleF(pointF, new SizeF(num2, richTextFormatItem.XlFuBELOy.Height))
					};
					value2.XlFuBELOy = value2.crv.Size;
					richTextItems.Insert(i, value2);
					richTextFormatItem.Text = array2[1];
					richTextFormatItem.XlFuBELOy = MeasureText(richTextFormatItem.Text, richTextFormatItem.Font);
					richTextFormatItem.XlFuBELOy.Width *= scaleX;
					richTextFormatItem.XlFuBELOy.Height *= scaleY;
					if (num < richTextFormatItem.XlFuBELOy.Height)
					{
						num = richTextFormatItem.XlFuBELOy.Height;
					}
					pointF.X = bounds.X;
					pointF.Y += ((num == float.MinValue) ? lineHeight : num);
					num = float.MinValue;
					continue;
				}
				if (richTextFormatItem.XlFuBELOy.Width < num2)
				{
					richTextFormatItem.crv.Location = pointF;
					richTextFormatItem.crv.Size = richTextFormatItem.XlFuBELOy;
					if (num < richTextFormatItem.XlFuBELOy.Height)
					{
						num = richTextFormatItem.XlFuBELOy.Height;
					}
					pointF.X += richTextFormatItem.XlFuBELOy.Width;
					continue;
				}
				// An exact fit ends the line: X goes back to the left edge and Y advances.
				if (richTextFormatItem.XlFuBELOy.Width == num2)
				{
					richTextFormatItem.crv.Location = pointF;
					richTextFormatItem.crv.Size = richTextFormatItem.XlFuBELOy;
					if (num < richTextFormatItem.XlFuBELOy.Height)
					{
						num = richTextFormatItem.XlFuBELOy.Height;
					}
					pointF.X = bounds.X;
					pointF.Y += ((num == float.MinValue) ? lineHeight : num);
					num = float.MinValue;
					continue;
				}
				string[] array3 = SplitTextToWidth(richTextFormatItem.Text, num2, richTextFormatItem.Font);
				if (array3[0] == "" && pointF.X == bounds.X)
					array3 = new string[2] { richTextFormatItem.Text.Substring(0, 1), richTextFormatItem.Text.Substring(1) };
				TextRun value3 = new TextRun(array3[0], richTextFormatItem.Font, richTextFormatItem.FontColor, RunKind.Normal)
				{
					crv = new RectangleF(pointF, new SizeF(num2, richTextFormatItem.XlFuBELOy.Height))
				};
				value3.XlFuBELOy = value3.crv.Size;
				richTextItems.Insert(i, value3);
				richTextFormatItem.Text = array3[1];
				richTextFormatItem.XlFuBELOy = MeasureText(richTextFormatItem.Text, richTextFormatItem.Font);
				richTextFormatItem.XlFuBELOy.Width *= scaleX;
				richTextFormatItem.XlFuBELOy.Height *= scaleY;
				if (num < richTextFormatItem.XlFuBELOy.Height)
				{
					num = richTextFormatItem.XlFuBELOy.Height;
				}
				pointF.X = bounds.X;
				pointF.Y += ((num == float.MinValue) ? lineHeight : num);
				num = float.MinValue;
			}
		}

		/// <summary>
		/// For each line found by a rising Y, the spare width (bounds width minus run widths) is
		/// added to the X of its Normal runs, either whole or halved. Trailing Space runs are left
		/// out of the line width first. NewLine runs never start a new line here.
		/// </summary>
		private void AlignHorizontally(ArrayList richTextItems, bool center)
		{
			int num = 0;
			float num2 = float.MaxValue;
			float num3 = 0f;
			for (int i = 0; i < richTextItems.Count; i++)
			{
				TextRun richTextFormatItem = (TextRun)richTextItems[i];
				if (richTextFormatItem.GetKind() == RunKind.NewLine)
				{
					continue;
				}
				if (richTextFormatItem.crv.Y > num2)
				{
					int num4 = i - 1;
					while (num4 > num)
					{
						TextRun richTextFormatItem2 = (TextRun)richTextItems[num4];
						if (richTextFormatItem2.GetKind() == RunKind.Normal)
						{
							break;
						}
						if (richTextFormatItem2.GetKind() == RunKind.Space)
						{
							num3 -= richTextFormatItem2.XlFuBELOy.Width;
						}
						num4--;
					}
					float num5 = 0f;
					num5 = ((!center) ? (bounds.Width - num3) : ((bounds.Width - num3) / 2f));
					for (int j = num; j < i; j++)
					{
						TextRun richTextFormatItem3 = (TextRun)richTextItems[j];
						if (richTextFormatItem3.GetKind() == RunKind.Normal)
						{
							richTextFormatItem3.crv.X += num5;
						}
					}
					num3 = 0f;
					num = i;
				}
				num3 += richTextFormatItem.XlFuBELOy.Width;
				num2 = richTextFormatItem.crv.Y;
			}
			// The last line is handled after the loop, since no later run marks its end.
			for (int num6 = richTextItems.Count - 1; num6 > num; num6--)
			{
				TextRun richTextFormatItem4 = (TextRun)richTextItems[num6];
				if (richTextFormatItem4.GetKind() == RunKind.Normal)
				{
					break;
				}
				if (richTextFormatItem4.GetKind() == RunKind.Space)
				{
					num3 -= richTextFormatItem4.XlFuBELOy.Width;
				}
			}
			float num7 = 0f;
			num7 = ((!center) ? (bounds.Width - num3) : ((bounds.Width - num3) / 2f));
			for (int k = num; k < richTextItems.Count; k++)
			{
				TextRun richTextFormatItem5 = (TextRun)richTextItems[k];
				if (richTextFormatItem5.GetKind() == RunKind.Normal)
				{
					richTextFormatItem5.crv.X += num7;
				}
			}
		}

		/// <summary>
		/// Lines here are found by rising Y among Normal runs only. On lines of mixed height, each
		/// run is moved down by the tallest run's ascent minus its own ascent, minus the tallest
		/// font's line gap, scaled by scaleY. A line whose runs are all one height is left as it
		/// is.
		/// </summary>
		private void AlignBaselines(ArrayList richTextItems)
		{
			int num = 0;
			float num2 = float.MaxValue;
			float num3 = float.MinValue;
			float num4 = float.MaxValue;
			TextRun richTextFormatItem = null;
			for (int i = 0; i < richTextItems.Count; i++)
			{
				TextRun richTextFormatItem2 = (TextRun)richTextItems[i];
				if (richTextFormatItem2.GetKind() != RunKind.Normal)
				{
					continue;
				}
				if (richTextFormatItem2.crv.Y > num4)
				{
					if (num2 != num3)
					{
						Font font = richTextFormatItem.Font;
						float num5 = GetFontHeight(font) * (float)font.FontFamily.GetCellAscent(font.Style) / (float)font.FontFamily.GetEmHeight(font.Style);
						float num6 = GetFontHeight(font) * (float)font.FontFamily.GetCellDescent(font.Style) / (float)font.FontFamily.GetEmHeight(font.Style);
						float num7 = GetFontHeight(font) * (float)font.FontFamily.GetLineSpacing(font.Style) / (float)font.FontFamily.GetEmHeight(font.Style);
						float num8 = num7 - num5 - num6;
						for (int j = num; j < i; j++)
						{
							TextRun richTextFormatItem3 = (TextRun)richTextItems[j];
							if (richTextFormatItem3.GetKind() != RunKind.Normal || richTextFormatItem3 == richTextFormatItem)
							{
								continue;
							}
							Font font2 = richTextFormatItem3.Font;
							float num9 = GetFontHeight(font2);
							float num11 = num9 * (float)font2.FontFamily.GetCellAscent(font2.Style) / (float)font2.FontFamily.GetEmHeight(font2.Style);
							richTextFormatItem3.crv.Y += (num5 - num11 - num8) * scaleY;
						}
					}
					num = i;
					num2 = float.MaxValue;
					num3 = float.MinValue;
				}
				num4 = richTextFormatItem2.crv.Y;
				if (richTextFormatItem2.XlFuBELOy.Height < num2)
				{
					num2 = richTextFormatItem2.XlFuBELOy.Height;
				}
				if (richTextFormatItem2.XlFuBELOy.Height > num3)
				{
					num3 = richTextFormatItem2.XlFuBELOy.Height;
					richTextFormatItem = richTextFormatItem2;
				}
			}
			// This flushes the last line. The sentinel checks skip it when no Normal run was seen.
			if (num2 != num3 && num2 != float.MaxValue && num3 != float.MinValue && richTextFormatItem != null)
			{
				Font font3 = richTextFormatItem.Font;
				float num14 = GetFontHeight(font3);
				float num15 = num14 * (float)font3.FontFamily.GetCellAscent(font3.Style) / (float)font3.FontFamily.GetEmHeight(font3.Style);
				float num16 = num14 * (float)font3.FontFamily.GetCellDescent(font3.Style) / (float)font3.FontFamily.GetEmHeight(font3.Style);
				float num17 = num14 * (float)font3.FontFamily.GetLineSpacing(font3.Style) / (float)font3.FontFamily.GetEmHeight(font3.Style);
				float num18 = num17 - num15 - num16;
				for (int k = num; k < richTextItems.Count; k++)
				{
					TextRun richTextFormatItem4 = (TextRun)richTextItems[k];
					if (richTextFormatItem4.GetKind() != RunKind.Normal || richTextFormatItem4 == richTextFormatItem)
					{
						continue;
					}
					Font font4 = richTextFormatItem4.Font;
					float num19 = GetFontHeight(font4);
					float num21 = num19 * (float)font4.FontFamily.GetCellAscent(font4.Style) / (float)font4.FontFamily.GetEmHeight(font4.Style);
					richTextFormatItem4.crv.Y += (num15 - num21 - num18) * scaleY;
				}
			}
		}

		/// <summary>
		/// Walks backwards, adding each line's tallest run height to the total. Blank lines and
		/// forced breaks add lineHeight. All Normal runs then move down by the spare height, or
		/// half of it when centring. A negative spare height moves the text up.
		/// </summary>
		private void AlignVertically(ArrayList richTextItems, bool center)
		{
			float num = float.MinValue;
			float num2 = float.MinValue;
			float num3 = 0f;
			for (int num4 = richTextItems.Count - 1; num4 >= 0; num4--)
			{
				TextRun richTextFormatItem = (TextRun)richTextItems[num4];
				if (richTextFormatItem.GetKind() == RunKind.NewLine)
				{
					if (num4 < richTextItems.Count - 1)
					{
						if (((TextRun)richTextItems[num4 + 1]).GetKind() == RunKind.Normal)
						{
							num3 += num;
						}
						else
						{
							num3 += lineHeight;
						}
					}
					num = float.MinValue;
					num2 = float.MinValue;
					continue;
				}
				if (richTextFormatItem.GetKind() == RunKind.Normal)
				{
					if (richTextFormatItem.crv.Y < num2)
					{
						num3 += num;
						num = float.MinValue;
					}
					num2 = richTextFormatItem.crv.Y;
					if (richTextFormatItem.XlFuBELOy.Height > num)
					{
						num = richTextFormatItem.XlFuBELOy.Height;
					}
				}
			}
			if (num != float.MinValue)
			{
				num3 += num;
			}
			float num6;
			if (center)
			{
				num6 = (bounds.Height - num3) / 2f;
			}
			else
			{
				num6 = bounds.Height - num3;
			}
			for (int num7 = richTextItems.Count - 1; num7 >= 0; num7--)
			{
				TextRun richTextFormatItem4 = (TextRun)richTextItems[num7];
				if (richTextFormatItem4.GetKind() == RunKind.Normal)
				{
					richTextFormatItem4.crv.Y += num6;
				}
			}
		}

		private float GetFontHeight(Font font)
		{
			// This is the same whole-pixel line height that MeasureTextCore uses, and the same
			// height is reused for every font metric ratio.
			return (float)(int)Math.Ceiling(g.GetMeasurer().GetFontHeight(font));
		}
	}
}
