/*
 * Models a 3D chart base that holds a border line and shape properties created on first use. Walls
 * derives from it, and CopyFrom copies a Walls' area settings, border and, when present, shape
 * properties into this floor.
 */
using Aspose.Cells.Drawing;
using System.Runtime.InteropServices;
namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the floor of 3D charting, which is the base of the chart area.
    /// </summary>
    [ComVisible(true)]
    public class Floor : Area
    {
        /// <summary>
        /// Chart handed to each ShapePropertyCollection this floor creates.
        /// </summary>
        private Chart chart1;
        internal Line borderLine;
        protected ShapePropertyCollection ShapeProps;
        internal Floor(Chart chart) : base(chart, chart)
        {
            this.chart1 = chart;
            // Created with the floor as owner, so Border starts out non-null.
            this.borderLine = new Line(chart, this);
        }
        
        /// <summary>
        /// Represents the border of the 3D floor.
        /// </summary>
        public Line Border
        {
            get
            {
                return this.borderLine;
            }
            set
            {
                this.borderLine = value;
            }
        }
        internal void CopyFrom(Walls walls)
        {
            CopyAreaFrom(walls);
            this.borderLine.CopyFrom(walls.borderLine);
            // Shape properties are copied only when the source has them; otherwise this floor
            // keeps its current ones.
            if (walls.ShapeProps != null)
            {
                ShapeProps = new ShapePropertyCollection(this.chart1, this, ChartElementKind.ShapeOwnerKind.Floor);
                ShapeProps.CopyProperties(walls.ShapeProps);
            }
        }
        [System.Runtime.CompilerServices.SpecialName]
        internal ShapePropertyCollection GetOrCreateShapeProps()
        {
            // Created on the first request with the Floor owner kind, then reused.
            if (ShapeProps == null)
                ShapeProps = new ShapePropertyCollection(this.chart1, this, ChartElementKind.ShapeOwnerKind.Floor);
            return ShapeProps;
        }

        internal ShapePropertyCollection GetShapeProperties()
        {
            return GetOrCreateShapeProps();
        }
    }
}
