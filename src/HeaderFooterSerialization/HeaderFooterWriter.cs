/*
 * Writes header and footer XML for every sheet the workbook exporter holds, with element and
 * attribute names taken from Resources2.FeatureFlags.IUuZohKNx lookups. WriteHeaderFooter stores
 * the XmlTextWriter in a field, opens one wrapping element and calls WriteSheet for each sheet.
 * WriteSheet writes that sheet's identifying attributes, then WriteHeaders and then WriteFooters.
 * Those two pass each section's command list to WriteSection, which calls WriteCommand once per
 * command. Each method writes through the stored writer, so WriteHeaderFooter must run before the
 * others.
 */
using System;
using System.Xml;
using Aspose.Cells;

namespace HeaderFooterSerialization
{
	internal class HeaderFooterWriter
	{
		/// <summary>
		/// Only keeps the exporter. The XML writer is supplied later, on each call to
		/// WriteHeaderFooter.
		/// </summary>
		public HeaderFooterWriter(ExcelExport.WorkbookExporter exporter)
		{
			Runtime3.Bootstrap.Initialize();
			this.exporter = exporter;
		}

		[Attributes.MarkerAttribute(true)]
		internal void WriteHeaderFooter(XmlTextWriter xmlWriter)
		{
			// Stored so that every private method writes to the same output. Each call replaces
			// the writer from the previous call.
			this.writer = xmlWriter;
			xmlWriter.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(628698));
			for (int i = 0; i < this.exporter.SheetHandlers.Count; i++)
			{
				// Each entry in SheetHandlers must be a SheetLayoutBuilder, or this cast throws
				// InvalidCastException and stops the export partway through the wrapping element.
				SheetExport.SheetLayoutBuilder sheetLayout = (SheetExport.SheetLayoutBuilder)this.exporter.SheetHandlers[i];
				this.WriteSheet(sheetLayout);
			}
			xmlWriter.WriteEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void WriteSheet(SheetExport.SheetLayoutBuilder sheetLayout)
		{
			// When this check returns true, nothing at all is written for the sheet, and the loop
			// goes on to the next one.
			if (Resources2.FeatureFlags.iew(23688))
			{
				return;
			}
			this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(628742));
			// The first two attributes both end with the same ZuGUFGrew value and differ only in
			// their looked-up prefix.
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(628780), Resources2.FeatureFlags.IUuZohKNx(628794), (string)null, $"{Resources2.FeatureFlags.IUuZohKNx(628806)}{sheetLayout.ZuGUFGrew}");
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(628836), Resources2.FeatureFlags.IUuZohKNx(628850), (string)null, $"{Resources2.FeatureFlags.IUuZohKNx(628878)}{sheetLayout.ZuGUFGrew}");
			// The attribute is 1-based: a sheet whose Index is 0 gets the prefix followed by 1.
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(628902), Resources2.FeatureFlags.IUuZohKNx(628916), (string)null, $"{Resources2.FeatureFlags.IUuZohKNx(628952)}{sheetLayout.Sheet.Index + 1}");
			this.WriteHeaders(sheetLayout);
			this.WriteFooters(sheetLayout);
			this.writer.WriteEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void WriteHeaders(SheetExport.SheetLayoutBuilder sheetLayout)
		{
			// The check here is the other way round from WriteSheet: a false result skips all
			// header output.
			if (!Resources2.FeatureFlags.iew(23692))
			{
				return;
			}
			// HeaderCommands needs at least three entries, one list for each section. A null list
			// inside it is allowed, because WriteSection skips it.
			if (sheetLayout.HeaderCommands != null)
			{
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(628960));
				this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(628988), sheetLayout.HeaderCommands[0]);
				this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629026), sheetLayout.HeaderCommands[1]);
				this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629068), sheetLayout.HeaderCommands[2]);
				this.writer.WriteEndElement();
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629108));
				// EvenHeaderCommands is read only when DifferentOddEven is true, so it may be null
				// otherwise. In that case the second element gets a single fixed attribute instead
				// of sections.
				if (sheetLayout.DifferentOddEven)
				{
					this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629146), sheetLayout.EvenHeaderCommands[0]);
					this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629184), sheetLayout.EvenHeaderCommands[1]);
					this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629226), sheetLayout.EvenHeaderCommands[2]);
				}
				else
				{
					this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(629266), Resources2.FeatureFlags.IUuZohKNx(629280), (string)null, Resources2.FeatureFlags.IUuZohKNx(629298));
				}
				this.writer.WriteEndElement();
				return;
			}
			// With no header commands, two fixed elements are still written, each holding one
			// fixed attribute, so the sheet's output keeps the same two-element shape.
			this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629312));
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(629340), Resources2.FeatureFlags.IUuZohKNx(629354), (string)null, Resources2.FeatureFlags.IUuZohKNx(629372));
			this.writer.WriteEndElement();
			this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629386));
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(629424), Resources2.FeatureFlags.IUuZohKNx(629438), (string)null, Resources2.FeatureFlags.IUuZohKNx(629456));
			this.writer.WriteEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void WriteFooters(SheetExport.SheetLayoutBuilder sheetLayout)
		{
			// Mirrors WriteHeaders, using the footer command lists and their own lookup keys.
			if (!Resources2.FeatureFlags.iew(23696))
			{
				return;
			}
			if (sheetLayout.FooterCommands != null)
			{
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629470));
				this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629498), sheetLayout.FooterCommands[0]);
				this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629536), sheetLayout.FooterCommands[1]);
				this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629578), sheetLayout.FooterCommands[2]);
				this.writer.WriteEndElement();
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629618));
				if (sheetLayout.DifferentOddEven)
				{
					this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629656), sheetLayout.EvenFooterCommands[0]);
					this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629694), sheetLayout.EvenFooterCommands[1]);
					this.WriteSection(Resources2.FeatureFlags.IUuZohKNx(629736), sheetLayout.EvenFooterCommands[2]);
				}
				else
				{
					// With odd and even pages alike, the even-footer element only gets a fixed
					// attribute.
					this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(629776), Resources2.FeatureFlags.IUuZohKNx(629790), (string)null, Resources2.FeatureFlags.IUuZohKNx(629808));
				}
				this.writer.WriteEndElement();
				return;
			}
			// With no footer commands, two fixed elements with one attribute each are written, as
			// for headers.
			this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629822));
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(629850), Resources2.FeatureFlags.IUuZohKNx(629864), (string)null, Resources2.FeatureFlags.IUuZohKNx(629882));
			this.writer.WriteEndElement();
			this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629896));
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(629934), Resources2.FeatureFlags.IUuZohKNx(629948), (string)null, Resources2.FeatureFlags.IUuZohKNx(629966));
			this.writer.WriteEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void WriteSection(string elementName, System.Collections.ArrayList commands)
		{
			if (Resources2.FeatureFlags.iew(23700))
			{
				return;
			}
			// A null or empty list writes nothing, not even the section's own element.
			if (commands != null && commands.Count != 0)
			{
				this.writer.WriteStartElement(elementName);
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629980));
				for (int i = 0; i < commands.Count; i++)
				{
					HeaderFooterCommand command = (HeaderFooterCommand)commands[i];
					// A FileName is skipped only when the command just before it is a FilePath.
					// For [FilePath, FileName] only FilePath is written, while [Text, FileName]
					// writes both.
					if (i != 0 && command.Type == HeaderFooterCommandType.FileName)
					{
						HeaderFooterCommand previous = (HeaderFooterCommand)commands[i - 1];
						if (previous.Type == HeaderFooterCommandType.FilePath)
						{
							continue;
						}
					}
					this.WriteCommand(command);
				}
				this.writer.WriteEndElement();
				this.writer.WriteEndElement();
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void WriteCommand(HeaderFooterCommand command)
		{
			if (Resources2.FeatureFlags.iew(23704))
			{
				return;
			}
			this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(629996));
			// A command without a Font gets a fixed value. Otherwise the value is a prefix
			// followed by the font's GetIndex() result.
			this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(630018), Resources2.FeatureFlags.IUuZohKNx(630030), (string)null, (command.Font == null) ? Resources2.FeatureFlags.IUuZohKNx(630060) : $"{Resources2.FeatureFlags.IUuZohKNx(630054)}{command.Font.GetIndex()}");
			switch (command.Type)
			{
			case HeaderFooterCommandType.Text:
			{
				// For "a\nb" the split gives two parts. "a" goes into the current element, then
				// the two open elements are closed, and for "b" a new pair is opened with the same
				// font attribute.
				string[] text = command.Text.Split('\n');
				if (text.Length == 1)
				{
					this.writer.WriteString(command.Text);
					break;
				}
				this.writer.WriteString(text[0]);
				this.writer.WriteEndElement();
				this.writer.WriteEndElement();
				for (int i = 1; i < text.Length; i++)
				{
					this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630068));
					this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630084));
					this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(630106), Resources2.FeatureFlags.IUuZohKNx(630118), (string)null, (command.Font == null) ? Resources2.FeatureFlags.IUuZohKNx(630148) : $"{Resources2.FeatureFlags.IUuZohKNx(630142)}{command.Font.GetIndex()}");
					this.writer.WriteString(text[i]);
					// The last line's pair is left open. The WriteEndElement after the switch
					// closes the inner element, and WriteSection's closing pair closes the outer
					// one. Later commands in the section are therefore written inside the last
					// reopened element.
					if (i < text.Length - 1)
					{
						this.writer.WriteEndElement();
						this.writer.WriteEndElement();
					}
				}
				break;
			}
			case HeaderFooterCommandType.CurrentPage:
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630156));
				this.writer.WriteString(Resources2.FeatureFlags.IUuZohKNx(630192));
				this.writer.WriteEndElement();
				break;
			case HeaderFooterCommandType.Pagecount:
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630198));
				this.writer.WriteString(Resources2.FeatureFlags.IUuZohKNx(630232));
				this.writer.WriteEndElement();
				break;
			case HeaderFooterCommandType.CurrentDate:
			{
				// The clock is read once so that the attribute and the text show the same instant.
				// The value is local time at export, fixed into the output.
				DateTime now = DateTime.Now;
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630240));
				this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(630262), Resources2.FeatureFlags.IUuZohKNx(630276), (string)null, now.ToString(Resources2.FeatureFlags.IUuZohKNx(630300)));
				this.writer.WriteString(now.ToString(Resources2.FeatureFlags.IUuZohKNx(630324)));
				this.writer.WriteEndElement();
				break;
			}
			case HeaderFooterCommandType.CurrentTime:
			{
				// Uses local time at the moment of export, like the date case.
				DateTime now2 = DateTime.Now;
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630342));
				this.writer.WriteString(now2.ToString(Resources2.FeatureFlags.IUuZohKNx(630364)));
				this.writer.WriteEndElement();
				break;
			}
			case HeaderFooterCommandType.SheetName:
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630384));
				this.writer.WriteString(Resources2.FeatureFlags.IUuZohKNx(630418));
				this.writer.WriteEndElement();
				break;
			case HeaderFooterCommandType.FileName:
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630428));
				this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(630460), Resources2.FeatureFlags.IUuZohKNx(630472), (string)null, Resources2.FeatureFlags.IUuZohKNx(630490));
				this.writer.WriteString(Resources2.FeatureFlags.IUuZohKNx(630530));
				this.writer.WriteEndElement();
				break;
			case HeaderFooterCommandType.FilePath:
				this.writer.WriteStartElement(Resources2.FeatureFlags.IUuZohKNx(630540));
				this.writer.WriteAttributeString(Resources2.FeatureFlags.IUuZohKNx(630572), Resources2.FeatureFlags.IUuZohKNx(630584), (string)null, Resources2.FeatureFlags.IUuZohKNx(630602));
				this.writer.WriteString(Resources2.FeatureFlags.IUuZohKNx(630614));
				this.writer.WriteEndElement();
				break;
			}
			// Closes the command element opened at the start, or the last reopened inner element
			// after multi-line text. A command type not handled by the switch still gets this
			// empty element with its font attribute.
			this.writer.WriteEndElement();
		}

		/// <summary>
		/// Set by WriteHeaderFooter and used by every other method. It is null until the first
		/// call.
		/// </summary>
		private XmlTextWriter writer;

		/// <summary>
		/// The source of the sheet handlers that WriteHeaderFooter walks through in order.
		/// </summary>
		private ExcelExport.WorkbookExporter exporter;
	}
}
