/*
 * Turns the shape elements of a sheet's drawing XML part into worksheet shapes on the sheet held
 * by the load context: existing comment shapes, form controls, pictures and OLE objects. The
 * constructor loads the part and retries with a rewritten text if the first parse fails.
 * ImportRootElements then walks the root's child elements and sends each shape element through
 * CreateShape, ReadShapeAttributes and ReadShapeChildren. The children feed the fill, stroke,
 * image crop, client data and text box readers. Image and package bytes are read from other
 * archive parts, found by resolving ids through the relationships table. Relationship keys found
 * in elements that yield no shape are gathered for GetUsedRelationships.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Xml;
using App.CellFormatting;
using App.Styling;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Descriptors;
using SheetImportRegistry;
using ArchiveEntry = PackageArchiveEntries.ArchiveEntry;
using FeatureFlags = Resources2.FeatureFlags;
using XmlDocumentLoader = XmlHelpers.XmlDocumentLoader;

namespace DrawingImport
{
	internal class SpreadsheetDrawingImporter
	{
		/// <summary>
		/// Sets up every field, then loads the drawing part right away. drawingDocument stays null
		/// if both parse attempts fail, and ImportRootElements then does nothing. The dpi is read
		/// once here and reused by every later length conversion except text box margins, which ask
		/// the shape's sheet.
		/// </summary>
		internal SpreadsheetDrawingImporter(SheetLoadContexts.SheetContext context, Hashtable relationships, PackageArchives.PackageArchive package, string partName)
		{
			// Runs before any field is assigned.
			Runtime3.Bootstrap.Initialize();
			this.usedRelationships = new ArrayList();
			this.sheetContext = context;
			// The workbook registry comes from the context. It supplies the worksheets used for
			// dpi, palette lookups and the workbook-level lists that OLE import appends file names
			// to.
			this.registry = context.Xpqj2LBtv;
			this.relationships = relationships;
			this.package = package;
			this.dpi = this.registry.Workbook.Worksheets.GetDpi();
			this.drawingDocument = SpreadsheetDrawingImporter.LoadXmlDocument(package, partName);
		}

		/// <summary>
		/// Reads a whole archive entry into memory as UTF-8 text and parses it. If parsing throws,
		/// the method applies a set of textual rewrites and parses once more. It returns null when
		/// both attempts fail. It is static, so ReadRelatedPartData and CreateOleObject do not
		/// share it; they read their entries inline.
		/// </summary>
		internal static XmlDocument LoadXmlDocument(PackageArchives.PackageArchive package, string partName)
		{
			XmlDocument xmlDocument = null;
			ArchiveEntry entry = package.f60nenXeL(partName);
			// The entry length is cast to int, and the buffer and the single Read call both use
			// that size.
			int length = (int)entry.bwwNpjE9qV();
			Stream stream = package.CTA6OEGO5(entry);
			byte[] buffer = new byte[length];
			stream.Read(buffer, 0, length);
			int offset = 0;
			int count = length;
			// A leading 0xEF byte is taken as the start of a three-byte UTF-8 byte order mark, and
			// those three bytes are skipped. Only the first byte is checked, and only when the
			// entry is longer than three bytes.
			if (length > 3 && buffer[0] == 239)
			{
				offset = 3;
				count = length - 3;
			}
			UTF8Encoding utf8Encoding = new UTF8Encoding();
			string text = utf8Encoding.GetString(buffer, offset, count);
			// The parse error is swallowed. A null document is the signal to try the rewritten
			// text below.
			try
			{
				xmlDocument = XmlDocumentLoader.Load(text);
			}
			catch
			{
			}
			if (xmlDocument == null)
			{
				// The first fallback step applies two plain string replacements to the whole text
				// before scanning.
				text = text.Replace(FeatureFlags.IUuZohKNx(421056), FeatureFlags.IUuZohKNx(421068));
				text = text.Replace(FeatureFlags.IUuZohKNx(421090), FeatureFlags.IUuZohKNx(421106));
				// Scans for marked blocks. For each start marker, the end marker is searched for
				// beyond the fixed skip of 8 characters.
				int fallbackStart = text.IndexOf(FeatureFlags.IUuZohKNx(421112));
				int fallbackEnd = 0;
				while (fallbackStart != -1)
				{
					fallbackEnd = text.IndexOf(FeatureFlags.IUuZohKNx(421132), fallbackStart + 8);
					// A start marker with no matching end marker stops the whole scan, and the
					// rest of the text is left as is.
					if (fallbackEnd == -1)
					{
						break;
					}
					int innerStart = text.IndexOf(FeatureFlags.IUuZohKNx(421140), fallbackStart + 8);
					// A cut is made only when the inner marker, the cut start and the cut end all
					// fall before the block's end position. Markers outside the block are ignored.
					if (innerStart != -1 && innerStart < fallbackEnd)
					{
						int cutStart = text.IndexOf(FeatureFlags.IUuZohKNx(421168), innerStart + 12);
						if (cutStart != -1 && cutStart < fallbackEnd)
						{
							int cutEnd = text.IndexOf(FeatureFlags.IUuZohKNx(421174), cutStart + 1);
							if (cutEnd != -1 && cutEnd < fallbackEnd)
							{
								// Keeps the text up to two characters past cutStart, then
								// continues from cutEnd. The characters in between are dropped.
								// For example, with cutStart 40 and cutEnd 55, characters 42 to 54
								// are removed.
								text = text.Substring(0, cutStart + 2) + text.Substring(cutEnd);
							}
						}
					}
					// The next search starts 8 characters after the current start. Because the
					// text may have shrunk, positions after the cut are already shifted.
					fallbackStart = text.IndexOf(FeatureFlags.IUuZohKNx(421192), fallbackStart + 8);
				}
				try
				{
					xmlDocument = XmlDocumentLoader.Load(text);
				}
				catch
				{
				}
			}
			// The stream is closed only after both parse attempts, whatever their outcome.
			stream.Close();
			return xmlDocument;
		}

		/// <summary>
		/// Entry point after construction. Only direct element children of the root are visited,
		/// and text or comment nodes are skipped. One element name is imported as a shape. Every
		/// other element only contributes relationship references.
		/// </summary>
		internal void ImportRootElements()
		{
			if (this.drawingDocument == null)
			{
				return;
			}
			XmlElement documentElement = this.drawingDocument.DocumentElement;
			IEnumerator enumerator = documentElement.GetEnumerator();
			while (enumerator.MoveNext())
			{
				object obj = enumerator.Current;
				if (obj is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)obj;
					if (xmlElement.LocalName == FeatureFlags.IUuZohKNx(421212))
					{
						this.ImportShapeElement(xmlElement);
					}
					else
					{
						this.CollectRelationshipReferences(xmlElement);
					}
				}
			}
		}

		/// <summary>
		/// When CreateShape yields nothing, for example for an unknown object type or a comment
		/// with no matching cell, the element's relationship ids are still recorded, so the caller
		/// sees them as used. Attributes are read before children. Fill and stroke children test
		/// the visibility flags that the attribute pass sets.
		/// </summary>
		private void ImportShapeElement(XmlElement element)
		{
			Shape shape = this.CreateShape(element);
			if (shape == null)
			{
				this.CollectRelationshipReferences(element);
				if (shape == null)
				{
					return;
				}
			}
			this.ReadShapeAttributes(element, shape);
			this.ReadShapeChildren(element, shape);
		}

		/// <summary>
		/// Does nothing when no relationship table was supplied. The test is a plain substring
		/// search of each key in the element's full outer XML, so a key counts even when it appears
		/// inside a longer token or an attribute that is not a reference. Each value is added at
		/// most once, in the order the hashtable enumerates.
		/// </summary>
		private void CollectRelationshipReferences(XmlElement element)
		{
			if (this.relationships == null)
			{
				return;
			}
			string outerXml = element.OuterXml;
			IDictionaryEnumerator enumerator = this.relationships.GetEnumerator();
			while (enumerator.MoveNext())
			{
				string key = (string)enumerator.Key;
				if (outerXml.IndexOf(key) != -1 && !this.usedRelationships.Contains(enumerator.Value))
				{
					this.usedRelationships.Add(enumerator.Value);
				}
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18592) is true. Fill and stroke values are
		/// gathered during the attribute loop and applied after it. This way the visibility
		/// attributes decide first, whatever the attribute order in the markup. The style attribute
		/// is applied within the loop as soon as it is met.
		/// </summary>
		private void ReadShapeAttributes(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18592))
			{
				string fillColor = null;
				string strokeColor = null;
				string strokeWeight = null;
				string stroked = null;
				string filled = null;
				foreach (XmlAttribute xmlAttribute in element.Attributes)
				{
					string localName = xmlAttribute.LocalName;
					// Every attribute value passes through EnumConverters.DecodeName before it is
					// compared or stored.
					string value = EnumConverters.DecodeName(xmlAttribute.Value);
					if (localName.Equals(FeatureFlags.IUuZohKNx(421226)))
					{
						shape.Name = value;
						// Comment shapes and pictures keep their names out of
						// RangeTracker.IeemfD8pa, and all other shapes add theirs. The name is
						// always stored in ImportState.fco. That store relies on CreateShape
						// having attached a fresh import state.
						if (shape.MsoDrawingType != MsoDrawingType.Comment && shape.MsoDrawingType != MsoDrawingType.Picture)
						{
							this.sheetContext.VK9oDwATV.RangeTracker.IeemfD8pa.Add(value);
						}
						shape.ImportState.fco = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421234)))
					{
						shape.ImportState.hPNZtWh3q = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421246)))
					{
						shape.AlternativeText = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421256)))
					{
						this.ApplyStyle(value, shape);
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421270)))
					{
						shape.AddHyperlink(value);
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421282)))
					{
						// Only the two listed values change fill visibility. Any other value
						// leaves it unchanged, but is still recorded in filled, which counts as
						// present for the defaults below.
						if (value.Equals(FeatureFlags.IUuZohKNx(421298)))
						{
							shape.FillFormat.IsVisible = false;
						}
						else if (value.Equals(FeatureFlags.IUuZohKNx(421304)))
						{
							shape.FillFormat.IsVisible = true;
						}
						filled = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421310)))
					{
						fillColor = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421332)))
					{
						if (value.Equals(FeatureFlags.IUuZohKNx(421350)))
						{
							shape.LineFormat.IsVisible = false;
						}
						else if (value.Equals(FeatureFlags.IUuZohKNx(421356)))
						{
							shape.LineFormat.IsVisible = true;
						}
						stroked = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421362)))
					{
						strokeColor = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421388)))
					{
						strokeWeight = value;
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(421416)) && value == FeatureFlags.IUuZohKNx(421438))
					{
						shape.bSHNNXiUoC = true;
					}
				}
				// Exactly one identifier per shape goes to RangeTracker.ehd: the value kept in
				// hPNZtWh3q if one was seen, otherwise the name, otherwise nothing.
				if (shape.ImportState.hPNZtWh3q != null)
				{
					this.sheetContext.VK9oDwATV.RangeTracker.ehd.Add(shape.ImportState.hPNZtWh3q);
				}
				else if (shape.ImportState.fco != null)
				{
					this.sheetContext.VK9oDwATV.RangeTracker.ehd.Add(shape.ImportState.fco);
				}
				// For check boxes and radio buttons, fill and line are made visible unless the
				// markup carried the matching attribute. OLE objects instead lose their line
				// unless one was given.
				if (shape.MsoDrawingType == MsoDrawingType.CheckBox || shape.MsoDrawingType == MsoDrawingType.RadioButton)
				{
					if (filled == null)
					{
						shape.FillFormat.IsVisible = true;
					}
					if (stroked == null)
					{
						shape.LineFormat.IsVisible = true;
					}
				}
				if (shape.MsoDrawingType == MsoDrawingType.OleObject && stroked == null)
				{
					shape.LineFormat.IsVisible = false;
				}
				// A fill color is applied only while the fill is visible and the value lacks the
				// excluded substring. ParseColor returning Color.Empty, for an unknown name or a
				// parse failure, leaves the fill untouched. A valid color switches the fill to
				// solid.
				if (shape.FillFormat.IsVisible && fillColor != null && fillColor.IndexOf(FeatureFlags.IUuZohKNx(421450)) == -1)
				{
					Color color = this.ParseColor(fillColor, this.registry.Workbook.Worksheets);
					if (!color.IsEmpty)
					{
						shape.Fill.Type = FillType.Solid;
						shape.Fill.SolidFill.Color = color;
					}
				}
				if (shape.LineFormat.IsVisible)
				{
					if (strokeColor != null && strokeColor.IndexOf(FeatureFlags.IUuZohKNx(421466)) == -1)
					{
						Color color2 = this.ParseColor(strokeColor, this.registry.Workbook.Worksheets);
						if (!color2.IsEmpty)
						{
							shape.LineFormat.ForeColor = color2;
						}
					}
					// The stroke weight goes through ConvertLength with the construction-time dpi.
					// It is applied only while the line is visible.
					if (strokeWeight != null)
					{
						shape.LineFormat.Weight = SpreadsheetDrawingImporter.ConvertLength(strokeWeight, FeatureFlags.IUuZohKNx(421482), this.dpi);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when FeatureFlags.iew(18596) is true. The shape type comes from an
		/// attribute of the client data child, and no client data means no shape. Controls are
		/// created with all-zero coordinates. Their real position is set later by ReadAnchor
		/// through ReadShapeChildren.
		/// </summary>
		private Shape CreateShape(XmlElement element)
		{
			if (FeatureFlags.iew(18596))
			{
				return null;
			}
			Shape shape = null;
			ShapeCollection shapes = this.sheetContext.VK9oDwATV.Shapes;
			XmlElement clientData = EnumConverters.FindChildElement(element, FeatureFlags.IUuZohKNx(421490));
			if (clientData != null)
			{
				string objectType = EnumConverters.GetAttributeValue(clientData, FeatureFlags.IUuZohKNx(421514));
				// Comment shapes are never created here. The row and column children are parsed as
				// integers, and the first existing comment at exactly that cell lends its
				// CommentShape. If either child is missing or no comment matches, the result is
				// null.
				if (FeatureFlags.IUuZohKNx(421538).Equals(objectType))
				{
					XmlElement rowElement = EnumConverters.FindChildElement(clientData, FeatureFlags.IUuZohKNx(421550));
					XmlElement columnElement = EnumConverters.FindChildElement(clientData, FeatureFlags.IUuZohKNx(421560));
					if (rowElement != null && columnElement != null)
					{
						string rowText = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(rowElement));
						string columnText = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(columnElement));
						if (rowText != null && columnText != null)
						{
							int row = EnumConverters.ParseInvariantInt(rowText);
							int column = EnumConverters.ParseInvariantInt(columnText);
							CommentCollection comments = this.sheetContext.VK9oDwATV.Comments;
							int count = comments.Count;
							for (int i = 0; i < count; i++)
							{
								Comment comment = comments[i];
								if (comment.Row == row && comment.Column == column)
								{
									shape = comment.CommentShape;
									break;
								}
							}
						}
					}
				}
				else if (FeatureFlags.IUuZohKNx(421576).Equals(objectType))
				{
					// For this object type an OLE object is tried first. A picture is the
					// fallback, used when no matching OLE entry or part is found.
					shape = this.CreateOleObject(element);
					if (shape == null)
					{
						shape = this.CreatePicture(element);
					}
				}
				else if (FeatureFlags.IUuZohKNx(421588).Equals(objectType))
				{
					shape = shapes.AddCheckBox(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421608).Equals(objectType))
				{
					shape = shapes.AddLabel(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421622).Equals(objectType))
				{
					shape = shapes.AddButton(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421638).Equals(objectType))
				{
					shape = shapes.AddComboBox(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421650).Equals(objectType))
				{
					shape = shapes.AddSpinner(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421662).Equals(objectType))
				{
					shape = shapes.AddListBox(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421674).Equals(objectType))
				{
					shape = shapes.AddRadioButton(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421688).Equals(objectType))
				{
					shape = shapes.AddGroupBox(0, 0, 0, 0, 0, 0);
				}
				else if (FeatureFlags.IUuZohKNx(421700).Equals(objectType))
				{
					shape = shapes.AddScrollBar(0, 0, 0, 0, 0, 0);
				}
			}
			if (shape != null)
			{
				// Each returned shape gets a new import state. This includes a reused comment
				// shape, whose previous state is replaced. ReadShapeAttributes writes into it
				// unconditionally.
				shape.ImportState = new ShapeImportState.ShapeState();
			}
			return shape;
		}

		/// <summary>
		/// Creates a free-floating picture from the image part referenced by the element's image
		/// data child. It returns null when neither id attribute ends in a number, or when no image
		/// bytes can be read.
		/// </summary>
		private Shape CreatePicture(XmlElement element)
		{
			string firstId = null;
			string secondId = null;
			int firstNumber = -1;
			int secondNumber = -1;
			foreach (XmlAttribute xmlAttribute in element.Attributes)
			{
				string localName = xmlAttribute.LocalName;
				string value = xmlAttribute.Value;
				if (localName.Equals(FeatureFlags.IUuZohKNx(421716)))
				{
					firstId = EnumConverters.DecodeName(value);
					firstNumber = EnumConverters.TrailingNumber(value);
				}
				else if (localName.Equals(FeatureFlags.IUuZohKNx(421724)))
				{
					secondId = EnumConverters.DecodeName(value);
					secondNumber = EnumConverters.TrailingNumber(value);
				}
			}
			// A trailing number of -1 is the not-found marker. One valid number out of the two is
			// enough to continue.
			if (firstNumber == -1 && secondNumber == -1)
			{
				return null;
			}
			string relationId = null;
			XmlElement imageData = EnumConverters.FindChildElement(element, FeatureFlags.IUuZohKNx(421736));
			if (imageData != null)
			{
				relationId = EnumConverters.GetAttributeValue(imageData, FeatureFlags.IUuZohKNx(421758));
			}
			byte[] data = this.ReadRelatedPartData(relationId);
			if (data != null)
			{
				Shape shape = this.sheetContext.VK9oDwATV.Shapes.Y4e96QFSu(MsoDrawingType.Picture, PlacementType.FreeFloating, 0, 0, 0, 0, 0, 0, 0, 0, data);
				// Records both decoded ids joined by a separator in RangeTracker.ehe. A missing id
				// is joined as empty text by string concatenation.
				this.sheetContext.VK9oDwATV.RangeTracker.ehe.Add(firstId + FeatureFlags.IUuZohKNx(421772) + secondId);
				return shape;
			}
			return null;
		}

		/// <summary>
		/// Returns the full bytes of the part that a relationship id points to. It returns null for
		/// a null id, an id the MappingParser cannot resolve, or a part name absent from the
		/// archive.
		/// </summary>
		private byte[] ReadRelatedPartData(string relationId)
		{
			byte[] result = null;
			if (relationId != null)
			{
				ReferenceInfo reference = RelationshipParsing.MappingParser.XMjKJ1ysn(this.relationships, relationId);
				if (reference != null)
				{
					// The archive name is built from a fixed prefix plus the relationship path
					// without its first two characters. Paths shorter than two characters would
					// throw here.
					string name = FeatureFlags.IUuZohKNx(421778) + reference.Path.Substring(2);
					ArchiveEntry entry = this.package.f60nenXeL(name);
					if (entry == null)
					{
						return null;
					}
					Stream partStream = this.package.CTA6OEGO5(entry);
					result = new byte[(int)entry.bwwNpjE9qV()];
					partStream.Read(result, 0, (int)entry.bwwNpjE9qV());
				}
			}
			return result;
		}

		/// <summary>
		/// Matches the shape to an OLE entry collected earlier on the sheet context. It compares
		/// the text form of either trailing number with the entry's epq, and the first match wins.
		/// The matched entry is removed from the context list, so each entry backs at most one
		/// shape. Null means no number, no matching entry, or a missing image or package part.
		/// </summary>
		private OleObject CreateOleObject(XmlElement element)
		{
			int firstNumber = -1;
			int secondNumber = -1;
			foreach (XmlAttribute xmlAttribute in element.Attributes)
			{
				string localName = xmlAttribute.LocalName;
				string value = xmlAttribute.Value;
				if (localName.Equals(FeatureFlags.IUuZohKNx(421786)))
				{
					firstNumber = EnumConverters.TrailingNumber(value);
				}
				else if (localName.Equals(FeatureFlags.IUuZohKNx(421794)))
				{
					secondNumber = EnumConverters.TrailingNumber(value);
				}
			}
			if (firstNumber == -1 && secondNumber == -1)
			{
				return null;
			}
			string relationId = null;
			XmlElement imageData = EnumConverters.FindChildElement(element, FeatureFlags.IUuZohKNx(421806));
			if (imageData != null)
			{
				relationId = EnumConverters.GetAttributeValue(imageData, FeatureFlags.IUuZohKNx(421828));
			}
			OleEntries.OleEntry oleEntry = null;
			ArrayList oleEntries = this.sheetContext.n3Rewaxh4;
			int count = oleEntries.Count;
			for (int i = 0; i < count; i++)
			{
				OleEntries.OleEntry candidate = (OleEntries.OleEntry)oleEntries[i];
				if (candidate.epq == EnumConverters.IntToText(firstNumber) || candidate.epq == EnumConverters.IntToText(secondNumber))
				{
					oleEntry = candidate;
					break;
				}
			}
			if (oleEntry == null)
			{
				return null;
			}
			byte[] imageBytes = null;
			string imagePartName = null;
			// Without an image relationship the object is added with null image bytes, and
			// imagePartName stays null, so no image file name is recorded.
			if (relationId != null)
			{
				ReferenceInfo reference = RelationshipParsing.MappingParser.XMjKJ1ysn(this.relationships, relationId);
				if (reference != null)
				{
					imagePartName = FeatureFlags.IUuZohKNx(421842) + reference.Path.Substring(2);
					ArchiveEntry entry = this.package.f60nenXeL(imagePartName);
					if (entry == null)
					{
						return null;
					}
					Stream partStream = this.package.CTA6OEGO5(entry);
					imageBytes = new byte[(int)entry.bwwNpjE9qV()];
					partStream.Read(imageBytes, 0, (int)entry.bwwNpjE9qV());
				}
			}
			// The OLE object is added with placeholder coordinates of 1, and the anchor read later
			// sets the real position. The collection index returned by Add is used to fetch the
			// new object.
			int index = this.sheetContext.VK9oDwATV.OleObjects.Add(1, 1, 1, 1, imageBytes);
			OleObject oleObject = this.sheetContext.VK9oDwATV.OleObjects[index];
			// When the entry names a package part, its bytes are read and handed to method_81. If
			// method_85 then reports false, the part's file name becomes the source path. The file
			// name is also recorded in the workbook's ati.C5vRwEIiY list.
			if (oleEntry.S9nuFOOsw != null)
			{
				string packagePartName = oleEntry.S9nuFOOsw;
				packagePartName = FeatureFlags.IUuZohKNx(421850) + packagePartName.Substring(2);
				ArchiveEntry packageEntry = this.package.f60nenXeL(packagePartName);
				if (packageEntry == null)
				{
					return null;
				}
				Stream packageStream = this.package.CTA6OEGO5(packageEntry);
				byte[] packageData = new byte[(int)packageEntry.bwwNpjE9qV()];
				packageStream.Read(packageData, 0, (int)packageEntry.bwwNpjE9qV());
				oleObject.method_81(packageData);
				if (!oleObject.method_85())
				{
					oleObject.SetSourcePath(System.IO.Path.GetFileName(packagePartName), true, true);
				}
				this.registry.Workbook.ati.C5vRwEIiY.Add(System.IO.Path.GetFileName(packagePartName));
			}
			// Entries carrying umU8XMI4o take one path: method_92 plus a method_96 flag chosen by
			// comparing epr with two fixed values, where other values leave method_96 uncalled.
			// Entries without it pass eps and aMBPAMQwZ straight through, and GFVUjaaAV only when
			// present.
			if (oleEntry.umU8XMI4o != null)
			{
				oleObject.method_92(oleEntry.umU8XMI4o);
				if (oleEntry.epr == FeatureFlags.IUuZohKNx(421858))
				{
					oleObject.method_96(true);
				}
				else if (oleEntry.epr == FeatureFlags.IUuZohKNx(421894))
				{
					oleObject.method_96(false);
				}
			}
			else
			{
				oleObject.method_96(oleEntry.eps);
				oleObject.O2WNIQFKr(oleEntry.aMBPAMQwZ);
				if (oleEntry.GFVUjaaAV != null)
				{
					oleObject.method_94(oleEntry.GFVUjaaAV);
				}
			}
			if (oleEntry.epp != null)
			{
				oleObject.ProgID = oleEntry.epp;
			}
			// DisplayAsIcon is switched on only for one exact value of the entry's XMjKJ1ysn
			// field. It is never switched off here.
			if (oleEntry.XMjKJ1ysn == FeatureFlags.IUuZohKNx(421930))
			{
				oleObject.DisplayAsIcon = true;
			}
			oleEntries.Remove(oleEntry);
			if (imagePartName != null)
			{
				this.registry.Workbook.ati.mJSUNv6uL.Add(System.IO.Path.GetFileName(imagePartName));
			}
			return oleObject;
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18600) is true. The style is split on ';' into
		/// declarations, and each is split on ':'. Only declarations with exactly two parts are
		/// read, so any value that itself contains a colon is ignored. Keys are trimmed before they
		/// are compared.
		/// </summary>
		private void ApplyStyle(string style, Shape shape)
		{
			if (FeatureFlags.iew(18600))
			{
				// left and top start at -1 so that missing entries can be told apart from a real
				// 0. width and height start at 0, meaning not given.
				short left = -1;
				short top = -1;
				short width = 0;
				short height = 0;
				string[] declarations = style.Split(new char[]
				{
					';'
				});
				for (int i = 0; i < declarations.Length; i++)
				{
					string[] pair = declarations[i].Split(new char[]
					{
						':'
					});
					if (pair.Length == 2)
					{
						string key = pair[0].Trim();
						if (FeatureFlags.IUuZohKNx(421960).Equals(key))
						{
							// Each length is converted with the construction-time dpi and then
							// cast to short, which drops the fraction. For example, 12.9 becomes
							// 12.
							left = (short)SpreadsheetDrawingImporter.ConvertLength(pair[1], FeatureFlags.IUuZohKNx(421986), this.dpi);
						}
						else if (FeatureFlags.IUuZohKNx(421994).Equals(key))
						{
							top = (short)SpreadsheetDrawingImporter.ConvertLength(pair[1], FeatureFlags.IUuZohKNx(422018), this.dpi);
						}
						else if (FeatureFlags.IUuZohKNx(422026).Equals(key))
						{
							width = (short)SpreadsheetDrawingImporter.ConvertLength(pair[1], FeatureFlags.IUuZohKNx(422040), this.dpi);
						}
						else if (FeatureFlags.IUuZohKNx(422048).Equals(key))
						{
							height = (short)SpreadsheetDrawingImporter.ConvertLength(pair[1], FeatureFlags.IUuZohKNx(422064), this.dpi);
						}
						else if (FeatureFlags.IUuZohKNx(422072).Equals(key))
						{
							// A parse failure here is swallowed, and the import state keeps its
							// previous value.
							try
							{
								shape.ImportState.wAEumC8rb = EnumConverters.ParseInvariantInt(pair[1]);
							}
							catch
							{
							}
						}
						else if (FeatureFlags.IUuZohKNx(422090).Equals(key))
						{
							// For comment shapes a matching value only ever turns the visibility
							// returned by method_69 on. For other shapes a matching value sets
							// IsHidden. Neither branch clears a flag.
							if (shape.MsoDrawingType == MsoDrawingType.Comment)
							{
								if (pair[1].Trim().Equals(FeatureFlags.IUuZohKNx(422114)))
								{
									((CommentShape)shape).method_69().IsVisible = true;
								}
							}
							else if (pair[1].Trim().Equals(FeatureFlags.IUuZohKNx(422132)))
							{
								shape.IsHidden = true;
							}
						}
					}
				}
				// Full bounds are set only when both left and top were given and are non-negative.
				// For example, 10, 20, 96 and 48 set all four at once. Otherwise only a positive
				// width or height is applied, and position stays where it was.
				if (left >= 0 && top >= 0)
				{
					shape.SetBounds(left, top, width, height);
					return;
				}
				if (width > 0)
				{
					shape.Width = width;
				}
				if (height > 0)
				{
					shape.Height = height;
				}
			}
		}

		/// <summary>
		/// Converts a length string between units in two steps. Returns 0 without parsing when
		/// FeatureFlags.iew(18604) is true. The source unit is first scaled to a common measure
		/// using the factor 72, the dpi, and 2.54 and 10. The targetUnit then scales from that
		/// measure to the requested result.
		/// </summary>
		internal static double ConvertLength(string value, string targetUnit, int dpi)
		{
			double num = 0.0;
			if (FeatureFlags.iew(18604))
			{
				return num;
			}
			string unit = FeatureFlags.IUuZohKNx(422148);
			// A unit suffix is recognised only when the value is longer than two characters and
			// its last two characters are not both digits. "5" and "12" keep the default unit.
			// "48" with a two-letter suffix is split into the unit and "48".
			if (value.Length > 2)
			{
				string suffix = value.Substring(value.Length - 2);
				char c = suffix[0];
				char c2 = suffix[1];
				if (c < '0' || c > '9' || c2 < '0' || c2 > '9')
				{
					unit = suffix;
					value = value.Substring(0, value.Length - 2);
				}
			}
			num = EnumConverters.ParseDoubleText(value);
			if (FeatureFlags.IUuZohKNx(422156).Equals(unit))
			{
				// Multiplies by 72 over the dpi. At 96 dpi, 48 becomes 36.
				num = num * 72.0 / (double)dpi;
			}
			else if (!FeatureFlags.IUuZohKNx(422164).Equals(unit))
			{
				if (FeatureFlags.IUuZohKNx(422172).Equals(unit))
				{
					num *= 72.0;
				}
				else if (FeatureFlags.IUuZohKNx(422180).Equals(unit))
				{
					// Divides by 10, then by 2.54, then multiplies by 72. For example, 25.4
					// becomes 72.
					num = num / 10.0 / 2.54 * 72.0;
				}
				else if (FeatureFlags.IUuZohKNx(422188).Equals(unit))
				{
					num = num / 2.54 * 72.0;
				}
			}
			if (FeatureFlags.IUuZohKNx(422196).Equals(targetUnit))
			{
				// The target conversions reverse the source factors. Multiplying by the dpi over
				// 72 turns 36 back into 48 at 96 dpi. An unmatched targetUnit returns the common
				// measure as is.
				num = num * (double)dpi / 72.0;
			}
			else if (FeatureFlags.IUuZohKNx(422204).Equals(targetUnit))
			{
				num /= 72.0;
			}
			else if (FeatureFlags.IUuZohKNx(422212).Equals(targetUnit))
			{
				num = num / 72.0 * 2.54 * 10.0;
			}
			else if (FeatureFlags.IUuZohKNx(422220).Equals(targetUnit))
			{
				num = num / 72.0 * 2.54;
			}
			return num;
		}

		/// <summary>
		/// Returns at once when FeatureFlags.iew(18608) is true. One attribute sets fill opacity.
		/// The other is a relationship id whose part bytes become the fill image. An id that cannot
		/// be resolved leaves ImageData unchanged.
		/// </summary>
		private void ReadFill(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18608))
			{
				return;
			}
			foreach (XmlAttribute xmlAttribute in element.Attributes)
			{
				string localName = xmlAttribute.LocalName;
				string text = EnumConverters.DecodeName(xmlAttribute.Value);
				if (localName.Equals(FeatureFlags.IUuZohKNx(422228)))
				{
					// Opacity is applied only to visible fills, and only when ParseOpacity did not
					// report -1. A fill type still at its default enum value is switched to solid
					// first.
					if (shape.FillFormat.IsVisible)
					{
						double opacity = SpreadsheetDrawingImporter.ParseOpacity(text);
						if (opacity > -1.0)
						{
							if (shape.Fill.Type == default(FillType))
							{
								shape.Fill.Type = FillType.Solid;
							}
							shape.FillFormat.method_1(opacity);
						}
					}
				}
				else if (localName.Equals(FeatureFlags.IUuZohKNx(422246)))
				{
					byte[] data = this.ReadRelatedPartData(text);
					if (data != null)
					{
						shape.FillFormat.ImageData = data;
					}
				}
			}
		}

		/// <summary>
		/// A value with the suffix is treated as fixed-point and divided by 65536, so 32768 with
		/// the suffix gives 0.5. Any other value is parsed as a plain double. Any exception,
		/// including one from an empty string, yields -1, which callers read as not valid.
		/// </summary>
		private static double ParseOpacity(string value)
		{
			double result;
			try
			{
				if (value.EndsWith(FeatureFlags.IUuZohKNx(422260)))
				{
					value = value.Substring(0, value.Length - 1);
					int fixedValue = EnumConverters.ParseInvariantInt(value);
					result = (double)fixedValue / 65536.0;
				}
				else
				{
					result = EnumConverters.ParseDoubleText(value);
				}
			}
			catch
			{
				result = -1.0;
			}
			return result;
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18612) is true. Only direct element children
		/// are dispatched, in document order, and unknown names are skipped. ReadClientData is
		/// where controls receive their anchor and placement.
		/// </summary>
		private void ReadShapeChildren(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18612))
			{
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						if (localName.Equals(FeatureFlags.IUuZohKNx(422266)))
						{
							this.ReadFill(xmlElement, shape);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422278)))
						{
							this.ReadStroke(xmlElement, shape);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422294)))
						{
							this.ReadImageData(xmlElement, shape);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422316)))
						{
							this.ReadClientData(xmlElement, shape);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422340)))
						{
							// The text box reader also needs the shape's client data. It is looked
							// up on the shape element, not inside the text box, so it can be null.
							XmlElement clientData = EnumConverters.FindChildElement(element, FeatureFlags.IUuZohKNx(422358));
							this.ReadTextBox(xmlElement, clientData, shape);
						}
					}
				}
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18616) is true. Crop attributes are matched on
		/// the qualified Name, prefix included, unlike the other readers, which use LocalName. The
		/// same names with another prefix are ignored.
		/// </summary>
		private void ReadImageData(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18616))
			{
				foreach (XmlAttribute xmlAttribute in element.Attributes)
				{
					string name = xmlAttribute.Name;
					string text = EnumConverters.DecodeName(xmlAttribute.Value);
					if (name.Equals(FeatureFlags.IUuZohKNx(422382)))
					{
						shape.FormatPicture.LeftCrop = PictureSettingsParsing.PictureCropConverter.umU8XMI4o(text);
					}
					else if (name.Equals(FeatureFlags.IUuZohKNx(422402)))
					{
						shape.FormatPicture.RightCrop = PictureSettingsParsing.PictureCropConverter.umU8XMI4o(text);
					}
					else if (name.Equals(FeatureFlags.IUuZohKNx(422424)))
					{
						shape.FormatPicture.TopCrop = PictureSettingsParsing.PictureCropConverter.umU8XMI4o(text);
					}
					else if (name.Equals(FeatureFlags.IUuZohKNx(422442)))
					{
						shape.FormatPicture.BottomCrop = PictureSettingsParsing.PictureCropConverter.umU8XMI4o(text);
					}
				}
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18620) is true. Only check boxes, labels,
		/// buttons, radio buttons and group boxes have a text body here, and all other shapes
		/// return before alignment, text, inset or auto size are read.
		/// </summary>
		private void ReadTextBox(XmlElement textBoxElement, XmlElement clientData, Shape shape)
		{
			if (FeatureFlags.iew(18620))
			{
				RichTextFormatting.CommentTextBody textBody = null;
				if (shape.MsoDrawingType == MsoDrawingType.CheckBox)
				{
					textBody = ((CheckBox)shape).GetTextBody();
				}
				else if (shape.MsoDrawingType == MsoDrawingType.Label)
				{
					textBody = ((Label)shape).GetTextBody();
				}
				else if (shape.MsoDrawingType == MsoDrawingType.Button)
				{
					textBody = ((Button)shape).GetTextBody();
				}
				else if (shape.MsoDrawingType == MsoDrawingType.RadioButton)
				{
					textBody = ((RadioButton)shape).GetTextBody();
				}
				else
				{
					if (shape.MsoDrawingType != MsoDrawingType.GroupBox)
					{
						return;
					}
					textBody = ((GroupBox)shape).GetTextBody();
				}
				if (clientData != null)
				{
					// The first client data child found feeds SetTextVerticalAlignment, and the
					// second feeds SetHorizontalAlignment. Both pass through ParseTextAlignment.
					XmlElement horizontalElement = EnumConverters.FindChildElement(clientData, FeatureFlags.IUuZohKNx(422466));
					if (horizontalElement != null)
					{
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(horizontalElement));
						textBody.SetTextVerticalAlignment(EnumConverters.ParseTextAlignment(text));
					}
					XmlElement verticalElement = EnumConverters.FindChildElement(clientData, FeatureFlags.IUuZohKNx(422490));
					if (verticalElement != null)
					{
						string text2 = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(verticalElement));
						textBody.SetHorizontalAlignment(EnumConverters.ParseTextAlignment(text2));
					}
				}
				XmlElement contentElement = EnumConverters.FindChildElement(textBoxElement, FeatureFlags.IUuZohKNx(422514));
				if (contentElement != null)
				{
					// position is the running character offset into the joined text. Runs "Ab" and
					// "cde" get font settings at offset 0 with length 2 and at offset 2 with
					// length 3. The whole string is then set with SetTextKeepingRuns, which keeps
					// those ranges.
					int position = 0;
					StringBuilder stringBuilder = new StringBuilder();
					XmlNodeList childNodes = contentElement.ChildNodes;
					for (int i = 0; i < childNodes.Count; i++)
					{
						if (childNodes[i] is XmlElement)
						{
							XmlElement runElement = (XmlElement)childNodes[i];
							string localName = runElement.LocalName;
							if (localName.Equals(FeatureFlags.IUuZohKNx(422524)))
							{
								ChartRichTextRuns.TextRun textRun = this.ReadFontRun(runElement);
								stringBuilder.Append(textRun.U9EZTWeIx);
								int length = textRun.U9EZTWeIx.Length;
								FontSetting fontSetting = textBody.FontSettingAt(position, length);
								if (textRun.fvd != null)
								{
									textRun.fvd.ApplyToFont(fontSetting.Font);
								}
								position += length;
							}
						}
					}
					textBody.SetTextKeepingRuns(stringBuilder.ToString());
				}
				// The inset is read only when it has exactly four comma-separated parts, in the
				// order left, top, right, bottom. Each part is converted with the dpi of the
				// shape's own sheet, and automatic margins are then switched off.
				string inset = EnumConverters.GetAttributeValue(textBoxElement, FeatureFlags.IUuZohKNx(422536));
				if (inset != null)
				{
					string[] margins = inset.Split(new char[]
					{
						','
					});
					if (margins.Length == 4)
					{
						MsoTextFrame textFrame = shape.TextFrame;
						textFrame.LeftMarginPt = SpreadsheetDrawingImporter.ConvertLength(margins[0], FeatureFlags.IUuZohKNx(422550), shape.GetParentSheet().GetDpi());
						textFrame.TopMarginPt = SpreadsheetDrawingImporter.ConvertLength(margins[1], FeatureFlags.IUuZohKNx(422558), shape.GetParentSheet().GetDpi());
						textFrame.RightMarginPt = SpreadsheetDrawingImporter.ConvertLength(margins[2], FeatureFlags.IUuZohKNx(422566), shape.GetParentSheet().GetDpi());
						textFrame.BottomMarginPt = SpreadsheetDrawingImporter.ConvertLength(margins[3], FeatureFlags.IUuZohKNx(422574), shape.GetParentSheet().GetDpi());
						textFrame.IsAutoMargin = false;
					}
				}
				string style = EnumConverters.GetAttributeValue(textBoxElement, FeatureFlags.IUuZohKNx(422582));
				// Auto size is turned on when the style contains the marker substring. It is never
				// turned off here.
				if (style != null && style.IndexOf(FeatureFlags.IUuZohKNx(422596)) != -1)
				{
					shape.TextFrame.AutoSize = true;
				}
			}
		}

		/// <summary>
		/// Builds one text run from a font element: name, size, color and flattened text. Missing
		/// attributes leave the run's font state unset for that property.
		/// </summary>
		[Attributes.MarkerAttribute(true)]
		private ChartRichTextRuns.TextRun ReadFontRun(XmlElement element)
		{
			ChartRichTextRuns.TextRun textRun = new ChartRichTextRuns.TextRun();
			textRun.fvd = new FontStateTracking.FontState();
			string fontName = EnumConverters.GetAttributeValue(element, FeatureFlags.IUuZohKNx(422646));
			if (fontName != null)
			{
				textRun.fvd.SetFontName(fontName);
			}
			string size = EnumConverters.GetAttributeValue(element, FeatureFlags.IUuZohKNx(422658));
			if (size != null)
			{
				// The size attribute is divided by 20 and truncated to int. For example, 220 gives
				// 11, and 230 also gives 11.
				textRun.fvd.SetSize((int)(EnumConverters.ParseDoubleText(size) / 20.0));
			}
			string color = EnumConverters.GetAttributeValue(element, FeatureFlags.IUuZohKNx(422670));
			if (color != null && color != FeatureFlags.IUuZohKNx(422684))
			{
				try
				{
					// A prefixed value is parsed as hex after its first character and set as an
					// RGB color. Otherwise the value is a palette index resolved through the
					// workbook palette. Any parse or lookup error is swallowed, and the run simply
					// gets no color.
					if (color.StartsWith(FeatureFlags.IUuZohKNx(422696)))
					{
						int rgb = int.Parse(color.Substring(1), NumberStyles.HexNumber);
						CellColor cellColor = new CellColor(false);
						cellColor.SetColor(Aspose.Cells.ColorType.RGB, rgb);
						textRun.fvd.SetColor(cellColor);
					}
					else
					{
						int index = EnumConverters.ParseInvariantInt(color);
						CellColor paletteColor = new CellColor(false);
						paletteColor.SetColor(Aspose.Cells.ColorType.RGB, this.registry.Workbook.Worksheets.GetPalette().GetColorByCode(index).ToArgb());
						textRun.fvd.SetColor(paletteColor);
					}
				}
				catch
				{
				}
			}
			StringBuilder stringBuilder = new StringBuilder();
			SpreadsheetDrawingImporter.AppendElementText(stringBuilder, element);
			textRun.U9EZTWeIx = stringBuilder.ToString();
			return textRun;
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18624) is true. Recursively appends the text of
		/// an element. One child element name is replaced by a fixed string. Other elements are
		/// descended into, and only text and significant-whitespace nodes add characters.
		/// </summary>
		private static void AppendElementText(StringBuilder builder, XmlElement element)
		{
			if (FeatureFlags.iew(18624))
			{
				IEnumerator enumerator = element.GetEnumerator();
				while (enumerator.MoveNext())
				{
					XmlNode xmlNode = (XmlNode)enumerator.Current;
					XmlNodeType nodeType = xmlNode.NodeType;
					if (nodeType == XmlNodeType.Element)
					{
						string localName = xmlNode.LocalName;
						if (localName != null && localName == FeatureFlags.IUuZohKNx(422702))
						{
							builder.Append(FeatureFlags.IUuZohKNx(422710));
							continue;
						}
						SpreadsheetDrawingImporter.AppendElementText(builder, (XmlElement)xmlNode);
						continue;
					}
					if (nodeType != XmlNodeType.Text && nodeType != XmlNodeType.SignificantWhitespace)
					{
						continue;
					}
					string value = xmlNode.Value;
					if (value != null)
					{
						char[] array = value.ToCharArray();
						for (int i = 0; i < array.Length; i++)
						{
							char c = array[i];
							// Line breaks alone are dropped without a space, so "a\nb" becomes
							// "ab".
							if (c == '\n' || c == '\r')
							{
								continue;
							}
							if (c != ' ' && c != '\u00a0')
							{
								builder.Append(c);
								continue;
							}
							// A space or no-break space appends one space and then skips every
							// following break or space. The next other character is appended and
							// the loop advances past it. For example, "a  \n b" becomes "a b", and
							// trailing whitespace leaves one space.
							builder.Append(' ');
							i++;
							while (i < array.Length)
							{
								char next = array[i];
								if (next == '\n' || next == '\r' || next == ' ' || next == '\u00a0')
								{
									i++;
									continue;
								}
								builder.Append(next);
								break;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18628) is true. The anchor and placement are
		/// read for every shape before the per-type reader. Each cast matches its case, because the
		/// shape was created for that drawing type.
		/// </summary>
		private void ReadClientData(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18628))
			{
				this.ReadAnchor(element, shape);
				switch (shape.MsoDrawingType)
				{
				case MsoDrawingType.Button:
					this.ReadButton(element, (Button)shape);
					return;
				case MsoDrawingType.CheckBox:
					this.ReadCheckBox(element, (CheckBox)shape);
					return;
				case MsoDrawingType.RadioButton:
					this.ReadRadioButton(element, (RadioButton)shape);
					return;
				case MsoDrawingType.Label:
					this.ReadLabel(element, (Label)shape);
					return;
				case MsoDrawingType.Spinner:
					this.ReadSpinner(element, (Spinner)shape);
					return;
				case MsoDrawingType.ScrollBar:
					this.ReadScrollBar(element, (ScrollBar)shape);
					return;
				case MsoDrawingType.ListBox:
					this.ReadListBox(element, (ListBox)shape);
					return;
				case MsoDrawingType.GroupBox:
					this.ReadGroupBox(element, (GroupBox)shape);
					return;
				case MsoDrawingType.ComboBox:
					this.ReadComboBox(element, (ComboBox)shape);
					return;
				case MsoDrawingType.OleObject:
					this.ReadOleClientData(element, (OleObject)shape);
					return;
				default:
					return;
				}
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18632) is true. Auto size defaults to false.
		/// The flag element, when present, sets it to true if its text is empty, and otherwise sets
		/// it to the result of IsTruthyFlag.
		/// </summary>
		private void ReadOleClientData(XmlElement element, OleObject oleObject)
		{
			if (FeatureFlags.iew(18632))
			{
				bool isAutoSize = false;
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
						if (localName.Equals(FeatureFlags.IUuZohKNx(422718)))
						{
							if (text != null && text != "")
							{
								isAutoSize = EnumConverters.IsTruthyFlag(text);
							}
							else
							{
								isAutoSize = true;
							}
						}
					}
				}
				oleObject.IsAutoSize = isAutoSize;
			}
		}

		/// <summary>
		/// Returns at once when FeatureFlags.iew(18636) is true. Shadow starts true, and either of
		/// two flag elements with a non-truthy value clears it. Once cleared it stays cleared,
		/// whatever follows.
		/// </summary>
		private void ReadGroupBox(XmlElement element, GroupBox groupBox)
		{
			if (FeatureFlags.iew(18636))
			{
				return;
			}
			bool shadow = true;
			XmlNodeList childNodes = element.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				if (childNodes[i] is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)childNodes[i];
					string localName = xmlElement.LocalName;
					string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
					if (localName.Equals(FeatureFlags.IUuZohKNx(422738)) || localName.Equals(FeatureFlags.IUuZohKNx(422758)))
					{
						if (!EnumConverters.IsTruthyFlag(text))
						{
							shadow = false;
						}
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(422780)))
					{
						groupBox.LinkedCell = text;
					}
				}
			}
			groupBox.Shadow = shadow;
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18640) is true. Shadow and checked state are
		/// gathered during the loop and set after it, so element order does not matter for them.
		/// The linked cell is passed through n1ebCka8k as soon as it is met.
		/// </summary>
		private void ReadRadioButton(XmlElement element, RadioButton radioButton)
		{
			if (FeatureFlags.iew(18640))
			{
				bool shadow = true;
				bool isChecked = false;
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
						if (localName.Equals(FeatureFlags.IUuZohKNx(422800)) || localName.Equals(FeatureFlags.IUuZohKNx(422820)))
						{
							if (!EnumConverters.IsTruthyFlag(text))
							{
								shadow = false;
							}
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422842)))
						{
							radioButton.n1ebCka8k(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422862)) && EnumConverters.IsTruthyFlag(text))
						{
							isChecked = true;
						}
					}
				}
				radioButton.Shadow = shadow;
				radioButton.RvXNiscUJ(isChecked);
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18644) is true. Most numeric settings are
		/// applied during the loop. Selection and the linked cell are held until the end, because
		/// they are applied only when an input range was accepted and they depend on the final
		/// selection type.
		/// </summary>
		private void ReadListBox(XmlElement element, ListBox listBox)
		{
			if (FeatureFlags.iew(18644))
			{
				bool shadow = true;
				bool hasInputRange = false;
				int selectedIndex = -1;
				string multiSelection = null;
				string linkedCell = null;
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
						if (localName.Equals(FeatureFlags.IUuZohKNx(422880)) || localName.Equals(FeatureFlags.IUuZohKNx(422900)))
						{
							if (!EnumConverters.IsTruthyFlag(text))
							{
								shadow = false;
							}
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422922)))
						{
							linkedCell = text;
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422942)))
						{
							listBox.method_75(EnumConverters.ParseInvariantInt(text));
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422952)))
						{
							listBox.method_77(EnumConverters.ParseInvariantInt(text));
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422962)))
						{
							listBox.method_79(EnumConverters.ParseInvariantInt(text));
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422972)))
						{
							listBox.ro6gtH6Pt(EnumConverters.ParseInvariantInt(text));
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422982)))
						{
							listBox.PageChange = EnumConverters.ParseInvariantInt(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(422994)))
						{
							// An input range containing the excluded substring is skipped
							// entirely. The selection and linked cell that follow then stay unset.
							if (text.IndexOf(FeatureFlags.IUuZohKNx(423016)) == -1)
							{
								listBox.InputRange = text;
								hasInputRange = true;
							}
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423028)))
						{
							selectedIndex = EnumConverters.ParseInvariantInt(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423038)))
						{
							multiSelection = text;
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423058)))
						{
							listBox.SelectionType = EnumConverters.ParseSelectionType(text);
						}
					}
				}
				listBox.Shadow = shadow;
				if (hasInputRange)
				{
					switch (listBox.SelectionType)
					{
					case SelectionType.Single:
						// The stored index is 1-based, and 0 or less means nothing is selected. A
						// stored 3 becomes SelectedIndex 2.
						if (selectedIndex > 0)
						{
							listBox.SelectedIndex = selectedIndex - 1;
						}
						break;
					case SelectionType.Multi:
						if (multiSelection != null)
						{
							string[] items = multiSelection.Split(new char[]
							{
								','
							});
							ArrayList selected = new ArrayList(items.Length);
							for (int j = 0; j < items.Length; j++)
							{
								// A comma list of 1-based indices becomes 0-based ushort values,
								// so "2, 5" gives 1 and 4. Parsing is invariant-culture and throws
								// on a non-number. A stored 0 wraps around when cast to ushort.
								selected.Add((ushort)(ushort.Parse(items[j].Trim(), CultureInfo.InvariantCulture) - 1));
							}
							listBox.method_73(selected);
						}
						break;
					// Extend selection applies both the single index and the multi-selection list,
					// in that order.
					case SelectionType.Extend:
						if (selectedIndex > 0)
						{
							listBox.SelectedIndex = selectedIndex - 1;
						}
						if (multiSelection != null)
						{
							string[] items2 = multiSelection.Split(new char[]
							{
								','
							});
							ArrayList selected2 = new ArrayList(items2.Length);
							for (int k = 0; k < items2.Length; k++)
							{
								selected2.Add((ushort)(ushort.Parse(items2[k].Trim(), CultureInfo.InvariantCulture) - 1));
							}
							listBox.method_73(selected2);
						}
						break;
					}
					if (linkedCell != null)
					{
						listBox.LinkedCell = linkedCell;
					}
				}
			}
		}

		/// <summary>
		/// Returns at once when FeatureFlags.iew(18648) is true. Unlike the scroll bar, values are
		/// applied in document order as they are met. Any ordering effect between current value and
		/// bounds depends on the order in the markup.
		/// </summary>
		private void ReadSpinner(XmlElement element, Spinner spinner)
		{
			if (FeatureFlags.iew(18648))
			{
				return;
			}
			bool shadow = true;
			XmlNodeList childNodes = element.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				if (childNodes[i] is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)childNodes[i];
					string localName = xmlElement.LocalName;
					string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
					if (!localName.Equals(FeatureFlags.IUuZohKNx(423076)) && !localName.Equals(FeatureFlags.IUuZohKNx(423096)))
					{
						if (localName.Equals(FeatureFlags.IUuZohKNx(423118)))
						{
							spinner.LinkedCell = text;
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423138)))
						{
							spinner.CurrentValue = EnumConverters.ParseInvariantInt(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423148)))
						{
							spinner.Min = EnumConverters.ParseInvariantInt(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423158)))
						{
							spinner.Max = EnumConverters.ParseInvariantInt(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423168)))
						{
							spinner.IncrementalChange = EnumConverters.ParseInvariantInt(text);
						}
						else if (localName.Equals(FeatureFlags.IUuZohKNx(423178)))
						{
							spinner.cZc9pZm9E(EnumConverters.ParseInvariantInt(text));
						}
					}
					else if (!EnumConverters.IsTruthyFlag(text))
					{
						shadow = false;
					}
				}
			}
			spinner.Shadow = shadow;
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18652) is true. Max, min and current value are
		/// stored as text and applied after the loop, in that fixed order, so the current value is
		/// always set after both bounds. The presence of the orientation element alone makes the
		/// bar horizontal, whatever its text.
		/// </summary>
		private void ReadScrollBar(XmlElement element, ScrollBar scrollBar)
		{
			if (FeatureFlags.iew(18652))
			{
				bool shadow = true;
				string currentValue = null;
				string min = null;
				string max = null;
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
						if (!localName.Equals(FeatureFlags.IUuZohKNx(423190)) && !localName.Equals(FeatureFlags.IUuZohKNx(423210)))
						{
							if (localName.Equals(FeatureFlags.IUuZohKNx(423232)))
							{
								scrollBar.LinkedCell = text;
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423252)))
							{
								currentValue = text;
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423262)))
							{
								min = text;
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423272)))
							{
								max = text;
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423282)))
							{
								scrollBar.IncrementalChange = EnumConverters.ParseInvariantInt(text);
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423292)))
							{
								scrollBar.PageChange = EnumConverters.ParseInvariantInt(text);
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423304)))
							{
								scrollBar.IsHorizontal = true;
							}
						}
						else if (!EnumConverters.IsTruthyFlag(text))
						{
							shadow = false;
						}
					}
				}
				scrollBar.Shadow = shadow;
				if (max != null)
				{
					scrollBar.Max = EnumConverters.ParseInvariantInt(max);
				}
				if (min != null)
				{
					scrollBar.Min = EnumConverters.ParseInvariantInt(min);
				}
				if (currentValue != null)
				{
					scrollBar.CurrentValue = EnumConverters.ParseInvariantInt(currentValue);
				}
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18656) is true. Item texts are collected in
		/// document order into ooVKiv6k6, replacing it only when at least one item exists. A
		/// positive 1-based selected index goes through eTONKwuqd as index minus one, and may be
		/// applied twice when there is both an input range and items.
		/// </summary>
		private void ReadComboBox(XmlElement element, ComboBox comboBox)
		{
			if (FeatureFlags.iew(18656))
			{
				bool shadow = true;
				bool hasInputRange = false;
				int selectedIndex = -1;
				string linkedCell = null;
				ArrayList items = new ArrayList();
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
						if (!localName.Equals(FeatureFlags.IUuZohKNx(423318)) && !localName.Equals(FeatureFlags.IUuZohKNx(423338)))
						{
							if (localName.Equals(FeatureFlags.IUuZohKNx(423360)))
							{
								linkedCell = text;
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423380)))
							{
								if (text.IndexOf(FeatureFlags.IUuZohKNx(423402)) == -1)
								{
									comboBox.InputRange = text;
									hasInputRange = true;
								}
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423414)))
							{
								selectedIndex = EnumConverters.ParseInvariantInt(text);
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423424)))
							{
								comboBox.DropDownLines = EnumConverters.ParseInvariantInt(text);
							}
							else if (localName.Equals(FeatureFlags.IUuZohKNx(423446)))
							{
								items.Add(text);
							}
						}
						else if (!EnumConverters.IsTruthyFlag(text))
						{
							shadow = false;
						}
					}
				}
				comboBox.Shadow = shadow;
				if (hasInputRange && selectedIndex > 0)
				{
					comboBox.eTONKwuqd(selectedIndex - 1);
				}
				int count = items.Count;
				if (count > 0)
				{
					comboBox.ooVKiv6k6 = new string[count];
					for (int j = 0; j < count; j++)
					{
						string item = (string)items[j];
						comboBox.ooVKiv6k6[j] = item;
					}
					if (selectedIndex > 0)
					{
						comboBox.eTONKwuqd(selectedIndex - 1);
					}
				}
				if (linkedCell != null)
				{
					comboBox.LinkedCell = linkedCell;
				}
			}
		}

		/// <summary>
		/// Only the linked cell is read. A repeated element overwrites the earlier value.
		/// </summary>
		private void ReadButton(XmlElement element, Button button)
		{
			XmlNodeList childNodes = element.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				if (childNodes[i] is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)childNodes[i];
					string localName = xmlElement.LocalName;
					string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
					if (localName.Equals(FeatureFlags.IUuZohKNx(423466)))
					{
						button.LinkedCell = text;
					}
				}
			}
		}

		private void ReadLabel(XmlElement element, Label label)
		{
			XmlNodeList childNodes = element.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				if (childNodes[i] is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)childNodes[i];
					string localName = xmlElement.LocalName;
					string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
					if (localName.Equals(FeatureFlags.IUuZohKNx(423486)))
					{
						label.LinkedCell = text;
					}
				}
			}
		}

		/// <summary>
		/// Returns at once when FeatureFlags.iew(18660) is true. Two flag elements clear
		/// move-with-cells and size-with-cells: an empty text clears the flag, and otherwise the
		/// flag becomes the negation of IsTruthyFlag. Lock, print, macro and formula settings are
		/// applied as met.
		/// </summary>
		private void ReadAnchor(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18660))
			{
				return;
			}
			bool moveWithCells = true;
			bool sizeWithCells = true;
			string[] anchor = null;
			XmlNodeList childNodes = element.ChildNodes;
			for (int i = 0; i < childNodes.Count; i++)
			{
				if (childNodes[i] is XmlElement)
				{
					XmlElement xmlElement = (XmlElement)childNodes[i];
					string localName = xmlElement.LocalName;
					string text = XmlDocumentLoader.GetInnerText(xmlElement).Trim();
					if (localName.Equals(FeatureFlags.IUuZohKNx(423506)))
					{
						anchor = text.Split(new char[]
						{
							','
						});
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(423522)))
					{
						if (text != null && text != "")
						{
							moveWithCells = !EnumConverters.IsTruthyFlag(text);
						}
						else
						{
							moveWithCells = false;
						}
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(423552)))
					{
						if (text != null && text != "")
						{
							sizeWithCells = !EnumConverters.IsTruthyFlag(text);
						}
						else
						{
							sizeWithCells = false;
						}
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(423582)))
					{
						if (FeatureFlags.IUuZohKNx(423598).Equals(text))
						{
							shape.IsLocked = false;
						}
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(423612)))
					{
						if (FeatureFlags.IUuZohKNx(423638).Equals(text))
						{
							shape.IsPrintable = false;
						}
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(423652)))
					{
						shape.SetMacroName(text);
					}
					else if (localName.Equals(FeatureFlags.IUuZohKNx(423674)))
					{
						shape.SetFormula(text);
					}
				}
			}
			// Comment shapes keep their own placement and anchor. Only the lock, print, macro and
			// formula settings above reach them.
			if (shape.MsoDrawingType == MsoDrawingType.Comment)
			{
				return;
			}
			// Placement table: both flags true gives MoveAndSize, move only gives Move, size only
			// also gives MoveAndSize, and neither gives FreeFloating.
			if (moveWithCells)
			{
				if (sizeWithCells)
				{
					shape.Placement = PlacementType.MoveAndSize;
				}
				else
				{
					shape.Placement = PlacementType.Move;
				}
			}
			else if (sizeWithCells)
			{
				shape.Placement = PlacementType.MoveAndSize;
			}
			else
			{
				shape.Placement = PlacementType.FreeFloating;
			}
			// The anchor needs at least eight comma-separated integers. They are passed in the
			// order 2, 3, 0, 1, 6, 7, 4, 5, swapping each adjacent pair, so "a,b,c,d,e,f,g,h"
			// reaches SetMarkupAnchor as c,d,a,b,g,h,e,f.
			shape.SetMarkupAnchor(EnumConverters.ParseInvariantInt(anchor[2]), EnumConverters.ParseInvariantInt(anchor[3]), EnumConverters.ParseInvariantInt(anchor[0]), EnumConverters.ParseInvariantInt(anchor[1]), EnumConverters.ParseInvariantInt(anchor[6]), EnumConverters.ParseInvariantInt(anchor[7]), EnumConverters.ParseInvariantInt(anchor[4]), EnumConverters.ParseInvariantInt(anchor[5]));
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18664) is true. Three exact check values map to
		/// Checked, UnChecked and Mixed, and any other value leaves the state unchanged. Shadow
		/// starts true and is cleared by a non-truthy flag element.
		/// </summary>
		private void ReadCheckBox(XmlElement element, CheckBox checkBox)
		{
			if (FeatureFlags.iew(18664))
			{
				bool shadow = true;
				XmlNodeList childNodes = element.ChildNodes;
				for (int i = 0; i < childNodes.Count; i++)
				{
					if (childNodes[i] is XmlElement)
					{
						XmlElement xmlElement = (XmlElement)childNodes[i];
						string localName = xmlElement.LocalName;
						string text = EnumConverters.DecodeName(XmlDocumentLoader.GetInnerText(xmlElement));
						if (localName.Equals(FeatureFlags.IUuZohKNx(423694)))
						{
							if (FeatureFlags.IUuZohKNx(423712).Equals(text))
							{
								checkBox.RvXNiscUJ(CheckValueType.Checked);
							}
							else if (FeatureFlags.IUuZohKNx(423718).Equals(text))
							{
								checkBox.RvXNiscUJ(CheckValueType.UnChecked);
							}
							else if (FeatureFlags.IUuZohKNx(423724).Equals(text))
							{
								checkBox.RvXNiscUJ(CheckValueType.Mixed);
							}
						}
						else if (!localName.Equals(FeatureFlags.IUuZohKNx(423730)) && !localName.Equals(FeatureFlags.IUuZohKNx(423750)))
						{
							if (localName.Equals(FeatureFlags.IUuZohKNx(423772)))
							{
								checkBox.LinkedCell = text;
							}
						}
						else if (!EnumConverters.IsTruthyFlag(text))
						{
							shadow = false;
						}
					}
				}
				checkBox.Shadow = shadow;
			}
		}

		/// <summary>
		/// The body runs only when FeatureFlags.iew(18668) is true. Nothing is changed on an
		/// invisible line. A dash value without spaces goes through ParseLegacyDashStyle. A spaced
		/// value is accepted only if it equals one of two fixed strings, and all others are
		/// ignored.
		/// </summary>
		private void ReadStroke(XmlElement element, Shape shape)
		{
			if (FeatureFlags.iew(18668))
			{
				string dashStyle = EnumConverters.GetAttributeValue(element, FeatureFlags.IUuZohKNx(423792));
				string lineStyle = EnumConverters.GetAttributeValue(element, FeatureFlags.IUuZohKNx(423814));
				MsoLineFormat lineFormat = shape.LineFormat;
				if (!lineFormat.IsVisible)
				{
					return;
				}
				if (lineStyle != null)
				{
					lineFormat.Style = EnumConverters.ParseLineStyleName(lineStyle);
				}
				if (dashStyle != null)
				{
					if (dashStyle.IndexOf(' ') == -1)
					{
						lineFormat.DashStyle = EnumConverters.ParseLegacyDashStyle(dashStyle);
					}
					else if (dashStyle == FeatureFlags.IUuZohKNx(423836))
					{
						lineFormat.DashStyle = MsoLineDashStyle.SquareDot;
					}
					else if (dashStyle == FeatureFlags.IUuZohKNx(423846))
					{
						lineFormat.DashStyle = MsoLineDashStyle.RoundDot;
					}
				}
			}
		}

		/// <summary>
		/// Accepts three forms, tried in order: a palette index between '[' and ']', a hex value
		/// after '#', or one of sixteen case-insensitive color names. Unknown names and any
		/// exception, such as an empty string failing on value[0], give Color.Empty, which callers
		/// treat as no color.
		/// </summary>
		private Color ParseColor(string value, WorksheetCollection worksheets)
		{
			Color result = Color.Empty;
			try
			{
				int openIndex = value.IndexOf('[');
				int closeIndex = value.IndexOf(']');
				// Only the first '[' and the first ']' are used, and their content must parse as
				// an integer. A missing worksheets collection sends bracketed values down the
				// other branches.
				if (openIndex != -1 && closeIndex != -1 && worksheets != null)
				{
					int index = EnumConverters.ParseInvariantInt(value.Substring(openIndex + 1, closeIndex - openIndex - 1));
					result = worksheets.GetPalette().GetColorByCode(index);
				}
				else if (value[0] == '#')
				{
					// A short form with three digits doubles each digit after a prefix, so "#1a3"
					// gives the digits 11aa33. The first character is then removed before hex
					// parsing.
					if (value.Length == 4)
					{
						value = string.Concat(new object[]
						{
							FeatureFlags.IUuZohKNx(423856),
							value[1],
							value[1],
							value[2],
							value[2],
							value[3],
							value[3]
						});
					}
					result = EnumConverters.ParseHexColor(value.Substring(1));
				}
				else
				{
					string text = value.ToLower();
					// The name table is built once and stored in the shared static LookupCache, so
					// later calls from any importer reuse it.
					if (Caches.LookupCache.ahmIqMqRGw == null)
					{
						Dictionary<string, int> dictionary = new Dictionary<string, int>(16);
						dictionary.Add(FeatureFlags.IUuZohKNx(423862), 0);
						dictionary.Add(FeatureFlags.IUuZohKNx(423876), 1);
						dictionary.Add(FeatureFlags.IUuZohKNx(423892), 2);
						dictionary.Add(FeatureFlags.IUuZohKNx(423904), 3);
						dictionary.Add(FeatureFlags.IUuZohKNx(423918), 4);
						dictionary.Add(FeatureFlags.IUuZohKNx(423934), 5);
						dictionary.Add(FeatureFlags.IUuZohKNx(423944), 6);
						dictionary.Add(FeatureFlags.IUuZohKNx(423960), 7);
						dictionary.Add(FeatureFlags.IUuZohKNx(423978), 8);
						dictionary.Add(FeatureFlags.IUuZohKNx(423992), 9);
						dictionary.Add(FeatureFlags.IUuZohKNx(424004), 10);
						dictionary.Add(FeatureFlags.IUuZohKNx(424018), 11);
						dictionary.Add(FeatureFlags.IUuZohKNx(424034), 12);
						dictionary.Add(FeatureFlags.IUuZohKNx(424046), 13);
						dictionary.Add(FeatureFlags.IUuZohKNx(424058), 14);
						dictionary.Add(FeatureFlags.IUuZohKNx(424070), 15);
						Caches.LookupCache.ahmIqMqRGw = dictionary;
					}
					int colorIndex;
					if (Caches.LookupCache.ahmIqMqRGw.TryGetValue(text, out colorIndex))
					{
						switch (colorIndex)
						{
						case 0:
							return Color.Black;
						case 1:
							return Color.Silver;
						case 2:
							return Color.Gray;
						case 3:
							return Color.White;
						case 4:
							return Color.Maroon;
						case 5:
							return Color.Red;
						case 6:
							return Color.Purple;
						case 7:
							return Color.Fuchsia;
						case 8:
							return Color.Green;
						case 9:
							return Color.Lime;
						case 10:
							return Color.Olive;
						case 11:
							return Color.Yellow;
						case 12:
							return Color.Navy;
						case 13:
							return Color.Blue;
						case 14:
							return Color.Teal;
						case 15:
							return Color.Aqua;
						}
					}
					return Color.Empty;
				}
			}
			catch
			{
				return result;
			}
			return result;
		}

		/// <summary>
		/// Returns the live list, not a copy. It holds the relationship values collected so far, so
		/// it is complete only after ImportRootElements has run.
		/// </summary>
		internal ArrayList GetUsedRelationships()
		{
			return this.usedRelationships;
		}

		private WorksheetRegistry registry;

		private SheetLoadContexts.SheetContext sheetContext;

		private PackageArchives.PackageArchive package;

		/// <summary>
		/// Null when the drawing part could not be parsed, even after the fallback rewrite.
		/// </summary>
		private XmlDocument drawingDocument;

		/// <summary>
		/// Keys are the relationship ids searched for in element markup. Values are what gets
		/// recorded as used. The table is also what MappingParser resolves ids against.
		/// </summary>
		private Hashtable relationships;

		/// <summary>
		/// Captured from the workbook's worksheets at construction and used for all style and
		/// stroke length conversions.
		/// </summary>
		private int dpi;

		/// <summary>
		/// Holds distinct relationship values, in first-seen order.
		/// </summary>
		private ArrayList usedRelationships;
	}
}
