using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using Aspose.Cells.Charts;
using Aspose.Cells.Rendering;

namespace SparklineImageExport
{
    /// <summary>
    /// Draws a sparkline to an image, a file or a stream.
    /// </summary>
    /// <remarks>
    /// The sparkline is drawn by a render task (its group's type picks the renderer) that an
    /// image exporter runs on a width by height bitmap, or on a metafile for EMF output.
    /// </remarks>
    internal static class SparklineImageExporter
    {
        internal static Bitmap BuildSparkline(ImageOrPrintOptions options, SparklineGroup group, Sparkline sparkline, int width, int height)
        {
            if (options == null)
            {
                options = new ImageOrPrintOptions();
            }
            Bitmap bitmap = new Bitmap(width, height);
            SparklineTasks.SparklineRenderTask task = new SparklineTasks.SparklineRenderTask(options, group, sparkline, height, width);
            BitmapExport.BitmapExporter exporter = new BitmapExport.BitmapExporter(Graphics.FromImage(bitmap), bitmap, GetFormat(options), options, null, task);
            return exporter.ExportToBitmap();
        }

        internal static void BuildSparkline(string fileName, ImageOrPrintOptions options, SparklineGroup group, Sparkline sparkline, int width, int height)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
            {
                BuildSparkline(stream, options, group, sparkline, width, height);
            }
        }

        internal static void BuildSparkline(Stream stream, ImageOrPrintOptions options, SparklineGroup group, Sparkline sparkline, int width, int height)
        {
            if (options == null)
            {
                options = new ImageOrPrintOptions();
            }
            ImageFormat format = GetFormat(options);
            SparklineTasks.SparklineRenderTask task = new SparklineTasks.SparklineRenderTask(stream, options, group, sparkline, height, width);
            if (format.Guid == ImageFormat.Emf.Guid)
            {
                new MetafileExport.MetafileRenderer(width, height, options, stream, task).Render();
                return;
            }
            Bitmap bitmap = new Bitmap(width, height);
            new BitmapExport.BitmapExporter(Graphics.FromImage(bitmap), bitmap, format, options, stream, task).Export();
        }

        /// <summary>
        /// The format the options ask for, PNG when they name none.
        /// </summary>
        private static ImageFormat GetFormat(ImageOrPrintOptions options)
        {
            return options.ImageFormat == null ? ImageFormat.Png : options.ImageFormat;
        }
    }
}
