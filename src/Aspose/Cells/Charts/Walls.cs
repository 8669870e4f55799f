using System;
using System.Drawing;
using System.Runtime.InteropServices;
namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Defines 3D chart wall properties.
    /// </summary>
    [ComVisible(true)]
    public class Walls : Floor
    {
        /// <summary>
        /// Plain stored values with no range checks. Nothing in this class reads them.
        /// </summary>
        private int centerX;
        private int centerY;
        private int width;
        private int depth;
        private int height;
        internal Walls(Chart chart) : base(chart)
        {
            // With the default style, pie charts keep the Floor defaults and other charts get a
            // fixed grey foreground. Without the default style, formatting is set to automatic.
            if (chart.UsesDefaultStyle())
            {
                if (ChartCollection.IsPieType(chart.Type))
                {
                    // An early return leaves the base settings unchanged for pie charts.
                    return;
                }
                base.ForegroundColor = Color.FromArgb(192, 192, 192);
            }
            else
            {
                base.Formatting = FormattingType.Automatic;
            }
        }
        
        /// <summary>
        /// Gets and sets the horizontal point of the rotation.
        /// </summary>
        public int CenterX
        {
            get
            {
                return this.centerX;
            }
            set
            {
                this.centerX = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the vertical point of the rotation.
        /// </summary>
        public int CenterY
        {
            get
            {
                return this.centerY;
            }
            set
            {
                this.centerY = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the width that represents the perspective of the 3D View.
        /// </summary>
        public int Width
        {
            get
            {
                return this.width;
            }
            set
            {
                this.width = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the depth that represents its perspective in the 3D View.
        /// </summary>
        public int Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }
        
        /// <summary>
        /// Gets and sets the height of the rotation.
        /// </summary>
        public int Height
        {
            get
            {
                return this.height;
            }
            set
            {
                this.height = value;
            }
        }
    }
}
