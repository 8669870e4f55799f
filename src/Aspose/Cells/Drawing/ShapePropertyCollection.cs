using System.Runtime.InteropServices;
using Aspose.Cells.Charts;
using ChartElementKind;
using DrawingFormatting;

namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Holds the drawing properties of a chart element: fill, line, effects and 3-D settings.
    /// The fill and the line are the owner's own area and line; effects, scene and 3-D shape are
    /// kept here.
    /// </summary>
    [ComVisible(true)]
    public class ShapePropertyCollection
    {
        private Chart chart;

        private object owner;

        private ShapeOwnerKind ownerKind;

        /// <summary>
        /// Whether the owner is a series, a point or another element, and the owner itself.
        /// </summary>
        internal ShapePropertyType shapePropertyType;

        internal object chartDataObject;

        private EffectList effectList;

        private SceneSettings shadowFormat;

        private ShapeFormat shapeFormat;

        /// <summary>
        /// Set once drawing properties were read for the owner.
        /// </summary>
        private bool isRead;

        internal ShapePropertyCollection(Chart chart, object owner, ShapeOwnerKind ownerKind)
        {
            this.chart = chart;
            this.owner = owner;
            this.ownerKind = ownerKind;
            this.chartDataObject = owner;
            if (owner is Series)
                this.shapePropertyType = ShapePropertyType.SERIES;
            else if (owner is ChartPoint)
                this.shapePropertyType = ShapePropertyType.POINT;
            else
                this.shapePropertyType = ShapePropertyType.OTHER;
        }

        /// <summary>
        /// The chart element the properties belong to.
        /// </summary>
        internal object Parent
        {
            get { return this.owner; }
        }

        internal ShapeOwnerKind GetOwnerKind()
        {
            return this.ownerKind;
        }

        /// <summary>
        /// The owner's fill, or null when the owner has none.
        /// </summary>
        internal Area GetArea()
        {
            if (this.owner is Area)
                return (Area)this.owner;
            if (this.owner is ChartFrame)
                return ((ChartFrame)this.owner).Area;
            if (this.owner is Series)
                return ((Series)this.owner).Area;
            if (this.owner is ChartPoint)
                return ((ChartPoint)this.owner).Area;
            if (this.owner is Marker)
                return ((Marker)this.owner).GetArea();
            return null;
        }

        /// <summary>
        /// The owner's line or border, or null when the owner has none.
        /// </summary>
        internal Line GetLine()
        {
            if (this.owner is Line)
                return (Line)this.owner;
            if (this.owner is Floor)
                return ((Floor)this.owner).Border;
            if (this.owner is ChartFrame)
                return ((ChartFrame)this.owner).Border;
            if (this.owner is Series)
                return ((Series)this.owner).Border;
            if (this.owner is ChartPoint)
                return ((ChartPoint)this.owner).Border;
            if (this.owner is Marker)
                return ((Marker)this.owner).GetBorder();
            if (this.owner is Axis)
                return ((Axis)this.owner).AxisLine;
            if (this.owner is ChartDataTable)
                return ((ChartDataTable)this.owner).Border;
            return null;
        }

        internal EffectList GetEffectList()
        {
            return this.effectList;
        }

        internal EffectList EnsureEffectList()
        {
            if (this.effectList == null)
                this.effectList = new EffectList();
            return this.effectList;
        }

        internal SceneSettings GetShadowFormat()
        {
            return this.shadowFormat;
        }

        internal SceneSettings EnsureShadowFormat()
        {
            if (this.shadowFormat == null)
                this.shadowFormat = new SceneSettings();
            return this.shadowFormat;
        }

        internal ShapeFormat GetShapeFormat()
        {
            return this.shapeFormat;
        }

        internal ShapeFormat EnsureShapeFormat()
        {
            if (this.shapeFormat == null)
                this.shapeFormat = new ShapeFormat(this);
            return this.shapeFormat;
        }

        /// <summary>
        /// The effects hold a shadow.
        /// </summary>
        internal bool HasShadow()
        {
            return this.effectList != null && (this.effectList.GetOuterShadow() != null || this.effectList.GetPresetShadow() != null);
        }

        /// <summary>
        /// Marks the properties as read, once an element's fill and line were taken in.
        /// </summary>
        internal void JqM8uL5dA()
        {
            this.isRead = true;
        }

        internal bool IsRead()
        {
            return this.isRead;
        }

        /// <summary>
        /// Drops an effect list that holds no effect, so that writing sees no effects.
        /// </summary>
        internal void Prepare()
        {
            if (this.effectList != null && this.effectList.IsEmpty())
                this.effectList = null;
        }

        /// <summary>
        /// Copies the effects, scene and 3-D shape of other properties.
        /// </summary>
        internal void CopyProperties(ShapePropertyCollection source)
        {
            if (source == null)
                return;
            if (source.effectList == null)
                this.effectList = null;
            else
                this.EnsureEffectList().CopyFrom(source.effectList);
            if (source.shadowFormat == null)
                this.shadowFormat = null;
            else
                this.EnsureShadowFormat().CopyFrom(source.shadowFormat);
            if (source.shapeFormat == null)
                this.shapeFormat = null;
            else
                this.EnsureShapeFormat().CopyFrom(source.shapeFormat);
            this.isRead = source.isRead;
        }
    }
}
