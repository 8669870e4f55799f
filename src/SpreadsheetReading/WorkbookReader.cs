/*
 * Reads a workbook part's XML with a forward-only XmlTextReader and loads the sheets and defined
 * names into the workbook held by a WorksheetRegistry. ReadWorkbook calls ReadRoot first, which
 * checks the root element and stores the namespace strings taken from the reader's name table.
 * Later ReferenceEquals namespace checks depend on those stored strings. It then hands child
 * elements to ReadSheets and ReadDefinedNames. ReadSheets rebuilds the worksheet collection and
 * registers each sheet's id and relation id. ReadDefinedNames then resolves local sheet indices
 * through those registrations to set print areas, print titles and names. Each handler leaves the
 * reader just past its element, so the caller's loop continues with the next sibling.
 */
using System;
using System.Xml;

namespace SpreadsheetReading
{
    internal class WorkbookReader
    {
        /// <summary>
        /// Supplies the target workbook and maps the sheet ids from the sheet list to worksheets,
        /// so defined names can find their sheets afterwards.
        /// </summary>
        SheetImportRegistry.WorksheetRegistry registry;

        /// <summary>
        /// Holds the name-table string stored by ReadRoot, so element namespaces can be matched by
        /// reference instead of by string comparison.
        /// </summary>
        string mainNamespace;
        string relationshipNamespace;
        
		internal WorkbookReader(SheetImportRegistry.WorksheetRegistry a)
        {
            Runtime3.Bootstrap.Initialize();
            registry = a;
        }

		/// <summary>
		/// Copied into the worksheet collection after every child element has been read.
		/// </summary>
		int activeSheetIndex;

        internal void ReadWorkbook(XmlTextReader a)//读取工作簿数据xml
        {
            if (!Resources2.FeatureFlags.iew(22296)) return;

			//读取工作簿数据
			ReadRoot(a);

            // A self-closing root has no children, and reading on would carry the loop past the
            // root.
            if (a.IsEmptyElement) return;

            a.Read();

            // Both handlers consume their whole element, end tag included, so this loop stops only
            // at the root's own end element.
            while (a.NodeType != XmlNodeType.EndElement)
            {
                a.MoveToContent();

                if (a.NodeType != XmlNodeType.Element)
                    a.Skip();

				else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569622) && ReferenceEquals(a.NamespaceURI, mainNamespace)) ReadSheets(a);

				else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569638) && ReferenceEquals(a.NamespaceURI, mainNamespace)) ReadDefinedNames(a);

				else a.Skip();

            }

			registry.Workbook.Worksheets.ActiveSheetIndex = activeSheetIndex;
        }

		private void ReadSheets(XmlTextReader a)
		{
			if (!Resources2.FeatureFlags.iew(22300)) return;
			// Existing sheets are dropped so that the collection follows the file's sheet list.
			registry.Workbook.Worksheets.Clear();
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			WorkbookStateHost.WorkbookImportState.qWOZlsBCN();
			// Counts every matching sheet entry, including those whose type is skipped: a skipped
			// entry at position 1 makes the next worksheet position 2.
			int sheetPosition = 0;
			a.Read();
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
					a.Skip();

				else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569666) && ReferenceEquals(a.NamespaceURI, mainNamespace) && a.HasAttributes)
				{
					string sheetName = null;
					string sheetId = null;
					string relationId = null;
					string sheetType = null;
					string sheetState = null;
					while (a.MoveToNextAttribute())
					{
						if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569680) && a.NamespaceURI == "")
							sheetName = a.Value;

						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569692) && a.NamespaceURI == "")
						{
							App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);
							sheetId = a.Value;
						}

						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569710) && ReferenceEquals(relationshipNamespace, a.NamespaceURI))
							relationId = a.Value;

						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569718) && a.NamespaceURI == "")
							sheetType = a.Value;

						else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569730))
							sheetState = a.Value;

					}
					// Only entries with no type attribute, or with the one accepted type value,
					// become worksheets.
					if (sheetType == null || sheetType == Resources2.FeatureFlags.IUuZohKNx(569744))
					{
						// A worksheet entry needs a non-empty name, a non-empty relation id and an
						// id, or the read fails with InvalidData.
						if (sheetName == null || sheetName.Length == 0 || relationId == null || relationId.Length == 0 || sheetId == null)
							throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(569808));
						Aspose.Cells.Worksheet worksheet = registry.Workbook.Worksheets[registry.Workbook.Worksheets.Add()];
						worksheet.pgyvkqntG(sheetName);
						// State values other than the two compared here leave the worksheet as it
						// was created.
						if (sheetState != null)
						{
							if (sheetState == Resources2.FeatureFlags.IUuZohKNx(569768))
								worksheet.EQMQ03lHS(false, false);

							else if (sheetState == Resources2.FeatureFlags.IUuZohKNx(569784))
								worksheet.EQMQ03lHS(false, true);

						}
						registry.RegisterSheet(worksheet, sheetPosition, sheetId, relationId);
					}
					// Returns from the attributes to the element so that Skip moves past the whole
					// sheet entry.
					a.MoveToElement();
					a.Skip();
					sheetPosition++;
				}

				else a.Skip();
			}
			a.ReadEndElement();
		}

		private void ReadDefinedNames(XmlTextReader a)
		{
			if (Resources2.FeatureFlags.iew(22304)) return;
			if (a.IsEmptyElement)
			{
				a.Skip();
				return;
			}
			a.Read();
			Aspose.Cells.WorksheetCollection worksheets = registry.Workbook.Worksheets;
			while (a.NodeType != XmlNodeType.EndElement)
			{
				a.MoveToContent();
				if (a.NodeType != XmlNodeType.Element)
					a.Skip();

				else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569870) && ReferenceEquals(a.NamespaceURI, mainNamespace))
				{
					// -1 means the name is not tied to a sheet. Any other value is a local sheet
					// id that is looked up through the registry.
					int index = -1;
					bool hidden = false;
					string definedName = null;
					string formula = null;
					if (a.HasAttributes)
					{
						while (a.MoveToNextAttribute())
						{
							if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569896) && a.NamespaceURI == "")
								definedName = a.Value;

							else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569908) && a.NamespaceURI == "")
								index = App.CellFormatting.EnumConverters.ParseInvariantInt(a.Value);

							else if (a.LocalName == Resources2.FeatureFlags.IUuZohKNx(569936) && a.NamespaceURI == "")
								hidden = a.Value == Resources2.FeatureFlags.IUuZohKNx(569952);

						}
						a.MoveToElement();
					}
					// ReadElementString returns the text and moves past the end tag, so this
					// branch needs no Skip.
					formula = a.ReadElementString();
					if (definedName == null || formula == null)
					{
						throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(570068));
					}
					// Formulas that contain '[', or the looked-up marker after upper-casing, are
					// not stored.
					if (formula.ToUpper().IndexOf(Resources2.FeatureFlags.IUuZohKNx(569958)) == -1 && formula.IndexOf('[') == -1)

						if (definedName.ToUpper().Equals(Resources2.FeatureFlags.IUuZohKNx(569970).ToUpper()) && registry.ReadBindings().ContainsKey(index))
						{
							Aspose.Cells.Worksheet worksheet = registry.GetSheet(index);
							// Without a '!', IndexOf gives -1 and Substring(0) keeps the whole
							// formula. "Sheet1!$A$1:$D$20" becomes "$A$1:$D$20".
							int bangIndex = formula.IndexOf('!');
							formula = formula.Substring(bangIndex + 1);
							worksheet.PageSetup.PrintArea = formula;
						}

						else if (definedName.ToUpper().Equals(Resources2.FeatureFlags.IUuZohKNx(570006).ToUpper()) && registry.ReadBindings().ContainsKey(index))
						{
							Aspose.Cells.Worksheet worksheet2 = registry.GetSheet(index);
							// With a comma, the first range goes to columns and the second to
							// rows. "S!$A:$B,S!$1:$2" gives columns "$A:$B" and rows "$1:$2".
							int commaIndex = formula.IndexOf(',');
							if (commaIndex != -1)
							{
								string part = formula.Substring(0, commaIndex);
								int start = part.IndexOf('!') + 1;
								worksheet2.PageSetup.PrintTitleColumns = part.Substring(start);
								part = formula.Substring(commaIndex + 1);
								start = part.IndexOf('!') + 1;
								worksheet2.PageSetup.PrintTitleRows = part.Substring(start);
							}
							else
							{
								int rangeStart = formula.IndexOf('!') + 1;
								string range = formula.Substring(rangeStart);
								// For a single range, IsRowRange decides whether it holds rows or
								// columns.
								if (IsRowRange(range))
									worksheet2.PageSetup.PrintTitleRows = range;

								else worksheet2.PageSetup.PrintTitleColumns = range;

							}
						}

						else
						{
							string upperName = definedName.ToUpper();
							bool hasPrefix;
							// When the upper-cased name starts with the looked-up prefix, the
							// first six characters are removed. The upper-cased remainder is then
							// passed to the name.
							if (hasPrefix = upperName.StartsWith(Resources2.FeatureFlags.IUuZohKNx(570046)))
							{
								definedName = definedName.Substring(6);
								upperName = definedName.ToUpper();
							}
							// Turns the local sheet id into that worksheet's position in the
							// collection, which the name collection takes as its scope.
							if (index != -1)
								index = registry.GetSheet(index).Index;

							int nameIndex = worksheets.Names.ho7Z6qjDO(index, definedName);
							Aspose.Cells.Name name = worksheets.Names[nameIndex];
							if (hasPrefix) name.aENNXZB04(upperName);
							// The stored formula always gets the fixed looked-up prefix.
							name.RefersTo = Resources2.FeatureFlags.IUuZohKNx(570062) + formula;
							name.SetHidden(hidden);
						}
				}

				else a.Skip();
			}
			a.ReadEndElement();
		}

		private bool IsRowRange(string a)
		{
			// Leading '$' and ':' characters are passed over and the first other character
			// decides. "$1:$3" reaches '1' and returns true; "$A:$C" reaches 'A' and returns
			// false.
			for (int i = 0; i < a.Length; i++)
			{
				char c = a[i];
				if (c == '$' || c == ':')
					continue;

				return c >= '0' && c <= '9';
			}
			// An empty range, or one made only of '$' and ':', fails with InvalidData.
			throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(570106));
		}

		//读取工作簿数据
		void ReadRoot(XmlTextReader a)
        {
            // Only significant whitespace is reported, so indentation between elements does not
            // appear as nodes.
            a.WhitespaceHandling = WhitespaceHandling.Significant;
            // Moves past the declaration and any comments to the root element.
            a.MoveToContent();

            string ns = a.NamespaceURI;

            // The root namespace must pass IsNameAccepted, and the error message includes the
            // namespace.
            if (!App.CellFormatting.EnumConverters.IsNameAccepted(ns))
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(570162) + ns);
            
            if (a.NodeType != XmlNodeType.Element || a.LocalName != Resources2.FeatureFlags.IUuZohKNx(570206))
                throw new Aspose.Cells.CellsException(Aspose.Cells.ExceptionType.InvalidData, Resources2.FeatureFlags.IUuZohKNx(570226));

            XmlNameTable nt = a.NameTable;

            // Add returns the same string instance the reader uses for this namespace, which is
            // what makes the ReferenceEquals checks valid.
            mainNamespace = nt.Add(ns);

            relationshipNamespace = nt.Add(Resources2.FeatureFlags.IUuZohKNx(570282));
        }
    }
}
