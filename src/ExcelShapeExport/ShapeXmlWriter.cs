/*
 * Serializes one spreadsheet shape as DrawingML markup through a shared XmlTextWriter. WriteShape
 * and WriteTextShape open an anchor element chosen by the context's anchor type and write its
 * position. They then write the shape body, add client data and close the anchor; nested group
 * children skip the anchor wrapper and the client data. WriteShape calls four body writers in
 * turn, and each returns at once unless the shape's drawing type fits it. Groups recurse through a
 * fresh writer per child. Many parts prefer raw markup kept from the source (GetOriginalXml), with
 * ShouldGenerate deciding per field whether to regenerate. Pixel positions and sizes become EMU
 * using DPI values read from the workbook.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Xml;

using AdjustValues;
using Anchoring;
using Anchors;
using App.CellFormatting;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using ChartText;
using ChartXmlWriter;
using Colors;
using CommentText;
using CustomProperties;
using ErrorValues;
using Escher;
using Fields;
using FieldSelection;
using ShapeFields;
using Keys;
using Paths;
using Presets;
using Resources2;
using RichTextFormatting;
using ShapeGeometry;
using ShapeModel;
using RecordPlacement;
using Shapes.Drawing;
using ShapeStyling;
using TextWriting;
using Units;
using StreamKeyFormatting;
using ColorChannelTests;
using DrawingUnitConstants;
using PresetGeometry = PresetGeometries.PresetGeometry;

namespace ExcelShapeExport
{
	/// <summary>
	/// Writes a shape as DrawingML into the drawing part of an XLSX package.
	/// </summary>
	internal partial class ShapeXmlWriter
	{
		/// <summary>
		/// Carries the shape, anchor type, nesting flag, relationship ids, shape id and owner
		/// worksheet; every writer method reads from it.
		/// </summary>
		private ShapeContext context;
		private string anchorNamespace;
		private string namespaceUri;
		/// <summary>
		/// Horizontal DPI read once in the constructor; the anchor writers use it for both
		/// horizontal and vertical pixel-to-EMU conversions, while WriteTransform reads its own
		/// vertical DPI.
		/// </summary>
		private int dpiX;
		private Shape shape;
		private string elementName;
		private string prefix;
		/// <summary>
		/// Source of original markup per field; while it or its Contact is null, GetOriginalXml
		/// returns null and ShouldGenerate falls back to true, so every part is generated from the
		/// shape model.
		/// </summary>
		private FieldSelector originalFields;
		/// <summary>
		/// Handed on unchanged to each child context when a group writes its members.
		/// </summary>
		private ChartLookup chartLookup;

		/// <summary>
		/// A writer of the context's shape. Shapes are written with the spreadsheet drawing
		/// prefix that the drawing part declares; a shape on a chart is placed in the chart
		/// drawing namespace.
		/// </summary>
		internal ShapeXmlWriter(ShapeContext context)
		{
			this.context = context;
			this.shape = context.Shape;
			this.chartLookup = context.Lookup;
			// Prepended only to the structural shape elements; geometry, fill, line and text run
			// elements are written without it.
			this.prefix = "xdr:";
			// Written as an attribute value on RelativeSize anchors in both WriteShape and
			// WriteTextShape.
			this.anchorNamespace = "http://schemas.openxmlformats.org/drawingml/2006/chartDrawing";
			Worksheet sheet = context.Owner;
			// Without an owner worksheet 96 is used; the other methods that read
			// context.Owner.Workbook still need an owner.
			this.dpiX = sheet == null ? 96 : sheet.Workbook.Worksheets.GetHorizontalDpi();
		}

		#region Main Structure
		/// <summary>
		/// Public entry for ordinary shapes: anchor wrapper, then one body element chosen by
		/// drawing type, then client data.
		/// </summary>
		internal void WriteShape(XmlTextWriter writer)
		{
			// Group children are written inside the parent's group element, so they get neither an
			// anchor wrapper nor client data of their own.
			if (!context.IsNested)
			{
				// Every anchor type other than Absolute, RelativeSize and OneCell, TwoCell
				// included, falls to the default element. Only RelativeSize also gets the
				// namespace attribute, and it must be written before any child content.
				switch (context.AnchorType)
				{
					case AnchorType.Absolute:
						writer.WriteStartElement(FeatureFlags.GetString(559494));
						break;
					case AnchorType.RelativeSize:
						writer.WriteStartElement(FeatureFlags.GetString(559534));
						writer.WriteAttributeString(FeatureFlags.GetString(559572), anchorNamespace);
						break;
					case AnchorType.OneCell:
						writer.WriteStartElement(FeatureFlags.GetString(559594));
						break;
					default:
						writer.WriteStartElement(FeatureFlags.GetString(559456));
						break;
				}

				// A TwoCell anchor is never Absolute, so the first clause always holds here; the
				// placement attribute is written only for two-cell anchors whose placement is not
				// MoveAndSize.
				if ((shape.MsoDrawingType != MsoDrawingType.Chart || context.AnchorType != AnchorType.Absolute)
					&& context.AnchorType == AnchorType.TwoCell && shape.Placement != PlacementType.MoveAndSize)
				{
					string placement = EnumConverters.PlacementToString(shape.Placement);
					writer.WriteAttributeString(FeatureFlags.GetString(559632), placement);
				}
				// The position children must follow the anchor's attributes and precede the shape
				// body inside the anchor element.
				WriteAnchorPosition(writer);
			}

			// Each writer tests the drawing type itself and returns without output when it does
			// not match, so the call order here fixes the element order whenever more than one
			// writes.
			WriteGraphicFrame(writer);
			WritePicture(writer);
			WriteGroupShape(writer);
			WriteAutoShape(writer);

			if (!context.IsNested)
			{
				// Client data is written after the body and before the anchor element is closed.
				WriteClientData(writer);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Same anchor wrapper as WriteShape, built from its own set of strings, but the body is
		/// always the text effect shape, whatever the drawing type.
		/// </summary>
		internal void WriteTextShape(XmlTextWriter writer)
		{
			if (!context.IsNested)
			{
				switch (context.AnchorType)
				{
					case AnchorType.Absolute:
						writer.WriteStartElement(FeatureFlags.GetString(559686));
						break;
					case AnchorType.RelativeSize:
						writer.WriteStartElement(FeatureFlags.GetString(559726));
						writer.WriteAttributeString(FeatureFlags.GetString(559764), anchorNamespace);
						break;
					case AnchorType.OneCell:
						writer.WriteStartElement(FeatureFlags.GetString(559786));
						break;
					default:
						writer.WriteStartElement(FeatureFlags.GetString(559648));
						break;
				}

				if ((shape.MsoDrawingType != MsoDrawingType.Chart || context.AnchorType != AnchorType.Absolute)
					&& context.AnchorType == AnchorType.TwoCell && shape.Placement != PlacementType.MoveAndSize)
				{
					string placement = EnumConverters.PlacementToString(shape.Placement);
					writer.WriteAttributeString(FeatureFlags.GetString(559824), placement);
				}
				WriteAnchorPosition(writer);
			}

			WriteTextEffectShape(writer);

			if (!context.IsNested)
			{
				WriteClientData(writer);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Writes the group element, its non-visual and shape properties, then each member through
		/// a new ShapeXmlWriter that shares this XmlTextWriter.
		/// </summary>
		private void WriteGroupShape(XmlTextWriter writer)
		{
			if (shape.MsoDrawingType != MsoDrawingType.Group)
				return;

			writer.WriteStartElement(prefix + FeatureFlags.GetString(559840));
			WriteGroupNonVisualProperties(writer);
			WriteShapeProperties(writer);

			GroupShape group = (GroupShape)shape;
			// Members are written in the order of this array; an empty array yields a group
			// holding only its own properties.
			Shape[] children = group.GetGroupedShapes();
			foreach (Shape child in children)
			{
				ShapeContext childContext = new ShapeContext(chartLookup, child);
				// Marking the child as nested stops it from opening an anchor or writing client
				// data inside this group.
				childContext.IsNested = true;
				ShapeXmlWriter childWriter = new ShapeXmlWriter(childContext);
				childWriter.WriteShape(writer);
			}

			writer.WriteEndElement();
		}

		private void WriteGroupNonVisualProperties(XmlTextWriter writer)
		{
			writer.WriteStartElement(prefix + FeatureFlags.GetString(559856));
			WriteNonVisualDrawingProperties(writer);

			// When original non-visual shape properties exist they replace the generated block
			// entirely, lock attributes included.
			string original = GetOriginalXml(FieldFlags.NonVisualShapeProperties);
			if (original != null)
				writer.WriteRaw(original);
			else
			{
				writer.WriteStartElement(prefix + FeatureFlags.GetString(559880));
				writer.WriteStartElement(FeatureFlags.GetString(559906));
				// The lock attribute appears only for a locked aspect ratio, so an unlocked group
				// gets an empty locks element.
				if (shape.IsLockAspectRatio)
					writer.WriteAttributeString(FeatureFlags.GetString(559934), FeatureFlags.GetString(559966));
				writer.WriteEndElement();
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private void WriteClientData(XmlTextWriter writer)
		{
			// Shapes anchored by relative size get no client data at all.
			if (context.AnchorType == AnchorType.RelativeSize)
				return;

			// Original client data wins and is copied raw; the generated form below is used only
			// without it.
			string original = GetOriginalXml(FieldFlags.ClientData);
			if (original != null)
			{
				writer.WriteRaw(original);
				return;
			}

			writer.WriteStartElement(FeatureFlags.GetString(559972));
			// Attributes appear only for an unlocked or non-printable shape, so a default shape
			// yields an empty element.
			if (!shape.IsLocked)
				writer.WriteAttributeString(FeatureFlags.GetString(560004), FeatureFlags.GetString(560038));
			if (!shape.IsPrintable)
				writer.WriteAttributeString(FeatureFlags.GetString(560044), FeatureFlags.GetString(560080));
			writer.WriteEndElement();
		}

		/// <summary>
		/// Reads the writer's own shape field. It is true only when the shape record's properties
		/// carry the connector flag and then either the drawing type is Line or the auto shape type
		/// is one of the listed line and connector types. The null checks short-circuit, so a shape
		/// without a record or properties is never a connector. WriteAutoShape and
		/// WriteNonVisualProperties both call this to choose between connector and shape elements,
		/// so the two choices always agree.
		/// </summary>
		private bool IsConnector(Shape target)
		{
			if (shape.GetShapeRecord() != null && shape.GetShapeRecord().ShapeProperties() != null
				&& shape.GetShapeRecord().ShapeProperties().IsConnector)
			{
				if (shape.MsoDrawingType == MsoDrawingType.Line)
					return true;

				switch (shape.AutoShapeType)
				{
					case AutoShapeType.Line:
					case AutoShapeType.StraightConnector:
					case AutoShapeType.BentConnector2:
					case AutoShapeType.ElbowConnector:
					case AutoShapeType.BentConnector4:
					case AutoShapeType.BentConnector5:
					case AutoShapeType.CurvedConnector2:
					case AutoShapeType.CurvedConnector:
					case AutoShapeType.CurvedConnector4:
					case AutoShapeType.CurvedConnector5:
						return true;
				}
			}
			return false;
		}

		private void WriteAutoShape(XmlTextWriter writer)
		{
			// Pictures have their own body writer and are excluded here.
			if (shape.MsoDrawingType == MsoDrawingType.Picture)
				return;

			// Text boxes, shapes the converter reports as auto shapes, and non-group shapes of
			// type NotPrimitive (custom geometry) all get this body.
			if (shape.MsoDrawingType == MsoDrawingType.TextBox || EnumConverters.IsAutoShape(shape)
				|| (shape.MsoDrawingType != MsoDrawingType.Group && shape.AutoShapeType == AutoShapeType.NotPrimitive))
			{
				bool isConnector = IsConnector(shape);
				if (isConnector)
					writer.WriteStartElement(prefix + FeatureFlags.GetString(560086));
				else
					writer.WriteStartElement(prefix + FeatureFlags.GetString(560102));

				// Macro attributes go onto the element just opened, so this call must come before
				// any child element is written.
				WriteMacroAttributes(writer);
				WriteNonVisualProperties(writer);
				WriteShapeProperties(writer);
				WriteStyle(writer);
				// Connectors are written without a text body.
				if (!isConnector)
					WriteTextBody(writer);

				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Always writes one shape element with a text effect body, whatever the drawing type;
		/// WriteTextShape is its only caller shown.
		/// </summary>
		private void WriteTextEffectShape(XmlTextWriter writer)
		{
			writer.WriteStartElement(prefix + FeatureFlags.GetString(560112));
			WriteMacroAttributes(writer);
			WriteNonVisualProperties(writer);
			WriteTextEffectShapeProperties(writer);
			WriteTextEffectBody(writer);
			writer.WriteEndElement();
		}

		private void WriteStyle(XmlTextWriter writer)
		{
			// Without style references no style element is written.
			ShapeGeometryPath styleRefs = shape.GetStyleReferences();
			if (styleRefs == null)
				return;

			// Writes four references in fixed order: line, fill, effect and font. Each holds an
			// index attribute and a color child, and -1 is passed as WriteColorElement's index
			// argument for all four.
			writer.WriteStartElement(prefix + FeatureFlags.GetString(560122));

			writer.WriteStartElement(FeatureFlags.GetString(560138));
			writer.WriteAttributeString(FeatureFlags.GetString(560156), styleRefs.LineReference.Index);
			ShapeFormatWriter.WriteColorElement(writer, styleRefs.LineReference.Color, -1, context.Owner.Workbook);
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(560166));
			writer.WriteAttributeString(FeatureFlags.GetString(560188), styleRefs.FillReference.Index);
			ShapeFormatWriter.WriteColorElement(writer, styleRefs.FillReference.Color, -1, context.Owner.Workbook);
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(560198));
			writer.WriteAttributeString(FeatureFlags.GetString(560224), styleRefs.EffectReference.Index);
			ShapeFormatWriter.WriteColorElement(writer, styleRefs.EffectReference.Color, -1, context.Owner.Workbook);
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(560234));
			writer.WriteAttributeString(FeatureFlags.GetString(560256), styleRefs.FontReference.Index);
			ShapeFormatWriter.WriteColorElement(writer, styleRefs.FontReference.Color, -1, context.Owner.Workbook);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		/// <summary>
		/// Both the element name here and the generated block below depend on IsConnector, which is
		/// evaluated twice with the same result.
		/// </summary>
		private void WriteNonVisualProperties(XmlTextWriter writer)
		{
			if (IsConnector(shape))
				writer.WriteStartElement(prefix + FeatureFlags.GetString(560266));
			else
				writer.WriteStartElement(prefix + FeatureFlags.GetString(560290));

			WriteNonVisualDrawingProperties(writer);

			// Original non-visual shape properties replace the generated block; when there are
			// none, connectors get no block at all.
			string original = GetOriginalXml(FieldFlags.NonVisualShapeProperties);
			if (original != null)
				writer.WriteRaw(original);
			else if (!IsConnector(shape))
			{
				writer.WriteStartElement(prefix + FeatureFlags.GetString(560308));
				// Text boxes get an extra attribute on the properties element and an extra lock
				// attribute on the child.
				if (shape.MsoDrawingType == MsoDrawingType.TextBox)
					writer.WriteAttributeString(FeatureFlags.GetString(560328), FeatureFlags.GetString(560342));

				writer.WriteStartElement(FeatureFlags.GetString(560348));
				if (shape.IsLockAspectRatio)
					writer.WriteAttributeString(FeatureFlags.GetString(560370), FeatureFlags.GetString(560402));
				if (shape.MsoDrawingType == MsoDrawingType.TextBox)
					writer.WriteAttributeString(FeatureFlags.GetString(560408), FeatureFlags.GetString(560448));
				writer.WriteEndElement();

				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}
		#endregion

		#region TextBody
		/// <summary>
		/// Chooses among three paragraph paths. A text box whose body has characters but no rich
		/// text uses plain paragraphs; other text boxes use formatted paragraphs from a text box
		/// snapshot; other shapes use a snapshot of their text body.
		/// </summary>
		private void WriteTextParagraphs(XmlTextWriter writer)
		{
			CommentTextBody textBody = shape.GetTextBody();
			if (textBody != null)
			{
				TextLabelSnapshot snapshot = null;
				if (shape.MsoDrawingType == MsoDrawingType.TextBox)
				{
					snapshot = TextLabelSnapshot.FromTextBox((TextBox)shape, context.Owner.Workbook);
					if (textBody.GetRichText() == null && textBody.GetCharacterCount() > 0)
					{
						ParagraphWriter.WritePlainParagraphs(writer, snapshot);
						return;
					}
					ParagraphWriter.WriteParagraphs(writer, snapshot);
					return;
				}

				snapshot = TextLabelSnapshot.FromShapeData(textBody, context.Owner.Workbook);
				ParagraphWriter.WriteParagraphs(writer, snapshot);
				return;
			}

			// With no text body an empty element is written instead; WriteElementString with a
			// null value emits an empty element.
			writer.WriteElementString(FeatureFlags.GetString(560454), null);
		}

		/// <summary>
		/// Builds the text effect paragraph: optional preset text warp, run properties derived from
		/// the effect and shadow, the latin and east-asian font names, then the effect text.
		/// </summary>
		private void WriteTextEffectParagraphs(XmlTextWriter writer)
		{
			TextEffectFormat effect = shape.TextEffect;
			writer.WriteStartElement(FeatureFlags.GetString(560464));

			string presetName = TextEffectFormat.GetPresetName(effect.GetPresetShape());
			// The preset element is skipped when the effect's preset shape has no name.
			if (presetName != null)
			{
				writer.WriteStartElement(FeatureFlags.GetString(560474));
				writer.WriteAttributeString(FeatureFlags.GetString(560488), presetName);
				writer.WriteEndElement();
			}

			writer.WriteStartElement(FeatureFlags.GetString(560500));
			writer.WriteStartElement(FeatureFlags.GetString(560510));
			// Font size is written times 100, so 36 becomes 3600.
			writer.WriteAttributeString(FeatureFlags.GetString(560524), EnumConverters.IntToString(effect.FontSize * 100));

			if (effect.FontItalic)
				writer.WriteAttributeString(FeatureFlags.GetString(560532), FeatureFlags.GetString(560538));

			if (effect.FontBold)
				writer.WriteAttributeString(FeatureFlags.GetString(560544), FeatureFlags.GetString(560550));

			if (effect.HasFontShadow())
				writer.WriteAttributeString(FeatureFlags.GetString(560556), FeatureFlags.GetString(560568));

			// Character spacing is relative to 1. Below 1 the deviation is halved: size 36 and
			// spacing 0.8 give 3600 × −0.2 / 2 = −360. Above 1 it is not halved: spacing 1.2 gives
			// 720. Exactly 1 writes a fixed value.
			double spacing = effect.GetCharacterSpacing();
			if (spacing < 1d)
				writer.WriteAttributeString(FeatureFlags.GetString(560576), EnumConverters.IntToString((int)(effect.FontSize * 100 * (spacing - 1d) / 2d)));
			else if (spacing == 1d)
				writer.WriteAttributeString(FeatureFlags.GetString(560586), FeatureFlags.GetString(560596));
			else
				writer.WriteAttributeString(FeatureFlags.GetString(560602), EnumConverters.IntToString((int)(effect.FontSize * 100 * (spacing - 1d))));

			// Line and fill are written inside the run properties; WriteFill may change the
			// shape's fill before writing it.
			WriteLine(writer);
			WriteFill(writer);

			ShapeStyle shadow = shape.GetShadowStyle();
			// The shadow block is written only when the shadow style's IsLocked reports true.
			if (shadow.IsLocked())
			{
				writer.WriteStartElement(FeatureFlags.GetString(560612));
				writer.WriteStartElement(FeatureFlags.GetString(560638));

				double offsetX = shadow.GetMarginLeft();
				double offsetY = shadow.GetMarginTop();
				// Distance is the length of the offset vector converted with EmuPerPoint; offsets
				// 3 and 4 give 5 × EmuPerPoint.
				double distance = Math.Sqrt(offsetX * offsetX + offsetY * offsetY);
				writer.WriteAttributeString(FeatureFlags.GetString(560664), EnumConverters.IntToString((int)(distance * DesignatorStrings.EmuPerPoint)));

				string alignment;
				double direction = 0d;
				// Atan returns −90 to 90 degrees, and the branches shift it into a full turn.
				// Offsets (1, −1) give −45 + 360 = 315; (−1, 1) give −45 + 180 = 135. With a zero
				// X offset the result is 90 for positive Y and −90 otherwise, zero Y included.
				if (offsetX != 0d)
				{
					direction = Math.Atan(offsetY / offsetX) / Math.PI * 180d;
					if (offsetX > 0d)
					{
						if (!(offsetY >= 0d))
							direction += 360d;
					}
					else if (offsetY >= 0d)
						direction += 180d;
					else
						direction += 180d;
				}
				else if (offsetY > 0d)
					direction = 90d;
				else
					direction = -90d;
				writer.WriteAttributeString(FeatureFlags.GetString(560694), EnumConverters.IntToString((int)(direction * DesignatorStrings.AngleUnit)));

				// Scales are written only when they differ from 1, as multiples of PercentUnit.
				double scaleX = shadow.GetScaleX();
				if (scaleX != 1d)
					writer.WriteAttributeString(FeatureFlags.GetString(560704), EnumConverters.IntToString((int)(scaleX * DesignatorStrings.PercentUnit)));

				double scaleY = shadow.GetScaleY();
				if (scaleY != 1d)
					writer.WriteAttributeString(FeatureFlags.GetString(560712), EnumConverters.IntToString((int)(scaleY * DesignatorStrings.PercentUnit)));

				// The skew angle is atan of the value in degrees times AngleUnit; a value of 1
				// gives 45 × AngleUnit, and zero writes nothing.
				double skew = shadow.GetOffsetX();
				if (skew != 0d)
					writer.WriteAttributeString(FeatureFlags.GetString(560720), EnumConverters.IntToString((int)(Math.Atan(skew) / Math.PI * 180d * DesignatorStrings.AngleUnit)));

				double originX = shadow.GetSpacingTop();
				double originY = shadow.GetSpacingBottom();
				// The sign of each origin coordinate (positive, zero or negative) selects one of
				// nine alignment strings.
				if (originX > 0d)
				{
					if (originY > 0d)
						alignment = FeatureFlags.GetString(560736);
					else if (originY == 0d)
						alignment = FeatureFlags.GetString(560744);
					else
						alignment = FeatureFlags.GetString(560750);
				}
				else if (originX == 0d)
				{
					if (originY > 0d)
						alignment = FeatureFlags.GetString(560758);
					else if (originY == 0d)
						alignment = FeatureFlags.GetString(560764);
					else
						alignment = FeatureFlags.GetString(560774);
				}
				else if (originY > 0d)
					alignment = FeatureFlags.GetString(560780);
				else if (originY == 0d)
					alignment = FeatureFlags.GetString(560788);
				else
					alignment = FeatureFlags.GetString(560794);

				// The alignment attribute is skipped when the chosen string is empty.
				if (alignment != "")
					writer.WriteAttributeString(FeatureFlags.GetString(560802), alignment);

				writer.WriteStartElement(FeatureFlags.GetString(560814));
				// The shadow color is written as hex with an alpha child of opacity times
				// PercentUnit.
				writer.WriteAttributeString(FeatureFlags.GetString(560836), EnumConverters.ColorToHex(shadow.GetForeColor()));
				writer.WriteStartElement(FeatureFlags.GetString(560846));
				writer.WriteAttributeString(FeatureFlags.GetString(560864), EnumConverters.IntToString((int)(shadow.GetOpacity() * DesignatorStrings.PercentUnit)));
				writer.WriteEndElement();
				writer.WriteEndElement();

				writer.WriteEndElement();
				writer.WriteEndElement();
			}

			// The same font name is written into two separate font elements; nothing is written
			// when the name is null.
			if (effect.FontName != null)
			{
				writer.WriteStartElement(FeatureFlags.GetString(560874));
				writer.WriteAttributeString(FeatureFlags.GetString(560892), effect.FontName);
				writer.WriteEndElement();

				writer.WriteStartElement(FeatureFlags.GetString(560912));
				writer.WriteAttributeString(FeatureFlags.GetString(560924), effect.FontName);
				writer.WriteEndElement();
			}

			// Closes the run properties, writes the effect text with every occurrence of one
			// FeatureFlags string removed, then closes the run and the paragraph opened above.
			writer.WriteEndElement();
			writer.WriteElementString(FeatureFlags.GetString(560944), effect.Text.Replace(FeatureFlags.GetString(560954), ""));
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private void WriteTextBody(XmlTextWriter writer)
		{
			// When this field should not be regenerated the original body is copied raw, and if no
			// original exists nothing is written for the text body.
			if (!ShouldGenerate(FieldFlags.TextBody))
			{
				WriteOriginalXml(FieldFlags.TextBody, writer);
				return;
			}

			// Body properties must precede the paragraphs inside the text body.
			writer.WriteStartElement(prefix + FeatureFlags.GetString(560960));
			WriteBodyProperties(writer);
			WriteTextParagraphs(writer);
			writer.WriteEndElement();
		}

		private void WriteTextEffectBody(XmlTextWriter writer)
		{
			writer.WriteStartElement(prefix + FeatureFlags.GetString(560978));
			WriteTextEffectBodyProperties(writer);
			WriteTextEffectParagraphs(writer);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Builds the body properties element from overflow, wrap, insets, vertical anchor,
		/// orientation and auto size. All attributes come before the single optional child, as
		/// XmlTextWriter needs.
		/// </summary>
		private void WriteBodyProperties(XmlTextWriter writer)
		{
			writer.WriteStartElement(FeatureFlags.GetString(560996));

			// Overflow attributes appear only for non-default overflow types.
			if (shape.TextVerticalOverflow != TextOverflowType.Overflow)
				writer.WriteAttributeString(FeatureFlags.GetString(561016), EnumConverters.GetTextOverflowTypeName(shape.TextVerticalOverflow));
			if (shape.TextHorizontalOverflow != TextOverflowType.Overflow)
				writer.WriteAttributeString(FeatureFlags.GetString(561044), EnumConverters.GetTextOverflowTypeName(shape.TextHorizontalOverflow));

			string wrap = FeatureFlags.GetString(561072);
			CommentTextBody textBody = shape.GetTextBody();
			// Wrapping keeps its first value unless a text body exists and reports that it does
			// not wrap.
			if (textBody != null && !textBody.IsTextWrapped)
				wrap = FeatureFlags.GetString(561088);
			writer.WriteAttributeString(FeatureFlags.GetString(561100), wrap);

			MsoTextFrame textFrame = shape.TextFrame;
			// Insets are written only when margins are not automatic, and then all four together.
			if (!textFrame.IsAutoMargin)
			{
				writer.WriteAttributeString(FeatureFlags.GetString(561112), EnumConverters.IntToString(textFrame.GetLeftInset()));
				writer.WriteAttributeString(FeatureFlags.GetString(561124), EnumConverters.IntToString(textFrame.GetTopInset()));
				writer.WriteAttributeString(FeatureFlags.GetString(561136), EnumConverters.IntToString(textFrame.GetRightInset()));
				writer.WriteAttributeString(FeatureFlags.GetString(561148), EnumConverters.IntToString(textFrame.GetBottomInset()));
			}

			if (textBody != null)
			{
				// Top vertical alignment is the default and is not written.
				if (textBody.GetVerticalAlignment() != TextAlignmentType.Top)
				{
					string anchor = EnumConverters.VerticalAlignmentToString(textBody.GetVerticalAlignment());
					writer.WriteAttributeString(FeatureFlags.GetString(561160), anchor);
				}

				if (textBody.GetTextOrientation() != TextOrientationType.NoRotation)
				{
					string vertical = EnumConverters.TextOrientationToName(textBody.GetTextOrientation());
					// Orientations for which the converter returns null are skipped.
					if (vertical != null)
						writer.WriteAttributeString(FeatureFlags.GetString(561176), vertical);
				}
			}

			// The auto-fit child is written last, after every attribute.
			if (textFrame.AutoSize)
				writer.WriteElementString(FeatureFlags.GetString(561188), null);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Text effect body properties: two fixed attributes, optional insets and auto-fit, a
		/// preset text geometry with scaled adjust values, and, when the properties report a locked
		/// aspect ratio, a 3-D block of camera, light rig and bevel settings.
		/// </summary>
		private void WriteTextEffectBodyProperties(XmlTextWriter writer)
		{
			writer.WriteStartElement(FeatureFlags.GetString(561214));
			writer.WriteAttributeString(FeatureFlags.GetString(561234), FeatureFlags.GetString(561260));
			writer.WriteAttributeString(FeatureFlags.GetString(561266), FeatureFlags.GetString(561278));

			MsoTextFrame textFrame = shape.TextFrame;
			if (!textFrame.IsAutoMargin)
			{
				writer.WriteAttributeString(FeatureFlags.GetString(561290), EnumConverters.IntToString(textFrame.GetLeftInset()));
				writer.WriteAttributeString(FeatureFlags.GetString(561302), EnumConverters.IntToString(textFrame.GetTopInset()));
				writer.WriteAttributeString(FeatureFlags.GetString(561314), EnumConverters.IntToString(textFrame.GetRightInset()));
				writer.WriteAttributeString(FeatureFlags.GetString(561326), EnumConverters.IntToString(textFrame.GetBottomInset()));
			}

			if (textFrame.AutoSize)
				writer.WriteElementString(FeatureFlags.GetString(561338), null);

			writer.WriteStartElement(FeatureFlags.GetString(561364));
			writer.WriteAttributeString(FeatureFlags.GetString(561392), EnumConverters.GetAutoShapeTypeName(shape.AutoShapeType));

			AdjustValueList adjustValues = shape.GetAdjustValues();
			// A missing adjust list counts as zero and writes no adjust list element.
			int count = adjustValues == null ? 0 : adjustValues.Count();
			if (count > 0)
			{
				int index = 1;
				writer.WriteStartElement(FeatureFlags.GetString(561404));
				// Ids 327 through 336 are checked in ascending order; index counts only the ids
				// present, so the first found gets suffix 1 even if lower ids are missing.
				for (int id = 327; id <= 336; id++)
					if (adjustValues.Contains(id))
					{
						int value = adjustValues.GetValue(id);
						writer.WriteStartElement(FeatureFlags.GetString(561422));

						// With more than one adjust value each guide name gets its index as a
						// suffix; a single value uses one fixed name.
						if (count > 1)
							writer.WriteAttributeString(FeatureFlags.GetString(561434), FeatureFlags.GetString(561446) + index);
						else
							writer.WriteAttributeString(FeatureFlags.GetString(561456), FeatureFlags.GetString(561468));

						// Values are rescaled from a 21600 range to 100000 and truncated: 10800
						// gives 50000 and 5400 gives 25000.
						writer.WriteAttributeString(FeatureFlags.GetString(561478), FeatureFlags.GetString(561490) + EnumConverters.IntToString((int)(value / 21600d * 100000d)));

						writer.WriteEndElement();
						index++;
					}
				writer.WriteEndElement();
			}

			writer.WriteEndElement();

			// The 3-D block is built only when this ShapeProperties wrapper reports a locked
			// aspect ratio.
			Shapes.Drawing.ShapeProperties properties = new Shapes.Drawing.ShapeProperties(shape);
			if (properties.IsLockAspectRatio())
			{
				writer.WriteStartElement(FeatureFlags.GetString(561502));
				writer.WriteStartElement(FeatureFlags.GetString(561524));

				string preset = FeatureFlags.GetString(561544);
				double positionX = properties.GetPositionX();
				double positionY = properties.GetPositionY();
				double widthEmu = properties.GetWidthEmu();
				// The camera preset comes from the signs of position X, position Y and width.
				// Combinations not matched, such as positive X with negative Y, keep the first
				// default string.
				if (positionX > 0d)
				{
					if (positionY > 0d)
					{
						if (widthEmu > 0d)
							preset = FeatureFlags.GetString(561584);
					}
					else if (positionY == 0d)
						preset = FeatureFlags.GetString(561644);
				}
				else if (positionX == 0d)
				{
					if (positionY == 0d)
						preset = FeatureFlags.GetString(561684);
				}
				else if (!(positionY > 0d) && positionY != 0d)
				{
					if (widthEmu > 0d)
						preset = FeatureFlags.GetString(561732);
					else
						preset = FeatureFlags.GetString(561784);
				}
				writer.WriteAttributeString(FeatureFlags.GetString(561828), preset);

				// Camera rotation is written only when the top or left margin is non-zero.
				if (properties.GetTopMargin() != 0d || properties.GetLeftMargin() != 0d)
				{
					writer.WriteStartElement(FeatureFlags.GetString(561840));

					double latitude = properties.GetTopMargin();
					// Positive latitudes are mirrored and negative longitudes wrapped into a full
					// turn: latitude 30 gives 330, longitude −30 gives 330.
					if (latitude > 0d)
						latitude = 360d - latitude;
					writer.WriteAttributeString(FeatureFlags.GetString(561854), EnumConverters.IntToString((int)(latitude * DesignatorStrings.AngleUnit)));

					double longitude = properties.GetLeftMargin();
					if (longitude < 0d)
						longitude += 360d;
					writer.WriteAttributeString(FeatureFlags.GetString(561864), EnumConverters.IntToString((int)(longitude * DesignatorStrings.AngleUnit)));

					writer.WriteAttributeString(FeatureFlags.GetString(561874), FeatureFlags.GetString(561884));
					writer.WriteEndElement();
				}

				writer.WriteEndElement();

				writer.WriteStartElement(FeatureFlags.GetString(561890));
				string rig = FeatureFlags.GetString(561914);
				// The rig string keeps its default for grouped properties and changes only when
				// they are not grouped.
				if (!properties.IsGrouped())
					rig = FeatureFlags.GetString(561942);
				writer.WriteAttributeString(FeatureFlags.GetString(561972), rig);

				string lightDirection = FeatureFlags.GetString(561982);
				int distance = properties.GetShadowDistance();
				int angle = properties.GetShadowAngle();
				// Light direction comes from the signs of shadow distance and angle. A positive
				// distance changes it only for a positive angle; zero distance distinguishes
				// positive, zero and negative angles; a negative distance keeps the default.
				if (distance > 0)
				{
					if (angle > 0)
						lightDirection = FeatureFlags.GetString(561988);
				}
				else if (distance == 0)
				{
					if (angle > 0)
						lightDirection = FeatureFlags.GetString(561994);
					else if (angle != 0)
						lightDirection = FeatureFlags.GetString(562000);
				}
				writer.WriteAttributeString(FeatureFlags.GetString(562006), lightDirection);

				writer.WriteEndElement();
				writer.WriteEndElement();

				writer.WriteStartElement(FeatureFlags.GetString(562016));
				// Line width in points is converted with EmuPerPoint and 27000 is subtracted from
				// the result. The second attribute's value is chosen by IsLocked.
				writer.WriteAttributeString(FeatureFlags.GetString(562032), EnumConverters.IntToString((int)(properties.GetLineWidth() * DesignatorStrings.EmuPerPoint) - 27000));
				writer.WriteAttributeString(FeatureFlags.GetString(562056), properties.IsLocked() ? FeatureFlags.GetString(562110) : FeatureFlags.GetString(562084));

				Color fillColor = properties.GetFillColor();
				// An empty fill color writes no color block inside this element.
				if (!fillColor.IsEmpty)
				{
					writer.WriteStartElement(FeatureFlags.GetString(562136));
					writer.WriteStartElement(FeatureFlags.GetString(562168));
					writer.WriteAttributeString(FeatureFlags.GetString(562190), EnumConverters.ColorToHex(fillColor));
					writer.WriteEndElement();
					writer.WriteEndElement();
				}

				writer.WriteEndElement();
			}

			// Closes the body properties element opened at the top of the method.
			writer.WriteEndElement();
		}
		#endregion

		#region Picture
		/// <summary>
		/// Reads the shape through the context, which holds the same object as the shape field.
		/// Child order is macro attributes, non-visual properties, blip fill, then shape
		/// properties.
		/// </summary>
		private void WritePicture(XmlTextWriter writer)
		{
			if (context.Shape.MsoDrawingType != MsoDrawingType.Picture)
				return;

			writer.WriteStartElement(prefix + FeatureFlags.GetString(562200));
			WriteMacroAttributes(writer);
			WritePictureNonVisualProperties(writer);
			WriteBlipFill(writer);
			WriteShapeProperties(writer);
			writer.WriteEndElement();
		}

		private void WriteBlipFill(XmlTextWriter writer)
		{
			writer.WriteStartElement(prefix + FeatureFlags.GetString(563274));

			writer.WriteStartElement(FeatureFlags.GetString(563296));
			// Both branches write the same relationship id, only under different attribute names
			// depending on whether the image is embedded.
			if (context.UsesEmbeddedImage)
				writer.WriteAttributeString(FeatureFlags.GetString(563312), context.RelationshipId);
			else
				writer.WriteAttributeString(FeatureFlags.GetString(563328), context.RelationshipId);

			// Duotone and raw blip extensions must be written inside the blip element, before it
			// closes.
			if (context.Shape.FormatPicture.Duotone != null)
				WriteDuotone(writer);

			if (context.Shape.FormatPicture.BlipExtensions != null)
			{
				// Each stored extension is cast to string and copied raw, in list order.
				for (int index = 0; index < context.Shape.FormatPicture.BlipExtensions.Count; index++)
					writer.WriteRaw((string)context.Shape.FormatPicture.BlipExtensions[index]);
			}
			writer.WriteEndElement();

			// The source rectangle follows the blip, and the stretch element is added only for
			// pictures that are not tiled.
			WriteSourceRect(writer);

			if (!shape.IsTiled)
			{
				writer.WriteStartElement(FeatureFlags.GetString(563346));
				writer.WriteStartElement(FeatureFlags.GetString(563368));
				writer.WriteEndElement();
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private void WriteDuotone(XmlTextWriter writer)
		{
			// Writes the start and end colors of the duotone, each passed with its own stored
			// index.
			writer.WriteStartElement(FeatureFlags.GetString(563392));

			writer.WriteStartElement(FeatureFlags.GetString(563418));
			ShapeFormatWriter.WriteColorElement(writer, context.Shape.FormatPicture.Duotone.StartColor.InnerColor, context.Shape.FormatPicture.Duotone.StartIndex, context.Owner.Workbook);
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(563440));
			ShapeFormatWriter.WriteColorElement(writer, context.Shape.FormatPicture.Duotone.EndColor.InnerColor, context.Shape.FormatPicture.Duotone.EndIndex, context.Owner.Workbook);
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		private void WriteSourceRect(XmlTextWriter writer)
		{
			MsoFormatPicture formatPicture = shape.FormatPicture;

			double topCrop = formatPicture.TopCrop;
			double bottomCrop = formatPicture.BottomCrop;
			double leftCrop = formatPicture.LeftCrop;
			double rightCrop = formatPicture.RightCrop;

			// No crop on any side writes no source rectangle.
			if (topCrop == 0d && bottomCrop == 0d && leftCrop == 0d && rightCrop == 0d)
				return;

			writer.WriteStartElement(FeatureFlags.GetString(563458));
			// Only positive crops get an attribute, scaled by 100000 and truncated: 0.25 gives
			// 25000. If every crop is negative, an element with no attributes is written.
			if (leftCrop > 0d)
				writer.WriteAttributeString(FeatureFlags.GetString(563480), EnumConverters.IntToString((int)(leftCrop * 100000d)));
			if (topCrop > 0d)
				writer.WriteAttributeString(FeatureFlags.GetString(563486), EnumConverters.IntToString((int)(topCrop * 100000d)));
			if (rightCrop > 0d)
				writer.WriteAttributeString(FeatureFlags.GetString(563492), EnumConverters.IntToString((int)(rightCrop * 100000d)));
			if (bottomCrop > 0d)
				writer.WriteAttributeString(FeatureFlags.GetString(563498), EnumConverters.IntToString((int)(bottomCrop * 100000d)));
			writer.WriteEndElement();
		}

		private void WritePictureNonVisualProperties(XmlTextWriter writer)
		{
			writer.WriteStartElement(prefix + FeatureFlags.GetString(563504));
			WriteNonVisualDrawingProperties(writer);

			// The picture locks element always carries one fixed attribute.
			writer.WriteStartElement(prefix + FeatureFlags.GetString(563524));
			writer.WriteStartElement(FeatureFlags.GetString(563546));
			writer.WriteAttributeString(FeatureFlags.GetString(563570), FeatureFlags.GetString(563602));
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
		}
		#endregion

		#region Shape Properties
		/// <summary>
		/// Writes the transform: rotation, flips, offset and extent in EMU, and for groups the
		/// child offset and extent taken from the group's own child anchor.
		/// </summary>
		private void WriteTransform(XmlTextWriter writer)
		{
			bool flipVertical = shape.GetAnchorData().GetFlipState().IsFlippedVertically();
			bool flipHorizontal = shape.GetAnchorData().GetFlipState().IsFlippedHorizontally();

			// Chart frames use the prefixed transform element, while all other shapes use the
			// unprefixed one.
			if (shape.MsoDrawingType == MsoDrawingType.Chart)
				writer.WriteStartElement(prefix + FeatureFlags.GetString(562212));
			else
				writer.WriteStartElement(FeatureFlags.GetString(562226));

			if (shape.RotationAngle != 0d)
				writer.WriteAttributeString(FeatureFlags.GetString(562242), EnumConverters.IntToString((int)(shape.RotationAngle * 60000d)));
			if (flipHorizontal)
				writer.WriteAttributeString(FeatureFlags.GetString(562252), FeatureFlags.GetString(562266));
			if (flipVertical)
				writer.WriteAttributeString(FeatureFlags.GetString(562272), FeatureFlags.GetString(562286));

			// Vertical DPI is read here from the owner workbook, so this method needs an owner
			// worksheet.
			int dpiY = context.Owner.Workbook.Worksheets.GetVerticalDpi();
			int x = 0;
			int y = 0;
			int cx = 0;
			int cy = 0;

			// Members of a group are placed in the parent's child coordinate space. Each stored
			// value is scaled by the parent child-anchor size over 4000 and rounded by adding 0.5
			// before truncation. A left of 2000 with child width 8000 and X 100 gives 2000 × 2 +
			// 100 = 4100.
			if (shape.IsInGroup())
			{
				PlacementOptions placement = shape.GetAnchorData().GetChildPlacement();
				GroupShape parent = (GroupShape)shape.GetParentGroup();
				x = (int)(placement.GetLeft() * (parent.GetChildAnchor().Width / 4000d) + 0.5) + parent.GetChildAnchor().X;
				y = (int)(placement.GetTop() * (parent.GetChildAnchor().Height / 4000d) + 0.5) + parent.GetChildAnchor().Y;
				cx = (int)(placement.GetBottom() * (parent.GetChildAnchor().Width / 4000d) + 0.5);
				cy = (int)(placement.GetRight() * (parent.GetChildAnchor().Height / 4000d) + 0.5);
			}
			else
			{
				// Chart-relative shapes take their offset as a fraction of the chart object's
				// size. A left of 1000 is 0.25, and on a 400-pixel-wide chart that is 100 pixels
				// before the EMU conversion.
				if (context.AnchorType == AnchorType.RelativeSize)
				{
					int left, top, right, bottom;
					shape.GetRelativePosition(out left, out top, out right, out bottom);

					// Fractions are capped at 1 but not clamped below zero.
					double relativeLeft = Math.Min(1d, left / 4000d);
					double relativeTop = Math.Min(1d, top / 4000d);

					double fromX = relativeLeft * context.Chart.ChartObject.Width;
					x = EnumConverters.PixelsToEmu((int)fromX, dpiX);

					double fromY = relativeTop * context.Chart.ChartObject.Height;
					y = EnumConverters.PixelsToEmu((int)fromY, dpiY);
				}
				else
				{
					x = EnumConverters.PixelsToEmu(shape.GetLeftPixels(), dpiX);
					y = EnumConverters.PixelsToEmu(shape.GetTopPixels(), dpiY);
				}

				// Negative converted sizes are clamped to zero.
				cx = EnumConverters.PixelsToEmu(shape.Width, dpiX);
				if (cx < 0)
					cx = 0;

				cy = EnumConverters.PixelsToEmu(shape.Height, dpiY);
				if (cy < 0)
					cy = 0;
			}

			writer.WriteStartElement(FeatureFlags.GetString(562292));
			writer.WriteAttributeString(FeatureFlags.GetString(562306), EnumConverters.IntToString(x));
			writer.WriteAttributeString(FeatureFlags.GetString(562312), EnumConverters.IntToString(y));
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(562318));
			writer.WriteAttributeString(FeatureFlags.GetString(562332), EnumConverters.IntToString(cx));
			writer.WriteAttributeString(FeatureFlags.GetString(562340), EnumConverters.IntToString(cy));
			writer.WriteEndElement();

			// Groups also write the child offset and extent that their members' positions are
			// scaled against.
			if (shape.IsGroup)
			{
				GroupChildAnchors.ChildAnchor childAnchor = ((GroupShape)shape).GetChildAnchor();

				writer.WriteStartElement(FeatureFlags.GetString(562348));
				writer.WriteAttributeString(FeatureFlags.GetString(562366), EnumConverters.IntToString(childAnchor.X));
				writer.WriteAttributeString(FeatureFlags.GetString(562372), EnumConverters.IntToString(childAnchor.Y));
				writer.WriteEndElement();

				writer.WriteStartElement(FeatureFlags.GetString(562378));
				writer.WriteAttributeString(FeatureFlags.GetString(562396), EnumConverters.IntToString(childAnchor.Width));
				writer.WriteAttributeString(FeatureFlags.GetString(562404), EnumConverters.IntToString(childAnchor.Height));
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes one point element with X and Y attributes; used by every path segment in
		/// WriteGeometry.
		/// </summary>
		private void WritePoint(XmlTextWriter writer, int x, int y)
		{
			writer.WriteStartElement(FeatureFlags.GetString(562412));
			writer.WriteAttributeString(FeatureFlags.GetString(562424), EnumConverters.IntToString(x));
			writer.WriteAttributeString(FeatureFlags.GetString(562430), EnumConverters.IntToString(y));
			writer.WriteEndElement();
		}

		private void WriteGeometry(XmlTextWriter writer)
		{
			// NotPrimitive shapes get custom geometry built from their paths; all others get a
			// preset geometry.
			if (shape.AutoShapeType == AutoShapeType.NotPrimitive)
			{
				writer.WriteStartElement(FeatureFlags.GetString(562436));
				writer.WriteStartElement(FeatureFlags.GetString(562460));

				GeomPathsInfo pathsInfo = shape.PathsInfo;
				ArrayList paths = pathsInfo.PathList;
				// Bounds must be computed before the loop, because each path's MaxX and MaxY are
				// written as its size attributes.
				pathsInfo.ComputeBounds();
				for (int pathIndex = 0; pathIndex < paths.Count; pathIndex++)
				{
					GeomPathInfo path = (GeomPathInfo)paths[pathIndex];
					writer.WriteStartElement(FeatureFlags.GetString(562482));

					if (path.IsAdditionPath)
						writer.WriteAttributeString(FeatureFlags.GetString(562498), FeatureFlags.GetString(562524));

					// The line-to format is the default and is not written; closed paths likewise
					// write no attribute.
					if (path.Format != PathSegmentKinds.PathFormat.msoGeomPathLineTo)
						writer.WriteAttributeString(FeatureFlags.GetString(562530), AlignmentConverter.PathFormatToString(path.Format));

					if (!path.IsClosed)
						writer.WriteAttributeString(FeatureFlags.GetString(562542), FeatureFlags.GetString(562558));

					writer.WriteAttributeString(FeatureFlags.GetString(562564), EnumConverters.LongToString(path.MaxY));
					writer.WriteAttributeString(FeatureFlags.GetString(562570), EnumConverters.LongToString(path.MaxX));

					for (int segmentIndex = 0; segmentIndex < path.PathSegementList.Count; segmentIndex++)
					{
						MsoPathInfo segment = (MsoPathInfo)path.PathSegementList[segmentIndex];
						// Line-to uses point 1, curve-to points 1 to 3, move-to point 0, and close
						// uses none. Segment types not listed are skipped without output.
						switch (segment.Type)
						{
							case MsoPathType.MsopathLineTo:
								writer.WriteStartElement(FeatureFlags.GetString(562576));
								WritePoint(writer, ((Point)segment.PointList[1]).X, ((Point)segment.PointList[1]).Y);
								writer.WriteEndElement();
								break;
							case MsoPathType.MsopathCurveTo:
								writer.WriteStartElement(FeatureFlags.GetString(562592));
								WritePoint(writer, ((Point)segment.PointList[1]).X, ((Point)segment.PointList[1]).Y);
								WritePoint(writer, ((Point)segment.PointList[2]).X, ((Point)segment.PointList[2]).Y);
								WritePoint(writer, ((Point)segment.PointList[3]).X, ((Point)segment.PointList[3]).Y);
								writer.WriteEndElement();
								break;
							case MsoPathType.MsopathMoveTo:
								writer.WriteStartElement(FeatureFlags.GetString(562620));
								WritePoint(writer, ((Point)segment.PointList[0]).X, ((Point)segment.PointList[0]).Y);
								writer.WriteEndElement();
								break;
							case MsoPathType.MsopathClose:
								writer.WriteStartElement(FeatureFlags.GetString(562640));
								writer.WriteEndElement();
								break;
						}
					}

					writer.WriteEndElement();
				}

				writer.WriteEndElement();
				writer.WriteEndElement();
				return;
			}

			writer.WriteStartElement(FeatureFlags.GetString(562658));

			PresetGeometry preset = EnumConverters.ConvertToPresetShape(shape.AutoShapeType);
			// Rectangle writes a fixed string in place of the converter's name.
			if (preset != PresetGeometry.Rectangle)
				writer.WriteAttributeString(FeatureFlags.GetString(562682), EnumConverters.PresetShapeToString(preset));
			else
				writer.WriteAttributeString(FeatureFlags.GetString(562694), FeatureFlags.GetString(562706));

			// The adjust list is written when adjust values exist, but its guides come from the
			// geometry's adjustments.
			if (shape.GetAdjustValues() != null)
			{
				writer.WriteStartElement(FeatureFlags.GetString(562718));
				foreach (object item in shape.GetGeometry().GetAdjustments())
				{
					CustomPropertyItem guide = (CustomPropertyItem)item;
					WriteGuide(writer, guide);
				}
				writer.WriteEndElement();
			}

			writer.WriteEndElement();
		}

		private void WriteGuide(XmlTextWriter writer, CustomPropertyItem guide)
		{
			// Guides missing a name or a formula are skipped without output.
			if (guide.Name != null && guide.Formula != null)
			{
				writer.WriteStartElement(FeatureFlags.GetString(562736));
				writer.WriteAttributeString(FeatureFlags.GetString(562748), guide.Name);
				writer.WriteAttributeString(FeatureFlags.GetString(562760), guide.Formula);
				writer.WriteEndElement();
			}
		}

		private void WriteFill(XmlTextWriter writer)
		{
			// This changes the shape itself: an Automatic fill that is visible is set to solid
			// white before writing, and the change stays on the shape after export.
			if (shape.Fill.Type == FillType.Automatic && shape.Fill.HasVisibleFill)
			{
				shape.Fill.Type = FillType.Solid;
				shape.Fill.SolidFill.Color = Color.White;
			}
			ShapeFormatWriter formatWriter = new ShapeFormatWriter(context);
			formatWriter.WriteFill(writer, shape.Fill);
		}

		private void WriteShapeProperties(XmlTextWriter writer)
		{
			// Groups use a different properties element and skip geometry and line.
			if (shape.IsGroup)
				writer.WriteStartElement(prefix + FeatureFlags.GetString(562772));
			else
				writer.WriteStartElement(prefix + FeatureFlags.GetString(562792));

			// The original black-and-white mode is copied as an attribute and must precede the
			// children.
			string blackWhiteMode = GetOriginalXml(FieldFlags.BlackWhiteMode);
			if (blackWhiteMode != null)
				writer.WriteAttributeString(FeatureFlags.GetString(562806), blackWhiteMode);

			// The call order fixes the child order in the output; reordering these calls reorders
			// the markup.
			WriteTransform(writer);
			if (!shape.IsGroup)
				WriteGeometry(writer);
			WriteFill(writer);
			if (!shape.IsGroup)
				WriteLine(writer);
			WriteEffects(writer);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Text effect shape properties: the transform, a geometry element with one fixed
		/// attribute, and one empty element.
		/// </summary>
		private void WriteTextEffectShapeProperties(XmlTextWriter writer)
		{
			if (shape.IsGroup)
				writer.WriteStartElement(prefix + FeatureFlags.GetString(562822));
			else
				writer.WriteStartElement(prefix + FeatureFlags.GetString(562842));

			WriteTransform(writer);

			writer.WriteStartElement(FeatureFlags.GetString(562856), null);
			writer.WriteAttributeString(FeatureFlags.GetString(562880), FeatureFlags.GetString(562892));
			writer.WriteEndElement();

			writer.WriteElementString(FeatureFlags.GetString(562904), null);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Effects are never regenerated. An original effect list is preferred, the effect DAG is
		/// used only when no list exists, and the 3-D and extension parts follow, each only if
		/// kept.
		/// </summary>
		private void WriteEffects(XmlTextWriter writer)
		{
			if (!WriteOriginalXml(FieldFlags.EffectList, writer))
				WriteOriginalXml(FieldFlags.EffectDag, writer);
			WriteOriginalXml(FieldFlags.Scene3D, writer);
			WriteOriginalXml(FieldFlags.Shape3D, writer);
			WriteOriginalXml(FieldFlags.ShapePropertiesExtensions, writer);
		}

		/// <summary>
		/// Returns whether original markup was written, so callers can chain fallbacks with || and
		/// stop at the first hit.
		/// </summary>
		private bool WriteOriginalXml(FieldFlags field, XmlTextWriter writer)
		{
			string original = GetOriginalXml(field);
			if (original != null)
			{
				writer.WriteRaw(original);
				return true;
			}
			return false;
		}
		#endregion

		#region Line
		/// <summary>
		/// Width and compound type start from original markup and are replaced by computed values
		/// when ShouldGenerate holds, which it does for every field while there is no original
		/// source. Cap and alignment come only from original markup.
		/// </summary>
		private void WriteLineAttributes(XmlTextWriter writer)
		{
			string width = GetOriginalXml(FieldFlags.LineWidth);
			if (ShouldGenerate(FieldFlags.LineWidth))
				width = EnumConverters.IntToString(EnumConverters.LineWeightToEmu(shape.LineFormat.Weight));
			if (width != null)
				writer.WriteAttributeString(FeatureFlags.GetString(562924), width);

			string cap = GetOriginalXml(FieldFlags.LineCap);
			if (cap != null)
				writer.WriteAttributeString(FeatureFlags.GetString(562930), cap);

			string compound = GetOriginalXml(FieldFlags.LineCompound);
			if (ShouldGenerate(FieldFlags.LineCompound))
				compound = EnumConverters.LineStyleToString(shape.LineFormat.Style);
			if (compound != null)
				writer.WriteAttributeString(FeatureFlags.GetString(562940), compound);

			string alignment = GetOriginalXml(FieldFlags.LineAlignment);
			if (alignment != null)
				writer.WriteAttributeString(FeatureFlags.GetString(562952), alignment);
		}

		private void WriteLineFill(XmlTextWriter writer)
		{
			// Without regeneration the first original found among gradient, pattern and solid line
			// fill is copied.
			if (!ShouldGenerate(FieldFlags.LineFill))
			{
				if (WriteOriginalXml(FieldFlags.LineGradientFill, writer) || WriteOriginalXml(FieldFlags.LinePatternFill, writer))
					return;
				WriteOriginalXml(FieldFlags.LineFill, writer);
				return;
			}

			// With neither line color nor opacity set, only a visible line on a text auto shape
			// type gets a fixed solid fill; otherwise no fill element is written.
			if (!shape.LineFormat.HasProperty(PropertyId.LineColor) && !shape.LineFormat.HasProperty(PropertyId.LineOpacity))
			{
				if (shape.LineFormat.IsVisible && EnumConverters.IsTextAutoShapeType(shape.AutoShapeType))
				{
					writer.WriteStartElement(FeatureFlags.GetString(562964));
					writer.WriteStartElement(FeatureFlags.GetString(562990));
					writer.WriteAttributeString(FeatureFlags.GetString(563012), FeatureFlags.GetString(563022));
					writer.WriteEndElement();
					writer.WriteEndElement();
				}
				return;
			}

			Color color = shape.LineFormat.ForeColor;
			bool isDefaultColor = ColorUtil.IsDefaultColor(color);
			double opacity = shape.LineFormat.GetOpacity();
			// The default color at full opacity writes nothing.
			if (opacity == 1d && isDefaultColor)
				return;

			writer.WriteStartElement(FeatureFlags.GetString(563038));
			if (!isDefaultColor)
			{
				writer.WriteStartElement(FeatureFlags.GetString(563064));
				// The ARGB hex string loses its first two characters, so a string of eight digits
				// keeps only the RGB part.
				string hex = KeyFormatter.ToHexString(color.ToArgb()).Substring(2);
				writer.WriteAttributeString(FeatureFlags.GetString(563086), hex);
			}
			// Opacity becomes an alpha of opacity × 100000, 0.5 giving 50000. With a default color
			// the alpha child sits directly under the fill element, since no color element was
			// opened.
			if (opacity != 1d)
			{
				writer.WriteStartElement(FeatureFlags.GetString(563096));
				int alpha = (int)(100000d * shape.LineFormat.GetOpacity());
				writer.WriteAttributeString(FeatureFlags.GetString(563114), EnumConverters.IntToString(alpha));
				writer.WriteEndElement();
			}
			// Closes the color element only when it was opened above.
			if (!isDefaultColor)
				writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private void WriteLineDash(XmlTextWriter writer)
		{
			// Without regeneration a custom dash is preferred to a preset dash from the original
			// markup.
			if (!ShouldGenerate(FieldFlags.LinePresetDash))
			{
				if (WriteOriginalXml(FieldFlags.LineCustomDash, writer))
					return;
				WriteOriginalXml(FieldFlags.LinePresetDash, writer);
				return;
			}

			// Solid lines write no dash element.
			if (shape.LineFormat.DashStyle != MsoLineDashStyle.Solid)
			{
				string dash = EnumConverters.DashStyleToString(shape.LineFormat.DashStyle);
				writer.WriteStartElement(FeatureFlags.GetString(563124));
				writer.WriteAttributeString(FeatureFlags.GetString(563148), dash);
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Joins and line extensions come only from original markup, each copied whenever present.
		/// </summary>
		private void WriteLineJoin(XmlTextWriter writer)
		{
			WriteOriginalXml(FieldFlags.LineJoinMiter, writer);
			WriteOriginalXml(FieldFlags.LineJoinRound, writer);
			WriteOriginalXml(FieldFlags.LineJoinBevel, writer);
			WriteOriginalXml(FieldFlags.LineExtensions, writer);
		}

		private void WriteLine(XmlTextWriter writer)
		{
			// Visible lines get attributes, fill, dash, join and both arrowheads, in that order.
			if (shape.LineFormat.IsVisible)
			{
				writer.WriteStartElement(FeatureFlags.GetString(563158));
				WriteLineAttributes(writer);
				WriteLineFill(writer);
				WriteLineDash(writer);
				WriteLineJoin(writer);
				WriteArrowhead(writer, true);
				WriteArrowhead(writer, false);
				writer.WriteEndElement();
				return;
			}

			// Invisible lines keep their attributes and get an empty element instead of a fill.
			writer.WriteStartElement(FeatureFlags.GetString(563170));
			WriteLineAttributes(writer);
			writer.WriteElementString(FeatureFlags.GetString(563182), null);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes one arrowhead element, chosen by isBegin. Width and length are written only when
		/// property ids 466 and 467 (begin) or 468 and 469 (end) are present in the line's
		/// properties. A None style writes nothing, even if width or length is set.
		/// </summary>
		private void WriteArrowhead(XmlTextWriter writer, bool isBegin)
		{
			MsoLineFormat lineFormat = shape.LineFormat;
			MsoArrowheadStyle style;
			object width = null;
			object length = null;
			string suffix;

			if (isBegin)
			{
				style = lineFormat.GetBeginArrowheadStyle();
				object property = lineFormat.GetProperties().GetProperty(466);
				if (property != null)
					width = lineFormat.GetBeginArrowheadWidth();
				property = lineFormat.GetProperties().GetProperty(467);
				if (property != null)
					length = lineFormat.GetBeginArrowheadLength();
				suffix = FeatureFlags.GetString(563202);
			}
			else
			{
				style = lineFormat.GetEndArrowheadStyle();
				object property = lineFormat.GetProperties().GetProperty(468);
				if (property != null)
					width = lineFormat.GetEndArrowheadWidth();
				property = lineFormat.GetProperties().GetProperty(469);
				if (property != null)
					length = lineFormat.GetEndArrowheadLength();
				suffix = FeatureFlags.GetString(563220);
			}

			if (style == MsoArrowheadStyle.None)
				return;

			// The element name is a base string joined with the begin or end suffix.
			writer.WriteStartElement(FeatureFlags.GetString(563238) + suffix, null);
			writer.WriteAttributeString(FeatureFlags.GetString(563246), EnumConverters.FormatArrowheadStyle(style));
			if (width != null)
				writer.WriteAttributeString(FeatureFlags.GetString(563258), EnumConverters.FormatArrowheadWidth((MsoArrowheadWidth)width));
			if (length != null)
				writer.WriteAttributeString(FeatureFlags.GetString(563264), EnumConverters.FormatArrowheadLength((MsoArrowheadLength)length));
			writer.WriteEndElement();
		}
		#endregion

		#region Non Visual
		private void WriteNonVisualDrawingProperties(XmlTextWriter writer)
		{
			writer.WriteStartElement(prefix + FeatureFlags.GetString(563608));

			// An original id wins; otherwise a context id of −1 means no id attribute is written.
			string id = GetOriginalXml(FieldFlags.ShapeId);
			if (id != null)
				writer.WriteAttributeString(FeatureFlags.GetString(563624), id);
			else if (context.ShapeId != -1)
				writer.WriteAttributeString(FeatureFlags.GetString(563632), EnumConverters.IntToString(context.ShapeId));

			string name = shape.Name;
			// The name goes through EncodeElementName; alternative text and title are written as
			// given, and null or empty values are skipped.
			if (name != null && name != "")
				writer.WriteAttributeString(FeatureFlags.GetString(563640), EnumConverters.EncodeElementName(name));

			string alternativeText = shape.AlternativeText;
			if (alternativeText != null && alternativeText != "")
				writer.WriteAttributeString(FeatureFlags.GetString(563652), alternativeText);

			string title = shape.Title;
			if (title != null && title != "")
				writer.WriteAttributeString(FeatureFlags.GetString(563666), title);

			if (shape.IsHidden)
				writer.WriteAttributeString(FeatureFlags.GetString(563680), FeatureFlags.GetString(563696));

			// A hyperlink relationship from the context is written as a child. Any original click
			// hyperlink is still copied raw after it, so both appear when both exist.
			if (context.HyperlinkRelationshipId != null)
			{
				writer.WriteStartElement(FeatureFlags.GetString(563702));
				writer.WriteAttributeString(FeatureFlags.GetString(563730), context.HyperlinkRelationshipId);
				writer.WriteEndElement();
			}

			string hyperlink = GetOriginalXml(FieldFlags.ClickHyperlink);
			if (hyperlink != null)
				writer.WriteRaw(hyperlink);

			string extensions = GetOriginalXml(FieldFlags.NonVisualExtensions);
			if (extensions != null)
				writer.WriteRaw(extensions);

			writer.WriteEndElement();
		}

		/// <summary>
		/// Chart frames only: non-visual properties with an empty child, the transform, then
		/// graphic data that refers to the chart part through the context's relationship id.
		/// </summary>
		private void WriteGraphicFrame(XmlTextWriter writer)
		{
			if (context.Shape.MsoDrawingType != MsoDrawingType.Chart)
				return;

			writer.WriteStartElement(prefix + FeatureFlags.GetString(563742));
			WriteMacroAttributes(writer);

			writer.WriteStartElement(prefix + FeatureFlags.GetString(563772));
			WriteNonVisualDrawingProperties(writer);
			writer.WriteElementString(prefix + FeatureFlags.GetString(563810), null);
			writer.WriteEndElement();

			WriteTransform(writer);

			writer.WriteStartElement(FeatureFlags.GetString(563850));
			writer.WriteStartElement(FeatureFlags.GetString(563872));
			writer.WriteAttributeString(FeatureFlags.GetString(563902), FeatureFlags.GetString(563912));
			writer.WriteStartElement(FeatureFlags.GetString(564024));
			writer.WriteAttributeString(FeatureFlags.GetString(564042), FeatureFlags.GetString(564060));
			writer.WriteAttributeString(FeatureFlags.GetString(564172), context.RelationshipId);
			writer.WriteEndElement();
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteEndElement();
		}

		private string GetOriginalXml(FieldFlags field)
		{
			// The cast maps by numeric value, so this FieldFlags and ContactData.FieldFlags must
			// keep matching values.
			if (originalFields != null && originalFields.Contact != null)
				return originalFields.GetValue((ContactData.FieldFlags)field);
			return null;
		}

		/// <summary>
		/// A field changed since import is generated. Otherwise, without a source of original
		/// markup, every field is generated; with one, the answer comes from the selector itself.
		/// </summary>
		private bool ShouldGenerate(FieldFlags field)
		{
			if (shape.IsChanged(field))
				return true;
			if (originalFields != null && originalFields.Contact != null)
				return originalFields.HasField((ContactData.FieldFlags)field);
			return true;
		}

		/// <summary>
		/// Writes attributes only, onto whatever element is open, so callers must call it right
		/// after WriteStartElement.
		/// </summary>
		private void WriteMacroAttributes(XmlTextWriter writer)
		{
			// An original macro wins over the shape's own macro name.
			string macro = GetOriginalXml(FieldFlags.Macro);
			if (macro != null)
				writer.WriteAttributeString(FeatureFlags.GetString(564184), macro);
			else if (shape.GetMacroName() != null)
				writer.WriteAttributeString(FeatureFlags.GetString(564198), shape.GetMacroName());

			string published = GetOriginalXml(FieldFlags.Published);
			if (published != null)
				writer.WriteAttributeString(FeatureFlags.GetString(564212), published);

			string locksText = GetOriginalXml(FieldFlags.LocksText);
			if (locksText != null)
				writer.WriteAttributeString(FeatureFlags.GetString(564236), locksText);
			else if (shape.MsoDrawingType == MsoDrawingType.TextBox)
			{
				TextBox textBox = (TextBox)shape;
				if (!textBox.GetProtection().IsTextLocked())
					writer.WriteAttributeString(FeatureFlags.GetString(564260), FeatureFlags.GetString(564284));
			}

			string textLink = GetOriginalXml(FieldFlags.TextLink);
			// An original text link ends the method, so the shape's linked cell is not written as
			// well.
			if (textLink != null)
			{
				writer.WriteAttributeString(FeatureFlags.GetString(564290), textLink);
				return;
			}

			string linkedCell = shape.LinkedCell;
			if (linkedCell != null)
				writer.WriteAttributeString(FeatureFlags.GetString(564310), linkedCell);
		}
		#endregion

		#region Anchors
		private void WriteAnchorPosition(XmlTextWriter writer)
		{
			// Uses the same anchor-type mapping as the wrapper elements, so TwoCell and any
			// unlisted type get two-cell positions.
			switch (context.AnchorType)
			{
				case AnchorType.Absolute:
					WriteAbsoluteAnchor(writer);
					return;
				case AnchorType.RelativeSize:
					WriteRelativeAnchor(writer);
					return;
				case AnchorType.OneCell:
					WriteOneCellAnchor(writer);
					return;
				default:
					WriteTwoCellAnchor(writer);
					return;
			}
		}

		/// <summary>
		/// Writes the relative start and end corners as fractions of the chart. Each stored value
		/// is divided by 4000 and capped at 1: 1000 gives 0.25 and 5000 gives 1.
		/// </summary>
		private void WriteRelativeAnchor(XmlTextWriter writer)
		{
			int left, top, right, bottom;
			shape.GetRelativePosition(out left, out top, out right, out bottom);

			double relativeLeft = Math.Min(1d, left / 4000d);
			double relativeTop = Math.Min(1d, top / 4000d);
			double relativeRight = Math.Min(1d, right / 4000d);
			double relativeBottom = Math.Min(1d, bottom / 4000d);

			writer.WriteStartElement(FeatureFlags.GetString(564330));
			writer.WriteStartElement(FeatureFlags.GetString(564350));
			writer.WriteString(EnumConverters.DoubleToString(relativeLeft));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564364));
			writer.WriteString(EnumConverters.DoubleToString(relativeTop));
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(564378));
			writer.WriteStartElement(FeatureFlags.GetString(564394));
			writer.WriteString(EnumConverters.DoubleToString(relativeRight));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564408));
			writer.WriteString(EnumConverters.DoubleToString(relativeBottom));
			writer.WriteEndElement();
			writer.WriteEndElement();
		}

		private void WriteAbsoluteAnchor(XmlTextWriter writer)
		{
			int width = shape.Width;
			int height = shape.Height;
			// Widths below 911 pixels are replaced by a 900 by 600 size before conversion, so
			// width 500 and height 300 become 900 and 600. Both dimensions use the horizontal DPI.
			if (width < 911)
			{
				width = 900;
				height = 600;
			}
			width = EnumConverters.PixelsToEmu(width, dpiX);
			height = EnumConverters.PixelsToEmu(height, dpiX);

			// The offset element always carries the same two fixed values.
			writer.WriteStartElement(FeatureFlags.GetString(564422));
			writer.WriteAttributeString(FeatureFlags.GetString(564440), FeatureFlags.GetString(564446));
			writer.WriteAttributeString(FeatureFlags.GetString(564452), FeatureFlags.GetString(564458));
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(564464));
			writer.WriteAttributeString(FeatureFlags.GetString(564482), EnumConverters.IntToString(width));
			writer.WriteAttributeString(FeatureFlags.GetString(564490), EnumConverters.IntToString(height));
			writer.WriteEndElement();
		}

		private void WriteOneCellAnchor(XmlTextWriter writer)
		{
			// Column and row indexes are written as they are; the pixel offsets Left and Top are
			// converted to EMU.
			int column = shape.UpperLeftColumn;
			int left = shape.Left;
			int row = shape.UpperLeftRow;
			int top = shape.Top;

			writer.WriteStartElement(FeatureFlags.GetString(564498));
			writer.WriteStartElement(FeatureFlags.GetString(564518));
			writer.WriteString(EnumConverters.IntToString(column));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564536));
			writer.WriteString(EnumConverters.IntToString(EnumConverters.PixelsToEmu(left, dpiX)));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564560));
			writer.WriteString(EnumConverters.IntToString(row));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564578));
			writer.WriteString(EnumConverters.IntToString(EnumConverters.PixelsToEmu(top, dpiX)));
			writer.WriteEndElement();
			writer.WriteEndElement();

			// The extent uses the shape's pixel width and height, both converted with the
			// horizontal DPI.
			int width = shape.Width;
			int height = shape.Height;
			width = EnumConverters.PixelsToEmu(width, dpiX);
			height = EnumConverters.PixelsToEmu(height, dpiX);

			writer.WriteStartElement(FeatureFlags.GetString(564602));
			writer.WriteAttributeString(FeatureFlags.GetString(564620), EnumConverters.IntToString(width));
			writer.WriteAttributeString(FeatureFlags.GetString(564628), EnumConverters.IntToString(height));
			writer.WriteEndElement();
		}

		private void WriteTwoCellAnchor(XmlTextWriter writer)
		{
			// Each stored delta is first turned into a pixel offset inside its own column or row
			// by GetColumnDeltaPixels or GetRowDeltaPixels, then converted to EMU below. The from
			// corner comes from the upper-left cell and the to corner from the lower-right cell.
			int fromColumn = shape.UpperLeftColumn;
			int fromColumnOffset = shape.UpperDeltaX;
			fromColumnOffset = shape.GetColumnDeltaPixels(fromColumn, 0, fromColumn, fromColumnOffset);
			int fromRow = shape.UpperLeftRow;
			int fromRowOffset = shape.UpperDeltaY;
			fromRowOffset = shape.GetRowDeltaPixels(fromRow, 0, fromRow, fromRowOffset);
			int toColumn = shape.LowerRightColumn;
			int toColumnOffset = shape.LowerDeltaX;
			toColumnOffset = shape.GetColumnDeltaPixels(toColumn, 0, toColumn, toColumnOffset);
			int toRow = shape.LowerRightRow;
			int toRowOffset = shape.LowerDeltaY;
			toRowOffset = shape.GetRowDeltaPixels(toRow, 0, toRow, toRowOffset);

			// Writes the from corner first, then the to corner, each as column, column offset, row
			// and row offset.
			writer.WriteStartElement(FeatureFlags.GetString(564636));
			writer.WriteStartElement(FeatureFlags.GetString(564656));
			writer.WriteString(EnumConverters.IntToString(fromColumn));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564674));
			writer.WriteString(EnumConverters.IntToString(EnumConverters.PixelsToEmu(fromColumnOffset, dpiX)));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564698));
			writer.WriteString(EnumConverters.IntToString(fromRow));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564716));
			writer.WriteString(EnumConverters.IntToString(EnumConverters.PixelsToEmu(fromRowOffset, dpiX)));
			writer.WriteEndElement();
			writer.WriteEndElement();

			writer.WriteStartElement(FeatureFlags.GetString(564740));
			writer.WriteStartElement(FeatureFlags.GetString(564756));
			writer.WriteString(EnumConverters.IntToString(toColumn));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564774));
			writer.WriteString(EnumConverters.IntToString(EnumConverters.PixelsToEmu(toColumnOffset, dpiX)));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564798));
			writer.WriteString(EnumConverters.IntToString(toRow));
			writer.WriteEndElement();
			writer.WriteStartElement(FeatureFlags.GetString(564816));
			writer.WriteString(EnumConverters.IntToString(EnumConverters.PixelsToEmu(toRowOffset, dpiX)));
			writer.WriteEndElement();
			writer.WriteEndElement();
		}
		#endregion
	}
}
