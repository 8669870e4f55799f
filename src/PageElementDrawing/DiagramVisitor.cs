using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace PageElementDrawing
{
    /// <summary>
    /// Draws the elements of laid-out pages: labels, connectors, pictures and charts.
    /// </summary>
    /// <remarks>
    /// A page is a tree of elements: graphics contexts (a transform, a clip and the elements
    /// inside), filled and outlined paths, pictures, lines and text. The visitor draws each onto
    /// its graphics surface in points; the renderers of the output formats set the surface up
    /// and say where each page goes.
    /// </remarks>
    internal abstract class DiagramVisitor
    {
        /// <summary>The format charts are drawn in.</summary>
        internal ImageFormat chartType = ImageFormat.Png;

        /// <summary>Whether pages are drawn in black and white.</summary>
        internal bool blackAndWhite;

        /// <summary>The surface the elements are drawn onto.</summary>
        protected Graphics graphics;

        internal void SetBlackAndWhite(bool value)
        {
            this.blackAndWhite = value;
        }

        /// <summary>
        /// Draws a laid-out page.
        /// </summary>
        internal abstract void RenderObjects(SheetImageExport.PageItem page);

        /// <summary>
        /// Adds a blank page of the size.
        /// </summary>
        internal virtual void RenderObjects(SheetImageExport.PageSize size)
        {
        }

        /// <summary>
        /// Closes the pages of one sheet before those of the next begin.
        /// </summary>
        internal virtual void EndSheet()
        {
        }

        /// <summary>
        /// Ends the drawing of a page or document.
        /// </summary>
        internal virtual void FinishRendering()
        {
        }

        /// <summary>
        /// Draws the elements of a context under its transform and inside its clip.
        /// </summary>
        internal virtual void VisitGraphicsContext(PageGroups.PageGroup context)
        {
            if (this.graphics == null || !context.GetVisible())
            {
                return;
            }
            GraphicsState state = this.graphics.Save();
            try
            {
                Matrix transform = context.GetTransform();
                if (transform != null)
                {
                    this.graphics.MultiplyTransform(transform);
                }
                PagePaths.PagePath clip = context.GetClip();
                if (clip != null && clip.GetPath() != null)
                {
                    this.graphics.SetClip(clip.GetPath(), CombineMode.Intersect);
                }
                foreach (Elements.DiagramElement element in context.GetElements())
                {
                    element.Accept(this);
                }
            }
            finally
            {
                this.graphics.Restore(state);
            }
        }

        /// <summary>
        /// Fills a path with its brush and outlines it with its pen.
        /// </summary>
        internal virtual void VisitBoundsWrapper(PagePaths.PagePath shape)
        {
            GraphicsPath path = shape.GetPath();
            if (this.graphics == null || path == null)
            {
                return;
            }
            Brush brush = shape.GetBrush();
            if (brush != null)
            {
                this.graphics.FillPath(this.blackAndWhite ? System.Drawing.Brushes.White : brush, path);
            }
            PenModel.PenDescriptor descriptor = shape.dkI98XJLd;
            if (descriptor != null && descriptor.IsDefined)
            {
                using (Pen pen = this.CreatePen(descriptor))
                {
                    this.graphics.DrawPath(pen, path);
                }
            }
        }

        /// <summary>
        /// Draws a picture over its rectangle.
        /// </summary>
        internal virtual void VisitIconCellValue(PageImages.IconCellValue picture)
        {
            if (this.graphics == null || picture.ImageData == null)
            {
                return;
            }
            if (picture.ImageData.CanSeek)
            {
                picture.ImageData.Position = 0;
            }
            using (Image image = Image.FromStream(picture.ImageData))
            {
                this.graphics.DrawImage(image, new RectangleF(picture.Location, picture.Size));
            }
        }

        /// <summary>
        /// Draws a straight line with its pen.
        /// </summary>
        internal virtual void VisitLineConnector(Connectors.LineConnector line)
        {
            if (this.graphics == null || line.Pen == null)
            {
                return;
            }
            using (Pen pen = this.CreatePen(line.Pen))
            {
                this.graphics.DrawLine(pen, line.Start, line.End);
            }
        }

        /// <summary>
        /// Draws a run of text from its top left corner; superscript and subscript text is set
        /// at 60% of the size, raised or lowered.
        /// </summary>
        internal virtual void VisitTextBox2(Shapes.PageTextRun text)
        {
            if (this.graphics == null || text.Text == null || text.Text.Length == 0 || text.Font == null)
            {
                return;
            }
            float size = text.Font.GetSize();
            float y = text.Location.Y;
            if (text.Superscript || text.Subscript)
            {
                if (text.Subscript)
                {
                    y += size * 0.4f;
                }
                size *= 0.6f;
            }
            using (Font font = new Font(text.Font.GetFamilyName(), size <= 0f ? 1f : size, text.Font.GetStyle(), GraphicsUnit.Point))
            using (Brush brush = new SolidBrush(this.blackAndWhite ? Color.Black : text.Color))
            {
                this.graphics.DrawString(text.Text, font, brush, new PointF(text.Location.X, y), StringFormat.GenericTypographic);
            }
        }

        /// <summary>
        /// A link area draws nothing on an image; documents that carry links record it.
        /// </summary>
        internal virtual void VisitTextLabel(PageTexts.TextLabel label)
        {
        }

        private Pen CreatePen(PenModel.PenDescriptor descriptor)
        {
            Pen pen = PenModel.PenDescriptor.CreatePen(descriptor);
            if (this.blackAndWhite)
            {
                pen.Color = Color.Black;
            }
            return pen;
        }

        /// <summary>
        /// Draws a page's elements onto a surface in points, from the page's top left corner.
        /// </summary>
        protected void DrawPage(SheetImageExport.PageItem page, Graphics target)
        {
            Graphics previous = this.graphics;
            this.graphics = target;
            try
            {
                PageGroups.PageGroup content = page.GetContent();
                if (content != null)
                {
                    content.Accept(this);
                }
            }
            finally
            {
                this.graphics = previous;
            }
        }

        /// <summary>
        /// A page drawn as a bitmap at the resolution (dots per inch), white behind it.
        /// </summary>
        protected Bitmap DrawPageBitmap(SheetImageExport.PageItem page, float dpi)
        {
            Bitmap bitmap = new Bitmap((int)System.Math.Ceiling(page.Width * dpi) + 1, (int)System.Math.Ceiling(page.Height * dpi) + 1, PixelFormat.Format24bppRgb);
            bitmap.SetResolution(dpi, dpi);
            using (Graphics target = Graphics.FromImage(bitmap))
            {
                target.Clear(Color.White);
                target.PageUnit = GraphicsUnit.Point;
                target.SmoothingMode = SmoothingMode.AntiAlias;
                target.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                this.DrawPage(page, target);
            }
            return bitmap;
        }

        /// <summary>
        /// A bitmap saved as a PNG file's bytes.
        /// </summary>
        protected static byte[] ToPng(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }
    }
}
