/*
 * Reads a workbook part from a package archive with a forward-only XML reader and writes what it
 * finds into a shared WorkbookStore and, for defined names, into the Aspose.Cells workbook.
 * LoadWorkbookPart opens the entry and makes one pass through ReadExtensionList for number
 * formats. It then rewinds the stream and makes a second pass that sends child elements to the OLE
 * object, style and control map readers. All reading methods share the single reader field and
 * continue from wherever the previous one left the cursor. The asPicturePlaceholders flag decides
 * which branches read data and which skip it.
 */
namespace App.Spreadsheet {
    using System;
    using System.Xml;
	
	internal class WorkbookReader
	{
		private Aspose.Cells.Workbook workbook;
        private WorkbookData.WorkbookStore renderer;
        /// <summary>
        /// Cursor shared by every reading method; only LoadWorkbookPart assigns it, so it is null
        /// until that method runs.
        /// </summary>
        private XmlTextReader reader;
		/// <summary>
		/// When true, styles, number formats, OLE objects and defined names are skipped, and
		/// control map entries go to SheetXmlReader with row formats instead of CellReader.
		/// </summary>
		private bool asPicturePlaceholders;
        /// <summary>
        /// Created lazily on the first matching control map entry and reused after that; set back
        /// to null at the end of each pass.
        /// </summary>
        private SheetPartCellReading.CellReader activeXHtmlCreator;
        /// <summary>
        /// Also created lazily, but never cleared, so the same instance carries over between loads.
        /// </summary>
        private SheetXml.SheetXmlReader mathHtmlCreator;

        internal WorkbookReader(Aspose.Cells.Workbook workbook, WorkbookData.WorkbookStore renderer, bool asPlaceholders)
		{
			this.workbook = workbook;
			this.renderer = renderer;
			this.asPicturePlaceholders = asPlaceholders;
		}

        /// <summary>
        /// Expects reader to have been created by LoadWorkbookPart. When the iew check fails, the
        /// reader is left untouched, which is harmless because the caller builds a new one
        /// afterwards.
        /// </summary>
        internal void ReadExtensionList()
		{
			if (Resources2.FeatureFlags.iew(23840))
			{
				if(reader.IsEmptyElement)
				{
					reader.Skip();
					return;
				}
				
				// Together with the Read below, this descends two levels before the loop scans
				// sibling elements.
				reader.Read();
                
                if (!XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
					return;

				reader.Read();
                while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
				{
                    string text3 = reader.LocalName.ToLower();
                    // Tag names are lowercased before comparison, so element-name case does not
                    // affect matching.
                    if (text3 == Resources2.FeatureFlags.IUuZohKNx(637762))
					{
						if(asPicturePlaceholders)
						{
							reader.Skip();
						}
						else
						{
							global::Spreadsheet.Xml.WorkbookStyleReader creator = new global::Spreadsheet.Xml.WorkbookStyleReader(renderer, false);
							creator.ReadNumberFormats(reader);
						}
					}
					else
					{
						reader.Skip();
					}
				}

                activeXHtmlCreator = null;
			}
		}

        internal void LoadWorkbookPart(PackageArchives.PackageArchive inputStream)
		{
			if (Resources2.FeatureFlags.iew(23844))
			{
                return;
			}
			
            // The stream must be seekable, because it is rewound after the first pass.
            PackageArchiveEntries.ArchiveEntry sheetRecord = inputStream.f60nenXeL(Resources2.FeatureFlags.IUuZohKNx(637798));
            System.IO.Stream stream = inputStream.CTA6OEGO5(sheetRecord);
			
            reader = XmlReaderFactoryHost.XmlReaderFactory.Create(stream);

            ReadExtensionList();
			// XmlTextReader cannot move backwards, so the stream is rewound and a fresh reader is
			// built for the second pass.
			stream.Seek(0, System.IO.SeekOrigin.Begin);
			reader = XmlReaderFactoryHost.XmlReaderFactory.Create(stream);

			if(reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			
			reader.Read();
            if (!XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
				return;

			reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
                string text2 = reader.LocalName.ToLower();
                // Each recognised child goes to its own reader; unknown children are skipped
                // whole.
                if (text2 == Resources2.FeatureFlags.IUuZohKNx(637824))
				{
					if(asPicturePlaceholders)
					{
						reader.Skip();
					}
					else
						ReadOleObjects();
				}
                else if (text2 == Resources2.FeatureFlags.IUuZohKNx(637858))
                {
                    if (asPicturePlaceholders)
                    {
                        reader.Skip();
                    }
                    else
                    {
                        global::Spreadsheet.Xml.WorkbookStyleReader creator = new global::Spreadsheet.Xml.WorkbookStyleReader(renderer, false);
                        creator.ReadStyles(reader);
                    }
                }
                else if (text2 == Resources2.FeatureFlags.IUuZohKNx(637894))
                {
                    ReadControlMapContainer();
                }
				else
				{
					reader.Skip();
				}
			}

            activeXHtmlCreator = null;
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadOleObjects()
		{
			// An empty container has no end tag, so stepping into it with Read would leave its
			// parent level; Skip consumes it in one step.
			if(reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			
			reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
                string text2 = reader.LocalName;
				
                // Unlike the other loops, this one compares the tag without lowercasing, so only
                // an exact-case match reaches ReadOleObject.
                if (text2 != null && text2 == Resources2.FeatureFlags.IUuZohKNx(637906))
				{
					ReadOleObject();
				}
				else
				{
					reader.Skip();
				}
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadOleObject()
		{
			if (Resources2.FeatureFlags.iew(23848))
			{
				string clsid = null, name = null;
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        string text3 = reader.LocalName;
                        if (text3 == Resources2.FeatureFlags.IUuZohKNx(637928))
                            clsid = reader.Value;
                        else if (text3 == Resources2.FeatureFlags.IUuZohKNx(637940))
                            name = reader.Value;
                    }

                    // Returns from the attributes to the element, so the Skip below consumes the
                    // whole element with its children.
                    reader.MoveToElement();
                }

                // Only the first name seen for a clsid is stored; later duplicates and elements
                // without a clsid change nothing.
                if (clsid != null && renderer.Cache[clsid] == null)
                    renderer.Cache.Add(clsid, name);

				reader.Skip();		
			}       
		}

        private void ReadControlMapContainer()
		{
			if(reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			
			reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
                string text2 = reader.LocalName.ToLower();
                if (text2 == Resources2.FeatureFlags.IUuZohKNx(637966))
				{
					ReadControlMap();
				}
				else
				{
					reader.Skip();
				}
			}
		}

		private void ReadControlMap()
		{
			if (Resources2.FeatureFlags.iew(23852))
			{
				if(reader.IsEmptyElement)
				{
					reader.Skip();
					return;
				}

				// In placeholder mode, index pairs the n-th matching entry with renderer.Rows[n];
				// for example, the third entry uses Rows[2].
				int index = 0;
                renderer.Formats[renderer.Title] = 15;
				reader.Read();
                while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
				{
                    string text2 = reader.LocalName.ToLower();
                    if (text2 == Resources2.FeatureFlags.IUuZohKNx(637992))
					{
						if (asPicturePlaceholders)
						{
                            if (mathHtmlCreator == null)
                                mathHtmlCreator = new SheetXml.SheetXmlReader(renderer);
                            // The cast throws InvalidCastException if the row at this index is not
                            // a CellFormat.
                            mathHtmlCreator.LoadSheet(reader, (SheetPartFormats.CellFormat)renderer.Rows[index++]);
						}
						else
						{
                            if (activeXHtmlCreator == null)
                                activeXHtmlCreator = new SheetPartCellReading.CellReader(renderer);
                            activeXHtmlCreator.K5S1S1ghD(reader);
						}
					}
					else if (text2 == Resources2.FeatureFlags.IUuZohKNx(638006))
					{
						if (!asPicturePlaceholders)
							ReadDefinedNames();
						else
							reader.Skip();
					}
					else if (text2 == Resources2.FeatureFlags.IUuZohKNx(638044))
					{
						SkipElement();
					}
					else
					{
						reader.Skip();
					}
				}
			}
		}

        private void SkipElement()
		{
			reader.Skip();
		}

		private void ReadDefinedNames()
		{
			if(reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}
			
			reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
			{
                string text2 = reader.LocalName.ToLower();
                if (text2 == Resources2.FeatureFlags.IUuZohKNx(638086) || text2 == Resources2.FeatureFlags.IUuZohKNx(638122))
				{
					ReadDefinedName();
				}
				else
				{
					reader.Skip();
				}
			}
		}

		private void ReadDefinedName()
		{
			if (Resources2.FeatureFlags.iew(23856))
			{
				return;
			}

			// Attributes that are absent stay null, which the checks after Skip treat the same as
			// rejected values.
			string name = null, cellRef = null, text=null;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                {
                    string text2 = reader.LocalName;
                    if (text2 == Resources2.FeatureFlags.IUuZohKNx(638148))
                        name = reader.Value;
                    else if (text2 == Resources2.FeatureFlags.IUuZohKNx(638160))
                        cellRef = reader.Value;
                    else if (text2 == Resources2.FeatureFlags.IUuZohKNx(638184))
                        text = reader.Value;
                }

                reader.MoveToElement();
            }

			// Skip runs before validation, so the element is consumed even when it is rejected
			// below.
			reader.Skip();
		
            if (name == null)
                return;

			// Names with this prefix are dropped without being added to the workbook.
			if(name.StartsWith(Resources2.FeatureFlags.IUuZohKNx(638224)))
				return;
			else if(null != cellRef && cellRef != "")
			{
				Aspose.Cells.Name name2 = new Aspose.Cells.Name(workbook.Worksheets, name);
				name2.RefersTo = SheetXml.SheetXmlReader.ConvertFormulaReferences(cellRef, null);
				workbook.Worksheets.Names.TViknTksF(name2, false);
			}
			else if(null != text && text != "")
			{
				Aspose.Cells.Name name3 = new Aspose.Cells.Name(workbook.Worksheets, name);
				string formula = XmlValues.XmlValueConverter.ToPartExpression(text);
                // The converted expression gets a leading equals sign; for example, a result of
                // A1+1 becomes RefersTo "=A1+1".
                name3.RefersTo = "=" + formula;
				workbook.Worksheets.Names.TViknTksF(name3, false);
			}
		}
	}
}
