/*
 * Holds a shape's text together with its body font, alignment, wrap, orientation and overflow
 * settings, and a list of FontSetting runs that give parts of the text their own font. Most
 * setters first call NotifyChanging so the owning shape marks its Text field as changed. SetText
 * drops the runs, while SetTextOnly keeps them. The body font and body properties are created
 * lazily on first get. Runs are added through GetOrAddFontSetting and can be resolved against each
 * other by MergeOverlappingSettings; BuildCompleteSettings then sorts them and fills the gaps with
 * body-font runs so they cover the whole text.
 */
using Aspose.Cells;
using Aspose.Cells.Drawing;

namespace RichTextFormatting
{
	internal class CommentTextBody
	{
		private string text;
		private Font font;
		/// <summary>
		/// The runs, each a FontSetting with a start, a length and a font; null until the first run
		/// is added, and set back to null by SetText.
		/// </summary>
		private System.Collections.ArrayList fontSettings;
		private TextAlignmentType horizontalAlign;
		private TextAlignmentType verticalAlign;
		private bool wrapText;
		private TextOrientationType orientation;
		private TextOverflowType horizontalOverflow;
		private TextOverflowType verticalOverflow;
		internal bool isVisible;
		private int indent;
		private Shape shape;
		internal ExtensionDataSets.ExtensionDataSet bodyProperties;
		/// <summary>
		/// Serves as the font size only while no body font exists; see GetFontSize.
		/// </summary>
		private int fontSize;
		/// <summary>
		/// -1 means no index was given, and GetRunFontIndex then falls back to the body font's
		/// index.
		/// </summary>
		private int fontIndex = -1;
		private bool textLocked = true;
		private int rotation;
		private bool isTextBox;

		/// <summary>
		/// Whether the body is the text of a text box shape.
		/// </summary>
		internal bool IsTextBox() => isTextBox;

		internal void SetIsTextBox(bool value)
		{
			isTextBox = value;
		}

		internal int GetIndent()
		{
			return indent;
		}

		internal void SetIndent(int value)
		{
			indent = value;
		}

		public TextOverflowType GetHorizontalOverflow()
		{
			return horizontalOverflow;
		}

		public void SetHorizontalOverflow(TextOverflowType value)
		{
			horizontalOverflow = value;
		}

		internal TextOverflowType GetVerticalOverflow()
		{
			return verticalOverflow;
		}

		internal void SetVerticalOverflow(TextOverflowType value)
		{
			verticalOverflow = value;
		}

		internal Shape GetOwner() => shape;

		/// <summary>
		/// Needs an owner shape; fonts and runs are created against the sheets it returns.
		/// </summary>
		private WorksheetCollection GetWorksheets()
		{
			return shape.GetParentSheet();
		}

		internal ExtensionDataSets.ExtensionDataSet GetBodyProperties()
		{
			// Created on first request, so a body that never asks keeps a null field, which
			// ExtensionData returns as is.
			if (bodyProperties == null)
			{
				bodyProperties = new ExtensionDataSets.ExtensionDataSet();
			}
			return bodyProperties;
		}

		/// <summary>
		/// Defaults are left and top alignment, no rotation, overflowing vertical text and visible.
		/// With a null owner, change notices and SetLinkedText do nothing.
		/// </summary>
		internal CommentTextBody(Shape owner)
		{
			horizontalAlign = TextAlignmentType.Left;
			verticalAlign = TextAlignmentType.Top;
			orientation = TextOrientationType.NoRotation;
			verticalOverflow = TextOverflowType.Overflow;
			isVisible = true;
			shape = owner;
		}

		/// <summary>
		/// Copies text, font, alignment, wrap, orientation, font size, indent and both overflows;
		/// visibility, lock, rotation, font index and body properties stay as they are.
		/// </summary>
		internal void CopyFrom(CommentTextBody source)
		{
			horizontalOverflow = source.horizontalOverflow;
			verticalOverflow = source.verticalOverflow;
			text = source.text;
			font = source.font;
			horizontalAlign = source.horizontalAlign;
			verticalAlign = source.verticalAlign;
			wrapText = source.wrapText;
			orientation = source.orientation;
			fontSize = source.fontSize;
			indent = source.indent;
			// Each source run is matched by start and length through GetOrAddFontSetting, so a run
			// here with the same span is overwritten rather than duplicated, and other runs
			// already here are kept.
			if (source.fontSettings != null && source.fontSettings.Count != 0)
			{
				foreach (FontSetting item in source.fontSettings)
				{
					FontSetting copy = GetOrAddFontSetting(item.StartIndex, item.Length);
					copy.CopyFrom(item);
				}
			}
		}

		internal TextOrientationType GetOrientation()
		{
			return orientation;
		}

		internal void SetOrientation(TextOrientationType value)
		{
			// The notice is sent before the assignment, as in the other notifying setters.
			NotifyChanging();
			orientation = value;
		}

		internal TextAlignmentType GetHorizontalAlign()
		{
			return horizontalAlign;
		}

		internal void SetHorizontalAlign(TextAlignmentType value)
		{
			NotifyChanging();
			// Only horizontal values are taken; any other value, such as Top, leaves the alignment
			// unchanged even though the change notice was already sent.
			switch (value)
			{
			case TextAlignmentType.Center:
			case TextAlignmentType.Distributed:
			case TextAlignmentType.Justify:
			case TextAlignmentType.Left:
			case TextAlignmentType.Right:
				horizontalAlign = value;
				break;
			}
		}

		internal TextAlignmentType GetVerticalAlign()
		{
			return verticalAlign;
		}

		internal void SetVerticalAlign(TextAlignmentType value)
		{
			NotifyChanging();
			// Only vertical values are taken; Left or Right leaves the alignment unchanged after
			// the notice.
			switch (value)
			{
			case TextAlignmentType.Bottom:
			case TextAlignmentType.Center:
			case TextAlignmentType.Distributed:
			case TextAlignmentType.Justify:
			case TextAlignmentType.Top:
				verticalAlign = value;
				break;
			}
		}

		internal string GetText()
		{
			return text;
		}

		internal void SetText(string value)
		{
			NotifyChanging();
			text = value;
			// Runs index into the old text, so replacing the text drops them; SetTextOnly keeps
			// them.
			fontSettings = null;
		}

		internal string GetLinkedText()
		{
			// The text is read through TextCellLinks.TextLinkService.whkuWmC8J with this body.
			return TextCellLinks.TextLinkService.whkuWmC8J(this);
		}

		internal void SetLinkedText(string value)
		{
			NotifyChanging();
			// Without an owner shape the value is dropped.
			if (shape != null)
			{
				Shape owner = shape;
				TextCellLinks.TextLinkService.Lr9P7AFoZ(owner, this, value);
			}
		}

		internal void SetTextOnly(string value)
		{
			NotifyChanging();
			text = value;
		}

		internal Font GetFont()
		{
			if (font == null)
			{
				// The font is created lazily from the owner's sheets. A comment shape's first font
				// gets a resource name, size 8 and bold.
				font = new Font(GetWorksheets(), null, true);
				if (shape != null && shape.MsoDrawingType == MsoDrawingType.Comment)
				{
					font.SetNameAndColorKind(Resources2.FeatureFlags.IUuZohKNx(258666), FontColorKind.NamedColorKind.Default);
					font.Size = 8;
					font.IsBold = true;
				}
			}
			return font;
		}

		internal void SetFont(Font value)
		{
			NotifyChanging();
			font = value;
		}

		internal Font GetFontOrNull()
		{
			return font;
		}

		internal bool GetWrapText()
		{
			return wrapText;
		}

		internal void SetWrapText(bool value)
		{
			NotifyChanging();
			wrapText = value;
		}

		internal int GetFontSize()
		{
			// Once a body font exists, its size wins over the stored fontSize. For example,
			// SetFontSize(12) does not show after GetFont has created an 8-point comment font.
			if (font != null)
			{
				return font.Size;
			}
			return fontSize;
		}

		internal void SetFontSize(int value)
		{
			NotifyChanging();
			fontSize = value;
		}

		internal void SetDefaultFontSize(int value)
		{
			// Same as SetFontSize but without the change notice.
			fontSize = value;
		}

		internal FontSetting GetOrAddFontSetting(int startIndex, int length)
		{
			if (fontSettings == null)
			{
				fontSettings = new System.Collections.ArrayList();
			}
			// Matches only on exact start and length; a run that merely overlaps another span is
			// added as a new entry.
			for (int i = 0; i < fontSettings.Count; i++)
			{
				FontSetting existing = (FontSetting)fontSettings[i];
				if (existing.Length == length && existing.StartIndex == startIndex)
				{
					return existing;
				}
			}
			FontSetting created = new FontSetting(startIndex, length, GetWorksheets(), true);
			// A new run starts as a copy of the body font, and ClearModified is then called on
			// that copy.
			if (font != null)
			{
				created.Font.CopyFrom(font);
				created.Font.ClearModified();
			}
			fontSettings.Add(created);
			return created;
		}

		/// <summary>
		/// Resolves overlaps pairwise, taking each run as first and each later run as second; the
		/// run list must exist. Overlapping runs with equal fonts are joined. Otherwise the overlap
		/// gets first's font combined with second's through TakeSetValues, and the part past the
		/// shorter end keeps the font of the run that ends later.
		/// </summary>
		internal void MergeOverlappingSettings()
		{
			FontSetting first = null;
			for (int i = 0; i < fontSettings.Count; i++)
			{
				first = (FontSetting)fontSettings[i];
				bool firstRemoved = false;
				for (int j = i + 1; j < fontSettings.Count; j++)
				{
					FontSetting second = (FontSetting)fontSettings[j];
					// First starts at or before second; they overlap only when first ends past
					// second's start.
					if (first.StartIndex <= second.StartIndex)
					{
						if (first.StartIndex + first.Length > second.StartIndex)
						{
							// With equal fonts, first is passed the span up to second's end when
							// second ends later, second is removed, and j steps back so the next
							// run is not skipped.
							if (first.Font.Equals(second.Font))
							{
								if (first.StartIndex + first.Length < second.StartIndex + second.Length)
								{
									first.Tw6N0I2t9(second.StartIndex + second.Length - first.StartIndex);
								}
								fontSettings.RemoveAt(j--);
								continue;
							}
							int firstEnd = first.StartIndex + first.Length;
							int secondEnd = second.StartIndex + second.Length;
							// With the same start, first is removed once, with i and j stepped
							// back for the shifted list; otherwise first is passed the length up
							// to second's start.
							if (second.StartIndex == first.StartIndex)
							{
								if (!firstRemoved)
								{
									fontSettings.RemoveAt(i);
									i--;
									j--;
									firstRemoved = true;
								}
							}
							else
							{
								first.Tw6N0I2t9(second.StartIndex - first.StartIndex);
							}
							Font mergedFont = new Font(first.cgw, null, true);
							mergedFont.CopyFrom(first.Font);
							mergedFont.TakeSetValues(second.Font);
							Font tailFont = second.Font;
							// Puts the smaller end in firstEnd and the larger in secondEnd, and
							// takes the tail font from the run that ends later. Example: first
							// [0,10) bold and second [4,6) italic: first is passed 4, second is
							// passed 2 and gets the merged font, and a tail at 6 of length 4 takes
							// first's bold font.
							if (firstEnd > secondEnd)
							{
								int swap = firstEnd;
								firstEnd = secondEnd;
								secondEnd = swap;
								tailFont = first.Font;
							}
							second.Tw6N0I2t9(firstEnd - second.StartIndex);
							second.SetFont(mergedFont);
							if (secondEnd != firstEnd)
							{
								FontSetting tail = new FontSetting(firstEnd, secondEnd - firstEnd, first.cgw, true);
								tail.SetFont(tailFont);
								// The tail goes right after second, and j is advanced past it, so
								// it is not compared with this first.
								fontSettings.Insert(j + 1, tail);
								j++;
							}
						}
					}
					else
					{
						// Second starts before first; when it ends at or before first's start
						// there is no overlap and nothing changes.
						if (second.StartIndex + second.Length <= first.StartIndex)
						{
							continue;
						}
						int overlapEnd = first.StartIndex + first.Length;
						int rangeEnd = second.StartIndex + second.Length;
						// Second is passed the length up to first's start, and first takes the
						// combined font for the overlap.
						second.Tw6N0I2t9(first.StartIndex - second.StartIndex);
						Font remainderFont = second.Font;
						Font originalFirstFont = first.Font;
						Font combinedFont = new Font(first.cgw, null, true);
						combinedFont.CopyFrom(first.Font);
						combinedFont.TakeSetValues(second.Font);
						first.SetFont(combinedFont);
						// Example: first [4,10) and second [0,6): second is passed 4, first is
						// passed 2, and a remainder at 6 of length 4 gets first's original font.
						if (overlapEnd > rangeEnd)
						{
							int swap = rangeEnd;
							rangeEnd = overlapEnd;
							overlapEnd = swap;
							remainderFont = originalFirstFont;
						}
						first.Tw6N0I2t9(overlapEnd - first.StartIndex);
						if (overlapEnd != rangeEnd)
						{
							FontSetting remainder = new FontSetting(overlapEnd, rangeEnd - overlapEnd, first.cgw, true);
							remainder.SetFont(remainderFont);
							fontSettings.Insert(j + 1, remainder);
							j++;
						}
					}
				}
			}
		}

		internal System.Collections.ArrayList GetFontSettings()
		{
			return fontSettings;
		}

		internal void SetFontSettings(System.Collections.ArrayList value)
		{
			NotifyChanging();
			// The given list becomes the body's own list, not a copy.
			fontSettings = value;
		}

		internal bool HasFontSettings()
		{
			if (GetFontSettings() != null && GetFontSettings().Count > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns null when there are no runs. Otherwise it sorts the runs in place by start,
		/// using a bubble sort that stops after a pass without swaps. It then returns a new list in
		/// which each gap before a run, and the part after the last run, gets a new run in the body
		/// font.
		/// </summary>
		internal System.Collections.ArrayList BuildCompleteSettings()
		{
			System.Collections.ArrayList result = null;
			int position = 0;
			if (HasFontSettings())
			{
				bool swapped = false;
				for (int i = 0; i < fontSettings.Count; i++)
				{
					swapped = false;
					for (int k = fontSettings.Count - 2; k >= i; k--)
					{
						FontSetting next = (FontSetting)fontSettings[k + 1];
						FontSetting current = (FontSetting)fontSettings[k];
						if (next.StartIndex < current.StartIndex)
						{
							fontSettings[k + 1] = current;
							fontSettings[k] = next;
							swapped = true;
						}
					}
					if (!swapped)
					{
						break;
					}
				}
				result = new System.Collections.ArrayList();
				position = 0;
			}
			else
			{
				return null;
			}
			Font defaultFont = GetFont();
			for (int j = 0; j < fontSettings.Count; j++)
			{
				FontSetting setting = (FontSetting)fontSettings[j];
				if (setting.StartIndex != position)
				{
					FontSetting gap = new FontSetting(position, setting.StartIndex - position, GetWorksheets(), true);
					gap.Font.CopyFrom(defaultFont);
					result.Add(gap);
				}
				result.Add(setting);
				position = setting.StartIndex + setting.Length;
			}
			string fullText = GetText();
			// Example: text of length 10 with runs [2,4) and [6,7) yields [0,2) in the body font,
			// [2,4), [4,6) in the body font, [6,7), and [7,10) in the body font.
			if (position < fullText.Length)
			{
				FontSetting rest = new FontSetting(position, fullText.Length - position, GetWorksheets(), true);
				rest.Font.CopyFrom(defaultFont);
				result.Add(rest);
			}
			return result;
		}

		internal void SetHorizontalAlignment(TextAlignmentType value) => SetHorizontalAlign(value);

		internal TextAlignmentType GetHorizontalAlignment() => GetHorizontalAlign();

		internal TextAlignmentType GetTextHorizontalAlignment() => GetHorizontalAlign();

		internal void SetTextVerticalAlignment(TextAlignmentType value) => SetVerticalAlign(value);

		internal void SetVerticalAlignment(TextAlignmentType value) => SetVerticalAlign(value);

		internal TextAlignmentType GetVerticalAlignment() => GetVerticalAlign();

		internal TextAlignmentType GetTextVerticalAlignment() => GetVerticalAlign();

		internal void SetOrientationType(TextOrientationType value) => SetOrientation(value);

		internal void SetTextOrientation(TextOrientationType value) => SetOrientation(value);

		internal TextOrientationType GetTextOrientation() => GetOrientation();

		internal bool WrapText
		{
			get { return GetWrapText(); }
			set { SetWrapText(value); }
		}

		internal bool IsTextWrapped => GetWrapText();

		/// <summary>
		/// Whether the text shows; the layout settings of a hidden text are not written.
		/// </summary>
		internal bool IsVisible => isVisible;

		/// <summary>
		/// Whether the text stays locked when the sheet is protected.
		/// </summary>
		internal bool IsTextLocked() => textLocked;

		internal void SetTextLocked(bool value)
		{
			NotifyChanging();
			textLocked = value;
		}

		/// <summary>
		/// The rotation of the text, in 60000ths of a degree.
		/// </summary>
		internal void SetRotation(int value)
		{
			NotifyChanging();
			rotation = value;
		}

		internal string GetBodyText() => GetText();

		internal void SetBodyText(string value) => SetText(value);

		/// <summary>
		/// Sets the text and keeps the runs, which are being built for it.
		/// </summary>
		internal void SetTextKeepingRuns(string value) => SetTextOnly(value);

		internal int GetCharacterCount() => text == null ? 0 : text.Length;

		internal Font GetBodyFont() => GetFont();

		internal void SetBodyFont(Font value) => SetFont(value);

		/// <summary>
		/// The index of the body's font in the workbook's font list; -1 while none was given.
		/// </summary>
		internal int GetFontIndex() => fontIndex;

		internal void SetFontIndex(int value) => fontIndex = value;

		/// <summary>
		/// The font index that a run without its own font takes: the given one, else the body
		/// font's.
		/// </summary>
		internal int GetRunFontIndex() => fontIndex != -1 ? fontIndex : GetFont().GetIndex();

		internal FontSetting FontSettingAt(int startIndex, int length) => GetOrAddFontSetting(startIndex, length);

		internal System.Collections.ArrayList GetFontSettingList() => GetFontSettings();

		internal void SetFontSettingList(System.Collections.ArrayList value) => SetFontSettings(value);

		internal System.Collections.ArrayList GetRuns() => GetFontSettings();

		/// <summary>
		/// The runs, or null when the text has none and is plain.
		/// </summary>
		internal System.Collections.ArrayList GetRichText() => HasFontSettings() ? fontSettings : null;

		internal void NormalizeRuns() => MergeOverlappingSettings();

		internal ExtensionDataSets.ExtensionDataSet GetBodyPropertySet() => GetBodyProperties();

		internal ExtensionDataSets.ExtensionDataSet ExtensionData => bodyProperties;

		/// <summary>
		/// Called by the setters before they assign; without an owner it does nothing.
		/// </summary>
		internal void NotifyChanging()
		{
			if (shape != null)
			{
				shape.MarkChanged(ShapeFields.FieldFlags.Text);
			}
		}
	}
}
