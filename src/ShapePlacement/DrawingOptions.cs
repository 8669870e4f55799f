/*
 * Carries the settings for placing one image shape: name, source stream, alternate text,
 * hyperlink, position, size, placement mode, and visibility and lock flags. The class only stores
 * values; the constructor sets placement, visibility and locking, and every other field stays null
 * or zero until set.
 */
using System.Drawing;
using System.IO;

namespace ShapePlacement {
    /// <summary>
    /// Image location property.
    /// </summary>
    internal class DrawingOptions {

        public DrawingOptions() {
            // Defaults to MoveAndSize, so the shape moves and resizes with the cells under it
            // unless a caller picks another mode.
            this.placement = Aspose.Cells.Drawing.PlacementType.MoveAndSize;
            this.isVisible = true;
            this.isLocked = true;
        }

        /// <summary>
        /// Holds the caller's stream reference as given; this class never opens, rewinds or
        /// disposes it.
        /// </summary>
        private System.IO.Stream imageStream;
        public string ShapeName {
            get { return this.shapeName; }
            set { this.shapeName = value; }
        }
        private string shapeName;
        public System.IO.Stream ImageStream {
            get { return this.imageStream; }
            set { this.imageStream = value; }
        }
        private string altText;
        public string AltText {
            get { return this.altText; }
            set { this.altText = value; }
        }
        private string hyperlinkUrl;
        public string HyperlinkUrl {
            get { return this.hyperlinkUrl; }
            set { this.hyperlinkUrl = value; }
        }
        /// <summary>
        /// Position and size accept any int without checks, so zero or negative values pass through
        /// unchanged.
        /// </summary>
        private int left;
        public int Left {
            get { return this.left; }
            set { this.left = value; }
        }
        private int top;
        public int Top {
            get { return this.top; }
            set { this.top = value; }
        }
        private int width;
        public int Width {
            get { return this.width; }
            set { this.width = value; }
        }
        private int height;
        public int Height {
            get { return this.height; }
            set { this.height = value; }
        }
        private Aspose.Cells.Drawing.PlacementType placement;
        public Aspose.Cells.Drawing.PlacementType Placement {
            get { return this.placement; }
            set { this.placement = value; }
        }
        private bool isVisible;
        public bool IsVisible {
            get { return this.isVisible; }
            set { this.isVisible = value; }
        }
        private bool isLocked;
        public bool IsLocked {
            get { return this.isLocked; }
            set { this.isLocked = value; }
        }
    }
}
