using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the tick-mark labels of a chart axis.
    /// </summary>
    [ComVisible(true)]
    public class TickLabels
    {
        private Axis axis;

        /// <summary>
        /// Holds the labels' font, font index, background mode, direction and rotation.
        /// </summary>
        private ChartFrame textFrame;

        private bool isAutoRotation = true;

        private string numberFormat;

        private bool numberFormatLinked = true;

        private int offset = 100;

        internal TickLabels(Axis axis)
        {
            this.axis = axis;
            this.textFrame = new ChartFrame(axis == null ? null : axis.GetChart());
        }

        internal Axis GetAxis()
        {
            return this.axis;
        }

        public Font Font
        {
            get { return this.textFrame.Font; }
        }

        /// <summary>
        /// The labels' font when they have one of their own (made or given by index), else null.
        /// </summary>
        internal Font GetFont()
        {
            if (this.textFrame.bsp() != null || this.textFrame.GetFontIndex() != -1)
                return this.textFrame.Font;
            return null;
        }

        internal void method_2(int fontIndex)
        {
            this.textFrame.SetFontIndex(fontIndex);
        }

        internal int GetFontIndex()
        {
            return this.textFrame.GetFontIndex();
        }

        /// <summary>
        /// The angle of the labels; setting one stops automatic rotation. 255 stacks the text.
        /// </summary>
        public int RotationAngle
        {
            get { return this.textFrame.RotationAngle; }
            set
            {
                this.textFrame.RotationAngle = value;
                this.isAutoRotation = false;
            }
        }

        internal void WS8uWVERy(int angle)
        {
            this.RotationAngle = angle;
        }

        internal bool IsAutoRotation()
        {
            return this.isAutoRotation;
        }

        public TextDirectionType TextDirection
        {
            get { return this.textFrame.TextDirection; }
            set { this.textFrame.TextDirection = value; }
        }

        public BackgroundMode BackgroundMode
        {
            get { return this.textFrame.BackgroundMode; }
            set { this.textFrame.BackgroundMode = value; }
        }

        public string NumberFormat
        {
            get { return this.numberFormat; }
            set { this.numberFormat = value; }
        }

        public bool NumberFormatLinked
        {
            get { return this.numberFormatLinked; }
            set { this.numberFormatLinked = value; }
        }

        /// <summary>
        /// The distance of the labels from the axis, in percent of the default.
        /// </summary>
        public int Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }
    }
}
