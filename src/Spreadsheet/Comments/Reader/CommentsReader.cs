/*
 * Reads a comments XML part into the comments of one worksheet. ReadComments first runs
 * ReadStartDocument, which checks the root element and stores its namespace, then hands each child
 * element to a reader for authors or for the comment list. Authors are gathered into a list in
 * document order, and each comment looks up its author by index into that list. Each comment's
 * text is assembled from runs, and each run becomes a FontSetting span over the joined note text.
 */
using System;
using System.Collections;
using System.Text;
using System.Xml;
using Aspose.Cells;

namespace Spreadsheet.Comments.Reader
{
	internal class CommentsReader
	{
		/// <summary>
		/// Used in ReadTextRun, where it is passed to the font reader for run properties.
		/// </summary>
		private SheetImportRegistry.WorksheetRegistry _workbook;

		/// <summary>
		/// Holds the root namespace, atomized in the reader's NameTable, so the loops can match it
		/// with ReferenceEquals instead of comparing strings; it stays null until ReadStartDocument
		/// has run.
		/// </summary>
		private string _namespace;

		private SheetLoadContexts.SheetContext _sheet;

		private Palette.ColorPalette _palette;

		/// <summary>
		/// Author strings in the order they appear; a comment's numeric attribute indexes into this
		/// list.
		/// </summary>
		private ArrayList _authors;

		internal CommentsReader(SheetImportRegistry.WorksheetRegistry workbook, SheetLoadContexts.SheetContext sheet)
		{
			this._workbook = workbook;
			this._sheet = sheet;
			this._palette = this._workbook.Workbook.Worksheets.GetPalette();
			this._authors = new ArrayList();
		}

        /// <summary>
        /// ReadStartDocument must run first, because every namespace check below compares against
        /// _namespace by reference. Child elements in another namespace, empty elements and unknown
        /// names are skipped.
        /// </summary>
        internal void ReadComments(XmlTextReader a)
        {
            if (Resources2.FeatureFlags.IsEnabled(24776))
            {
                this.ReadStartDocument(a);
                if (!a.IsEmptyElement)
                {
                    a.Read();
                    while (a.NodeType != XmlNodeType.EndElement)
                    {
                        a.MoveToContent();
                        if (a.NodeType == XmlNodeType.Element && !a.IsEmptyElement && object.ReferenceEquals(a.NamespaceURI, this._namespace))
                        {
                            if (a.LocalName == Resources2.FeatureFlags.GetString(701306))
                            {
                                this.ReadCommentList(a);
                                continue;
                            }
                            if (a.LocalName == Resources2.FeatureFlags.GetString(701332))
                            {
                                this.ReadAuthors(a);
                                continue;
                            }
                        }
                        a.Skip();
                    }
                }
            }
        }

        [Attributes.MarkerAttribute(true)]
        private void ReadAuthors(XmlTextReader a)
        {
            if (Resources2.FeatureFlags.IsEnabled(24780))
            {
                if (a.IsEmptyElement)
                {
                    a.Skip();
                    return;
                }
                a.Read();
                while (a.NodeType != XmlNodeType.EndElement)
                {
                    a.MoveToContent();
                    if (a.NodeType == XmlNodeType.Element && !a.IsEmptyElement && object.ReferenceEquals(a.NamespaceURI, this._namespace))
                    {
                        if (a.LocalName == Resources2.FeatureFlags.GetString(701350))
                        {
                            this._authors.Add(a.ReadElementString());
                            continue;
                        }
                    }
                    a.Skip();
                }
                a.ReadEndElement();
            }
        }

		private void ReadCommentList(XmlTextReader a)
		{
			// An empty list element is consumed with Skip and not ReadEndElement, since it has no
			// end tag.
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType == XmlNodeType.Element && !a.IsEmptyElement && object.ReferenceEquals(a.NamespaceURI, this._namespace))
				{
					if (a.LocalName == Resources2.FeatureFlags.GetString(701366))
					{
						this.ReadComment(a);
						continue;
					}
				}
				a.Skip();
			}
			a.ReadEndElement();
		}

        private void ReadComment(XmlTextReader a)
        {
            if (Resources2.FeatureFlags.IsEnabled(24784))
            {
                return;
            }
            // A missing or empty value here makes the comment data invalid and throws below; a
            // non-empty value is what Comments.Add receives.
            string attribute = a.GetAttribute(Resources2.FeatureFlags.GetString(701384));
            if (attribute != null && attribute.Length != 0)
            {
                int num = App.CellFormatting.EnumConverters.ParseInt32(a.GetAttribute(Resources2.FeatureFlags.GetString(701394)));
                // An empty comment element is skipped before Comments.Add, so it adds no comment.
                if (a.IsEmptyElement)
                {
                    a.Skip();
                    return;
                }
                int index = this._sheet.Worksheet.Comments.Add(attribute);
                Comment comment = this._sheet.Worksheet.Comments[index];
                // A negative or out-of-range index leaves Author unset; for example, index 2 with
                // two authors read sets no author.
                if (num < this._authors.Count && num >= 0)
                {
                    comment.Author = (string)this._authors[num];
                }
                a.Read();
                while (a.NodeType != XmlNodeType.EndElement)
                {
                    a.MoveToContent();
                    if (a.NodeType == XmlNodeType.Element && !a.IsEmptyElement && object.ReferenceEquals(a.NamespaceURI, this._namespace))
                    {
                        if (a.LocalName == Resources2.FeatureFlags.GetString(701414))
                        {
                            this.ReadCommentText(a, comment);
                            continue;
                        }
                    }
                    a.Skip();
                }
            }
            else
            {
                throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(701426));
            }
            a.ReadEndElement();
        }

		private void ReadCommentText(XmlTextReader a, Comment b)
		{
			if (Resources2.FeatureFlags.IsEnabled(24788))
			{
				if (a.IsEmptyElement)
				{
					a.Skip();
					return;
				}
				// Gathers runs from two kinds of children: rich runs parsed by ReadTextRun, and
				// plain text elements, which become runs with no Properties.
				ArrayList arrayList = new ArrayList();
				a.Read();
				while (a.NodeType != XmlNodeType.EndElement)
				{
					a.MoveToContent();
					if (a.NodeType == XmlNodeType.Element && !a.IsEmptyElement && object.ReferenceEquals(a.NamespaceURI, this._namespace))
					{
						if (a.LocalName == Resources2.FeatureFlags.GetString(701476))
						{
							arrayList.Add(this.ReadTextRun(a));
							continue;
						}
						if (a.LocalName == Resources2.FeatureFlags.GetString(701482))
						{
							ChartRichTextRuns.TextRun run = new ChartRichTextRuns.TextRun();
							run.Text = App.CellFormatting.EnumConverters.DecodeName(a.ReadElementString());
							arrayList.Add(run);
							continue;
						}
					}
					a.Skip();
				}
				a.ReadEndElement();
				// Existing font settings on the note are replaced by a fresh list before the spans
				// are rebuilt.
				b.GetNote().SetFontSettings(new ArrayList());
				StringBuilder stringBuilder = new StringBuilder();
				int num = 0;
				// Each run with text gets a span starting at the running offset. For example, runs
				// "Ab" and "cde" give spans (0,2) and (2,3) and note text "Abcde". Runs with null
				// Text are dropped and do not move the offset.
				for (int i = 0; i < arrayList.Count; i++)
				{
					ChartRichTextRuns.TextRun portion = (ChartRichTextRuns.TextRun)arrayList[i];
					if (portion.Text != null)
					{
						int length = portion.Text.Length;
						FontSetting fontSetting = new FontSetting(num, length, this._sheet.Worksheet.GetDefaultFont(), true);
						Aspose.Cells.Font font = null;
						if (portion.Properties != null)
						{
							// Run properties are applied to a new font built from the worksheet
							// default font. Runs without properties keep the default font passed
							// to the FontSetting constructor.
							font = new Aspose.Cells.Font(this._sheet.Worksheet.GetDefaultFont(), null, true);
							portion.Properties.ApplyToFont(font);
							fontSetting.SetFont(font);
						}
						num += length;
						stringBuilder.Append(portion.Text);
						b.GetNote().GetFontSettings().Add(fontSetting);
					}
				}
				b.GetNote().SetText(stringBuilder.ToString());
			}
		}

		private ChartRichTextRuns.TextRun ReadTextRun(XmlTextReader a)
		{
			ChartRichTextRuns.TextRun run = null;
			if (!Resources2.FeatureFlags.IsEnabled(24792))
			{
				if (a.IsEmptyElement)
				{
					// An empty run element is rejected as invalid data.
					throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(701488));
				}
				run = new ChartRichTextRuns.TextRun();
				a.Read();
			}
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				// Unlike the other loops, children here are matched by local name only, with no
				// namespace check.
				if (a.NodeType == XmlNodeType.Element && a.LocalName == Resources2.FeatureFlags.GetString(701526) && !a.IsEmptyElement)
				{
					run.Properties = Spreadsheet.StylesPart.WorkbookReader.ReadFont(a, this._workbook, Resources2.FeatureFlags.GetString(701536));
				}
				else if (a.NodeType == XmlNodeType.Element && a.LocalName == Resources2.FeatureFlags.GetString(701550) && !a.IsEmptyElement)
				{
					run.Text = App.CellFormatting.EnumConverters.DecodeName(a.ReadElementString());
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
			return run;
		}

		private void ReadStartDocument(XmlTextReader a)
		{
			// Only significant whitespace is reported, so layout whitespace between elements does
			// not reach the loops as nodes. MoveToContent then moves to the root element.
			a.WhitespaceHandling = WhitespaceHandling.Significant;
			a.MoveToContent();
			string namespaceURI = a.NamespaceURI;
			// A root namespace that IsNameAccepted rejects throws, with that namespace appended to
			// the message.
			if (!App.CellFormatting.EnumConverters.IsNameAccepted(namespaceURI))
			{
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.GetString(701556) + namespaceURI);
			}
			if (a.NodeType != XmlNodeType.Element || a.LocalName != Resources2.FeatureFlags.GetString(701600))
			{
				throw new ApplicationException(Resources2.FeatureFlags.GetString(701620));
			}
			XmlNameTable nameTable = a.NameTable;
			// Adding the URI to the reader's own NameTable returns the same string instance the
			// reader uses for NamespaceURI, which is what makes the ReferenceEquals checks valid.
			this._namespace = nameTable.Add(namespaceURI);
		}
	}
}
