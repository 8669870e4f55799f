using System;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Text;

namespace SheetImageExport
{
    /// <summary>
    /// Writes pages as SVG.
    /// </summary>
    /// <remarks>
    /// A page is an SVG image the size of its paper (in points) showing a picture of the drawn
    /// page, held in the file itself or, where a name is given, in a PNG file of that name.
    /// </remarks>
    internal class SvgExporter
    {
        /// <summary>The format charts are drawn in.</summary>
        internal ImageFormat chartType = ImageFormat.Png;

        private ChartPainter painter = new ChartPainter();

        /// <summary>
        /// Writes the page into the stream; the page's picture is saved under imageName where
        /// one is given and held in the SVG otherwise.
        /// </summary>
        internal void Save(PageItem page, Stream stream, string imageName)
        {
            this.painter.chartType = this.chartType;
            byte[] png = this.painter.RenderPagePng(page, 192f, false);
            string href;
            if (imageName != null && imageName.Length > 0)
            {
                File.WriteAllBytes(imageName, png);
                href = imageName;
            }
            else
            {
                href = "data:image/png;base64," + Convert.ToBase64String(png);
            }
            string width = Number(page.Width * 72f);
            string height = Number(page.Height * 72f);
            string svg = "<?xml version=\"1.0\" encoding=\"UTF-8\"?>"
                + "<svg xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\" version=\"1.1\" width=\"" + width + "pt\" height=\"" + height + "pt\" viewBox=\"0 0 " + width + " " + height + "\">"
                + "<image x=\"0\" y=\"0\" width=\"" + width + "\" height=\"" + height + "\" preserveAspectRatio=\"none\" xlink:href=\"" + System.Security.SecurityElement.Escape(href) + "\"/>"
                + "</svg>";
            byte[] data = Encoding.UTF8.GetBytes(svg);
            stream.Write(data, 0, data.Length);
            stream.Flush();
        }

        /// <summary>
        /// Ends the drawing of the page written last.
        /// </summary>
        internal void FinishRendering()
        {
            this.painter.FinishRendering();
        }

        private static string Number(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }
    }
}
