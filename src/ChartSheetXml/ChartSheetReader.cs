/*
 * Reads the worksheet XML of a chart sheet and applies its settings to a chart-type Worksheet and
 * to the page setup of its first chart. ReadWorksheet checks the root through ReadRootElement and
 * then walks the root's children, sending each element in the sheet namespace to its own Read
 * method and skipping everything else. Every handler must leave the reader past its element, or
 * the dispatch loop would not advance. Relationship ids for pictures and drawings go into the
 * shared SheetContext, and other parts go into worksheet.RangeTracker.
 */
using System;
using System.Xml;
using Aspose.Cells;
using Aspose.Cells.Charts;

namespace ChartSheetXml
{
	internal class ChartSheetReader
	{
		/// <summary>
		/// Passed to WorkbookReader.ReadColor when a colour child of the sheet-properties element
		/// is read.
		/// </summary>
		private SheetImportRegistry.WorksheetRegistry registry;

		/// <summary>
		/// Atomized in the reader's NameTable by ReadRootElement, so element namespaces can be
		/// compared by reference instead of by string value.
		/// </summary>
		private string sheetNamespace;

		/// <summary>
		/// Namespace used with GetAttribute to read relationship-id attributes; it is set only
		/// after ReadRootElement has run.
		/// </summary>
		private string relationshipNamespace;

		private Worksheet worksheet;

		/// <summary>
		/// Shared load context that receives the relationship ids read here.
		/// </summary>
		private SheetLoadContexts.SheetContext context;

		/// <summary>
		/// Page setup of Charts[0], not of the worksheet, so header, footer, margin and print
		/// settings apply to the sheet's chart.
		/// </summary>
		private PageSetup pageSetup;

		/// <summary>
		/// The worksheet comes from the context. A new Chart is passed to Charts.QM0wZBEgM before
		/// Charts[0] is read, and later code relies on Charts[0] for page setup and window sizing.
		/// </summary>
		internal ChartSheetReader(SheetImportRegistry.WorksheetRegistry a, SheetLoadContexts.SheetContext b)
		{
			Runtime3.Bootstrap.Initialize();
			this.registry = a;
			this.context = b;
			this.worksheet = b.VK9oDwATV;
			this.worksheet.Charts.QM0wZBEgM(new Chart(this.worksheet));
			this.worksheet.Type = SheetType.Chart;
			this.pageSetup = this.worksheet.Charts[0].PageSetup;
		}

		[Attributes.MarkerAttribute(true)]
		internal void ReadWorksheet(XmlTextReader a)
		{
			// All parsing happens only when iew(24740) returns true; otherwise the reader is left
			// untouched.
			if (Resources2.FeatureFlags.iew(24740))
			{
				// Must run first: it sets sheetNamespace and relationshipNamespace, which the loop
				// and the handlers depend on.
				this.ReadRootElement(a);
				if (a.IsEmptyElement)
				{
					return;
				}
				a.Read();
				// The loop stops at the root's end element without consuming it.
				while (a.NodeType != XmlNodeType.EndElement)
				{
					a.MoveToContent();
					// ReferenceEquals works because XmlTextReader returns NamespaceURI strings
					// atomized in the same NameTable used by ReadRootElement. Elements in other
					// namespaces fail the test and are skipped.
					if (a.NodeType == XmlNodeType.Element && object.ReferenceEquals(a.NamespaceURI, this.sheetNamespace))
					{
						if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699678))
						{
							this.ReadSheetViews(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699702))
						{
							this.ReadSheetProperties(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699720))
						{
							this.ReadPageMargins(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699746))
						{
							this.ReadPageSetup(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699768))
						{
							this.ReadHeaderFooter(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699796))
						{
							this.ReadDrawing(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699826))
						{
							this.ReadLegacyDrawing(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699844))
						{
							this.ReadProtection(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699878))
						{
							this.ReadPicture(a);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(699896))
						{
							this.ReadExtensions(a);
						}
						else
						{
							a.Skip();
						}
					}
					else
					{
						a.Skip();
					}
				}
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadExtensions(XmlTextReader a)
		{
			// Stores the whole element, markup included, as one string; ReadOuterXml also moves
			// the reader past it.
			this.worksheet.RangeTracker.ehb = a.ReadOuterXml();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPicture(XmlTextReader a)
		{
			// The attribute is read before Skip, because Skip moves the reader off this element.
			this.context.Ov64CpJFT = a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(699932), this.relationshipNamespace);
			a.Skip();
			// A missing relationship id is reported only after the element has been skipped.
			if (this.context.Ov64CpJFT == null)
			{
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(699940));
			}
		}

		/// <summary>
		/// Sets both editing flags to true, so an attribute that is absent leaves its flag allowed.
		/// </summary>
		private void ResetProtection()
		{
			Protection protection = this.worksheet.Protection;
			protection.AllowEditingContent = true;
			protection.AllowEditingObject = true;
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadProtection(XmlTextReader a)
		{
			if (Resources2.FeatureFlags.iew(24744))
			{
				if (a.HasAttributes)
				{
					this.ResetProtection();
					Protection protection = this.worksheet.Protection;
					while (a.MoveToNextAttribute())
					{
						if (!(a.NamespaceURI != ""))
						{
							if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700000))
							{
								// The value is parsed as hexadecimal, for example "CC1A" gives
								// 52250. Non-hex text or values above FFFF make ushort.Parse
								// throw.
								protection.method_3(ushort.Parse(a.Value, System.Globalization.NumberStyles.HexNumber));
							}
							else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700020))
							{
								// Only an exact match with the expected string enables editing;
								// any other value disables it.
								if (a.Value == Resources2.FeatureFlags.IUuZohKNx(700034))
								{
									protection.AllowEditingContent = true;
								}
								else
								{
									protection.AllowEditingContent = false;
								}
							}
							else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700040))
							{
								if (a.Value == Resources2.FeatureFlags.IUuZohKNx(700058))
								{
									protection.AllowEditingObject = true;
								}
								else
								{
									protection.AllowEditingObject = false;
								}
							}
						}
					}
					// Returns from the attribute nodes to the element so that Skip consumes the
					// whole element.
					a.MoveToElement();
				}
				a.Skip();
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadLegacyDrawing(XmlTextReader a)
		{
			this.context.qAxiW0pMW = a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700064), this.relationshipNamespace);
			a.Skip();
			if (this.context.qAxiW0pMW == null)
			{
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(700072));
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadSheetProperties(XmlTextReader a)
		{
			if (Resources2.FeatureFlags.iew(24748))
			{
				// Stored even when the attribute is absent, in which case the stored value is
				// null.
				this.worksheet.RangeTracker.jCUYYJ5DG = a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700134));
				string attribute = a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700156));
				if (attribute != null)
				{
					this.worksheet.DeZcfebE7(attribute);
				}
				if (a.IsEmptyElement)
				{
					a.Skip();
					return;
				}
				a.Read();
				while (a.NodeType != XmlNodeType.EndElement)
				{
					a.MoveToContent();
					// An empty element with this name fails this test and reaches the final Skip.
					if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700176) && !a.IsEmptyElement)
					{
						a.Read();
						while (a.NodeType != XmlNodeType.EndElement)
						{
							a.MoveToContent();
							if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700194))
							{
								string attribute2 = a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700220));
								// When a child carries the matching attribute value,
								// IsPercentScale is set; otherwise it is left unchanged.
								if (attribute2 != null && attribute2 == Resources2.FeatureFlags.IUuZohKNx(700242))
								{
									this.pageSetup.IsPercentScale = true;
								}
								a.Skip();
							}
							else
							{
								a.Skip();
							}
						}
						a.ReadEndElement();
					}
					else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700248))
					{
						// ReadColor is relied on to consume this element, which keeps the loop
						// advancing.
						this.worksheet.Fb6NJxSMhk = Spreadsheet.StylesPart.WorkbookReader.ReadColor(a, this.registry);
					}
					else
					{
						a.Skip();
					}
				}
				a.ReadEndElement();
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadDrawing(XmlTextReader a)
		{
			// Returns at once, without reading anything, when iew(24752) is true.
			if (Resources2.FeatureFlags.iew(24752))
			{
				return;
			}
			this.context.bag = a.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(700268), this.relationshipNamespace);
			a.Skip();
			if (this.context.bag == null)
			{
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(700276));
			}
			// The id is passed to context.bah. A result that starts with '/' loses its first three
			// characters and any other loses two, and the remainder is appended to a resource
			// prefix that differs between the two cases.
			string text = this.context.bah(this.context.bag);
			if (text[0] == '/')
			{
				this.worksheet.RangeTracker.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(700338) + text.Substring(3);
			}
			else
			{
				this.worksheet.RangeTracker.VuhPpv3is = Resources2.FeatureFlags.IUuZohKNx(700346) + text.Substring(2);
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadHeaderFooter(XmlTextReader a)
		{
			if (Resources2.FeatureFlags.iew(24756))
			{
				if (a.IsEmptyElement)
				{
					a.Skip();
					return;
				}
				PageSetup pageSetup = this.pageSetup;
				a.Read();
				while (a.NodeType != XmlNodeType.EndElement)
				{
					a.MoveToContent();
					if (a.NodeType == XmlNodeType.Element && object.ReferenceEquals(a.NamespaceURI, this.sheetNamespace))
					{
						if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700354))
						{
							// The element text is split into left, centre and right sections. Null
							// sections are not set, so headers already present there are kept.
							string[] array = ChartSheetReader.SplitHeaderFooter(a.ReadElementString());
							for (int i = 0; i < 3; i++)
							{
								if (array[i] != null)
								{
									pageSetup.SetHeader(i, array[i]);
								}
							}
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700376))
						{
							string[] array2 = ChartSheetReader.SplitHeaderFooter(a.ReadElementString());
							for (int j = 0; j < 3; j++)
							{
								if (array2[j] != null)
								{
									pageSetup.SetFooter(j, array2[j]);
								}
							}
						}
						else
						{
							a.Skip();
						}
					}
					else
					{
						a.Skip();
					}
				}
				a.ReadEndElement();
			}
		}

		/// <summary>
		/// Splits text on the section codes &amp;L, &amp;C and &amp;R (either case) into indexes 0,
		/// 1 and 2. For example "&amp;LLeft&amp;CMid&amp;RRight" gives {"Left","Mid","Right"}. Text
		/// before any code belongs to the centre section, and other &amp; codes stay in the text.
		/// </summary>
		private static string[] SplitHeaderFooter(string a)
		{
			if (Resources2.FeatureFlags.iew(24760))
			{
				return null;
			}
			string[] array = new string[3];
			int section = 1;
			int start = 0;
			for (int i = 0; i < a.Length; i++)
			{
				// A trailing '&' with no following character is kept as ordinary text.
				if (a[i] != '&' || i + 1 >= a.Length)
				{
					continue;
				}
				int next;
				switch (a[i + 1])
				{
				case 'L':
				case 'l':
					next = 0;
					break;
				case 'C':
				case 'c':
					next = 1;
					break;
				case 'R':
				case 'r':
					next = 2;
					break;
				default:
					continue;
				}
				// Adjacent codes such as "&L&C" store nothing, so the section stays null.
				if (i - start > 0)
				{
					array[section] = a.Substring(start, i - start);
				}
				section = next;
				// The next section's text starts after the two-character code.
				start = i + 2;
			}
			// Stores the trailing text of the last section; an empty tail leaves that section
			// null.
			if (start < a.Length)
			{
				array[section] = a.Substring(start);
			}
			return array;
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPageSetup(XmlTextReader a)
		{
			if (Resources2.FeatureFlags.iew(24764))
			{
				// Without attributes the current settings are not reset.
				if (!a.HasAttributes)
				{
					a.Skip();
					return;
				}
				PageSetup pageSetup = this.pageSetup;
				// Resets first so that any attribute that is missing takes the default value from
				// ResetPageSetup.
				this.ResetPageSetup(pageSetup);
				while (a.MoveToNextAttribute())
				{
					if (!(a.NamespaceURI != ""))
					{
						if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700398) && a.Value == Resources2.FeatureFlags.IUuZohKNx(700428))
						{
							pageSetup.BlackAndWhite = true;
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700434))
						{
							pageSetup.PrintComments = App.CellFormatting.EnumConverters.ParsePrintComments(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700462) && a.Value == Resources2.FeatureFlags.IUuZohKNx(700476))
						{
							pageSetup.PrintDraft = true;
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700482))
						{
							pageSetup.PrintErrors = App.CellFormatting.EnumConverters.ParsePrintErrors(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700498))
						{
							pageSetup.FirstPageNumber = App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700532))
						{
							pageSetup.FitToPagesTall = App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700558))
						{
							pageSetup.FitToPagesWide = App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700582))
						{
							// Two different attribute names both feed print quality; when both
							// occur, the later one wins.
							this.TrySetPrintQuality(pageSetup, a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700612))
						{
							this.TrySetPrintQuality(pageSetup, a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700638))
						{
							pageSetup.Orientation = App.CellFormatting.EnumConverters.ParsePageOrientation(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700664))
						{
							pageSetup.Order = App.CellFormatting.EnumConverters.ParsePrintOrder(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700686))
						{
							// The integer is cast to PaperSizeType unchanged, without a range
							// check.
							pageSetup.PaperSize = (PaperSizeType)App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700708))
						{
							int num = App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
							// Values outside 10 to 400 are ignored, which leaves the default zoom
							// of 100; for example 5 keeps 100.
							if (num >= 10 && num <= 400)
							{
								pageSetup.Zoom = num;
							}
						}
					}
				}
				a.MoveToElement();
				a.Skip();
			}
		}

		/// <summary>
		/// A parse or assignment failure is swallowed, so PrintQuality keeps its earlier value, 600
		/// after a reset.
		/// </summary>
		private void TrySetPrintQuality(PageSetup a, string b)
		{
			try
			{
				a.PrintQuality = App.CellFormatting.EnumConverters.ParseInvariantInt(b);
			}
			catch
			{
			}
		}

		/// <summary>
		/// Defaults applied before page setup attributes are read; Orientation is not reset here.
		/// </summary>
		private void ResetPageSetup(PageSetup a)
		{
			a.BlackAndWhite = false;
			a.PrintComments = PrintCommentsType.PrintNoComments;
			a.PrintDraft = false;
			a.PrintErrors = PrintErrorsType.PrintErrorsDisplayed;
			a.FirstPageNumber = 1;
			a.FitToPagesTall = 1;
			a.FitToPagesWide = 1;
			a.PrintQuality = 600;
			a.Order = PrintOrderType.DownThenOver;
			a.PaperSize = PaperSizeType.PaperLetter;
			a.Zoom = 100;
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadPageMargins(XmlTextReader a)
		{
			// Returns without reading when iew(24768) is true. Margins not named in the attributes
			// keep their previous values, because there is no reset.
			if (Resources2.FeatureFlags.iew(24768))
			{
				return;
			}
			if (!a.HasAttributes)
			{
				a.Skip();
				return;
			}
			PageSetup pageSetup = this.pageSetup;
			while (a.MoveToNextAttribute())
			{
				if (!(a.NamespaceURI != ""))
				{
					if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700722))
					{
						pageSetup.LeftMarginInch = App.CellFormatting.EnumConverters.ParseDoubleText(a.Value);
					}
					else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700734))
					{
						pageSetup.RightMarginInch = App.CellFormatting.EnumConverters.ParseDoubleText(a.Value);
					}
					else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700748))
					{
						pageSetup.TopMarginInch = App.CellFormatting.EnumConverters.ParseDoubleText(a.Value);
					}
					else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700758))
					{
						pageSetup.BottomMarginInch = App.CellFormatting.EnumConverters.ParseDoubleText(a.Value);
					}
					else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700774))
					{
						pageSetup.HeaderMarginInch = App.CellFormatting.EnumConverters.ParseDoubleText(a.Value);
					}
					else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700790))
					{
						pageSetup.FooterMarginInch = App.CellFormatting.EnumConverters.ParseDoubleText(a.Value);
					}
				}
			}
			a.MoveToElement();
			a.Skip();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadSheetViews(XmlTextReader a)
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
				if (a.NodeType == XmlNodeType.Element && object.ReferenceEquals(a.NamespaceURI, this.sheetNamespace))
				{
					if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700806))
					{
						// Each matching child is handed to ReadSheetView. When several appear,
						// each later one overwrites the same worksheet properties.
						this.ReadSheetView(a);
					}
					else
					{
						a.Skip();
					}
				}
				else
				{
					a.Skip();
				}
			}
			a.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadSheetView(XmlTextReader a)
		{
			if (Resources2.FeatureFlags.iew(24772))
			{
				return;
			}
			// Set by either the zoom attribute or the window-sizing attribute. SizeWithWindow is
			// forced to false only when neither of them appears.
			bool flag = false;
			if (a.HasAttributes)
			{
				while (a.MoveToNextAttribute())
				{
					if (!(a.NamespaceURI != ""))
					{
						if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700828))
						{
							this.worksheet.IsGridlinesVisible = App.CellFormatting.EnumConverters.IsTruthyFlag(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700858))
						{
							this.worksheet.IsRowColumnHeadersVisible = App.CellFormatting.EnumConverters.IsTruthyFlag(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700896))
						{
							this.worksheet.IsSelected = App.CellFormatting.EnumConverters.IsTruthyFlag(a.Value);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700922))
						{
							// Page-break preview is on only for an exact match with one value; any
							// other view value turns it off.
							this.worksheet.IsPageBreakPreview = a.Value == Resources2.FeatureFlags.IUuZohKNx(700934);
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700970))
						{
							this.worksheet.Zoom = App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
							flag = true;
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(700992))
						{
							string name = a.Value;
							int row;
							int column;
							// Converts a cell name to zero-based indexes, for example "B3" gives
							// row 2 and column 1.
							CellsHelper.CellNameToIndex(name, out row, out column);
							this.worksheet.FirstVisibleRow = row;
							this.worksheet.FirstVisibleColumn = column;
						}
						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(701018))
						{
							this.worksheet.Charts[0].SizeWithWindow = App.CellFormatting.EnumConverters.IsTruthyFlag(a.Value);
							flag = true;
						}
					}
				}
				a.MoveToElement();
				// A sheet view with no attributes at all leaves SizeWithWindow as it was.
				if (!flag)
				{
					this.worksheet.Charts[0].SizeWithWindow = false;
				}
			}
			a.Skip();
		}

		private void ReadRootElement(XmlTextReader a)
		{
			// Whitespace-only nodes are not reported, so the dispatch loops see only significant
			// content.
			a.WhitespaceHandling = WhitespaceHandling.Significant;
			a.MoveToContent();
			string namespaceURI = a.NamespaceURI;
			// The namespace is checked before the root name, so a wrong namespace reports that
			// error first and includes the namespace in the message.
			if (!App.CellFormatting.EnumConverters.IsNameAccepted(namespaceURI))
			{
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(701040) + namespaceURI);
			}
			if (a.NodeType != XmlNodeType.Element || a.LocalName != Resources2.FeatureFlags.IUuZohKNx(701084))
			{
				throw new CellsException(ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(701108));
			}
			XmlNameTable nameTable = a.NameTable;
			// Adding the strings to the NameTable returns the atomized instances that the reader
			// reports, which is what makes the ReferenceEquals checks elsewhere valid.
			this.sheetNamespace = nameTable.Add(namespaceURI);
			this.relationshipNamespace = nameTable.Add(Resources2.FeatureFlags.IUuZohKNx(701168));
		}
	}
}
