using System;
using System.Collections;
using System.Xml;
using Aspose.Cells;

namespace WorkbookPartReading
{
	internal class WorkbookReader
	{
		private SheetImportRegistry.WorksheetRegistry registry;
		private Hashtable references;
		private String rootNamespace;
		internal WorkbookReader(SheetImportRegistry.WorksheetRegistry registry, Hashtable references)
		{
			// Runs before the fields are set, once for each reader that is built.
			Runtime3.Bootstrap.Initialize();
			this.registry = registry;
			this.references = references;
		}
		internal void ReadWorkbook(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsEnabled(22260))
			{
				ReadRootElement(reader);
				// A self-closed root has no children to read. Reading past it would move beyond
				// the part.
				if (reader.IsEmptyElement)
				{
					return;
				}

				reader.Read();
				// This loop depends on every branch consuming the current node, either by Skip or
				// by a reader that finishes on the end tag. Otherwise the loop would never reach
				// the root's end element.
				while (reader.NodeType != XmlNodeType.EndElement)
				{
					reader.MoveToContent();
					if (reader.NodeType != XmlNodeType.Element)
					{
						reader.Skip();
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(568688))
					{
						ReadExternalBook(reader);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(568716))
					{
						ReadOleLink(reader);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(568734))
					{
						ReadDdeLink(reader);
					}
					else
					{
						reader.Skip();
					}
				}
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadOleLink(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsEnabled(22264))
			{
				return;
			}

			String progId = reader.GetAttribute(Resources2.FeatureFlags.GetString(568752));
			String path = null;
			String relationId = reader.GetAttribute(Resources2.FeatureFlags
				.GetString(568768));
			if (relationId != null && references != null)
			{
				Descriptors.ReferenceInfo
					 reference = RelationshipParsing.MappingParser.GetReference
					(references, relationId);
				// The reference is found by relation id, and its path is normalized before use. No
				// path is looked up unless both the id and the reference table are present.
				path = NormalizePath(reference.Path);
			}

			LinkModel.
				LinkTarget target = new LinkModel.
				LinkTarget(CellType.LinkKind.Ole);
			if (!reader.IsEmptyElement)
			{
				reader.Read();
				while (XmlReaderNavigation.XmlReaderHelper.MoveToNextChild(reader))
				{
					if (reader.LocalName == Resources2.FeatureFlags.GetString(568780) && !reader.IsEmptyElement)
					{
						ReadOleItems(reader, target);
					}
					else
					{
						reader.Skip();
					}
				}
			}
			else
			{
				reader.Skip();
			}

			// The progId and path are given to the target only when both are present. Otherwise
			// the target is registered without them.
			if (progId != null && path != null)
			{
				target.SetTargetParts(progId, path);
			}

			// Each link target gets one extern-sheet reference. 65534 is written as both the first
			// and the last sheet index, because an OLE link has no sheet list to point at.
			int index = registry.Workbook.Worksheets.GetLinkTargets().Add(target);
			registry.Workbook.Worksheets.GetExternSheets().AddSheetRef((ushort)index, 65534, 65534);
		}

		[Attributes.MarkerAttribute(true)]
		private ArrayList ReadOleItems(XmlTextReader reader, LinkModel.LinkTarget
			 target)
		{
			// Stays null only when flag 22268 returns early. The caller does not use the returned
			// list, and items go straight into the target's names.
			ArrayList items = null;
			if (Resources2.FeatureFlags.IsEnabled(22268))
			{
				return items;
			}

			items = target.Names();
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(568800))
				{
					NameModels.
						LinkedExternalName item = ReadLinkItem(reader, target);
					if (item != null)
					{
						items.Add(item);
					}
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(568818))
				{
					// The outer element's children are walked two levels deep. Only items nested
					// inside the matching choice element are collected; all other children are
					// skipped.
					reader.Read();
					while (XmlReaderNavigation.XmlReaderHelper.MoveToNextChild(reader))
					{
						string choiceName;
						if ((choiceName = reader.LocalName) != null && choiceName == Resources2
							 .FeatureFlags.GetString(568854))
						{
							reader.Read();
							while (XmlReaderNavigation.XmlReaderHelper.MoveToNextChild(reader))
							{
								string itemName;
								if ((itemName = reader.LocalName) != null && itemName == Resources2.FeatureFlags.
									GetString(568874))
								{
									NameModels.
										LinkedExternalName choiceItem = ReadLinkItem(reader, target);
									if (choiceItem != null)
									{
										items.Add(choiceItem);
									}
								}
								else
								{
									reader.Skip();
								}
							}
						}
						else
						{
							reader.Skip();
						}
					}
				}
				else
				{
					reader.Skip();
				}
			}

			// This consumes the outer end tag so the caller's loop continues from the next
			// sibling.
			reader.ReadEndElement();
			return items;
		}

		/// <summary>
		/// A null path gives null, and the caller stores the target without a path. Otherwise every
		/// match of one fixed string is replaced with another.
		/// </summary>
		private String NormalizePath(String path)
		{
			if (path == null)
			{
				return null;
			}

			return path.Replace(Resources2.FeatureFlags.GetString(568892), Resources2.FeatureFlags.GetString(568902));
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadDdeLink(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsEnabled(22272))
			{
				String service = reader.GetAttribute(Resources2.FeatureFlags.GetString(568908));
				String topic = reader.GetAttribute(Resources2.FeatureFlags.GetString(568932));
				LinkModel.
					LinkTarget target = new LinkModel.
					LinkTarget(CellType.LinkKind.Dde);
				if (!reader.IsEmptyElement)
				{
					reader.Read();
					while (XmlReaderNavigation.XmlReaderHelper.MoveToNextChild(reader))
					{
						if (reader.LocalName == Resources2.FeatureFlags.GetString(568952) && !reader.IsEmptyElement)
						{
							ReadDdeItems(reader, target);
						}
						else
						{
							reader.Skip();
						}
					}
				}
				else
				{
					reader.Skip();
				}

				// The service and topic are joined only when both attributes were found.
				if (service != null && topic != null)
				{
					target.JoinTarget(service, topic);
				}

				int index = registry.Workbook.Worksheets.GetLinkTargets().Add(target);
				// The DDE target goes into the extern-sheet table the same way as an OLE link: its
				// index is paired with 65534 for both the first and the last sheet.
				registry.Workbook.Worksheets.GetExternSheets().AddSheetRef((ushort)index, 65534, 65534);
			}
		}

		[Attributes.MarkerAttribute(true)]
		private void ReadDdeItems(XmlTextReader reader, LinkModel.LinkTarget target)
		{
			ArrayList items = target.Names();
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(568972))
				{
					NameModels.
						LinkedExternalName item = ReadLinkItem(reader, target);
					if (item != null)
					{
						items.Add(item);
					}
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
		}

		[Attributes.MarkerAttribute(true)]
		private NameModels.
			LinkedExternalName ReadLinkItem(XmlTextReader reader, LinkModel.LinkTarget
			 target)
		{
			NameModels.
				LinkedExternalName item = null;
			if (Resources2.FeatureFlags.IsEnabled(22276))
			{
				return item;
			}

			// An item with no attributes returns null, and callers leave it out of the list. The
			// element is skipped either way.
			if (reader.HasAttributes)
			{
				item = new NameModels.
					LinkedExternalName(target);
				// Bit 16 is set on every link item, before any of its attributes are read.
				item.SetOptions((ushort)(item.GetOptions() | 16));
				while (reader.MoveToNextAttribute())
				{
					// Only attributes without a namespace are used. Attributes that carry a
					// namespace are ignored.
					if (reader.NamespaceURI != "")
					{
						continue;
					}

					if (reader.LocalName == Resources2.FeatureFlags.GetString(568990))
					{
						item.SetName(reader.Value);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(569002))
					{
						item.SetAdvise(App.CellFormatting.EnumConverters.IsTruthyFlag(reader.Value));
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(569012))
					{
						item.SetPreferPicture(App.CellFormatting.EnumConverters.IsTruthyFlag(reader.Value));
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(569028))
					{
						item.SetOle(App.CellFormatting.EnumConverters.IsTruthyFlag(reader.Value));
					}
				}

				// This returns the reader to the element so the Skip below moves past the whole
				// item.
				reader.MoveToElement();
			}

			reader.Skip();
			return item;
		}

		private void ReadExternalBook(XmlTextReader reader)
		{
			if (Resources2.FeatureFlags.IsEnabled(22280))
			{
				return;
			}

			String path = null;
			ArrayList sheetNames = null;
			String relationId = reader.GetAttribute(Resources2.FeatureFlags.GetString(569050));
			if (relationId != null && references != null)
			{
				Descriptors.ReferenceInfo
					 reference = RelationshipParsing.MappingParser.GetReference
					(references, relationId);
				path = NormalizePath(reference.Path);
			}

			LinkModel.
				LinkTarget target = new LinkModel.
				LinkTarget(CellType.LinkKind.External);
			// The target is added before its children are read so its index is known. Each
			// sheet-name entry below then gets an extern-sheet reference tied to this index. A
			// book with no sheet-name list gets no extern-sheet entry at all.
			int index = registry.Workbook.Worksheets.GetLinkTargets().Add(target);
			if (!reader.IsEmptyElement)
			{
				reader.Read();
				while (XmlReaderNavigation.XmlReaderHelper.MoveToNextChild(reader))
				{
					if (reader.LocalName == Resources2.FeatureFlags.GetString(569062) && !reader.IsEmptyElement)
					{
						sheetNames = ReadSheetNames(reader);
						// The names are copied into an array that keeps their order, because the
						// extern-sheet references depend on each sheet's position.
						string[] names = new String[sheetNames.Count];
						for (int sheet = 0; sheet < sheetNames.Count; sheet++)
						{
							names[sheet] = (String)sheetNames[sheet];
							// The sheet's position in the list is used as both the first and the
							// last sheet. For example, the third name (position 2) registers as
							// (index, 2, 2).
							registry.Workbook.Worksheets.GetExternSheets().AddSheetRef((ushort)index
								, (ushort)sheet, (ushort)sheet);
						}

						target.SetSheetNames(names);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(569086) && !reader.IsEmptyElement)
					{
						ReadDefinedNames(reader, target);
					}
					else if (reader.LocalName == Resources2.FeatureFlags.GetString(569114) && !reader.IsEmptyElement)
					{
						ReadSheetDataSet(reader, target);
					}
					else
					{
						reader.Skip();
					}
				}
			}
			else
			{
				reader.Skip();
			}

			// The path is set only after all children have been read. It can stay null when there
			// is no relation id, or when no reference table was passed in.
			target.SetPath(path);
		}

		private void ReadSheetDataSet(XmlTextReader reader, LinkModel.LinkTarget target)
		{
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(569142))
				{
					ReadSheetData(reader, target);
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
		}

		private void ReadSheetData(XmlTextReader reader, LinkModel.LinkTarget target)
		{
			if (Resources2.FeatureFlags.IsEnabled(22284))
			{
				return;
			}

			String sheetId = reader.GetAttribute(Resources2.FeatureFlags.GetString(569164));
			Biff.CellIndex
				.SortedCellIndex slot = target.GetOrCreateSlot(App.CellFormatting.EnumConverters.ParseInt(sheetId));
			String refreshError = reader.GetAttribute(Resources2.FeatureFlags.GetString(569182));
			// The refresh error is kept as an option only when the attribute is present.
			if (refreshError != null)
			{
				slot.Options.Set(ExtensionDataKeys.ExtensionKey.RefreshError, refreshError);
			}

			// An empty sheet-data element still creates its slot, so the sheet id is registered
			// even with no cached rows.
			if (reader.IsEmptyElement)
			{
				reader.Skip();
				return;
			}

			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(569210) && !reader.IsEmptyElement)
				{
					ReadRow(reader, slot);
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
		}

		private void ReadRow(XmlTextReader reader, Biff.CellIndex
			.SortedCellIndex slot)
		{
			string rowNumber = reader.GetAttribute(Resources2.FeatureFlags.GetString(569220));
			CellRecordStorage.
				CellRecord record = slot.GetOrCreate(App.CellFormatting.EnumConverters.ParseInt(rowNumber) - 1);
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(569226) && !reader.IsEmptyElement)
				{
					ReadCell(reader, record);
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
		}

		private void ReadCell(XmlTextReader reader, CellRecordStorage.CellRecord record)
		{
			if (Resources2.FeatureFlags.IsEnabled(22288))
			{
				return;
			}

			string cellName = reader.GetAttribute(Resources2.FeatureFlags.GetString(569238));
			string valueType = reader.GetAttribute(Resources2.FeatureFlags.GetString(569244));
			string text = null;
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(569250))
				{
					text = reader.ReadElementString();
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
			int column = -1;
			int row = -1;
			object value = null;
			if (text != null && cellName != null)
			{
				Aspose.Cells.CellsHelper.CellNameToIndex(cellName, out row, out column);
				// When there is no type attribute, or it matches this first type string, the text
				// is parsed as a number.
				if (valueType != Resources2.FeatureFlags.GetString(569256) && valueType != null)
				{
					if (valueType == Resources2.FeatureFlags.GetString(569262))
					{
						value = text;
					}
					else if (valueType == Resources2.FeatureFlags.GetString(569272))
					{
						value = App.CellFormatting.EnumConverters.IsTruthyFlag(text);
					}
					else if (valueType == Resources2.FeatureFlags.GetString(569278))
					{
						bool parsed = true;
						value = ErrorValues
							.AlignmentConverter.ParseError(text, out parsed);
						// Error text that cannot be parsed is kept as plain text, so the cached
						// value is not lost.
						if (!parsed)
						{
							value = text;
						}
					}
					else
					{
						value = text;
					}
				}
				else
				{
					value = App.CellFormatting.EnumConverters.ParseNumber(text);
				}
			}

			// A cell is stored only when it has both a value element and a cell name. Without them
			// the column stays -1 and the cell is dropped.
			if (column != -1)
			{
				record.SetValue(column, value);
			}
		}

		[Attributes.MarkerAttribute(true)]
		private ArrayList ReadSheetNames(XmlTextReader reader)
		{
			ArrayList names = new ArrayList();
			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(569284))
				{
					// A sheet-name element without the attribute adds null, so later positions
					// still line up with their sheets.
					string name = reader.GetAttribute(Resources2.FeatureFlags.GetString(569306));
					reader.Skip();
					names.Add(name);
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
			return names;
		}

		private void ReadDefinedNames(XmlTextReader reader, LinkModel.LinkTarget target)
		{
			if (Resources2.FeatureFlags.IsEnabled(22292))
			{
				return;
			}

			reader.Read();
			while (reader.NodeType != XmlNodeType.EndElement)
			{
				reader.MoveToContent();
				if (reader.NodeType != XmlNodeType.Element)
				{
					reader.Skip();
				}
				else if (reader.LocalName == Resources2.FeatureFlags.GetString(569316))
				{
					NameModels.
						LinkedExternalName name = new NameModels.
						LinkedExternalName(target);
					name.SetName(reader.GetAttribute(Resources2.FeatureFlags.GetString
						(569342)));
					string refersTo = reader.GetAttribute(Resources2.FeatureFlags
						.GetString(569354));
					String sheetId = reader.GetAttribute(Resources2.FeatureFlags
						.GetString(569374));
					// The attributes are read before Skip, because Skip moves past this element
					// and they could no longer be read.
					reader.Skip();
					if (sheetId != null)
					{
						// Sheet ids in the file start at 0, and the name's sheet index is stored
						// one higher. For example, sheet id 0 becomes 1.
						name.SetSheetIndex(App.CellFormatting.EnumConverters.ParseInt(sheetId) + 1);
					}

					// An empty refersTo is skipped just like a missing one, so the name stays in
					// the list without a reference.
					if (refersTo != null && refersTo != "")
					{
						name.SetRefersTo(registry.Workbook.Worksheets, refersTo);
					}

					target.Names().Add(name);
				}
				else
				{
					reader.Skip();
				}
			}

			reader.ReadEndElement();
		}

		private void ReadRootElement(XmlTextReader reader)
		{
			// Only significant whitespace is reported, so the loops here do not stop on formatting
			// whitespace between elements.
			reader.WhitespaceHandling = WhitespaceHandling.Significant;
			XmlNameTable nameTable = reader.NameTable;
			// The namespace string is added to the name table and kept in rootNamespace.
			rootNamespace = nameTable.Add(Resources2.FeatureFlags.GetString(569392));
			reader.MoveToContent();
			// Anything other than the expected root element is rejected as invalid data before any
			// link is read.
			if (reader.NodeType != XmlNodeType.Element || !(reader.LocalName == Resources2.FeatureFlags
				.GetString(569530)))
			{
				throw new CellsException(Aspose.Cells.ExceptionType.InvalidData
					, Resources2.FeatureFlags.GetString(569558));
			}
		}
	}
}
