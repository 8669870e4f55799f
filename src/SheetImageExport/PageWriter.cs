using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Aspose.Cells.Rendering;

namespace SheetImageExport
{
    /// <summary>
    /// Writes a page as an enhanced metafile.
    /// </summary>
    internal static class PageWriter
    {
        /// <summary>
        /// Records the page, drawn by the painter, as a metafile of the paper's size at the
        /// options' resolution, into the stream.
        /// </summary>
        internal static void RenderObjects(PageItem page, Stream stream, PageElementDrawing.DiagramVisitor renderer, ImageOrPrintOptions options)
        {
            float dpiX = options == null ? 96f : options.HorizontalResolution;
            float dpiY = options == null ? 96f : options.VerticalResolution;
            RectangleF frame = new RectangleF(0f, 0f, (float)Math.Ceiling(page.Width * dpiX), (float)Math.Ceiling(page.Height * dpiY));
            using (Bitmap reference = new Bitmap(1, 1))
            using (Graphics referenceGraphics = Graphics.FromImage(reference))
            {
                IntPtr hdc = referenceGraphics.GetHdc();
                try
                {
                    using (Metafile metafile = new Metafile(stream, hdc, frame, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual))
                    using (Graphics g = Graphics.FromImage(metafile))
                    {
                        g.PageUnit = GraphicsUnit.Point;
                        g.Clear(Color.White);
                        ChartPainter painter = renderer as ChartPainter;
                        if (painter == null)
                        {
                            painter = new ChartPainter();
                        }
                        if (options != null)
                        {
                            painter.chartType = options.ChartImageType;
                            painter.blackAndWhite = options.OriginalPageSize;
                        }
                        painter.RenderObjects(page, g);
                        painter.FinishRendering();
                    }
                }
                finally
                {
                    referenceGraphics.ReleaseHdc(hdc);
                }
            }
        }
    }
}
