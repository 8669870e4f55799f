/*
 * Models a shape's custom geometry as a list of paths, each an ordered list of segments holding
 * points, and derives encoded sizes and coordinate bounds from it. The same code also reads fill,
 * margin and transform options from a shape's property bag, draws text through fill, shadow and
 * text layers, converts angles, and draws a left bracket shape. GeomPathsInfo takes its max X and
 * Y from the shape's properties when built, loads its paths lazily on the first PathList read and
 * then copies those bounds into every path. ComputeBounds instead rebuilds the bounds from the
 * points themselves. TextEffect needs SetGradient or SetBrushFill, and optionally SetShadow,
 * before DrawText or MeasureText can use its layers.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Aspose.Cells.Drawing;
using Resources2;
using Shapes.Properties;
using Protocol.Packets;
namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// One path of the geometry: its segments in drawing order, a format that also carries the
    /// no-fill state, a closing flag, and bounds that GeomPathsInfo fills in.
    /// </summary>
    [ComVisible(true)]
    public class GeomPathInfo
    {
        // Fields
        internal bool fill;
        internal PathSegmentKinds.PathFormat Format;
        internal bool IsClosed;
        /// <summary>
        /// MaxY and MaxX are overwritten by ApplyBoundsToPaths with the whole collection's bounds,
        /// and ComputeBounds only raises them point by point.
        /// </summary>
        internal long MaxY;
        internal long MaxX;
        private ArrayList segmentList;

        // Properties
        public ArrayList PathSegementList
        {
            get
            {
                return this.segmentList;
            }
        }

        // Methods
        [SpecialName]
        internal int GetEncodedSize()
        {
            // Counts two units per segment, two more for the escape format and two more for an
            // open path. For example, three segments in escape format on an open path give 6 + 2 +
            // 2 = 10, while the same three segments closed with LineTo give 6.
            int num = 2 * this.PathSegementList.Count;
            if (this.Format == PathSegmentKinds.PathFormat.msoGeomPathEscape)
            {
                num += 2;
            }
            if (!this.IsClosed)
            {
                num += 2;
            }
            return num;
        }

        public GeomPathInfo()
        {
            // A new path is closed, uses the LineTo format and has no segments, so its encoded
            // size is 0 until segments are added.
            this.Format = PathSegmentKinds.PathFormat.msoGeomPathLineTo;
            this.IsClosed = true;
            this.segmentList = new ArrayList();
        }

        public void AddSegment(MsoPathInfo segment)
        {
            // Segments are appended in order with no null or duplicate check, so adding the same
            // segment twice counts it twice in GetEncodedSize.
            this.segmentList.Add(segment);
        }

        /// <summary>
        /// Whether the path is drawn without a fill; kept as the path's format.
        /// </summary>
        internal bool NoFill
        {
            get
            {
                return this.Format == PathSegmentKinds.PathFormat.NoFill;
            }
            set
            {
                // Setting true replaces any format, the escape format included. Setting false
                // resets to LineTo only when the format is currently NoFill, so turning no-fill
                // off never disturbs another format: an escape path stays escape.
                if (value)
                {
                    this.Format = PathSegmentKinds.PathFormat.NoFill;
                }
                else if (this.Format == PathSegmentKinds.PathFormat.NoFill)
                {
                    this.Format = PathSegmentKinds.PathFormat.msoGeomPathLineTo;
                }
            }
        }

        /// <summary>
        /// Whether the path keeps the default format and closing, as no escape of its record
        /// changed them.
        /// </summary>
        internal bool UsesDefaultFormat
        {
            get
            {
                return this.usesDefaultFormat;
            }
            set
            {
                this.usesDefaultFormat = value;
            }
        }

        /// <summary>
        /// Whether the path only adds to the outline of the paths before it.
        /// </summary>
        internal bool IsAdditionPath
        {
            get
            {
                return this.isAdditionPath;
            }
            set
            {
                this.isAdditionPath = value;
            }
        }

        /// <summary>
        /// Starts true and changes only through the setter.
        /// </summary>
        private bool usesDefaultFormat = true;

        private bool isAdditionPath;
    }

    /// <summary>
    /// A single segment: its kind, fixed at construction, plus a mutable list of Point values that
    /// defaults to a capacity of four.
    /// </summary>
    [ComVisible(true)]
    public class MsoPathInfo
    {
        // Fields
        private MsoPathType type;
        private ArrayList pointList;

        // Methods
        public MsoPathInfo(MsoPathType type)
        {
            this.type = type;
            this.pointList = new ArrayList(4);
        }

        public MsoPathInfo(MsoPathType type, ArrayList pointList)
        {
            this.type = type;
            if (pointList != null)
            {
                // Clone makes a shallow copy, so adding to or removing from the caller's list
                // afterwards leaves this segment's points unchanged.
                this.pointList = (ArrayList)pointList.Clone();
            }
            else
            {
                // A null list becomes an empty one, so PointList is never null; ComputeBounds
                // reads its Count without a null check.
                this.pointList = new ArrayList(4);
            }
        }

        // Properties
        public MsoPathType Type
        {
            get
            {
                return this.type;
            }
        }
        public ArrayList PointList
        {
            get
            {
                return this.pointList;
            }
        }
    }

    /// <summary>
    /// The full geometry of one shape: its paths plus overall max X and Y, and a flag that tracks
    /// whether every point fits the allowed coordinate range.
    /// </summary>
    [ComVisible(true)]
    public class GeomPathsInfo
    {
        // Fields
        private Shape shape;
        private ArrayList paths;
        internal long maxY;
        internal long maxX;
        /// <summary>
        /// Set true in the constructor and cleared only by ComputeBounds; nothing shown sets it
        /// back to true.
        /// </summary>
        internal bool isValid;

        // Methods
        internal GeomPathsInfo(Shape shape)
        {
            this.isValid = true;
            this.shape = shape;
            // Reads the shape's property entries 323 and 322 into maxY and maxX by unboxing the
            // payload as int. A missing entry leaves the bound at 0.
            Packet item = this.shape.GetAnchorData().GetProperties().GetEntry(323);
            if (item != null)
            {
                this.maxY = (int)item.GetPayload();
            }
            Packet item2 = this.shape.GetAnchorData().GetProperties().GetEntry(322);
            if (item2 != null)
            {
                this.maxX = (int)item2.GetPayload();
            }
        }

        internal ArrayList GetPathCollection()
        {
            // Returns the field as it is, without the lazy load that PathList performs, so the
            // result is null until PathList has been read.
            return this.paths;
        }

        // Properties
        public ArrayList PathList
        {
            get
            {
                // The first read calls blp on the anchor data. A non-null result receives the
                // current bounds in every path. A null result is replaced by an empty list so
                // later reads return it without calling blp again.
                if (this.paths == null)
                {
                    this.paths = this.shape.GetAnchorData().blp();
                    if (this.paths != null)
                    {
                        this.ApplyBoundsToPaths();
                    }
                    else
                    {
                        this.paths = new ArrayList();
                    }
                }
                return this.paths;
            }
        }

        [SpecialName]
        internal int GetEncodedLength()
        {
            int num = 0;
            // Reading PathList here triggers the lazy load. For example, two paths with encoded
            // sizes 6 and 10 give 16, and an empty collection gives 0.
            for (int i = 0; i < this.PathList.Count; i++)
            {
                num += ((GeomPathInfo)this.PathList[i]).GetEncodedSize();
            }
            return num;
        }

        internal void ComputeBounds()
        {
            // When FeatureFlags.iew returns true for this argument, all bounds and isValid stay as
            // they were.
            if (FeatureFlags.iew(12332))
            {
                return;
            }
            // The totals are reset before the scan, so they reflect only the current points. Each
            // path's own MaxX and MaxY are not reset and can only rise from their current values.
            this.maxY = 0L;
            this.maxX = 0L;
            // Uses the field rather than PathList, so no paths are loaded here; when paths is null
            // both totals stay 0.
            if (this.paths != null)
            {
                for (int i = 0; i < this.paths.Count; i++)
                {
                    GeomPathInfo info = (GeomPathInfo)this.paths[i];
                    for (int j = 0; j < info.PathSegementList.Count; j++)
                    {
                        MsoPathInfo info2 = (MsoPathInfo)info.PathSegementList[j];
                        ArrayList pointList = info2.PointList;
                        if (pointList.Count > 0)
                        {
                            for (int k = 0; k < pointList.Count; k++)
                            {
                                Point point = (Point)pointList[k];
                                // Valid coordinates lie in 0 to 0xffff inclusive. A point such as
                                // (70000, 10) clears isValid but still counts toward the bounds,
                                // raising maxX to 70000.
                                if (((point.X > 0xffff) || (point.X < 0)) || ((point.Y > 0xffff) || (point.Y < 0)))
                                {
                                    this.isValid = false;
                                }
                                if (point.X > this.maxX)
                                {
                                    this.maxX = point.X;
                                }
                                if (point.Y > this.maxY)
                                {
                                    this.maxY = point.Y;
                                }
                                if (point.X > info.MaxX)
                                {
                                    info.MaxX = point.X;
                                }
                                if (point.Y > info.MaxY)
                                {
                                    info.MaxY = point.Y;
                                }
                            }
                        }
                    }
                }
            }
        }

        internal void ApplyBoundsToPaths()
        {
            // Copies the collection's bounds into each path, replacing per-path values. For
            // example, with maxX 500 every path gets MaxX 500. A null or empty list changes
            // nothing.
            if ((this.paths != null) && (this.paths.Count != 0))
            {
                for (int i = 0; i < this.paths.Count; i++)
                {
                    GeomPathInfo info = (GeomPathInfo)this.paths[i];
                    info.MaxX = this.maxX;
                    info.MaxY = this.maxY;
                }
            }
        }
    }
}

namespace ShapeStyling
{
    // Non-public classes
    internal class ShapeStyle
    {
        // Methods
        public ShapeStyle(Shape shape)
        {
            // Only the shape is stored; each getter fetches the property bag again, so results
            // follow later changes to the shape's options.
            this.shape = shape;
        }

        [SpecialName]
        internal PropertyBag GetOptions()
        {
            return this.shape.GetAnchorData().GetProperties();
        }

        [SpecialName]
        public ShapeFillModes.FillMode GetFillMode()
        {
            // The stored integer is cast to the enum without a range check, and 0 is used when the
            // entry is absent.
            int num = this.GetOptions().GetIntValue(512, 0);
            return (ShapeFillModes.FillMode)num;
        }

        [SpecialName]
        internal Color GetForeColor()
        {
            // This color is returned when entry 513 is absent; GetBackColor follows the same
            // pattern with entry 514 and its own default.
            Color defaultColor = Color.FromArgb(0x808080);
            return this.GetOptions().GetColorValue(513, defaultColor);
        }

        [SpecialName]
        internal Color GetBackColor()
        {
            Color color = Color.FromArgb(0xcbcbcb);
            return this.GetOptions().GetColorValue(514, color);
        }

        [SpecialName]
        internal double GetOpacity()
        {
            return this.GetOptions().GetFloatValue(516, 1f);
        }

        [SpecialName]
        internal double GetMarginLeft()
        {
            int num = this.GetOptions().GetIntValue(517, 25400);
            // The stored value is divided by EmuPerPoint to give points. An absent entry uses
            // 25400, so the default margin is 25400 / EmuPerPoint. The other three margins differ
            // only in their key.
            return (num / DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
        }

        [SpecialName]
        internal double GetMarginTop()
        {
            int num = this.GetOptions().GetIntValue(518, 25400);
            return (num / DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
        }

        [SpecialName]
        internal double GetMarginRight()
        {
            int num = this.GetOptions().GetIntValue(519, 25400);
            return (num / DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
        }

        [SpecialName]
        internal double GetMarginBottom()
        {
            int num = this.GetOptions().GetIntValue(520, 25400);
            return (num / DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
        }

        [SpecialName]
        internal double GetScaleX()
        {
            return this.GetOptions().GetFloatValue(521, 1f);
        }

        [SpecialName]
        internal double GetOffsetX()
        {
            return this.GetOptions().GetFloatValue(522, 0f);
        }

        [SpecialName]
        internal double GetOffsetY()
        {
            return this.GetOptions().GetFloatValue(523, 0f);
        }

        [SpecialName]
        internal double GetScaleY()
        {
            return this.GetOptions().GetFloatValue(524, 1f);
        }

        [SpecialName]
        internal double GetSkewX()
        {
            return this.GetOptions().GetFloatValue(525, 0f);
        }

        [SpecialName]
        internal double GetSkewY()
        {
            return this.GetOptions().GetFloatValue(526, 0f);
        }

        [SpecialName]
        internal double GetSize()
        {
            // The default of 256 is returned as a double with no unit conversion, unlike the
            // margins and spacings.
            int num = this.GetOptions().GetIntValue(527, 256);
            return (double)num;
        }

        [SpecialName]
        internal double GetSpacingTop()
        {
            int num = this.GetOptions().GetIntValue(528, 0);
            return (num / DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
        }

        [SpecialName]
        internal double GetSpacingBottom()
        {
            int num = this.GetOptions().GetIntValue(529, 0);
            return (num / DrawingUnitConstants.DesignatorStrings.EmuPerPoint);
        }

        [SpecialName]
        internal bool IsLocked()
        {
            // IsLocked and IsHidden read different bits, 1 and 0, of the same entry 575, and both
            // report false when the entry is absent.
            return this.GetOptions().GetFlag(575, 1, false);
        }

        [SpecialName]
        internal bool IsHidden()
        {
            return this.GetOptions().GetFlag(575, 0, false);
        }

        // Fields
        private Shape shape;
    }
}

namespace TextEffects
{
    /// <summary>
    /// Draws and measures text in layers: a fill layer at the given location, with a drop shadow
    /// layer and a text layer shifted by offset.
    /// </summary>
    internal class TextEffect
    {
        // Fields
        protected TextEffectLayers.TextLayer fillLayer;
        protected TextEffectLayers.TextLayer dropShadowLayer;
        protected TextEffectLayers.TextLayer shadowLayer;
        protected TextEffectLayers.TextLayer textLayer;
        /// <summary>
        /// Set by SetShadow. It shifts the drop shadow and text layers, and MeasureText passes it
        /// to GetShadowExtent.
        /// </summary>
        protected Point offset;
        protected Color shadowColor;
        protected Bitmap bitmap;
        protected bool hasShadow;
        protected bool isDirty;
        protected bool useTextLayer;
        protected int blurRadius;
        /// <summary>
        /// Set true only by SetShadow; no shown code reads it.
        /// </summary>
        protected bool isReady;

        // Methods
        public TextEffect()
        {
            // Starts with no layers, a black shadow color, shadow drawing off and a blur radius of
            // 2. textLayer stays unset and useTextLayer stays false.
            this.fillLayer = null;
            this.dropShadowLayer = null;
            this.shadowLayer = null;
            this.bitmap = null;
            this.shadowColor = Color.FromArgb(0, 0, 0);
            this.hasShadow = false;
            this.isDirty = false;
            this.blurRadius = 2;
        }

        public void SetGradient(Color startColor, Color endColor, int mode)
        {
            // Builds the fill layer and the text layer from the same colors and mode, replacing
            // any earlier pair. SetBrushFill does the same from a brush.
            TextGradientLayers.GradientLayer gradientLayer = new TextGradientLayers.GradientLayer();
            gradientLayer.VnRNZytil(startColor, endColor, mode);
            this.fillLayer = gradientLayer;
            TextOutlineLayers.BrushLayer brushLayer = new TextOutlineLayers.BrushLayer();
            brushLayer.VnRNZytil(startColor, endColor, mode);
            this.textLayer = brushLayer;
        }

        public void SetBrushFill(Brush brush, Color color, int mode)
        {
            TextGradientLayers.GradientLayer gradientLayer = new TextGradientLayers.GradientLayer();
            gradientLayer.ekxZcBKje(brush, color, mode);
            this.fillLayer = gradientLayer;
            TextOutlineLayers.BrushLayer brushLayer = new TextOutlineLayers.BrushLayer();
            brushLayer.ekxZcBKje(brush, color, mode);
            this.textLayer = brushLayer;
        }

        public void ClearLayers()
        {
            // Only the shadow layers are dropped. The fill and text layers and hasShadow stay, and
            // with the drop layer null DrawText and MeasureText skip the shadow even when
            // hasShadow is true.
            this.shadowLayer = null;
            this.dropShadowLayer = null;
        }

        public void SetShadowEnabled(bool enabled)
        {
            this.hasShadow = enabled;
        }

        public void SetShadow(Color color, int radius, Point shadowOffset)
        {
            // When FeatureFlags.iew returns true for this argument, no layer, color or radius is
            // changed.
            if (FeatureFlags.iew(12336))
            {
                return;
            }
            // The drop layer receives a transparent start color, the shadow color and the blur
            // radius. The second layer receives the shadow color's alpha and radius 0. Both
            // receive the same offset.
            TextShadowLayers.ShadowLayer dropLayer = new TextShadowLayers.ShadowLayer();
            dropLayer.VnRNZytil(Color.FromArgb(0, 0, 0, 0), color, radius, shadowOffset.X, shadowOffset.Y);
            this.shadowColor = color;
            TextShadowLayers.ShadowLayer maskLayer = new TextShadowLayers.ShadowLayer();
            maskLayer.VnRNZytil(Color.FromArgb(color.A, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0), 0, shadowOffset.X, shadowOffset.Y);
            this.shadowLayer = maskLayer;
            this.offset = shadowOffset;
            this.dropShadowLayer = dropLayer;
            // SetShadow does not set hasShadow, so SetShadowEnabled(true) is also needed before
            // DrawText or MeasureText use the drop layer.
            this.isReady = true;
            this.isDirty = false;
            this.blurRadius = radius;
        }

        public bool DrawText(RenderTargets.RenderContext context, FontFamily fontFamily, FontStyle fontStyle, int fontSize, string text, Point location, StringFormat format)
        {
            // When the flag is true only the text layer is drawn before the fill, so SetGradient
            // or SetBrushFill must have run first.
            if (FeatureFlags.iew(12340))
            {
                this.textLayer.DrawText(context, fontFamily, fontStyle, fontSize, text, new Point(location.X + this.offset.X, location.Y + this.offset.Y), format);
            }
            else
            {
                // Shifted layers are drawn before the fill so the fill lands on top. For example,
                // location (10, 20) with offset (3, 4) draws the shadow at (13, 24) and the fill
                // at (10, 20).
                if (this.hasShadow && (this.dropShadowLayer != null))
                {
                    this.dropShadowLayer.DrawText(context, fontFamily, fontStyle, fontSize, text, new Point(location.X + this.offset.X, location.Y + this.offset.Y), format);
                }
                if (this.useTextLayer)
                {
                    this.textLayer.DrawText(context, fontFamily, fontStyle, fontSize, text, new Point(location.X + this.offset.X, location.Y + this.offset.Y), format);
                }
            }
            // Only the fill layer's result is returned; without a fill layer the method draws any
            // shifted layers and returns false.
            if (this.fillLayer != null)
            {
                return this.fillLayer.DrawText(context, fontFamily, fontStyle, fontSize, text, location, format);
            }
            return false;
        }

        /// <summary>
        /// Measures the fill into the first pair and the drop shadow plus its extent into the
        /// second, then returns the shadow size only if it is at least as large in both dimensions.
        /// If any layer measurement fails, it returns false and leaves width and height untouched.
        /// </summary>
        public bool MeasureText(RenderTargets.RenderContext context, FontFamily fontFamily, FontStyle fontStyle, int fontSize, string text, Point location, StringFormat format, ref float width, ref float height)
        {
            float num = 0f;
            float num2 = 0f;
            float num3 = 0f;
            float num4 = 0f;
            // When the flag is true nothing is measured; all four sizes stay 0, the comparison
            // picks the second pair and the result is 0 by 0.
            if (!FeatureFlags.iew(12344))
            {
                if (!this.fillLayer.MeasureText(context, fontFamily, fontStyle, fontSize, text, location, format, ref num, ref num2))
                {
                    return false;
                }
                if (this.hasShadow && (this.dropShadowLayer != null))
                {
                    if (!this.dropShadowLayer.MeasureText(context, fontFamily, fontStyle, fontSize, text, location, format, ref num3, ref num4))
                    {
                        return false;
                    }
                    float num5 = 0f;
                    float num6 = 0f;
                    // The shadow extent is added only when GetShadowExtent reports success.
                    if (ShadowCalculations.ShadowMath.GetShadowExtent(context, this.offset.X, this.offset.Y, ref num5, ref num6))
                    {
                        num3 += num5;
                        num4 += num6;
                    }
                }
            }
            // Example: fill 100x20 and shadow 98x18 plus an extent of 3x4 give 101x22, so the
            // shadow size wins. A shadow of 101x19 loses to 100x20 because its height is smaller,
            // and the fill size is kept.
            if ((num <= num3) && (num2 <= num4))
            {
                width = num3;
                height = num4;
            }
            else
            {
                width = num;
                height = num2;
            }
            return true;
        }
    }
}

namespace Angles
{
    // Non-public structs
    internal struct AngleMath
    {
        // Methods
        internal static double DegreesToRadians(double degrees)
        {
            // Multiplies by pi/180, so 180 degrees gives pi and 90 gives about 1.5708.
            return (0.017453292519943295 * degrees);
        }

        internal static double RadiansToDegrees(double radians)
        {
            // The inverse of DegreesToRadians: pi radians gives 180 and 0.5 gives about 28.65.
            return ((180.0 * radians) / 3.141592653589793);
        }
    }
}

namespace LeftBrackets
{
    // Non-public classes
    
    internal class LeftBracketShape : EngineCore.ShapeBase
    {
        // Methods
        internal LeftBracketShape(RenderTargets.RenderContext context, float x, float y, Styling4.ShapeStyle style) : base( context, x, y, style)
        {
            // For preset type 4 the canvas transform is multiplied by a matrix that maps x to
            // width - x and keeps y. The shape is mirrored horizontally within its own box: with
            // width 50, x = 10 lands at 40. Other preset types leave the transform unchanged.
            switch (ShapeContext.PresetType)
            {
                case 4:
                {
                    float num = -1f;
                    float num2 = 0f;
                    float num3 = 0f;
                    float num4 = 1f;
                    RectangleF rectangle = ShapeContext.GetBounds();
                    Matrix matrix = new Matrix( num, num2, num3, num4, rectangle.Width, 0f);
                    GraphicsCanvas.MultiplyTransform( matrix);
                    return;
                }
            }
        }

        internal override void Draw()
        {
            // Nothing is drawn unless FeatureFlags.iew returns true for this argument.
            if (FeatureFlags.iew(12348))
            {
                long num = 0L;
                // Uses the first adjustment value when one exists; missing or empty adjustments
                // fall back to the fixed default.
                if (ShapeContext.AdjustmentValues != null)
                {
                    if (ShapeContext.AdjustmentValues.Values.Count > 0)
                    {
                        num = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                    }
                    else
                    {
                        num = 0x208dL;
                    }
                }
                else
                {
                    num = 0x208dL;
                }
                // The adjustment value is passed under a name obtained from
                // FeatureFlags.IUuZohKNx. This table and the formula, placement, bounds and path
                // tables that follow go to the PathBuilder as they are, and their numbers are
                // interpreted there.
                NamedValues.NamedParameter[] propertyData = new NamedValues.NamedParameter[] { new NamedValues.NamedParameter( FeatureFlags.IUuZohKNx(258864), num) };
                ItemTemplates.ItemTemplate[] definitions = new ItemTemplates.ItemTemplate[] { new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258874), (j483CcucB0cdNM0uXjs.RuleKind) 0, 0xc350L, -27273042329603L, -27273042329604L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258890), (j483CcucB0cdNM0uXjs.RuleKind) 11, 0L, 27273042316901L, -27273042329612L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258896), (j483CcucB0cdNM0uXjs.RuleKind) 0, -27273042329604L, -27273042329613L, 0x186a0L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258904), (j483CcucB0cdNM0uXjs.RuleKind) 1, -27273042329611L, 0L, -27273042329614L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258912), (j483CcucB0cdNM0uXjs.RuleKind) 7, -27273042329602L, 0x293e80L, 0L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258922), (j483CcucB0cdNM0uXjs.RuleKind) 13, -27273042329614L, 0x293e80L, 0L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258932), (j483CcucB0cdNM0uXjs.RuleKind) 1, -27273042329610L, 0L, -27273042329616L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258940), (j483CcucB0cdNM0uXjs.RuleKind) 1, -27273042329614L, 0L, -27273042329617L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258948), (j483CcucB0cdNM0uXjs.RuleKind) 1, -27273042329611L, -27273042329617L, -27273042329614L, false), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258956), (j483CcucB0cdNM0uXjs.RuleKind) 0, -27273042329601L, 1L, 4L, true), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258966), (j483CcucB0cdNM0uXjs.RuleKind) 0, -27273042329601L, 1L, 2L, true), new ItemTemplates.ItemTemplate( FeatureFlags.IUuZohKNx(258976), (j483CcucB0cdNM0uXjs.RuleKind) 0, -27273042329601L, 3L, 4L, true) };
                Placements.WeightedPoint[] placements = new Placements.WeightedPoint[] { new Placements.WeightedPoint( -27273042329610L, -27273042329609L, -27273042329621L), new Placements.WeightedPoint( -27273042329608L, -27273042329607L, -27273042329622L), new Placements.WeightedPoint( -27273042329610L, -27273042329611L, -27273042329623L) };
                Bounds.BoundsRecord[] stripData = new Bounds.BoundsRecord[] { new Bounds.BoundsRecord(false, 0x7fffffffffffffffL, 0x7fffffffffffffffL, 0x7fffffffffffffffL, 27273042316901L, 0L, -27273042329612L, -27273042329608L, -27273042329614L) };
                PathOutline.PathProgram[] geometry = new PathOutline.PathProgram[2];
                // Both path programs use the same coordinate list. The first has five point types
                // ending in type 0, fill kind 1 and both trailing flags false; the second has four
                // point types, fill kind 0 and both flags true.
                geometry[0] = new PathOutline.PathProgram( new PathCommands.PathPointType[] { (PathCommands.PathPointType) 1, (PathCommands.PathPointType) 3, (PathCommands.PathPointType) 2, (PathCommands.PathPointType) 3, (PathCommands.PathPointType) 0 }, new long[] { -27273042329610L, -27273042329611L, -27273042329602L, -27273042329614L, -27273042329621L, -27273042329621L, -27273042329608L, -27273042329614L, -27273042329602L, -27273042329614L, -27273042329622L, -27273042329621L }, 0L, 0L, (PathFillModes.PathFillKind) 1, false, false);
                PathOutline.PathProgram[]
                    programs = geometry;
                int num2 = 1;
                PathCommands.PathPointType[] pointTypes = new PathCommands.PathPointType[4];
                pointTypes[0] = (PathCommands.PathPointType) 1;
                pointTypes[1] = (PathCommands.PathPointType) 3;
                pointTypes[2] = (PathCommands.PathPointType) 2;
                pointTypes[3] = (PathCommands.PathPointType) 3;
                programs[ num2] = new PathOutline.PathProgram(pointTypes, new long[] { -27273042329610L, -27273042329611L, -27273042329602L, -27273042329614L, -27273042329621L, -27273042329621L, -27273042329608L, -27273042329614L, -27273042329602L, -27273042329614L, -27273042329622L, -27273042329621L }, 0L, 0L, (PathFillModes.PathFillKind) 0, true, true);
                Glyphs.PathBuilder builder = new Glyphs.PathBuilder( propertyData, definitions, placements, stripData, geometry, new Coordinates.LongPoint( -27273042329618L, -27273042329619L), new Coordinates.LongPoint( -27273042329610L, -27273042329620L));
                // The source mode must be set before BuildPaths is called.
                builder.SetSource((PathStyle.RenderMode) 0);
                float x = this.Left;
                float y = this.Top;
                RectangleF area = ShapeContext.GetBounds();
                float width = area.Width;
                RectangleF area2 = ShapeContext.GetBounds();
                float height = area2.Height;
                // The box starts at the shape's Left and Top but takes its width and height from
                // the context bounds.
                RectangleF bounds = new RectangleF( x, y, width, height);
                // The current smoothing mode is saved so it can be restored once the bracket has
                // been drawn with antialiasing.
                SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
                GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
                Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetLineFormat());
                GraphicsPath[] pathArray = builder.BuildPaths( bounds.X, bounds.Y, bounds.Width, bounds.Height);
                int num10 = pathArray.Length;
                // When no paths are built, nothing is filled, stroked or labeled. Otherwise the
                // second built path is used for the brush, the fill and the outline.
                if (num10 != 0)
                {
                    Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFillStyle(), pathArray[1]);
                    // Fill is skipped when the fill settings are Hidden. The outline
                    // check below follows the same rule with the line settings.
                    if (!ShapeContext.GetFillStyle().Hidden)
                    {
                        GraphicsCanvas.FillPath(brush, pathArray[1]);
                    }
                    if (!ShapeContext.GetLineFormat().HasNoLine())
                    {
                        GraphicsCanvas.DrawPath(pen, pathArray[1]);
                    }
                    // Text is drawn after the fill and outline so it appears on top, and only then
                    // is the saved smoothing mode put back.
                    base.DrawStyleText();
                    GraphicsCanvas.SetSmoothingMode(smoothingMode);
                }
            }
        }
    }
}
