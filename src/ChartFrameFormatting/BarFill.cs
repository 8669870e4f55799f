using System.Drawing;
using DataPointFormatting;
using ChartLineFormats;
using ChartRenderModels;

namespace ChartFrameFormatting
{
    /// <summary>
    /// The fill of the up and down bars and of label boxes.
    /// </summary>
    /// <remarks>
    /// The frame of one chart element (chart area, plot area, walls, floor, up and down bars,
    /// titles, legend): its laid-out bounds in pixels, its manual layout (X, Y, Width, Height on
    /// the chart's 4000 scale), its area and border formats and its text settings.
    /// </remarks>
    internal class BarFill
    {
        private ChartModel chart;

        private object owner;

        private DataPointFormat area;

        private ChartLineFormat border;

        private FrameFont font = new FrameFont();

        private int boxWidth = -1;

        private int boxHeight = -1;

        private int containerWidth = -1;

        private int containerHeight = -1;

        /// <summary>
        /// The laid-out rectangle of the element, in pixels of the chart.
        /// </summary>
        internal Rectangle Bounds;

        /// <summary>
        /// The rectangle inside the frame, made from Bounds by CalculateInnerRectangle.
        /// </summary>
        internal Rectangle InnerBounds;

        /// <summary>
        /// The measured size of the text the frame holds.
        /// </summary>
        internal Rectangle TextBounds;

        internal bool AutoLayout = true;

        internal bool AutoX = true;

        internal bool AutoY = true;

        internal bool Hidden;

        /// <summary>
        /// The picture drawn behind the element's text; without data it draws nothing.
        /// </summary>
        internal DrawingPictureData.ImageData BackgroundImage = new DrawingPictureData.ImageData(null);

        internal BarFill(ChartModel chart, object owner, FillKind kind)
        {
            this.chart = chart;
            this.owner = owner;
            this.area = new DataPointFormat(chart, owner, kind);
            this.border = new ChartLineFormat(chart);
        }

        // The names the layout code reads the bounds under.
        internal ref Rectangle cxb => ref Bounds;

        internal ref Rectangle m0byxV08j => ref Bounds;

        internal ref Rectangle position => ref Bounds;

        internal ref Rectangle Transform => ref Bounds;

        internal ref Rectangle cxa => ref InnerBounds;

        internal ref Rectangle vFeUCb7BW => ref InnerBounds;

        /// <summary>
        /// The manual layout of the element on the chart's 4000 scale.
        /// </summary>
        internal int X { get; set; }

        internal int Y { get; set; }

        internal int Width { get; set; }

        internal int Height { get; set; }

        internal Rectangle GetLocation() { return new Rectangle(X, Y, Width, Height); }

        /// <summary>
        /// True when the element is placed by the layout, false when its manual layout is used.
        /// </summary>
        internal bool IsAutoLayout() { return AutoLayout; }

        internal bool IsAutomatic() { return AutoLayout; }

        internal bool CanMoveHorizontally() { return AutoX; }

        internal bool CanMoveVertically() { return AutoY; }

        internal bool IsYAutomatic() { return AutoY; }

        internal bool IsHidden() { return Hidden; }

        // The manual layout in pixels of the chart.
        internal int GetInnerLeft() { return ToPixels(X, chart.Width); }

        internal int d459woTNm() { return GetInnerLeft(); }

        internal int G9n8NNPJQ() { return GetInnerLeft(); }

        internal int GetInnerTop() { return ToPixels(Y, chart.Height); }

        internal int PkqACBruo() { return GetInnerTop(); }

        internal int DuNYBLqfi() { return GetInnerTop(); }

        internal int GetInnerWidth() { return ToPixels(Width, chart.Width); }

        internal int BNfuvV6Za() { return GetInnerWidth(); }

        internal int VdRu2fX6h() { return GetInnerWidth(); }

        internal int GetInnerHeight() { return ToPixels(Height, chart.Height); }

        internal int iKA8JYyb5() { return GetInnerHeight(); }

        internal int T9psCURnb() { return GetInnerHeight(); }

        internal Size LonZKh2CN() { return new Size(GetInnerWidth(), GetInnerHeight()); }

        internal Size lrNZ70LIH() { return LonZKh2CN(); }

        private static int ToPixels(int value, int chartSize)
        {
            return (int)((long)value * chartSize / 4000);
        }

        internal void CalculateInnerRectangle() { InnerBounds = Bounds; }

        internal void FDNLu3M7d() { CalculateInnerRectangle(); }

        internal void NcLUQ2fDH() { CalculateInnerRectangle(); }

        internal void fVuKor3XA() { CalculateInnerRectangle(); }

        /// <summary>
        /// The rectangle a renderer asks the frame to take; UpdateLayout moves the frame there.
        /// </summary>
        internal Rectangle RequestedBounds;

        /// <summary>
        /// Takes the requested rectangle, if one was set, and works out the inner rectangle and the
        /// text bounds from the bounds.
        /// </summary>
        internal void UpdateLayout()
        {
            if (!RequestedBounds.IsEmpty)
            {
                Bounds = RequestedBounds;
                RequestedBounds = Rectangle.Empty;
            }
            CalculateInnerRectangle();
            TextBounds = InnerBounds;
        }

        internal Rectangle LayoutRect { get { return Bounds; } set { Bounds = value; } }

        internal Rectangle InnerRect { get { return InnerBounds; } set { InnerBounds = value; } }

        /// <summary>
        /// The height of one line of the frame's text in pixels of the chart.
        /// </summary>
        internal float method_15()
        {
            Font textFont = font.Font;
            if (textFont == null)
            {
                return 0f;
            }
            if (chart != null && chart.GetRenderContext() != null)
            {
                return chart.GetRenderContext().MeasureString("X", textFont).Height;
            }
            return textFont.GetHeight();
        }

        internal float QGRegBhs7() { return method_15(); }

        /// <summary>
        /// True when the inner rectangle has no room left to draw in.
        /// </summary>
        internal bool IsCollapsed() { return InnerBounds.Width <= 0 || InnerBounds.Height <= 0; }

        internal bool bUlamrWO2() { return IsCollapsed(); }

        internal bool fh7Pb4I6t() { return IsCollapsed(); }

        internal ChartModel cxf() { return chart; }

        internal ChartModel K5OqEEE5K() { return chart; }

        internal object GetOwner() { return owner; }

        internal DataPointFormat GetFill() { return area; }

        internal ChartLineFormat GetBorder() { return border; }

        internal ChartLineFormat method_2() { return border; }

        internal FrameFont GetFont() { return font; }

        internal FrameFont method_1() { return font; }

        internal FrameFont GetFontInfo() { return font; }

        internal Font Font { get { return font.Font; } set { font.Font = value; } }

        internal Color FontColor { get { return font.Color; } set { font.Color = value; } }

        internal DrawingPictureData.ImageData GetBackgroundImage() { return BackgroundImage; }

        // Sizes the layout hands the frame before it is drawn.
        internal void SetWidth(int value) { boxWidth = value; }

        internal void SetHeight(int value) { boxHeight = value; }

        internal void SetContainerWidth(int value) { containerWidth = value; }

        internal void SetContainerHeight(int value) { containerHeight = value; }

        /// <summary>
        /// Gives Bounds the size set through SetWidth/SetHeight, then keeps it within the
        /// container size the layout handed over.
        /// </summary>
        internal void UpdateBounds()
        {
            if (boxWidth >= 0) Bounds.Width = boxWidth;
            if (boxHeight >= 0) Bounds.Height = boxHeight;
            if (containerWidth >= 0 && Bounds.Width > containerWidth) Bounds.Width = containerWidth;
            if (containerHeight >= 0 && Bounds.Height > containerHeight) Bounds.Height = containerHeight;
        }
    }
}
