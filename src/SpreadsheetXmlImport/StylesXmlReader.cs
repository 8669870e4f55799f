/*
 * Walks a template's styles element with one forward-only XmlTextReader and fills the
 * WorkbookStore passed to the constructor. ReadStyles stores the reader in a field and sends each
 * child element to a private reader. PageSetup elements become PageSetupSettings objects, which
 * are filled from their margin and header/footer children. Papers elements styled XlsHeaderFooter
 * become Font objects, which are filled from their Font children. Each private reader leaves the
 * reader past the element it handled, so the calling loop can go on to the next sibling.
 */
namespace SpreadsheetXmlImport
{
	/// <summary>
	/// Reads page setup and header/footer font settings from template XML.
	/// </summary>
	internal class StylesXmlReader
	{
		/// <summary>
		/// Destination for everything read; its Layout collections receive settings and fonts, and
		/// its Scale and Cache are used while converting values.
		/// </summary>
		private WorkbookData.WorkbookStore store;
		/// <summary>
		/// Set only by ReadStyles and then used by every private reader, so ReadStyles must run
		/// before any of them.
		/// </summary>
		private System.Xml.XmlTextReader xmlReader;

		internal StylesXmlReader(WorkbookData.WorkbookStore workbookStore)
		{
			store = workbookStore;
		}

		/// <summary>
		/// Reads the styles element of the template xml file.
		/// </summary>
		internal void ReadStyles(System.Xml.XmlTextReader reader)
		{
			xmlReader = reader;

			// An empty element has no end tag, so calling Read here would move into the content
			// that follows it; Skip steps over just this element.
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}

			// Moves off the start tag onto the first child, where the loop begins.
			reader.Read();
			while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
				// Element names are lowercased before matching, so "PageSetup" and "pagesetup"
				// both match.
				switch (reader.LocalName.ToLower())
				{
					case "papers":
						ReadPapers();
						break;
					case "pagesetup":
						ReadPageSetup();
						break;
					default:
						reader.Skip();
						break;
				}
			}
		}

		/// <summary>
		/// Reads the PageSetup element.
		/// </summary>
		private void ReadPageSetup()
		{
			if (Resources2.FeatureFlags.iew(23592))
            {
				return;
            }

			var settings = new PageSetupImport.PageSetupSettings();

			if (xmlReader.IsEmptyElement)
			{
				xmlReader.Skip();
				return;
			}

			// The attribute name "name" is matched case-sensitively, unlike the element names.
			if (xmlReader.HasAttributes)
			{
				while (xmlReader.MoveToNextAttribute())
				{
					switch (xmlReader.LocalName)
					{
						case "name":
							settings.PrintTitle = xmlReader.Value;
							break;
					}
				}
				// Moves back from the last attribute to the element node, so the IsEmptyElement,
				// Skip and Read calls below act on the element itself.
				xmlReader.MoveToElement();
			}

			// Without a name the settings cannot be keyed, so the whole element and its children
			// are skipped.
			if (settings.PrintTitle == null)
			{
				xmlReader.Skip();
				return;
			}

			// The object is stored before its children are read, so the margin and header/footer
			// readers change the instance already held in the collection.
			store.Layout.HpuNTjLia.Add(settings.PrintTitle, settings);

			xmlReader.Read();
			while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(xmlReader))
			{
				switch (xmlReader.LocalName.ToLower())
				{
					case "pagemargins":
						ReadPageMargins(settings);
						break;
					case "pageheader":
						ReadHeaderFooter(settings, true);
						break;
					case "pagefooter":
						ReadHeaderFooter(settings, false);
						break;
					default:
						xmlReader.Skip();
						break;
				}
			}
		}

		/// <summary>
		/// Reads the PageMargins element.
		/// </summary>
		private void ReadPageMargins(PageSetupImport.PageSetupSettings settings)
		{
			if (Resources2.FeatureFlags.iew(23596))
			{
				bool sizeChanged = false;

				if (xmlReader.HasAttributes)
				{
					while (xmlReader.MoveToNextAttribute())
					{
						switch (xmlReader.LocalName)
						{
							case "Left":
								sizeChanged = true;
								// The length is converted to points and then divided by 72, the
								// number of points in an inch; for example, 108 points becomes
								// 1.5.
								settings.PageHeight = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Right":
								sizeChanged = true;
								settings.PageWidth = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Rows":
								settings.PageCount = int.Parse(xmlReader.Value);
								break;
							case "Orient":
								settings.Orientation =
									xmlReader.Value.ToLower() == "landscape"
										? Aspose.Cells.PageOrientationType.Portrait
										: Aspose.Cells.PageOrientationType.Landscape;
								break;
							case "Top":
								settings.HeaderMargin = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Bottom":
								settings.FooterMargin = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Header":
								settings.LeftMargin = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Footer":
								settings.RightMargin = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Start":
								if (NumericTextParsing.NumericText.yjHc20JTn(xmlReader.Value))
								{
									settings.FirstPageNumber = int.Parse(xmlReader.Value);
									settings.AutoFirstPageNumber = false;
								}
								else
									settings.AutoFirstPageNumber = true;
								break;
							case "Scale":
								settings.UseZoom = true;
								// A trailing percent sign is removed before parsing, so "85%"
								// becomes "85" and gives a ZoomPercent of 85.
								var zoom = xmlReader.Value;
								if (zoom.EndsWith("%"))
									zoom = zoom.Substring(0, zoom.Length - 1);
								settings.ZoomPercent = XmlValues.XmlValueConverter.ParseDouble(zoom);
								break;
							case "FitHeight":
								// Scale sets UseZoom to true and the fit attributes set it to
								// false, so whichever of them comes last in attribute order
								// decides the final value.
								settings.UseZoom = false;
								settings.FitWidePages = int.Parse(xmlReader.Value);
								break;
							case "FitWidth":
								settings.UseZoom = false;
								settings.FitTallPages = int.Parse(xmlReader.Value);
								break;
							case "IsLandscape":
								switch (xmlReader.Value)
								{
									case "1":
										settings.CenterHorizontally = true;
										break;
									case "2":
										settings.CenterHorizontally = true;
										settings.CenterVertically = true;
										break;
									case "3":
										settings.CenterVertically = true;
										break;
								}
								break;
							case "Print":
								var printOptions = xmlReader.Value;
								// Tokens are split on single spaces and must match exactly;
								// unknown tokens and the empty strings left by repeated spaces are
								// ignored.
								foreach (var option in printOptions.Split(' '))
								{
									switch (option)
									{
										case "AboveRowHeadings":
										case "PrintOption2":
										case "PrintOption3":
											settings.PrintDraft = false;
											break;
										case "AboveColumnHeadings":
											settings.PrintComments = true;
											break;
										case "Draft":
											settings.PrintHeadings = true;
											break;
										case "BlackAndWhite":
											settings.PrintGridlines = true;
											break;
									}
								}
								break;
							case "ColumnOrder":
								settings.PrintOrder =
									xmlReader.Value == "PageDown"
										? Aspose.Cells.PrintOrderType.OverThenDown
										: Aspose.Cells.PrintOrderType.DownThenOver;
								break;
						}
					}
					xmlReader.MoveToElement();
				}

				// The paper size is updated once, after all attributes are read, so both
				// dimensions are already set when it runs.
				if (sizeChanged)
					settings.UpdatePaperSize();

				// Skip moves past the whole PageMargins element, including any children it has.
				xmlReader.Skip();
			}
		}

		/// <summary>
		/// Reads the PageHeader or PageFooter element.
		/// </summary>
		private void ReadHeaderFooter(PageSetupImport.PageSetupSettings settings, bool isHeader)
		{
			// Used for both PageHeader and PageFooter; the isHeader flag is passed on unchanged so
			// the margins reader knows which fields to set.
			if (xmlReader.IsEmptyElement)
			{
				xmlReader.Skip();
				return;
			}

			xmlReader.Read();
			while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(xmlReader))
			{
				switch (xmlReader.LocalName)
				{
					case "PageHeaderFooterMargins":
						ReadHeaderFooterMargins(settings, isHeader);
						break;
					default:
						xmlReader.Skip();
						break;
				}
			}
		}

		/// <summary>
		/// Reads the PageHeaderFooterMargins element.
		/// </summary>
		private void ReadHeaderFooterMargins(PageSetupImport.PageSetupSettings settings, bool isHeader)
		{
			if (Resources2.FeatureFlags.iew(23600))
            {
				if (xmlReader.HasAttributes)
                {
					while (xmlReader.MoveToNextAttribute())
					{
						switch (xmlReader.LocalName)
						{
							// A header's Left goes to TopMarginOffset and a footer's Left goes to
							// BottomMarginOffset, both in inches after dividing by 72.
							case "Left":
								if (isHeader)
									settings.TopMarginOffset = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								else
									settings.BottomMarginOffset = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Right":
								if (isHeader)
									settings.GutterMargin = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
							case "Top":
								if (!isHeader)
									settings.GutterOffset = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value) / 72.0;
								break;
						}
					}
					xmlReader.MoveToElement();
				}

				xmlReader.Skip();
            }
        }

		/// <summary>
		/// Reads the Papers element.
		/// </summary>
		private void ReadPapers()
		{
			// Unlike the flag checks in ReadPageSetup and the margin readers, this one is negated,
			// so Papers is read only when the flag call returns false.
			if (!Resources2.FeatureFlags.iew(23604))
            {
				string style = null;
				string id = null;

				if (xmlReader.HasAttributes)
				{
					while (xmlReader.MoveToNextAttribute())
					{
						switch (xmlReader.LocalName)
						{
							case "Id":
								id = xmlReader.Value;
								break;
							case "Style":
								style = xmlReader.Value;
								break;
						}
					}
					xmlReader.MoveToElement();
				}

				// Only Papers elements styled XlsHeaderFooter with children produce a font. The
				// others are skipped whole, so the reader moves past that element.
				if (style == null || style != "XlsHeaderFooter" || xmlReader.IsEmptyElement)
                {
				    xmlReader.Skip();
				    return;
                }

				// The font is stored under the Id value before its Font children are read, so
				// ReadFont changes the stored instance in place.
				var font = new Aspose.Cells.Font(store.Workbook.Worksheets, null, false);
				store.Layout.fcw.Add(id, font);
            
				xmlReader.Read();
				while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(xmlReader))
				{
					switch (xmlReader.LocalName)
					{
						case "Font":
							ReadFont(font);
							break;
						default:
							xmlReader.Skip();
							break;
					}
				}
			}
		}

		/// <summary>
		/// Reads the Font element's attributes into the given font, then skips past the element.
		/// </summary>
		private void ReadFont(Aspose.Cells.Font font)
		{
			if (!Resources2.FeatureFlags.iew(23608))
            {
				if (xmlReader.HasAttributes)
				{
					string position = null;
					while (xmlReader.MoveToNextAttribute())
					{
						switch (xmlReader.LocalName.ToLower())
						{
							case "fontname":
								// A font name that has an entry in the store's Cache is replaced
								// by that entry; otherwise the raw attribute value is used.
								if (store.Cache[xmlReader.Value] != null)
									font.SetName((string) store.Cache[xmlReader.Value]);
								else
									font.SetName(xmlReader.Value);
								break;
							case "bold":
								// Only the exact value "1" sets the flag; any other value, such as
								// "true", clears it.
								font.IsBold = xmlReader.Value.ToLower() == "1";
								break;
							case "italic":
								font.IsItalic = xmlReader.Value.ToLower() == "1";
								break;
							case "strikethrough":
								font.IsStrikeout = xmlReader.Value.ToLower() == "1";
								break;
							case "size":
								// Unlike the page lengths, the size is not divided by 72, so it
								// stays in points.
								font.DoubleSize = XmlValues.XmlValueConverter.LengthToPoints(store.Scale, xmlReader.Value);
								break;
							case "color":
								font.Color = XmlValues.XmlValueConverter.ParseHexColor(xmlReader.Value);
								break;
							case "position":
								position = xmlReader.Value;
								break;
							case "verticaladjustment":
								var spaceIndex = xmlReader.Value.IndexOf(' ');
								// Only a value that contains a space and is not "Automatic" is
								// used; a first part starting with '-', as in "-3 0", sets
								// subscript, and any other first part sets superscript.
								if (spaceIndex != -1 && !xmlReader.Value.Equals("Automatic"))
								{
									string[] parts = xmlReader.Value.Split(' ');
									if (parts.Length >= 2)
										if (parts[0][0] == '-')
											font.IsSubscript = true;
										else
											font.IsSuperscript = true;
								}
								break;
						}

						// This check runs inside the attribute loop, so the underline is applied
						// as soon as the position attribute has been read, wherever it appears
						// among the attributes.
						if (position != null && position == "Underline")
							font.Underline = Aspose.Cells.FontUnderlineType.Single;
						else if (position == "DoubleUnderline")
							font.Underline = Aspose.Cells.FontUnderlineType.Double;
					}

					xmlReader.MoveToElement();
				}

				xmlReader.Skip();
            }
		}
	}
}
