using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SheetImageExport
{
    /// <summary>
    /// Draws the elements of pages into a PDF document.
    /// </summary>
    /// <remarks>
    /// Each page is drawn as a picture at 150 dots per inch and added to the writer; its link
    /// areas become links of the document.
    /// </remarks>
    internal class PdfRenderer : PageElementDrawing.DiagramVisitor
    {
        private const float Resolution = 150f;

        private PdfWriter writer;

        private PdfWriterSettings.PdfSettings settings;

        // The index of the page being drawn.
        private int pageIndex;

        internal PdfRenderer(PdfWriter writer, PdfWriterSettings.PdfSettings settings)
        {
            this.writer = writer;
            this.settings = settings;
        }

        /// <summary>
        /// The links, destinations and outline of the document.
        /// </summary>
        internal PdfDocument GetDocument()
        {
            return this.writer.GetDocument();
        }

        internal override void RenderObjects(PageItem page)
        {
            this.pageIndex = this.writer.PageCount;
            using (Bitmap bitmap = this.DrawPageBitmap(page, Resolution))
            {
                Bitmap picture = this.blackAndWhite ? BitmapConverter.ToBinary(bitmap) : bitmap;
                try
                {
                    this.writer.AddPage(page.Width * 72f, page.Height * 72f, ToJpeg(picture), picture.Width, picture.Height);
                }
                finally
                {
                    if (picture != bitmap)
                    {
                        picture.Dispose();
                    }
                }
            }
        }

        internal override void RenderObjects(PageSize size)
        {
            this.writer.AddPage(size.Width, size.Height, null, 0, 0);
        }

        /// <summary>
        /// A link area of the page becomes a link of the document to the area's text.
        /// </summary>
        internal override void VisitTextLabel(PageTexts.TextLabel label)
        {
            if (label.Text == null || label.Text.Length == 0)
            {
                return;
            }
            this.GetDocument().GetLinks().Items.Add(new PdfLink(this.pageIndex, label.Bounds, label.Text));
        }

        private static byte[] ToJpeg(Bitmap bitmap)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                if (bitmap.PixelFormat == PixelFormat.Format24bppRgb)
                {
                    ImageDataHelpers.BitmapHelper.SaveJpeg(bitmap, stream, 90);
                }
                else
                {
                    using (Bitmap rgb = bitmap.Clone(new Rectangle(0, 0, bitmap.Width, bitmap.Height), PixelFormat.Format24bppRgb))
                    {
                        ImageDataHelpers.BitmapHelper.SaveJpeg(rgb, stream, 90);
                    }
                }
                return stream.ToArray();
            }
        }
    }
}
