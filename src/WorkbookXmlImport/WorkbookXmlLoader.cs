/*
 * Reads styling data from an XML document into a workbook's style collections. Load stores the
 * document and walks the children of one root element. Format-list elements go to ReadFormats and
 * name-table elements go to ReadNameTables; other elements are skipped. ReadFormats builds one
 * FormatNode per child and stores it at an index parsed from the child's local name.
 * ReadNameTables fills up to two name tables from keyed child elements, and every element and
 * attribute name is looked up through FeatureFlags.
 */
using System.Collections;
using System.Xml;
using Aspose.Cells;
using App.CellFormatting;
using AttributeModel;
using ColorHelpers;
using FormatExtensions;
using FormatModel;
using Resources2;
using Runtime3;
using SheetImportRegistry;
using XmlHelpers;
using ExtensionDataKeys;
using ColorChannelTests;

namespace WorkbookXmlImport
{
	internal class WorkbookXmlLoader
	{
		private WorksheetRegistry registry;
		private Workbook workbook;
		private string name;
		private XmlDocument document;
		/// <summary>
		/// Keeps the registry and takes its workbook from it; the other constructor leaves registry
		/// null.
		/// </summary>
		internal WorkbookXmlLoader(WorksheetRegistry registry, string name)
		{
			Bootstrap.Initialize();

			this.registry = registry;
			workbook = registry.Workbook;
			this.name = name;
		}

		internal WorkbookXmlLoader(Workbook workbook, string name)
		{
			Bootstrap.Initialize();

			this.workbook = workbook;
			this.name = name;
		}

		internal void Load(XmlDocument document)
		{
			this.document = document;
			ReadDocument();
		}


		private void ReadDocument()
		{
			// When the flag is off, the document is ignored. A namespace match on the root only
			// marks the workbook settings for reload, and reading continues either way.
			if (FeatureFlags.IsEnabled(18420))
			{
				if (document.DocumentElement != null && document.DocumentElement.NamespaceURI == FeatureFlags.GetString(415254))
				{
					if(workbook.Settings != null)
						workbook.Settings.ReloadFlag = true;
				}
				XmlElement root = EnumConverters.FindChildElement(document.DocumentElement, FeatureFlags.GetString(415368));
				// With no matching child under the root, nothing is imported.
				if (root == null)
					return;
				foreach (object node in root.ChildNodes)
				{
					if (node is XmlElement)
					{
						XmlElement element = (XmlElement)node;
						string localName = element.LocalName;
						if (localName == FeatureFlags.GetString(415398))
						{
							ReadFormats(element);
							continue;
						}

						if (localName == FeatureFlags.GetString(415420))
						{
							ReadNameTables(element);
						}
					}
				}
			}
		}

		private void ReadNameTables(XmlElement parent)
		{
			XmlElement first = EnumConverters.FindChildElement(parent, FeatureFlags.GetString(415444));
			
			if (first != null)
			{
				// Each table is replaced only if its element exists, so an absent element leaves
				// the current table as it was.
				workbook.Styles.Names.FirstTable = ReadNameTable(first);
			}
			XmlElement second = EnumConverters.FindChildElement(parent, FeatureFlags.GetString(415466));
			if (second != null)
				workbook.Styles.Names.SecondTable = ReadNameTable(second);
		}
		private NameTables.NameTable ReadNameTable(XmlElement element)
		{
			NameTables.NameTable table = new NameTables.NameTable();
			foreach (object node in element.ChildNodes)
			{
				if (node is XmlElement)
				{
					XmlElement child = (XmlElement)node;
					string localName = child.LocalName;
					if (localName == FeatureFlags.GetString(415488))
					{
						string primary = EnumConverters.GetAttributeValue(child, FeatureFlags.GetString(415502));

						// A missing or empty attribute keeps the table's default value instead of
						// clearing it.
						if (primary != null && primary != "")
						{
							table.PrimaryValue = primary;
						}
						continue;
					}

					if (localName == FeatureFlags.GetString(415522))
					{
						string secondary = EnumConverters.GetAttributeValue(child, FeatureFlags.GetString(415530));

						if (secondary != null && secondary != "")
						{
							table.SecondaryValue = secondary;
						}
						continue;
					}
				
					if (localName == FeatureFlags.GetString(415550))
					{
						string tertiary = EnumConverters.GetAttributeValue(child, FeatureFlags.GetString(415558));
						if (tertiary != null && tertiary != "")
						{
							table.TertiaryValue = tertiary;
						}
						continue;
					}
				
					if (localName == FeatureFlags.GetString(415578))
					{
						string name = EnumConverters.GetAttributeValue(child, FeatureFlags.GetString(415590));
						string value = EnumConverters.GetAttributeValue(child, FeatureFlags.GetString(415606));
						// Pairs are stored at the position of the name in the workbook's name
						// list. A name not found there (index -1) is dropped, so a table cannot
						// gain new names.
						if (name != null && value != null)
						{
							int index = workbook.Styles.Names.IndexOf(name);
							if (index != -1)
								table.Values[index] = value;
						}
					}
				}
			}
			return table;
		}
		private void ReadFormats(XmlElement element)
		{
			// This is assigned even when the attribute is absent, so the default name may become
			// null.
			workbook.Styles.DefaultName = EnumConverters.GetAttributeValue(element, FeatureFlags.GetString(415626));
			XmlNodeList children = element.ChildNodes;
			for (int index = 0; index < children.Count; index++)
			{
				object child = children[index];
				if (child is XmlElement)
				{
					FormatNode format = ReadFormat((XmlElement)child);
					if (format != null)
					{
						// The slot comes from the element's local name, so two elements with the
						// same name overwrite each other and the later one wins.
						int formatIndex = EnumConverters.ParseNameToIndex(format.Name);
						workbook.Styles.Formats[formatIndex] = format;
					}
				}
			}
		}
		private FormatNode ReadFormat(XmlElement element)
		{
			FormatNode format = new FormatNode();
			format.SetColor(System.Drawing.Color.Empty);
			string text = null;

			XmlNodeList children = element.ChildNodes;
			for (int index = 0; index < children.Count; index++)
			{
				object child = children[index];
				if (child is XmlElement)
				{
					XmlElement childElement = (XmlElement)child;
					// Only the first child element is examined because the loop breaks after it.
					// Resetting text means the kind is parsed from this element alone.
					text = null;
					if (childElement.LocalName == FeatureFlags.GetString(415638))
					{
						XmlAttribute attr = XmlDocumentLoader.GetAttribute(childElement, FeatureFlags.GetString(415654));
						if (attr != null)
							text = attr.Value;
						XmlAttribute attr2 = XmlDocumentLoader.GetAttribute(childElement, FeatureFlags.GetString(415672));
						if (attr2 != null)
						{
							format.TypeName = attr2.Value;
							// When there is no explicit text attribute, a fallback text is picked
							// by comparing the type attribute against one value.
							if (text == null)
							{
								if (attr2.Value == FeatureFlags.GetString(415682))
									text = FeatureFlags.GetString(415698);
								else
									text = FeatureFlags.GetString(415714);
							}
						}
						format.SetDefined(true);
					}

					if (childElement.LocalName == FeatureFlags.GetString(415730))
					{
						XmlAttribute attr = XmlDocumentLoader.GetAttribute(childElement, FeatureFlags.GetString(415748));
						if (attr != null)
							text = attr.Value;

						ArrayList attributes = new ArrayList();
						foreach (XmlAttribute attr2 in childElement.Attributes)
						{
							// Every attribute except one excluded name is kept as a name/value
							// pair under the ARGB extension key; nothing is stored if none remain.
							if (attr2.Name != FeatureFlags.GetString(415758))
								attributes.Add(new AttributeEntry(attr2.Name, attr2.Value));
						}

						if (attributes.Count > 0)
							format.Extensions.Set(ExtensionKey.ARGB, attributes);
					}
					
					if (text != null)
					{
						format.Kind = EnumConverters.ParseKind(text);
					}
					break;
				}
			}
			format.Name = element.LocalName;
			// A format whose color is still empty is rejected here, and ReadFormats skips null
			// results.
			if (ColorUtil.IsEmpty(format.GetColor()))
				return null;
			return format;
		}
	}
}
