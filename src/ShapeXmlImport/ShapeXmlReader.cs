/*
 * Turns a shape-properties XML element, read forward-only with an XmlTextReader, into Aspose.Cells
 * chart formatting. ReadAreaFormat walks the element's children and hands each one to a reader for
 * solid, pattern, gradient or texture fill, line, effect list, scene or shape settings. Those
 * readers write into a local Area, into the ShapePropertyCollection and into the sub-objects it
 * hands out. The reading methods expect the reader on their own element's start tag and, when
 * their body runs, leave it past that element by Skip or ReadEndElement, so the calling loop can
 * go on with the next sibling. Every color goes through the static ParseColorNode, which can also
 * report an alpha modifier through a KeyValueList, and texture image bytes are loaded from the
 * workbook's package archive by looking up a relation id in the references table.
 */
using System;
using System.Collections;
using System.Xml;
using System.IO;
using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Charts;
using Aspose.Cells.Drawing;
namespace ShapeXmlImport
{
    /// <summary>
    /// Holds the state that the reader methods share: the chart and property collection that
    /// receive the parsed formatting, the relation table, and the workbook that every CellsColor
    /// created here is bound to.
    /// </summary>
    class ShapeXmlReader
    {
		/// <summary>
		/// Sheet registry taken from the context. Its Workbook is cached in workbook, and
		/// ReadTextureImage reaches the package archive through it.
		/// </summary>
		private SheetImportRegistry.WorksheetRegistry worksheetRegistry;
        /// <summary>
        /// Chart handed to the Area built in ReadAreaFormat. It is null when the two-argument
        /// constructor was used.
        /// </summary>
        private Chart chart;
        /// <summary>
        /// Receives the line, area, effect, scene and shape settings. ReadAreaFormat uses it
        /// without a null check, so only an instance made with the first constructor can call that
        /// method.
        /// </summary>
        private ShapePropertyCollection shapeProperties;
        /// <summary>
        /// Maps relation ids to Descriptors.ReferenceInfo entries for ReadTextureImage. When it is
        /// null, texture image bytes are never loaded.
        /// </summary>
        private Hashtable references;
		/// <summary>
		/// Workbook passed to every CellsColor created in ReadCellsColor and ReadShapeFormat.
		/// </summary>
		private Workbook workbook;
        /// <summary>
        /// Full constructor. It stores the chart and the property collection, which ReadAreaFormat
        /// and the effect, scene and shape readers it dispatches to all depend on.
        /// </summary>
        internal ShapeXmlReader(ShapePropertyCollection properties, SheetLoadContexts.SheetContext context,
            Chart chart, Hashtable references)
        {
            Runtime3.Bootstrap.Initialize();
            shapeProperties = properties;
            this.chart = chart;
            this.references = references;
            // context.Xpqj2LBtv must be non-null here, because its Workbook is read on the next
            // line.
            worksheetRegistry = context.Xpqj2LBtv;
			workbook = worksheetRegistry.Workbook;

        }
        /// <summary>
        /// Lighter constructor that leaves chart and shapeProperties null. It suits callers that
        /// only use ReadTextureFill, ReadGradientFill, ReadPatternFill or the static
        /// ParseColorNode, none of which touch those two fields.
        /// </summary>
        internal ShapeXmlReader(SheetLoadContexts.SheetContext context, Hashtable references)
        {
            Runtime3.Bootstrap.Initialize();
            this.references = references;
            worksheetRegistry = context.Xpqj2LBtv;
			workbook = worksheetRegistry.Workbook;

        }
        /// <summary>
        /// Reads one shape-properties element. Fill children go into a fresh Area over chart and
        /// data, and that Area is copied into the collection's area only if its Formatting has left
        /// Automatic. Line, shadow, shape and effect-list children write straight into
        /// shapeProperties.
        /// </summary>
        internal void ReadAreaFormat(XmlTextReader reader, object data)
        {
            if (Resources2.FeatureFlags.iew(19608)) return;
            Area area = new Area(chart, data);
            // The collection's line is reset to an automatic fill before any child is read. A
            // child handled by ReadLine that carries an explicit fill sets the fill again; without
            // such a child, the line stays automatic.
            Line line = shapeProperties.GetLine();
            if (line != null)
                line.SetFillType(ChartLineFillKinds.LineFillKind.Automatic);
            // Steps from the start tag onto the first child. The loop ends on this element's end
            // tag, which ReadEndElement consumes at the bottom.
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // Text, whitespace and comments between the children are skipped, so only elements
                // reach the name tests.
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487788))
                {
                    // Setting None is what later makes the copy into the collection's area happen,
                    // because the copy requires Formatting other than Automatic.
                    area.Formatting = FormattingType.None;
                    reader.Skip();
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487804)
                    && !reader.IsEmptyElement)
                {
                    // The empty-element guard on this branch matters. ParseColorNode begins with
                    // reader.Read, so on an empty element it would step out into the following
                    // siblings; an empty one falls through to the final Skip instead.
                    App.Collections.KeyValueList values = new App.Collections.KeyValueList();
                    App.Styling.CellColor color = ParseColorNode(reader, values);
                    // A color that still reports IsAutomatic means no recognized color child was
                    // found, so the fill type is left unchanged.
                    if (!color.IsAutomatic())
                    {
                        area.FillFormat.Type = FillType.Solid;
                        area.FillFormat.SolidFill.X368xMpsr = color;
                        // ParseColorNode stored the alpha modifier under the Alpha key. It is
                        // passed on unscaled here, whereas ReadPatternFill divides the same value
                        // by 1000.
                        object alpha = values.Get(App.Collections.AlphaChannel.Alpha);
                        if (alpha != null)
                            area.FillFormat.SolidFill.method_1((int)alpha);
                    }
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487826)
                    && !reader.IsEmptyElement)
                    ReadPatternFill(reader, area.FillFormat);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487846)
                    && !reader.IsEmptyElement)
                {
                    // Type is set before the gradient is read, so it stays Gradient even when the
                    // element has no usable children.
                    area.FillFormat.Type = FillType.Gradient;
                    GradientFill gradient = area.FillFormat.GradientFill;
                    ReadGradientFill(reader, gradient);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487866)
                    && !reader.IsEmptyElement)
                    ReadTextureFill(reader, area.FillFormat);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487886))
                    ReadLine(reader, shapeProperties.GetLine());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487894))
                    ReadShadowFormat(reader, shapeProperties);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487912))
                    ReadShapeFormat(reader, shapeProperties);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487924)
                    && !reader.IsEmptyElement)
                    ReadEffectList(reader, shapeProperties);
                else reader.Skip();
            }
            // Consumes this element's end tag, so the caller's loop resumes on the next sibling.
            reader.ReadEndElement();
            // If Formatting is still Automatic, the whole Area built above is discarded, including
            // any fill it received.
            if (area.Formatting != FormattingType.Automatic)
            {
                // GetArea may return null, and in that case the parsed area is dropped.
                Area target = shapeProperties.GetArea();
                if (target != null)
                    target.CopyFrom(area);
            }
            // Called last, after every child has been read and the area has been copied.
            shapeProperties.JqM8uL5dA();
        }

        /// <summary>
        /// Reads an effect-list element into the collection's effect list. Each child kind goes to
        /// its own reader together with the sub-object returned by the matching effects accessor.
        /// One child kind carries only an integer attribute, which is stored in qhue0wvCd.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadEffectList(XmlTextReader reader, ShapePropertyCollection properties)
        {
            if (Resources2.FeatureFlags.iew(19612)) return;
            // An empty element has no end tag, so it is skipped whole. Going on with Read and the
            // final ReadEndElement would instead consume the parent's content.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }
            // The effect list is obtained only when there is content, so an empty element leaves
            // properties unchanged.
            ChartElementKind.EffectList effects = properties.EnsureEffectList();
            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487946))
                    ReadLineFormatSettings(reader, effects.method_1());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487958))
                    ReadGlowEffect(reader, effects.mnvhId1pv());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487970))
                    ReadReflectionEffectFormat(reader, effects.method_6());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(487992))
                    ReadPatternFillFormat(reader, effects.method_8());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488014))
                    ReadSolidFillFormat(reader, effects.method_10());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488034))
                    ReadOuterShadowFormat(reader, effects.method_12());
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488058))
                {
                    // The attribute is fetched before Skip, because Skip moves the reader to the
                    // next node and the attribute can no longer be reached after that.
                    String value = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(488078));
                    if (value != null)
                        effects.qhue0wvCd = App.CellFormatting.EnumConverters.ParseInvariantInt(value);
                    reader.Skip();
                }
                else reader.Skip();
            }
            reader.ReadEndElement();
        }
        /// <summary>
        /// Copies up to fourteen attributes onto the SoftEdgeFormat: twelve integers, one rectangle
        /// alignment and one flag. It then skips the element, leaving any children unread.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadOuterShadowFormat(XmlTextReader reader, ChartElementKind.SoftEdgeFormat shadow)
        {
            if (Resources2.FeatureFlags.iew(19616)) return;
            if (reader.HasAttributes)
            {
                // Attributes with other local names are passed over. The flag attribute makes esj
                // false only when its value equals the one string it is compared with; any other
                // value gives true, and an absent attribute leaves esj as it was.
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488088))
                        shadow.Y4YZ5blTX =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488106))
                        shadow.SSy8q56Ox =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488118))
                        shadow.u0imgeo8l =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488128))
                        shadow.vbuRuPrpM =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488136))
                        shadow.bYofv53GD =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488144))
                        shadow.yJQIPsUbJ =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488152))
                        shadow.jCOX8St0s =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488160))
                        shadow.AsyuylQO8 =
                            App.CellFormatting.EnumConverters.ParseRectangleAlignmentType(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488172))
                        shadow.esj = (reader.Value == Resources2.FeatureFlags.IUuZohKNx(488200)
                            ? 0
                            : 1) == 1;
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488206))
                        shadow.esi =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488224))
                        shadow.RLmabuTuC = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488234))
                        shadow.IZKxUjQl2 =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488248))
                        shadow.R9MQg874s =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488260))
                        shadow.esh = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                reader.MoveToElement();
            }
            // Skip steps over the whole element, so child elements are never looked at.
            reader.Skip();
        }

        /// <summary>
        /// Reads three attributes onto the ReflectionFormat: yJQIPsUbJ keeps the raw string and the
        /// other two are parsed as integers. It then parses the element's color children and stores
        /// the result through Y4YZ5blTX.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadSolidFillFormat(XmlTextReader reader, ChartElementKind.ReflectionFormat fill)
        {
            if (Resources2.FeatureFlags.iew(19620)) return;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488276))
                        fill.yJQIPsUbJ =
                            reader.Value;
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488288))
                        fill.esf =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488300))
                        fill.jCOX8St0s = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);

                reader.MoveToElement();
            }

            // ReadCellsColor consumes the rest of the element. Alpha modifiers land in the list
            // returned by u0imgeo8l, and a null color is passed on when no color child was
            // recognized.
            CellsColor color = ReadCellsColor(reader, fill.u0imgeo8l());
            fill.Y4YZ5blTX(color);
        }

        /// <summary>
        /// Reads up to nine attributes onto the ReflectionGlowFormat: seven integers, one rectangle
        /// alignment in d0b79XB28 and one flag in ery. It then reads the color children and hands
        /// the result to AsyuylQO8.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadPatternFillFormat(XmlTextReader reader, ChartElementKind.ReflectionGlowFormat fill)
        {
            if (Resources2.FeatureFlags.iew(19624)) return;
            if (reader.HasAttributes)
            {
                // As with esj elsewhere, ery becomes false only for the one compared value and
                // true for every other value that is present.
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488310))
                        fill.bYofv53GD =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488328))
                        fill.HhZqAg2R0 =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488340))
                        fill.PEbFofWO2 = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488350))
                        fill.erz = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488358))
                        fill.esa = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488366))
                        fill.PWAWAbbNK = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488374))
                        fill.y3be8jFjD =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488382))
                        fill.d0b79XB28 =
                            App.CellFormatting.EnumConverters.ParseRectangleAlignmentType(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488394))
                        fill.ery = (reader.Value == Resources2.FeatureFlags.IUuZohKNx(488422) ? 0 : 1) == 1;

                reader.MoveToElement();
            }

            // The color children are read last, after the attribute pass. A null CellsColor means
            // none of them was recognized.
            CellsColor color = ReadCellsColor(reader, fill.u0imgeo8l());
            fill.AsyuylQO8(color);
        }

        /// <summary>
        /// Reads three integer attributes onto the OuterShadowFormat, parsing d0b79XB28 as a plain
        /// integer here. It then reads the color children and passes the result to Y4YZ5blTX.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadReflectionEffectFormat(XmlTextReader reader, ChartElementKind.OuterShadowFormat effect)
        {
            if (Resources2.FeatureFlags.iew(19628)) return;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488428))
                        effect.bYofv53GD =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488446))
                        effect.PEbFofWO2 = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488458))
                        effect.d0b79XB28 =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);

                reader.MoveToElement();
            }

            CellsColor color = ReadCellsColor(reader, effect.u0imgeo8l());
            effect.Y4YZ5blTX(color);
        }

        /// <summary>
        /// Wraps ParseColorNode's result in a CellsColor bound to workbook, or returns null while
        /// the color is still automatic, so callers can tell a missing color from a real one. Like
        /// ParseColorNode, it consumes the element the reader is on.
        /// </summary>
        CellsColor ReadCellsColor(XmlTextReader reader, App.Collections.KeyValueList values)
        {
            App.Styling.CellColor color = ParseColorNode(reader, values);
            if (!color.IsAutomatic())
            {
                CellsColor result = new CellsColor(workbook);
                result.v0suV87sG = color;
                return result;
            }
            return null;
        }

        /// <summary>
        /// Reads one integer attribute into jCOX8St0s and the color children through
        /// ReadCellsColor, which feeds alpha into the list from SSy8q56Ox. The color result is
        /// stored through AsyuylQO8.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadGlowEffect(XmlTextReader reader, GlowEffect glow)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488468))
                        glow.jCOX8St0s =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                reader.MoveToElement();
            }

            CellsColor color = ReadCellsColor(reader, glow.SSy8q56Ox());
            glow.AsyuylQO8(color);
        }

        /// <summary>
        /// Reads an integer attribute into AsyuylQO8 and a flag passed to method_1. method_1
        /// receives false only when the value equals the compared string and true for any other
        /// value. The element is then skipped.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadLineFormatSettings(XmlTextReader reader, ChartElementKind.PresetShadowFormat settings)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488478))
                        settings.AsyuylQO8 =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488488))
                        settings.method_1(((reader.Value == Resources2.FeatureFlags.IUuZohKNx(488500)) ? 0 : 1) == 1)
                            ;
                reader.MoveToElement();
            }

            reader.Skip();
        }

        /// <summary>
        /// Reads a shape-format element into the object from EnsureShapeFormat. Four attributes
        /// fill zOrder, positionY, positionX and the material preset. Children supply a bottom and
        /// a top bevel, a line color and a fill color.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadShapeFormat(XmlTextReader reader, ShapePropertyCollection properties)
        {
            if (Resources2.FeatureFlags.iew(19632))
            {
                // The format is obtained before the empty check, so the attributes of an empty
                // element are still recorded.
                DrawingFormatting.ShapeFormat format = properties.EnsureShapeFormat();
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                        if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488506))
                            format.zOrder =
                                App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488512))
                            format.positionY =
                                App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488536))
                            format.positionX =
                                App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488556))
                            format.SetMaterialType(App.CellFormatting.EnumConverters.ParseMaterialPreset(reader.Value));

                    // Returning to the element node is needed before the IsEmptyElement test
                    // below, because on an attribute node that property reads false.
                    reader.MoveToElement();
                }

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488584))
                        ReadBevel(reader, format.EnsureBottomBevel());
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488600))
                        ReadBevel(reader, format.EnsureTopBevel());
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488616))
                    {
                        // Colors here are parsed with a null list, so alpha modifiers stay inside
                        // the color's own tint collection and are not reported back. Unlike
                        // ReadCellsColor, an automatic result is still wrapped and set.
                        CellsColor lineColor = new CellsColor(workbook);
                        lineColor.v0suV87sG = ParseColorNode(reader, null);
                        format.SetLineColor(lineColor);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488644))
                    {
                        CellsColor fillColor = new CellsColor(workbook);
                        fillColor.v0suV87sG = ParseColorNode(reader, null);
                        format.SetFillColor(fillColor);

                    }
                    else reader.Skip();
                }

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Starts the bevel from fixed values, 76200 for both dyh and xKsuHnYSH and the Circle
        /// preset, then lets each attribute that is present override its field. For example, an
        /// element carrying only the type attribute keeps both 76200 values.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadBevel(XmlTextReader reader, Bevel bevel)
        {
            if (Resources2.FeatureFlags.iew(19636)) return;
            // The defaults are written before the attributes are read, so a present attribute
            // replaces its default.
            bevel.dyh = 76200;
            bevel.xKsuHnYSH = 76200;
            bevel.Type = BevelPresetType.Circle;
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488668))
                        bevel.dyh = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488674))
                        bevel.xKsuHnYSH =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488680))
                        bevel.Type = App.CellFormatting.EnumConverters.ParseBevelPreset(reader.Value);
                reader.MoveToElement();
            }

            reader.Skip();
        }

        /// <summary>
        /// Reads the scene container from EnsureShadowFormat. Its three known child kinds go to
        /// ReadCharacterFontSettings, ReadCameraSettings and ReadLightRig, all of which write into
        /// the same SceneSettings.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadShadowFormat(XmlTextReader reader, ShapePropertyCollection properties)
        {
            if (Resources2.FeatureFlags.iew(19640))
            {
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }
                // The container is obtained only for a non-empty element, so an empty element
                // leaves the collection untouched.
                ChartElementKind.SceneSettings shadow = properties.EnsureShadowFormat();
                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488692))
                        ReadCharacterFontSettings(reader, shadow);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488712))
                        ReadCameraSettings(reader, shadow);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488728))
                        ReadLightRig(reader, shadow);
                    else reader.Skip();
                }

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Fills the object from shadow.method_1 with two enumerated attributes, parsed by
        /// ParseLightRig and ParseSchemeKind. One nested child kind has its three integers read by
        /// ReadFontSettings into the object from method_0.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadLightRig(XmlTextReader reader, ChartElementKind.SceneSettings shadow)
        {
            if (Resources2.FeatureFlags.iew(19644)) return;

            ChartElementKind.LightRig lightRig = shadow.method_1();
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488748))
                        lightRig.method_2(App.CellFormatting.EnumConverters.ParseLightRig(reader.Value));
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488758))
                        lightRig.method_4(App.CellFormatting.EnumConverters.ParseSchemeKind(reader.Value));
                // Moving back to the element node keeps the IsEmptyElement test below meaningful.
                reader.MoveToElement();
            }

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                // The name test comes before the node-type test, but the outcome matches the other
                // loops: only an element with that name is read, and everything else is skipped.
                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488768) &&
                    reader.NodeType == XmlNodeType.Element)
                    ReadFontSettings(reader, lightRig.method_0());
                else reader.Skip();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Fills the object from shadow.method_0 with two integer attributes and one code resolved
        /// by ResolveCode and passed to method_1. One nested child kind goes through
        /// ReadFontSettings into the object from method_2.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadCameraSettings(XmlTextReader reader, ChartElementKind.SceneSettings shadow)
        {
            if (Resources2.FeatureFlags.iew(19648))
            {
                ChartElementKind.CameraSettings camera = shadow.method_0();
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                        if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488778))
                            camera.RO9oHE9sy =
                                App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488788))
                            camera.method_1(App.CellFormatting.EnumConverters.ResolveCode(reader.Value));
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488800))
                            camera.d1AuAgt6C =
                                App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);

                    reader.MoveToElement();
                }

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488812) &&
                        reader.NodeType == XmlNodeType.Element)
                        ReadFontSettings(reader, camera.method_2());
                    else reader.Skip();
                }

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Copies three integer attributes onto a SceneRotation and skips the element. Both the
        /// camera reader and the light-rig reader call it, each passing its own target object.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadFontSettings(XmlTextReader reader, ChartElementKind.SceneRotation settings)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488822))
                        settings.mQXZdG9Z6 =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488832))
                        settings.d1AuAgt6C =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488842))
                        settings.RO9oHE9sy = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);

                reader.MoveToElement();
            }

            reader.Skip();
        }

        /// <summary>
        /// Reads the BackdropPlane obtained from method_3. Each of three child kinds fills one of
        /// its SceneVector fields, d1AuAgt6C, RO9oHE9sy or JqM8uL5dA, through ReadAdjustValues.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadCharacterFontSettings(XmlTextReader reader, ChartElementKind.SceneSettings shadow)
        {
            if (Resources2.FeatureFlags.iew(19652))
            {
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                ChartElementKind.BackdropPlane settings = shadow.method_3();
                reader.Read();

                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488852))
                        ReadAdjustValues(reader, settings.d1AuAgt6C);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488868))
                        ReadAdjustValues(reader, settings.RO9oHE9sy);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488880))
                        ReadAdjustValues(reader, settings.JqM8uL5dA);
                    else reader.Skip();
                }

                reader.ReadEndElement();
            }
        }


        /// <summary>
        /// Copies three integer attributes into dyd, xKsuHnYSH and cGkdhH6P9, then skips the
        /// element with any children it has.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadAdjustValues(XmlTextReader reader, ChartElementKind.SceneVector values)
        {
            if (reader.HasAttributes)
            {
                while (reader.MoveToNextAttribute())
                    if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488888))
                        values.dyd = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488896))
                        values.xKsuHnYSH =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488904))
                        values.cGkdhH6P9 = App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value);
                reader.MoveToElement();
            }

            reader.Skip();
        }

        /// <summary>
        /// Switches the fill format to texture and reads the children that supply the image, the
        /// picture cropping and the tiling.
        /// </summary>
        internal void ReadTextureFill(XmlTextReader reader, FillFormat fillFormat)
        {
            if (Resources2.FeatureFlags.iew(19656)) return;
            // Type is set before the empty check, so an empty element still switches the fill to a
            // texture, just without an image.
            fillFormat.Type = FillType.Texture;
            TextureFill texture = fillFormat.TextureFill;
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488912))
                    ReadTextureImage(reader, texture);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488924))
                    ReadPictureFormat(reader, texture);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488942))
                    ReadTileOption(reader, texture);
                else reader.Skip();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Replaces any earlier TilePicOption with a new one. Offsets are taken as plain doubles,
        /// while both scales are divided by 1000: a scale value of 100000 becomes 100.0, and 25000
        /// becomes 25.0.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadTileOption(XmlTextReader reader, TextureFill texture)
        {
            if (Resources2.FeatureFlags.iew(19660))
            {
                // The new option is assigned even when the element has no attributes, so a bare
                // element resets the tile settings to the defaults of a fresh TilePicOption.
                texture.TilePicOption = new TilePicOption();
                if (reader.HasAttributes)
                {
                    TilePicOption option = texture.TilePicOption;
                    while (reader.MoveToNextAttribute())
                        if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488954))
                            option.OffsetX =
                                App.CellFormatting.EnumConverters.ParseDoubleText(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488962))
                            option.OffsetY =
                                App.CellFormatting.EnumConverters.ParseDoubleText(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488970))
                            option.ScaleX =
                                App.CellFormatting.EnumConverters.ParseDoubleText(reader.Value) / 1000.0;
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488978))
                            option.ScaleY =
                                App.CellFormatting.EnumConverters.ParseDoubleText(reader.Value) / 1000.0;
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488986))
                            option.MirrorType =
                                App.CellFormatting.EnumConverters.ParseMirrorType(reader.Value);
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(488998))
                            option.AlignmentType = App.CellFormatting.EnumConverters.ParseRectangleAlignmentType(reader.Value);

                    reader.MoveToElement();
                }

                reader.Skip();
            }
        }

        /// <summary>
        /// Loads the image bytes for a texture. The relation id attribute is looked up in
        /// references to get a path, the path gives an archive entry name, and that entry's bytes
        /// become texture.ImageData, while the path's file name is added to mJSUNv6uL. It then
        /// reads one child kind whose amount attribute is passed to method_7.
        /// </summary>
        void ReadTextureImage(XmlTextReader reader, TextureFill texture)
        {
            if (Resources2.FeatureFlags.iew(19664)) return;
            // Without a registry there is no archive to read from, so the element is skipped
            // whole.
            if (worksheetRegistry == null)
            {
                reader.Skip();
                return;
            }

            // The attribute is looked up by local name and namespace URI together, so an attribute
            // with the same local name in another namespace does not match.
            String relationId = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489010),
                Resources2.FeatureFlags.IUuZohKNx(489024));
            // An element without the relation id yields no image, and its children are skipped
            // along with it.
            if (relationId == null)
            {
                reader.Skip();
                return;
            }

            // A missing table, or an id that is not in it, leaves ImageData unset, but the
            // element's children are still read below.
            if (references != null)
            {
                Object entry = references[relationId];
                if (entry != null)
                {
                    Descriptors.ReferenceInfo reference =
                        (Descriptors.ReferenceInfo)entry;
                    // The entry name is a fixed prefix followed by the path without its first
                    // three characters. Substring(3) throws ArgumentOutOfRangeException for a path
                    // shorter than three characters.
                    String entryName = Resources2.FeatureFlags.IUuZohKNx(489162)
                                + reference.Path.Substring(3);
                    PackageArchives.PackageArchive archive = worksheetRegistry.Workbook.ati.f60nenXeL.Obo86LMKT;
                    PackageArchiveEntries.ArchiveEntry archiveEntry =
                        archive.f60nenXeL(entryName);
                    System.IO.Stream stream = archive.CTA6OEGO5(archiveEntry);
                    // The buffer is sized once, from the entry's bwwNpjE9qV value cast to int,
                    // before any byte is read.
                    Byte[] data = new byte[(int)archiveEntry.bwwNpjE9qV()];
                    // Read is called repeatedly until the buffer is full or the stream ends.
                    int offset = 0, count;
                    // If the stream ends early, the unread tail of the buffer stays zero. For
                    // example, a 10000-byte buffer whose stream yields 4096, 4096 and then 1000
                    // bytes ends at offset 9192 with 808 zero bytes.
                    while (offset < data.Length && (count = stream.Read(data, offset, data.Length - offset)) > 0)
                        offset += count;
                    texture.ImageData = data;
                    // Only the file-name part of the path is recorded; a path a/b/c.bin adds
                    // c.bin.
                    worksheetRegistry.Workbook.ati.mJSUNv6uL.Add(System.IO.Path.GetFileName(reference.Path));
                }
            }

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489172))
                {
                    // The attribute is read before Skip, because it cannot be reached once the
                    // reader moves on; the parse happens after the skip.
                    String amount = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489198));
                    reader.Skip();
                    if (amount != null)
                        texture.method_7(App.CellFormatting.EnumConverters.ParseInvariantInt(amount));
                }
                else reader.Skip();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Replaces PicFormatOption with a new one and fills its four edges from one child kind.
        /// Each edge that is present is parsed as an integer, and absent edges keep the new
        /// option's defaults.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadPictureFormat(XmlTextReader reader, TextureFill texture)
        {
            if (Resources2.FeatureFlags.iew(19668)) return;
            // The new option is assigned before the empty check, so an empty element still resets
            // the picture options.
            texture.PicFormatOption = new PicFormatOption();
            PicFormatOption option = texture.PicFormatOption;

            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489208))
                {
                    String left = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489228));
                    String top = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489234));
                    String right = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489240));
                    String bottom = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489246));
                    // All four attributes are captured before Skip moves the reader past the
                    // child; only then are they parsed.
                    reader.Skip();
                    if (left != null)
                        option.Left =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(left);
                    if (top != null)
                        option.Top =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(top);
                    if (right != null)
                        option.Right =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(right);
                    if (bottom != null)
                        option.Bottom =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(bottom);
                }
                else reader.Skip();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Reads a gradient element into GradientFill: one flag attribute, then children for the
        /// stop list, linear settings, path settings with their own rectangle, and a separate
        /// rectangle reached through method_3. ReadAreaFormat and ReadLine both call it.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        internal void ReadGradientFill(XmlTextReader reader, GradientFill gradient)
        {
            if (Resources2.FeatureFlags.iew(19672)) return;
            String rotate = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489252));
            // KcN24miI0 becomes true only when the attribute equals the compared string, and false
            // for any other present value. It keeps its previous value when the attribute is
            // absent.
            if (rotate != null)
                gradient.KcN24miI0 =
                    (rotate == Resources2.FeatureFlags.IUuZohKNx(489280));
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489286)
                         && !reader.IsEmptyElement)
                    ReadGradientStops(reader, gradient);
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489300))
                {
                    // Each linear or path child replaces JZfyj27F6, so when both appear, the later
                    // child's settings are the ones kept.
                    gradient.JZfyj27F6 = new ChartElementKind.LinearGradientSettings();
                    ChartElementKind.LinearGradientSettings linear = gradient.method_1();
                    String angle = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489310));
                    if (angle != null)
                        linear.dmy =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(angle);
                    String scaled = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489320));
                    // Within this method yqgup9FAT is only ever set to true. A non-matching or
                    // absent attribute leaves the fresh object's default in place.
                    if (scaled == Resources2.FeatureFlags.IUuZohKNx(489336))
                        linear.yqgup9FAT = true;
                    // Skip comes after both attribute reads, and any children of this element are
                    // not read.
                    reader.Skip();
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489342))
                {
                    // The object is created before ReadPathGradient runs, because that method
                    // fetches it back through method_2 and fills it.
                    gradient.JZfyj27F6 = new ChartElementKind.GradientFillRect();
                    ReadPathGradient(reader, gradient);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489354))
                    ReadFillRect(reader, gradient.method_3());
                else reader.Skip();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Parses the path attribute with ParseSortOrder into dmz of the rectangle from method_2.
        /// From its children, one rectangle kind is read through ReadFillRect into that same
        /// object.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadPathGradient(XmlTextReader reader, GradientFill gradient)
        {
            if (Resources2.FeatureFlags.iew(19676)) return;
            ChartElementKind.GradientFillRect rect = gradient.method_2();
            String path = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489374));
            if (path != null)
                rect.dmz = App.CellFormatting.EnumConverters.ParseSortOrder(path);
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489386))
                    ReadFillRect(reader, rect);
                else reader.Skip();
            }

            reader.ReadEndElement();
        }


        /// <summary>
        /// Captures four edge attributes, skips the element, then parses each present edge as an
        /// integer into yqgup9FAT, Zy30rkaYB, dna and kHk9ugXXT, while absent edges keep their old
        /// values. A parse failure therefore surfaces after the element has already been consumed.
        /// </summary>
        void ReadFillRect(XmlTextReader reader, ChartElementKind.GradientFillRect rect)
        {
            String left = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489410));
            String top = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489416));
            String right = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489422));
            String bottom = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489428));
            reader.Skip();
            if (left != null)
                rect.yqgup9FAT = App.CellFormatting.EnumConverters.ParseInvariantInt(left);
            if (top != null)
                rect.Zy30rkaYB = App.CellFormatting.EnumConverters.ParseInvariantInt(top);
            if (right != null)
                rect.dna = App.CellFormatting.EnumConverters.ParseInvariantInt(right);
            if (bottom != null)
                rect.kHk9ugXXT = App.CellFormatting.EnumConverters.ParseInvariantInt(bottom);
        }

        /// <summary>
        /// Appends one GradientStop per stop child to gradient.GradientStops through dhh, in
        /// document order. Stops that are already there are not cleared.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadGradientStops(XmlTextReader reader, GradientFill gradient)
        {
            if (Resources2.FeatureFlags.iew(19680)) return;
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            reader.Read();
            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.MoveToContent();
                if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489434))
                {
                    // The stop is built with the collection it will join, but it is added only
                    // after its position and color are read.
                    GradientStop stop = new GradientStop(gradient.GradientStops);
                    String position = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489442));
                    if (position != null)
                        stop.Position =
                            App.CellFormatting.EnumConverters.ParseInvariantInt(position) / 1000.0;
                    App.Collections.KeyValueList values = new App.Collections.KeyValueList();
                    // ParseColorNode consumes the stop element together with its children, so no
                    // separate Skip follows.
                    stop.geVk1IBLl = ParseColorNode(reader, values);
                    object alpha = values.Get(App.Collections.AlphaChannel.Alpha);
                    if (alpha != null)
                        stop.method_1((int)alpha);
                    gradient.GradientStops.dhh(stop);
                }
                else reader.Skip();
            }

            reader.ReadEndElement();
        }

        /// <summary>
        /// Switches the fill format to a pattern, applies the preset attribute through
        /// ParseFillPattern, and reads foreground and background color children into esm and esl,
        /// each with its alpha.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        internal void ReadPatternFill(XmlTextReader reader, FillFormat fillFormat)
        {
            if (Resources2.FeatureFlags.iew(19684))
            {
                // Type is set before anything else, so even an empty element switches the fill to
                // a pattern; a missing preset keeps the current Pattern.
                fillFormat.Type = FillType.Pattern;
                String preset = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489452));
                PatternFill pattern = fillFormat.PatternFill;
                if (preset != null)
                    pattern.Pattern = App.CellFormatting.EnumConverters.ParseFillPattern(preset);
                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489464)
                             && !reader.IsEmptyElement)
                    {
                        // Alpha is divided by 1000 with integer division, unlike in the area and
                        // stop readers. For example, 75000 becomes 75, and 75999 also becomes 75.
                        App.Collections.KeyValueList foregroundValues = new App.Collections.KeyValueList();
                        pattern.esm = ParseColorNode(reader, foregroundValues);
                        object foregroundAlpha = foregroundValues.Get(App.Collections.AlphaChannel.Alpha);
                        if (foregroundAlpha != null)
                            pattern.method_1((int)foregroundAlpha / 1000);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489478) &&
                             !reader.IsEmptyElement)
                    {
                        // The background branch mirrors the foreground branch, writing esl and
                        // passing its alpha to method_5.
                        App.Collections.KeyValueList backgroundValues = new App.Collections.KeyValueList();
                        pattern.esl = ParseColorNode(reader, backgroundValues);
                        object backgroundAlpha = backgroundValues.Get(App.Collections.AlphaChannel.Alpha);
                        if (backgroundAlpha != null)
                            pattern.method_5((int)backgroundAlpha / 1000);
                    }
                    else reader.Skip();
                }

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Reads line attributes (the width through EmuInPoints, the cap and the compound style)
        /// and the children that pick the fill, dash, join and both line ends. Solid and gradient
        /// fills also call SetHasFillType(true).
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadLine(XmlTextReader reader, Line line)
        {
            if (Resources2.FeatureFlags.iew(19688))
            {
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                        if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489492))
                            line.WeightPt =
                                App.CellFormatting.EnumConverters.EmuInPoints(App.CellFormatting.EnumConverters.ParseInvariantInt(reader.Value));
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489498))
                            line.SetCapType(App.CellFormatting.EnumConverters.ParseValueKind(reader.Value));
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489508))
                            line.SetCompoundType(
                                App.CellFormatting.EnumConverters.ParseLineStyle(reader.Value));
                    // Returning to the element node is required for the IsEmptyElement test that
                    // follows.
                    reader.MoveToElement();
                }

                if (reader.IsEmptyElement)
                {
                    reader.Skip();
                    return;
                }

                reader.Read();
                while (reader.NodeType != XmlNodeType.EndElement)
                {
                    reader.MoveToContent();
                    if (reader.NodeType != XmlNodeType.Element) reader.Skip();
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489520))
                    {
                        // A no-fill child only changes the type; SetHasFillType is not called for
                        // it.
                        line.SetFillType(ChartLineFillKinds.LineFillKind.None);
                        reader.Skip();
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489536)
                             && !reader.IsEmptyElement)
                    {
                        line.SetFillType(ChartLineFillKinds.LineFillKind.Solid);
                        // Alpha modifiers are written into the line's own list from GetProperties
                        // rather than into a fresh one.
                        line.mQsr13mbx = ParseColorNode(reader, line.GetProperties());
                        line.SetHasFillType(true);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489558) &&
                             !reader.IsEmptyElement)
                    {
                        line.SetFillType(ChartLineFillKinds.LineFillKind.Gradient);
                        ReadGradientFill(reader, line.GradientFill);
                        line.SetHasFillType(true);
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489578))
                    {
                        // The preset-pattern child is stored as a solid fill. Three known preset
                        // values pick three gray line types, and any other or missing value gives
                        // Solid.
                        line.SetFillType(ChartLineFillKinds.LineFillKind.Solid);
                        String preset = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489598));
                        if (preset == Resources2.FeatureFlags.IUuZohKNx(489610))
                            line.SetLineType(Aspose.Cells.Drawing.LineType.LightGray);
                        else if (preset == Resources2.FeatureFlags.IUuZohKNx(489624))
                            line.SetLineType(Aspose.Cells.Drawing.LineType.MediumGray);
                        else if (preset == Resources2.FeatureFlags.IUuZohKNx(489638))
                            line.SetLineType(Aspose.Cells.Drawing.LineType.DarkGray);
                        else
                            line.SetLineType(Aspose.Cells.Drawing.LineType.Solid);
                        reader.Skip();
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489652))
                    {
                        // ReadValueAttribute consumes the element, so this branch needs no Skip of
                        // its own. An element without the attribute leaves the dash unchanged.
                        String dash = ReadValueAttribute(reader);
                        if (dash != null)
                            line.SetDashType(
                                App.CellFormatting.EnumConverters.ParseDashName(dash));
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489672))
                    {
                        // The three join children carry no data: the name alone picks the join
                        // kind, and a later one overrides an earlier one.
                        line.SetJoinType(ChartElementKind.LineJoinKind.Round);
                        reader.Skip();
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489686))
                    {
                        line.SetJoinType(ChartElementKind.LineJoinKind.Bevel);
                        reader.Skip();
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489700))
                    {
                        line.SetJoinType(ChartElementKind.LineJoinKind.Miter);
                        reader.Skip();
                    }
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489714))
                        ReadLineEnd(reader, line, true);
                    else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489732))
                        ReadLineEnd(reader, line, false);
                    else reader.Skip();
                }

                reader.ReadEndElement();
            }
        }

        /// <summary>
        /// Reads the length, style and width attributes of one line end. Each value is routed to
        /// the begin or end setter according to isBegin, and the element is then skipped.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private void ReadLineEnd(XmlTextReader reader, Line line, Boolean isBegin)
        {
            if (Resources2.FeatureFlags.iew(19692))
            {
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                        if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489750))
                        {
                            if (isBegin)
                                line.SetBeginArrowheadLength(
                                    App.CellFormatting.EnumConverters.ParseArrowheadLength(reader.Value));
                            else line.SetEndArrowheadLength(App.CellFormatting.EnumConverters.ParseArrowheadLength(reader.Value));
                        }
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489760))
                        {
                            if (isBegin)
                                line.SetBeginArrowheadStyle(
                                    App.CellFormatting.EnumConverters.ParseArrowheadStyle(reader.Value));
                            else line.SetEndArrowheadStyle(App.CellFormatting.EnumConverters.ParseArrowheadStyle(reader.Value));
                        }
                        else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489772))
                        {
                            if (isBegin)
                                line.SetBeginArrowheadWidth(App.CellFormatting.EnumConverters.ParseArrowheadWidth(reader.Value));
                            else line.SetEndArrowheadWidth(App.CellFormatting.EnumConverters.ParseArrowheadWidth(reader.Value));
                        }
                    reader.MoveToElement();
                }

                reader.Skip();
            }
        }

        /// <summary>
        /// Parses the color children of the current element into a CellColor that starts as new
        /// CellColor(true); callers test the result with IsAutomatic to learn whether any color was
        /// found. Recognized children are a hex value, three scaled components, a theme scheme
        /// name, a system color and a named preset, and each also reads its modifier children
        /// through ReadColorTransforms. When values is given, alpha modifiers are copied into it.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        internal static App.Styling.CellColor ParseColorNode(XmlTextReader reader, App.Collections.KeyValueList values)
        {
            App.Styling.CellColor color = new App.Styling.CellColor(true);
            // Read moves from the start tag into the children, and the loop then runs while
            // XmlReaderHelper.MSp9pTp4w returns true.
            reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
            {
                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489778))
                {
                    // With several color children, each SetColor replaces the previous one, so the
                    // last recognized child sets the color, while the modifiers of each are
                    // appended through the same color's EnsureTints.
                    String hex = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489796));
                    if (hex != null)
                        color.SetColor(Aspose.Cells.ColorType.RGB,
                            App.CellFormatting.EnumConverters.ParseHexColor(hex).ToArgb());
                    ReadColorTransforms(reader, color);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489806))
                {
                    String red = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489826));
                    String green = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489832));
                    String blue = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489838));
                    // All three components must be present; if any one is missing, this child sets
                    // no color.
                    if (red != null && green != null && blue != null)
                    {
                        // Any exception from parsing, or from Color.FromArgb, which rejects
                        // components outside 0 to 255, is swallowed. The color then keeps its
                        // previous value, but the modifier children are still read below.
                        try
                        {
                            // Each component is divided by 100000.0 before ColorMath.PWAWAbbNK, so
                            // 100000 becomes 1.0 and 50000 becomes 0.5.
                            int redValue =
                                ColorTransformMath.ColorMath.PWAWAbbNK(
                                    App.CellFormatting.EnumConverters.ParseInvariantInt(red) / 100000.0);
                            int greenValue =
                                ColorTransformMath.ColorMath.PWAWAbbNK(
                                    App.CellFormatting.EnumConverters.ParseInvariantInt(green) / 100000.0);
                            int blueValue =
                                ColorTransformMath.ColorMath.PWAWAbbNK(
                                    App.CellFormatting.EnumConverters.ParseInvariantInt(blue) / 100000.0);
                            System.Drawing.Color rgb = System.Drawing.Color.FromArgb(redValue, greenValue, blueValue);
                            color.SetColor(Aspose.Cells.ColorType.RGB, rgb.ToArgb());
                        }
                        catch
                        {
                        }
                    }
                    ReadColorTransforms(reader, color);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489844))
                {
                    String scheme = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489866));
                    if (scheme != null)
                    {
                        // The scheme name is turned into an index and stored as a Theme color
                        // rather than an RGB value.
                        int index = App.CellFormatting.EnumConverters.ParseNameToIndex(scheme);
                        color.SetColor(Aspose.Cells.ColorType.Theme, index);
                    }

                    ReadColorTransforms(reader, color);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489876))
                {
                    string systemName = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489892));
                    string lastColor = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(489902));
                    // Without the explicit last-color attribute, two particular system names fall
                    // back to fixed hex strings, and any other name sets no color.
                    if (lastColor == null)
                        if (systemName.Equals(Resources2.FeatureFlags.IUuZohKNx(489920)))
                            lastColor = Resources2.FeatureFlags.IUuZohKNx(489936);
                        else if (systemName.Equals(Resources2.FeatureFlags.IUuZohKNx(489952)))
                            lastColor = Resources2.FeatureFlags.IUuZohKNx(489976);
                    if (lastColor != null)
                        color.SetColor(Aspose.Cells.ColorType.RGB,
                            App.CellFormatting.EnumConverters.ParseHexColor(lastColor).ToArgb());
                    ReadColorTransforms(reader, color);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(489992))
                {
                    String preset = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(490010));
                    if (preset != null)
                        color.SetColor(Aspose.Cells.ColorType.RGB,
                            App.CellFormatting.EnumConverters.ParseNamedColor(preset).ToArgb());
                    ReadColorTransforms(reader, color);
                }
                else reader.Skip();
            }

            // Alpha is reported only when the caller passed a list and the color has a tint
            // collection. Each Alpha modifier found is written under the same key in turn.
            if (values != null && color.GetTints() != null)
            {
                foreach (ColorModifiers.ColorModifierItem item in color.EnsureTints())
                    if (item.hkkNedql1 == ColorModifiers.ColorModifierKind.Alpha)
                        values.Set(App.Collections.AlphaChannel.Alpha, item.dyc);
            }

            return color;
        }

        /// <summary>
        /// Appends each recognized modifier child to the color's tint collection in document order.
        /// Twenty-three kinds carry an integer value; five valueless kinds are appended with 0, and
        /// their value attribute, if any, is read and discarded.
        /// </summary>
        [Attributes.MarkerAttribute(true)]
        private static void ReadColorTransforms(XmlTextReader reader, App.Styling.CellColor color)
        {
            if (Resources2.FeatureFlags.iew(19696)) return;
            // An empty color element has no modifiers and no end tag, so it is skipped without
            // touching the tint state.
            if (reader.IsEmptyElement)
            {
                reader.Skip();
                return;
            }

            Gradients.ColorTransformCollection transforms = color.EnsureTints();
            // HasTint is set as soon as the element has content, even if none of its children is
            // recognized.
            color.SetHasTint(true);
            reader.Read();
            while (XmlReaderNavigation.XmlReaderHelper.MSp9pTp4w(reader))
            {
                // Each branch consumes its child through ReadValueAttribute, which is what keeps
                // the loop advancing.
                if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490020))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Alpha, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490034))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.AlphaMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490054))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.AlphaOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490074))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Hue, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490084))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.HueMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490100))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.HueOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490116))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Green, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490130))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.GreenMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490150))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.GreenOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490170))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Blue, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490182))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.BlueMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490200))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.BlueOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490218))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Red, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490228))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.RedMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490244))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.RedOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490260))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Sat, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490270))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.SatMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490286))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.SatOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490302))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Lum, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490312))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.LumMod, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490328))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.LumOff, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490344))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Shade, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490358))
                {
                    String value = ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Tint, App.CellFormatting.EnumConverters.ParseInvariantInt(value));
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490370))
                {
                    // The call is kept for its side effect of skipping the child element; the
                    // value it returns is not needed.
                    ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Comp, 0);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490382))
                {
                    ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Inv, 0);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490392))
                {
                    ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Gamma, 0);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490406))
                {
                    ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.InvGamma, 0);
                }
                else if (reader.LocalName == Resources2.FeatureFlags.IUuZohKNx(490426))
                {
                    ReadValueAttribute(reader);
                    transforms.Append(ColorModifiers.ColorModifierKind.Gray, 0);
                }
                else reader.Skip();
            }
        }

        /// <summary>
        /// Returns the element's value attribute, or null when it is absent, and leaves the reader
        /// past the element. The attribute has to be read first, because Skip moves the reader off
        /// the element.
        /// </summary>
        static String ReadValueAttribute(XmlTextReader reader)
        {
            String value = reader.GetAttribute(Resources2.FeatureFlags.IUuZohKNx(490438));
            reader.Skip();
            return value;
        }
    }
}
