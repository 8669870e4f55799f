/*
 * Writes the DrawingML shape-property XML (a c:spPr element and its children) for chart objects,
 * and also writes fills for callers that construct it from a ShapeContext. The static entry point
 * builds an instance from a chart entry and a property collection. Write then decides whether
 * anything is present and emits fill, line, effects, 3-D scene and 3-D shape, in that order. A
 * data point that lacks its own fill, line, effects, scene or shape settings falls back to its
 * series. For effects, scene and shape, the series settings are copied into the point's own
 * collection as a side effect. Every colour passes through WriteColorValue, where an alpha of -1
 * means that no alpha modifier is written.
 */
namespace ChartXmlWriter
{
    using System;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;
    using System.Xml;
    using ShapeModel;
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using Aspose.Cells.Drawing;
    using App.CellFormatting;
    using App.Collections;
    using App.Styling;
    using Attributes;
    using ChartElementKind;
    using DrawingFormatting;
    using PartCompression;
    using System.Runtime.CompilerServices;
    using ColorModifiers;
    using ChartEntry = SheetPartCharts.ChartEntry;
    using LineFillKind = ChartLineFillKinds.LineFillKind;

    /// <summary>
    /// An instance serves one write. Its workbook resolves colours, and its constructor decides
    /// whether texture images are registered with a chart entry or with a shape context.
    /// </summary>
    internal class ShapeFormatWriter
    {
        /// <summary>
        /// Returns false without writing anything when the collection is null. Otherwise it returns
        /// whether a c:spPr element was actually emitted, which is false when the collection holds
        /// no fill, line or effect settings.
        /// </summary>
        internal static bool WriteShapeProperties(XmlTextWriter writer, ChartEntry entry, ShapePropertyCollection properties)
        {
            if (properties == null)
            {
                return false;
            }
            return new ShapeFormatWriter(entry, properties).Write(writer);
        }

        /// <summary>
        /// Leaves isShapeContext false, so WriteTextureFill registers images through chartEntry.
        /// The workbook is taken from the entry's owner and is later passed to every colour write.
        /// </summary>
        private ShapeFormatWriter(ChartEntry entry, ShapePropertyCollection properties)
        {
            this.chartEntry = entry;
            this.workbook = entry.Owner.Workbook;
            this.shapeProperties = properties;
        }

        /// <summary>
        /// Sets isShapeContext so texture images go to the context's relationships. shapeProperties
        /// stays null, so only WriteFill and the static colour methods can be used through an
        /// instance built this way.
        /// </summary>
        internal ShapeFormatWriter(ShapeContext context)
        {
            this.isShapeContext = true;
            this.shapeContext = context;
            this.workbook = context.Owner.Workbook;
        }

        /// <summary>
        /// Opens c:spPr only when at least one of fill, line or effects is present. It returns true
        /// when the element was written and false when the chart object had nothing to write.
        /// </summary>
        private bool Write(XmlTextWriter writer)
        {
            Area area = this.shapeProperties.GetArea();
            Line line = this.shapeProperties.GetLine();
            // A scatter series with no line of its own takes its marker border as the line. The
            // cast relies on chartDataObject being a Series whenever the type is SERIES.
            if ((line == null) && (this.shapeProperties.shapePropertyType == ShapePropertyType.SERIES))
            {
                Series scatterSeries = (Series) this.shapeProperties.chartDataObject;
                if (scatterSeries.Type == ChartType.Scatter)
                {
                    line = scatterSeries.GetMarker().GetBorder();
                }
            }
            // Prepare runs after the line is resolved and before the presence checks, so HasFill
            // and HasEffects read the collection in its prepared state.
            this.shapeProperties.Prepare();
            bool hasFill = this.HasFill(area);
            // An automatic line counts as absent, so no a:ln element is written for it.
            bool hasLine = (line != null) && !line.IsAuto;
            bool hasEffects = this.HasEffects();
            // The presence test looks only at the object's own settings. For example, a point with
            // no fill, line or effects of its own returns false here even when its series has a
            // fill, because the series fallback branches below run only after c:spPr has been
            // opened.
            if (!((hasFill || hasLine) || hasEffects))
            {
                return false;
            }
            writer.WriteStartElement("c:spPr", null);
            if (hasFill)
            {
                this.WriteFill(writer, area.FillFormat);
            }
            else if ((this.shapeProperties.shapePropertyType == ShapePropertyType.POINT) && (this.shapeProperties.chartDataObject is ChartPoint))
            {
                ChartPoint chartDataObject = (ChartPoint) this.shapeProperties.chartDataObject;
                Series series = chartDataObject.GetSeries();
                if (series != null)
                {
                    Area seriesArea = series.ShapeProperties.GetArea();
                    if ((seriesArea != null) && this.HasFill(seriesArea))
                    {
                        this.WriteFill(writer, seriesArea.FillFormat);
                    }
                }
            }
            if (hasLine)
            {
                this.WriteLine(writer, line);
            }
            else if ((this.shapeProperties.shapePropertyType == ShapePropertyType.POINT) && (this.shapeProperties.chartDataObject is ChartPoint))
            {
                ChartPoint point = (ChartPoint) this.shapeProperties.chartDataObject;
                Series pointSeries = point.GetSeries();
                if (pointSeries != null)
                {
                    Line seriesLine = pointSeries.ShapeProperties.GetLine();
                    if ((seriesLine != null) && !seriesLine.IsAuto)
                    {
                        this.WriteLine(writer, seriesLine);
                    }
                }
            }
            // Effects, scene and 3-D shape are written after fill and line. Each of these three
            // methods can copy series settings into this point's collection before writing.
            this.WriteEffects(writer);
            this.WriteScene3D(writer);
            this.WriteShape3D(writer);
            writer.WriteEndElement();
            return true;
        }

        /// <summary>
        /// Returns true when the effect list has entries, or when either the shadow-format (scene)
        /// or shape-format settings exist. For example, an empty effect list plus a shape format
        /// still returns true: c:spPr is opened, but no effect list is written inside it.
        /// </summary>
        private bool HasEffects()
        {
            if ((this.shapeProperties.GetEffectList() == null) || this.shapeProperties.GetEffectList().IsEmpty())
            {
                if ((this.shapeProperties.GetShadowFormat() == null) && (this.shapeProperties.GetShapeFormat() == null))
                {
                    return false;
                }
            }
            return true;
        }

        [MarkerAttribute(true)]
        private void WriteShape3D(XmlTextWriter writer)
        {
            // If a point has no shape format of its own, the series shape format is copied into a
            // new one made by EnsureShapeFormat. After this the point's collection holds the copy,
            // so later writes see it as the point's own setting.
            ShapeFormat shape = this.shapeProperties.GetShapeFormat();
            if ((shape == null) && (this.shapeProperties.shapePropertyType == ShapePropertyType.POINT))
            {
                if (this.shapeProperties.chartDataObject is ChartPoint)
                {
                    ChartPoint chartDataObject = (ChartPoint) this.shapeProperties.chartDataObject;
                    Series series = chartDataObject.GetSeries();
                    if (series != null)
                    {
                        ShapeFormat seriesShape = series.ShapeProperties.GetShapeFormat();
                        if (seriesShape != null)
                        {
                            this.shapeProperties.EnsureShapeFormat().CopyFrom(seriesShape);
                            shape = this.shapeProperties.GetShapeFormat();
                        }
                    }
                }
            }
            if (shape != null)
            {
                writer.WriteStartElement("a:sp3d", null);
                // Each numeric attribute is left out when its field is zero, and the material is
                // left out when it is WarmMatte. A shape format at its defaults therefore writes a
                // bare a:sp3d element with only the child elements that apply.
                if (shape.zOrder != 0)
                {
                    writer.WriteAttributeString("extrusionH", EnumConverters.FormatInt(shape.zOrder));
                }
                if (shape.positionY != 0)
                {
                    writer.WriteAttributeString("contourW", EnumConverters.FormatInt(shape.positionY));
                }
                if (shape.positionX != 0)
                {
                    writer.WriteAttributeString("z", EnumConverters.FormatInt(shape.positionX));
                }
                if (shape.GetMaterialType() != PresetMaterialType.WarmMatte)
                {
                    writer.WriteAttributeString("prstMaterial", EnumConverters.FormatMaterialPreset(shape.GetMaterialType()));
                }
                if (shape.GetBottomBevel() != null)
                {
                    this.WriteBevel(writer, shape.GetBottomBevel(), "tplve");
                }
                if (shape.GetTopBevel() != null)
                {
                    this.WriteBevel(writer, shape.GetTopBevel(), "btplve");
                }
                // Both 3-D colours are written with alpha -1, so they never carry an a:alpha
                // child.
                if (shape.GetLineColor() != null)
                {
                    writer.WriteStartElement("a:extrusionClr", null);
                    WriteColorElement(writer, shape.GetLineColor().InnerColor, -1, this.workbook);
                    writer.WriteEndElement();
                }
                if (shape.GetFillColor() != null)
                {
                    writer.WriteStartElement("a:contourClr", null);
                    WriteColorElement(writer, shape.GetFillColor().InnerColor, -1, this.workbook);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        [MarkerAttribute(true)]
        private void WriteBevel(XmlTextWriter writer, Aspose.Cells.Drawing.Bevel bevel, string name)
        {
            if (bevel.Type != 0)
            {
                writer.WriteStartElement("a:" + name, null);
                if (bevel.WidthEmu != 76200)
                {
                    writer.WriteAttributeString("w", EnumConverters.FormatInt(bevel.WidthEmu));
                }
                if (bevel.HeightEmu != 76200)
                {
                    writer.WriteAttributeString("h", EnumConverters.FormatInt(bevel.HeightEmu));
                }
                if (bevel.Type != Aspose.Cells.Drawing.BevelPresetType.Circle)
                {
                    writer.WriteAttributeString("prst", EnumConverters.FormatBevelPreset(bevel.Type));
                }
                writer.WriteEndElement();
            }
        }

        private void WriteScene3D(XmlTextWriter writer)
        {
            // Uses the same point-to-series fallback as WriteShape3D: the series scene settings
            // are copied into a new entry made by EnsureShadowFormat. The camera and light rig are
            // dereferenced without a null check, so a present scene must carry both; the backdrop
            // is optional.
            SceneSettings scene = this.shapeProperties.GetShadowFormat();
            if ((scene == null) && (this.shapeProperties.shapePropertyType == ShapePropertyType.POINT))
            {
                if (this.shapeProperties.chartDataObject is ChartPoint)
                {
                    ChartPoint chartDataObject = (ChartPoint) this.shapeProperties.chartDataObject;
                    Series series = chartDataObject.GetSeries();
                    if (series != null)
                    {
                        SceneSettings seriesScene = series.ShapeProperties.GetShadowFormat();
                        if (seriesScene != null)
                        {
                            this.shapeProperties.EnsureShadowFormat().CopyFrom(seriesScene);
                            scene = this.shapeProperties.GetShadowFormat();
                        }
                    }
                }
            }
            if (scene != null)
            {
                writer.WriteStartElement("a:scene3d", null);
                this.WriteCamera(writer, scene.GetCamera());
                this.WriteLightRig(writer, scene.GetLightRig());
                if (scene.GetBackdrop() != null)
                {
                    this.WriteBackdrop(writer, scene.GetBackdrop());
                }
                writer.WriteEndElement();
            }
        }

        private void WriteBackdrop(XmlTextWriter writer, BackdropPlane backdrop)
        {
            writer.WriteStartElement("a:lightRig", null);
            // The third argument names the child element, and the fourth is prepended to each
            // attribute name inside WriteVector.
            this.WriteVector(writer, backdrop.Anchor, "rig", "");
            this.WriteVector(writer, backdrop.Normal, "dir", "");
            this.WriteVector(writer, backdrop.Up, "rot", "rot");
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteVector(XmlTextWriter writer, SceneVector values, string name, string prefix)
        {
            writer.WriteStartElement("a:" + name, null);
            writer.WriteAttributeString(prefix + "rev", EnumConverters.FormatInt(values.Dx));
            writer.WriteAttributeString(prefix + "lon", EnumConverters.FormatInt(values.Dy));
            writer.WriteAttributeString(prefix + "lat", EnumConverters.FormatInt(values.Dz));
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteLightRig(XmlTextWriter writer, LightRig lightRig)
        {
            writer.WriteStartElement("a:camera", null);
            writer.WriteAttributeString("prst", EnumConverters.FormatLightRig(lightRig.GetRigType()));
            writer.WriteAttributeString("fov", EnumConverters.GetStatusText(lightRig.GetDirection()));
            if (lightRig.Rotation != null)
            {
                this.WriteRotation(writer, lightRig.Rotation);
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteCamera(XmlTextWriter writer, CameraSettings camera)
        {
            writer.WriteStartElement("a:light", null);
            writer.WriteAttributeString("prst", EnumConverters.GetTextForKey(camera.GetPreset()));
            if (camera.FieldOfView != 0)
            {
                writer.WriteAttributeString("dir", EnumConverters.FormatInt(camera.FieldOfView));
            }
            if (camera.Zoom != 100000)
            {
                writer.WriteAttributeString("intensity", EnumConverters.FormatInt(camera.Zoom));
            }
            if (camera.Rotation != null)
            {
                this.WriteRotation(writer, camera.Rotation);
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteRotation(XmlTextWriter writer, SceneRotation rotation)
        {
            writer.WriteStartElement("a:rot", null);
            writer.WriteAttributeString("lat", EnumConverters.FormatInt(rotation.Latitude));
            writer.WriteAttributeString("lon", EnumConverters.FormatInt(rotation.Longitude));
            writer.WriteAttributeString("rev", EnumConverters.FormatInt(rotation.Revolution));
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteEffects(XmlTextWriter writer)
        {
            EffectList effects = this.shapeProperties.GetEffectList();
            if ((effects == null) || effects.IsEmpty())
            {
                if (this.shapeProperties.shapePropertyType == ShapePropertyType.POINT)
                {
                    if (this.shapeProperties.chartDataObject is ChartPoint)
                    {
                        ChartPoint chartDataObject = (ChartPoint) this.shapeProperties.chartDataObject;
                        Series series = chartDataObject.GetSeries();
                        if (series != null)
                        {
                            EffectList seriesEffects = series.ShapeProperties.GetEffectList();
                            if ((seriesEffects != null) && !seriesEffects.IsEmpty())
                            {
                                this.shapeProperties.EnsureEffectList().CopyFrom(seriesEffects);
                                effects = this.shapeProperties.GetEffectList();
                            }
                        }
                    }
                }
            }
            if ((effects != null) && !effects.IsEmpty())
            {
                // Preset shadow and glow are each written when present. After them, only one of
                // outer shadow, reflection glow or reflection is written, in that order of
                // priority. For example, a list holding both an outer shadow and a reflection
                // writes only the outer shadow. Soft edge follows, and the extension element comes
                // last.
                writer.WriteStartElement("a:effectLst", null);
                if (effects.GetPresetShadow() != null)
                {
                    this.WritePresetShadow(writer, effects.GetPresetShadow());
                }
                if (effects.GetGlow() != null)
                {
                    this.WriteGlow(writer, effects.GetGlow());
                }
                if (effects.GetOuterShadow() != null)
                {
                    this.WriteOuterShadow(writer, effects.GetOuterShadow());
                }
                else if (effects.GetReflectionGlow() != null)
                {
                    this.WriteReflectionGlow(writer, effects.GetReflectionGlow());
                }
                else if (effects.GetReflection() != null)
                {
                    this.WriteReflection(writer, effects.GetReflection());
                }
                if (effects.GetSoftEdge() != null)
                {
                    this.WriteSoftEdge(writer, effects.GetSoftEdge());
                }
                if (effects.ExtensionValue != 0)
                {
                    writer.WriteStartElement("a:extLst", null);
                    writer.WriteAttributeString("xmlns:ext", EnumConverters.FormatInt(effects.ExtensionValue));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
        }

        [MarkerAttribute(true)]
        private void WriteSoftEdge(XmlTextWriter writer, SoftEdgeFormat effect)
        {
            writer.WriteStartElement("a:softEdge", null);
            if (effect.Radius != 0)
            {
                writer.WriteAttributeString("rad", EnumConverters.FormatInt(effect.Radius));
            }
            if (effect.BlurRadius != 100000)
            {
                writer.WriteAttributeString("blurRad", EnumConverters.FormatInt(effect.BlurRadius));
            }
            if (effect.ScaleX != 0)
            {
                writer.WriteAttributeString("sx", EnumConverters.FormatInt(effect.ScaleX));
            }
            if (effect.ScaleY != 0)
            {
                writer.WriteAttributeString("sy", EnumConverters.FormatInt(effect.ScaleY));
            }
            if (effect.Kx != 100000)
            {
                writer.WriteAttributeString("kx", EnumConverters.FormatInt(effect.Kx));
            }
            if (effect.Size != 0.0)
            {
                writer.WriteAttributeString("sz", EnumConverters.FormatDouble(effect.Size));
            }
            if (effect.TransparencyA != 0.0)
            {
                writer.WriteAttributeString("tA", EnumConverters.FormatDouble(effect.TransparencyA));
            }
            if (effect.Ky != 0.0)
            {
                writer.WriteAttributeString("ky", EnumConverters.FormatDouble(effect.Ky));
            }
            if (effect.Kyt != 100000.0)
            {
                writer.WriteAttributeString("kyt", EnumConverters.FormatDouble(effect.Kyt));
            }
            if (effect.Sxt != 100000.0)
            {
                writer.WriteAttributeString("sxt", EnumConverters.FormatDouble(effect.Sxt));
            }
            if (effect.SkewX != 0.0)
            {
                writer.WriteAttributeString("skewX", EnumConverters.FormatDouble(effect.SkewX));
            }
            if (effect.SkewY != 0.0)
            {
                writer.WriteAttributeString("skewY", EnumConverters.FormatDouble(effect.SkewY));
            }
            if (effect.Alignment != 0)
            {
                writer.WriteAttributeString("algn", EnumConverters.RectangleAlignmentToName(effect.Alignment));
            }
            if (!effect.RotateWithShape)
            {
                writer.WriteAttributeString("rotWithShape", "0");
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteReflection(XmlTextWriter writer, ReflectionFormat effect)
        {
            writer.WriteStartElement("a:reflection", null);
            if ((effect.BlurRadius != null) && (effect.BlurRadius.Length != 0))
            {
                writer.WriteAttributeString("blurRad", effect.BlurRadius);
            }
            if (effect.StartAlpha != 0)
            {
                writer.WriteAttributeString("stA", EnumConverters.FormatInt(effect.StartAlpha));
            }
            if (effect.EndAlpha != 0)
            {
                writer.WriteAttributeString("endA", EnumConverters.FormatInt(effect.EndAlpha));
            }
            if (effect.GetColor() != null)
            {
                int alpha = this.GetAlpha(effect.GetModifiers());
                WriteColorElement(writer, effect.GetColor().InnerColor, alpha, this.workbook);
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteReflectionGlow(XmlTextWriter writer, ReflectionGlowFormat effect)
        {
            writer.WriteStartElement("a:glow", null);
            if (effect.Radius != 0)
            {
                writer.WriteAttributeString("rad", EnumConverters.FormatInt(effect.Radius));
            }
            if (effect.StartAlpha != 0)
            {
                writer.WriteAttributeString("stA", EnumConverters.FormatInt(effect.StartAlpha));
            }
            if (effect.EndAlpha != 0)
            {
                writer.WriteAttributeString("endA", EnumConverters.FormatInt(effect.EndAlpha));
            }
            if (effect.StartPosition != 100000)
            {
                writer.WriteAttributeString("stPos", EnumConverters.FormatInt(effect.StartPosition));
            }
            if (effect.EndPosition != 100000)
            {
                writer.WriteAttributeString("endPos", EnumConverters.FormatInt(effect.EndPosition));
            }
            if (effect.BlurRadius != 0)
            {
                writer.WriteAttributeString("blurRad", EnumConverters.FormatInt(effect.BlurRadius));
            }
            if (effect.Extent != 0)
            {
                writer.WriteAttributeString("ext", EnumConverters.FormatInt(effect.Extent));
            }
            if (effect.Alignment != 0)
            {
                writer.WriteAttributeString("algn", EnumConverters.RectangleAlignmentToName(effect.Alignment));
            }
            if (!effect.Direction)
            {
                writer.WriteAttributeString("dir", "0");
            }
            if (effect.GetColor() != null)
            {
                int alpha = this.GetAlpha(effect.GetModifiers());
                bool isBlack = this.IsBlackRgb(effect.GetColor());
                // isBlack becomes WriteColorValue's useColorName, so only a black RGB colour
                // attempts the ColorToName lookup before the normal colour branches.
                WriteColorValue(writer, effect.GetColor().InnerColor, alpha, this.workbook, isBlack);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// True only for a non-automatic RGB colour whose stored value is 0. An automatic colour,
        /// or a theme colour with index 0, returns false.
        /// </summary>
        private bool IsBlackRgb(CellsColor color)
        {
            if ((!color.InnerColor.IsAutomatic() && (color.InnerColor.Kind() == ColorType.RGB)) && (color.InnerColor.GetRgbValue() == 0))
            {
                return true;
            }
            return false;
        }

        [MarkerAttribute(true)]
        private void WriteOuterShadow(XmlTextWriter writer, OuterShadowFormat effect)
        {
            writer.WriteStartElement("a:outerShdw", null);
            if (effect.BlurRadius != 0)
            {
                writer.WriteAttributeString("blurRad", EnumConverters.FormatInt(effect.BlurRadius));
            }
            if (effect.Distance != 0)
            {
                writer.WriteAttributeString("dist", EnumConverters.FormatInt(effect.Distance));
            }
            if (effect.Direction != 0)
            {
                writer.WriteAttributeString("dir", EnumConverters.FormatInt(effect.Direction));
            }
            if (effect.GetColor() != null)
            {
                int alpha = this.GetAlpha(effect.GetModifiers());
                bool isBlack = this.IsBlackRgb(effect.GetColor());
                WriteColorValue(writer, effect.GetColor().InnerColor, alpha, this.workbook, isBlack);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Returns the Transparency entry from a modifier list as the alpha. It returns -1, meaning
        /// that no a:alpha element is written, when the list is null, when its Count is -1, or when
        /// there is no entry. The cast requires the stored value to be a boxed int; any other type
        /// throws InvalidCastException.
        /// </summary>
        private int GetAlpha(KeyValueList modifiers)
        {
            if ((modifiers != null) && (modifiers.Count != -1))
            {
                object value = modifiers.Get(AlphaChannel.Transparency);
                if (value != null)
                {
                    return (int) value;
                }
            }
            return -1;
        }

        [MarkerAttribute(true)]
        private void WriteGlow(XmlTextWriter writer, GlowEffect glow)
        {
            if (glow.HasValue())
            {
                writer.WriteStartElement("a:glow", null);
                if (glow.RadiusEmu != 0)
                {
                    writer.WriteAttributeString("rad", EnumConverters.FormatInt(glow.RadiusEmu));
                }
                if (glow.GetColor() != null)
                {
                    int alpha = this.GetAlpha(glow.GetModifiers());
                    WriteColorElement(writer, glow.GetColor().InnerColor, alpha, this.workbook);
                }
                writer.WriteEndElement();
            }
        }

        [MarkerAttribute(true)]
        private void WritePresetShadow(XmlTextWriter writer, PresetShadowFormat shadow)
        {
            writer.WriteStartElement("a:prstShdw", null);
            if (shadow.Preset != 0)
            {
                writer.WriteAttributeString("prst", EnumConverters.FormatInt(shadow.Preset));
            }
            if (!shadow.IsRotatedWithShape())
            {
                writer.WriteAttributeString("rotWithShape", "0");
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A null or automatic area has no fill. So does a solid pattern fill whose foreground
        /// colour is automatic. For example, an area with custom formatting, SetType IsPatternSet,
        /// a Solid pattern and an automatic foreground returns false, so Write emits no fill for
        /// it, or uses the series fill for a point.
        /// </summary>
        private bool HasFill(Area area)
        {
            bool hasFill = (area != null) && (area.Formatting != FormattingType.Automatic);
            if ((hasFill && (area.FillFormat.SetType == FormatSetType.IsPatternSet)) && ((area.FillFormat.Pattern == FillPattern.Solid) && area.FillFormat.PatternFill.ForegroundColorValue.IsAutomatic()))
            {
                hasFill = false;
            }
            return hasFill;
        }

        /// <summary>
        /// Picks the writer from the fill type. A type other than the five handled here writes
        /// nothing, and the caller gets no error.
        /// </summary>
        internal void WriteFill(XmlTextWriter writer, FillFormat fill)
        {
            if (fill.Type == FillType.None)
            {
                writer.WriteElementString("a:noFill", null);
            }
            else if (fill.Type == FillType.Gradient)
            {
                GradientFill gradientFill = fill.GradientFill;
                this.WriteGradientFill(writer, gradientFill);
            }
            else if (fill.Type == FillType.Pattern)
            {
                this.WritePatternFill(writer, fill);
            }
            else if (fill.Type == FillType.Texture)
            {
                this.WriteTextureFill(writer, fill);
            }
            else if (fill.Type == FillType.Solid)
            {
                writer.WriteStartElement("a:solidFill", null);
                // An alpha of exactly 100000 becomes -1, so no a:alpha child is written. Any other
                // value, such as 60000, is written as a:alpha val="60000".
                int alpha = (fill.SolidFill.GetAlphaValue() == 100000) ? -1 : fill.SolidFill.GetAlphaValue();
                WriteColorElement(writer, fill.SolidFill.ColorValue, alpha, this.workbook);
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Each call registers the texture image and uses the relationship id that comes back for
        /// r:embed. It uses the shape context's relationships or the chart entry, depending on
        /// which constructor built this instance.
        /// </summary>
        private void WriteTextureFill(XmlTextWriter writer, FillFormat fill)
        {
            TextureFill textureFill = fill.TextureFill;
            string relationId = null;
            if (this.isShapeContext)
            {
                relationId = this.shapeContext.Relationships.AddImage(textureFill.ImageData);
            }
            else
            {
                relationId = this.chartEntry.AddImage(textureFill.ImageData);
            }
            writer.WriteStartElement("a:blipFill", null);
            writer.WriteStartElement("a:blip", null);
            writer.WriteAttributeString("r:embed", relationId);
            // The alpha-modifier child of the blip is written only when the texture transparency
            // differs from 100000.
            if (textureFill.GetTransparencyValue() != 100000)
            {
                writer.WriteStartElement("a:alphaModFix", null);
                writer.WriteAttributeString("amt", EnumConverters.FormatInt(textureFill.GetTransparencyValue()));
                writer.WriteEndElement();
            }
            writer.WriteEndElement();
            writer.WriteElementString("a:stretch", null);
            // A tiling texture writes tile settings; any other texture writes the stretch
            // rectangle.
            if (textureFill.IsTiling())
            {
                this.WriteTile(writer, textureFill);
            }
            else
            {
                this.WriteStretch(writer, textureFill);
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteTile(XmlTextWriter writer, TextureFill textureFill)
        {
            TilePicOption tilePicOption = textureFill.TilePicOption;
            writer.WriteStartElement("a:tile", null);
            if (tilePicOption.OffsetX != 0.0)
            {
                writer.WriteAttributeString("tx", EnumConverters.FormatInt((int) tilePicOption.OffsetX));
            }
            if (tilePicOption.OffsetY != 0.0)
            {
                writer.WriteAttributeString("ty", EnumConverters.FormatInt((int) tilePicOption.OffsetY));
            }
            if (tilePicOption.ScaleX != 0.0)
            {
                writer.WriteAttributeString("sx", EnumConverters.FormatInt(((int) tilePicOption.ScaleX) * 1000));
            }
            if (tilePicOption.ScaleY != 0.0)
            {
                writer.WriteAttributeString("sy", EnumConverters.FormatInt(((int) tilePicOption.ScaleY) * 1000));
            }
            writer.WriteAttributeString("flip", EnumConverters.MirrorTypeToName(tilePicOption.MirrorType));
            writer.WriteAttributeString("algn", EnumConverters.RectangleAlignmentToName(tilePicOption.AlignmentType));
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteStretch(XmlTextWriter writer, TextureFill textureFill)
        {
            PicFormatOption picFormatOption = textureFill.PicFormatOption;
            writer.WriteStartElement("a:srcRect", null);
            writer.WriteStartElement("a:fillRect", null);
            if (picFormatOption.Left != 0.0)
            {
                writer.WriteAttributeString("l", EnumConverters.FormatInt((int) picFormatOption.Left));
            }
            if (picFormatOption.Top != 0.0)
            {
                writer.WriteAttributeString("t", EnumConverters.FormatInt((int) picFormatOption.Top));
            }
            if (picFormatOption.Right != 0.0)
            {
                writer.WriteAttributeString("r", EnumConverters.FormatInt((int) picFormatOption.Right));
            }
            if (picFormatOption.Bottom != 0.0)
            {
                writer.WriteAttributeString("b", EnumConverters.FormatInt((int) picFormatOption.Bottom));
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteGradientFill(XmlTextWriter writer, GradientFill gradient)
        {
            writer.WriteStartElement("a:gradFill", null);
            string str = gradient.IsPath ? "path" : "linear";
            writer.WriteAttributeString("flip", str);
            if (gradient.GradientStops.Count > 0)
            {
                writer.WriteStartElement("a:gsLst", null);
                for (int i = 0; i < gradient.GradientStops.Count; i++)
                {
                    GradientStop stop = gradient.GradientStops[i];
                    writer.WriteStartElement("a:gs", null);
                    writer.WriteAttributeString("pos", EnumConverters.FormatDouble(stop.Position * 1000.0));
                    int alpha = (stop.GetAlphaValue() == 100000) ? -1 : stop.GetAlphaValue();
                    WriteColorElement(writer, stop.ColorValue, alpha, this.workbook);
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
            }
            // With shading present, a linear gradient writes its angle, plus scaled="1" only when
            // scaling is on. Any other gradient writes a path element whose inner rectangle comes
            // from the path shade. The tile rectangle is independent of the shading and is written
            // whenever it is set.
            if (gradient.Shading != null)
            {
                if (gradient.IsLinear())
                {
                    writer.WriteStartElement("a:lin", null);
                    writer.WriteAttributeString("ang", EnumConverters.FormatInt(gradient.GetLinearShade().Angle));
                    if (gradient.GetLinearShade().IsScaled)
                    {
                        writer.WriteAttributeString("scaled", "1");
                    }
                    writer.WriteEndElement();
                }
                else
                {
                    GradientFillRect pathShade = gradient.GetPathShade();
                    writer.WriteStartElement("a:path", null);
                    writer.WriteAttributeString("path", EnumConverters.SortOrderToName(pathShade.PathType));
                    this.WriteRect(writer, pathShade, "fillToRect");
                    writer.WriteEndElement();
                }
            }
            if (gradient.GetTileRect() != null)
            {
                this.WriteRect(writer, gradient.GetTileRect(), "tileRect");
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteRect(XmlTextWriter writer, GradientFillRect rect, string name)
        {
            writer.WriteStartElement("a:" + name, null);
            if (rect.Left != 0)
            {
                writer.WriteAttributeString("l", EnumConverters.FormatInt(rect.Left));
            }
            if (rect.Top != 0)
            {
                writer.WriteAttributeString("t", EnumConverters.FormatInt(rect.Top));
            }
            if (rect.Right != 0)
            {
                writer.WriteAttributeString("r", EnumConverters.FormatInt(rect.Right));
            }
            if (rect.Bottom != 0)
            {
                writer.WriteAttributeString("b", EnumConverters.FormatInt(rect.Bottom));
            }
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WritePatternFill(XmlTextWriter writer, FillFormat fill)
        {
            PatternFill patternFill = fill.PatternFill;
            string text = EnumConverters.FillPatternToName(patternFill.Pattern);
            writer.WriteStartElement("a:pattFill", null);
            writer.WriteAttributeString("prst", text);
            writer.WriteStartElement("a:fgClr", null);
            int alpha = (patternFill.GetForegroundTransparency() == 100) ? -1 : (patternFill.GetForegroundTransparency() * 1000);
            WriteColorElement(writer, patternFill.ForegroundColorValue, alpha, this.workbook);
            writer.WriteEndElement();
            writer.WriteStartElement("a:bgClr", null);
            alpha = (patternFill.GetBackgroundTransparency() == 100) ? -1 : (patternFill.GetBackgroundTransparency() * 1000);
            WriteColorElement(writer, patternFill.BackgroundColorValue, alpha, this.workbook);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteLine(XmlTextWriter writer, Line line)
        {
            writer.WriteStartElement("a:ln", null);
            object value = null;
            if (line.HasWeight())
            {
                // The width is written only when HasWeight is true, and the weight in points is
                // converted by PointsToEmu before formatting.
                string str = EnumConverters.FormatInt(EnumConverters.PointsToEmu(line.WeightPt));
                writer.WriteAttributeString("w", str);
            }
            if (line.IsVisible)
            {
                value = line.GetProperties().Get(AlphaChannel.CapType);
                if (value != null)
                {
                    PartCompressionKind cap = (PartCompressionKind) value;
                    writer.WriteAttributeString("cap", EnumConverters.FormatValueKind(cap));
                }
                value = line.GetProperties().Get(AlphaChannel.CompoundType);
                if (value != null)
                {
                    MsoLineStyle lineStyle = (MsoLineStyle) value;
                    writer.WriteAttributeString("cmpd", EnumConverters.CompoundTypeToName(lineStyle));
                }
            }
            // An invisible line writes a:noFill, and no other fill is tried. The three gray styles
            // take priority over the line's fill type. A fill type other than Gradient or Solid,
            // or no fill type at all, writes no fill child.
            if (!line.IsVisible)
            {
                writer.WriteElementString("a:noFill", null);
            }
            else if ((line.Style == LineType.LightGray) || (line.Style == LineType.MediumGray) || (line.Style == LineType.DarkGray))
            {
                this.WriteGrayLineFill(writer, line);
            }
            else if (line.HasFillType())
            {
                if (line.GetFillType() == LineFillKind.Gradient)
                {
                    this.WriteGradientFill(writer, line.GradientFill);
                }
                else if (line.GetFillType() == LineFillKind.Solid)
                {
                    this.WriteLineSolidFill(writer, line);
                }
            }
            // The property lookup only tests whether a dash type was set; the written name comes
            // from GetDashType.
            value = line.GetProperties().Get(AlphaChannel.DashType);
            if (value != null)
            {
                string dashName = EnumConverters.DashTypeToName(line.GetDashType());
                WriteValueElement(writer, "a:prstDash", "val", dashName);
            }
            this.WriteLineJoin(writer, line);
            this.WriteLineEnd(writer, line, true);
            this.WriteLineEnd(writer, line, false);
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteLineEnd(XmlTextWriter writer, Line line, bool isHead)
        {
            object style;
            object width;
            object length;
            string text;
            if (isHead)
            {
                style = line.GetProperties().Get(AlphaChannel.BeginArrowheadStyle);
                width = line.GetProperties().Get(AlphaChannel.BeginArrowheadWidth);
                length = line.GetProperties().Get(AlphaChannel.BeginArrowheadLength);
                text = "head";
            }
            else
            {
                style = line.GetProperties().Get(AlphaChannel.EndArrowheadStyle);
                width = line.GetProperties().Get(AlphaChannel.EndArrowheadWidth);
                length = line.GetProperties().Get(AlphaChannel.EndArrowheadLength);
                text = "tail";
            }
            if (!((length == null) && ((style == null) && (width == null))))
            {
                writer.WriteStartElement("a:" + text + "End", null);
                if (style != null)
                {
                    // The property values are cast straight to the arrowhead enums, so each stored
                    // value must be a boxed value of that exact enum type.
                    writer.WriteAttributeString("type", EnumConverters.FormatArrowheadStyle((MsoArrowheadStyle) style));
                }
                if (width != null)
                {
                    writer.WriteAttributeString("w", EnumConverters.FormatArrowheadWidth((MsoArrowheadWidth) width));
                }
                if (length != null)
                {
                    writer.WriteAttributeString("len", EnumConverters.FormatArrowheadLength((MsoArrowheadLength) length));
                }
                writer.WriteEndElement();
            }
        }

        [MarkerAttribute(true)]
        private void WriteLineJoin(XmlTextWriter writer, Line line)
        {
            object value = line.GetProperties().Get(AlphaChannel.JoinType);
            if (value != null)
            {
                LineJoinKind join = (LineJoinKind) value;
                if (join == LineJoinKind.Round)
                {
                    writer.WriteElementString("a:round", null);
                }
                else if (join == LineJoinKind.Miter)
                {
                    writer.WriteStartElement("a:miter", null);
                    writer.WriteAttributeString("lim", "800000");
                    writer.WriteEndElement();
                }
                else if (join == LineJoinKind.Bevel)
                {
                    writer.WriteElementString("a:bevel", null);
                }
            }
        }

        /// <summary>
        /// The alpha comes from the line's Transparency property when it is set, and is -1
        /// otherwise, so no a:alpha child is written.
        /// </summary>
        private void WriteLineSolidFill(XmlTextWriter writer, Line line)
        {
            writer.WriteStartElement("a:solidFill", null);
            int alpha = -1;
            object value = line.GetProperties().Get(AlphaChannel.Transparency);
            if (value != null)
            {
                alpha = (int) value;
            }
            WriteColorElement(writer, line.ColorValue, alpha, this.workbook);
            writer.WriteEndElement();
        }

        [MarkerAttribute(true)]
        private void WriteGrayLineFill(XmlTextWriter writer, Line line)
        {
            string str = "lt1";
            if (line.Style == LineType.MediumGray)
            {
                str = "bg1";
            }
            else if (line.Style == LineType.DarkGray)
            {
                str = "dk1";
            }
            writer.WriteStartElement("a:solidFill", null);
            writer.WriteAttributeString("val", str);
            writer.WriteStartElement("a:schemeClr", null);
            WriteValueElement(writer, "a:lumMod", "val", "20000");
            writer.WriteEndElement();
            writer.WriteStartElement("a:lumOff", null);
            WriteValueElement(writer, "a:white", "val", "80000");
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Passes useColorName false, so the scheme-name lookup for black colours is never tried on
        /// this path.
        /// </summary>
        internal static void WriteColorElement(XmlTextWriter writer, CellColor color, int alpha, Workbook workbook)
        {
            WriteColorValue(writer, color, alpha, workbook, false);
        }

        [MarkerAttribute(true)]
        internal static void WriteColorValue(XmlTextWriter writer, CellColor color, int alpha, Workbook workbook, bool useColorName)
        {
            bool written = false;
            if (useColorName)
            {
                string themeColor = EnumConverters.ColorToName(color.ToArgbValue(workbook));
                if (themeColor != null)
                {
                    writer.WriteStartElement("a:schemeClr", null);
                    writer.WriteAttributeString("val", themeColor);
                    written = true;
                }
            }
            if (!written)
            {
                if (color.Kind() == ColorType.Theme)
                {
                    writer.WriteStartElement("a:schemeClr", null);
                    string str = EnumConverters.GetNormalizedNameByIndex(color.GetRgbValue());
                    writer.WriteAttributeString("val", str);
                }
                else
                {
                    writer.WriteStartElement("a:srgbClr", null);
                    if (color.Kind() == ColorType.RGB)
                    {
                        writer.WriteAttributeString("val", EnumConverters.ToHexString(Color.FromArgb(color.GetRgbValue())));
                    }
                    else
                    {
                        writer.WriteAttributeString("val", EnumConverters.ToHexString(color.ToDrawingColor(workbook)));
                    }
                }
            }
            // An alpha other than -1 is written as an alpha modifier. The passed colour object is
            // not changed.
            if (alpha != -1)
            {
                WriteValueElement(writer, "a:alpha", "val", EnumConverters.FormatInt(alpha));
            }
            // Modifiers are written in list order. A kind with no name in GetModifierName is
            // skipped. AlphaInverse and AlphaReverse are written as empty elements, and every
            // other kind is written with its Value as val.
            if (color.GetTints() != null)
            {
                foreach (ColorModifierItem current in color.EnsureTints())
                {
                    string effectName = GetModifierName(current.Kind);
                    if (effectName != null)
                    {
                        if ((current.Kind == ColorModifierKind.AlphaInverse) || (current.Kind == ColorModifierKind.AlphaReverse))
                        {
                            writer.WriteElementString("a:" + effectName, null);
                            continue;
                        }
                        WriteValueElement(writer, "a:" + effectName, "val", EnumConverters.FormatInt(current.Value));
                    }
                }
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// A value of -1 leaves the colour unchanged. Otherwise the existing Luminance modifier
        /// takes the value, or a new Luminance entry is appended. For example, 20000 with no
        /// Luminance entry appends one with value 20000.
        /// </summary>
        private static void ApplyModifierValue(CellColor color, int value)
        {
            if (value != -1)
            {
                ColorModifierItem item = color.EnsureTints().FindEntry(ColorModifierKind.Luminance);
                if (item != null)
                {
                    item.dyc = value;
                }
                else
                {
                    color.EnsureTints().Append(ColorModifierKind.Luminance, value);
                }
            }
        }

        /// <summary>
        /// Maps each modifier kind to the element name that WriteColorValue prefixes with "a:".
        /// Kinds not listed return null, and those modifiers are left out of the output.
        /// </summary>
        private static string GetModifierName(ColorModifierKind kind)
        {
            switch (kind)
            {
                case ColorModifierKind.AlphaInverse:
                    return "alphaInv";

                case ColorModifierKind.AlphaReverse:
                    return "alphaRev";

                case ColorModifierKind.AlphaModFix:
                    return "alphaModFix";

                case ColorModifierKind.AlphaOutset:
                    return "alphaOutset";

                case ColorModifierKind.AlphaReplace:
                    return "alphaRepl";

                case ColorModifierKind.BiLevel:
                    return "biLevel";

                case ColorModifierKind.Blur:
                    return "blur";

                case ColorModifierKind.ColorChange:
                    return "clrChange";

                case ColorModifierKind.ColorReplace:
                    return "clrRepl";

                case ColorModifierKind.Duotone:
                    return "duotone";

                case ColorModifierKind.Fill:
                    return "fill";

                case ColorModifierKind.FillOverlay:
                    return "fillOverlay";

                case ColorModifierKind.Glow:
                    return "glow";

                case ColorModifierKind.Grayscale:
                    return "grayscl";

                case ColorModifierKind.Hsl:
                    return "hsl";

                case ColorModifierKind.Luminance:
                    return "lum";

                case ColorModifierKind.Tint:
                    return "tint";

                case ColorModifierKind.Transform:
                    return "xfrm";
            }
            return null;
        }

        [MarkerAttribute(true)]
        private static void WriteValueElement(XmlTextWriter writer, string prefix, string name, string value)
        {
            // The element is named by prefix and carries one attribute named by name. For example,
            // "a:lumMod" and "val" give an a:lumMod element with a val attribute.
            writer.WriteStartElement(prefix, null);
            writer.WriteAttributeString(name, value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Set only by the chart-entry constructor, and used for image registration when
        /// isShapeContext is false.
        /// </summary>
        private ChartEntry chartEntry;
        /// <summary>
        /// Null when the ShapeContext constructor was used. All of Write's helpers read it.
        /// </summary>
        private ShapePropertyCollection shapeProperties;
        /// <summary>
        /// Passed to every colour write so that theme and non-RGB colours can be resolved to
        /// values.
        /// </summary>
        private Workbook workbook;
        /// <summary>
        /// True only for the ShapeContext constructor. It selects which of chartEntry and
        /// shapeContext WriteTextureFill uses.
        /// </summary>
        private bool isShapeContext;
        private ShapeContext shapeContext;
    }
}
