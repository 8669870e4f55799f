using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Aspose.Cells.Rendering;

namespace PageExporterFactories
{
    /// <summary>
    /// Makes the exporter that draws a page in a given image format.
    /// </summary>
    internal static class ExporterFactory
    {
        /// <summary>
        /// Sizes given in pixels.
        /// </summary>
        internal static readonly GraphicsUnit lrNZ70LIH = GraphicsUnit.Pixel;

        /// <summary>
        /// A metafile recorder for EMF and WMF, else a bitmap exporter, for a page of the given
        /// size (in the given unit, at the options' resolution).
        /// </summary>
        internal static RenderTargets.RenderContext ZksNttDJC(GraphicsUnit unit, int width, int height, ImageFormat format, ImageOrPrintOptions options, Stream stream, ExportRenderCallbacks.RenderCallback callback)
        {
            int pixelWidth = ToPixels(width, unit, options == null ? 96 : options.HorizontalResolution);
            int pixelHeight = ToPixels(height, unit, options == null ? 96 : options.VerticalResolution);
            if (format != null && (format.Guid == ImageFormat.Emf.Guid || format.Guid == ImageFormat.Wmf.Guid))
            {
                return new MetafileExport.MetafileRenderer(pixelWidth, pixelHeight, options, stream, callback);
            }
            Bitmap bitmap = new Bitmap(pixelWidth, pixelHeight);
            return new BitmapExport.BitmapExporter(Graphics.FromImage(bitmap), bitmap, format ?? ImageFormat.Png, options, stream, callback);
        }

        private static int ToPixels(int value, GraphicsUnit unit, int dpi)
        {
            switch (unit)
            {
                case GraphicsUnit.Point:
                    return (int)(value * dpi / 72.0 + 0.5);
                case GraphicsUnit.Inch:
                    return value * dpi;
                case GraphicsUnit.Millimeter:
                    return (int)(value * dpi / 25.4 + 0.5);
                case GraphicsUnit.Document:
                    return (int)(value * dpi / 300.0 + 0.5);
                default:
                    return value;
            }
        }
    }
}
