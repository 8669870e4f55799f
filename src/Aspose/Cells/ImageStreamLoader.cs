using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;

namespace Aspose.Cells
{
    /// <summary>
    /// Loads the images and templates that the engine ships.
    /// </summary>
    internal static class ImageStreamLoader
    {
        /// <summary>
        /// The stream that a workbook holding embedded objects needs beside them, from the
        /// resources the engine ships (read under this member's name).
        /// </summary>
        internal static byte[] Kt9uFefHx()
        {
            return ReadResource("Kt9uFefHx");
        }

        /// <summary>
        /// The shared workbook that the streams of a shared workbook are copied from, from the
        /// resources the engine ships (read under this member's name).
        /// </summary>
        internal static byte[] mICNcajAJ()
        {
            return ReadResource("mICNcajAJ");
        }

        /// <summary>
        /// A blank picture (a white 32 by 32 PNG) that stands in for an object whose picture is
        /// missing.
        /// </summary>
        internal static byte[] KoTKlWS43()
        {
            using (Bitmap bitmap = new Bitmap(32, 32))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                }
                MemoryStream stream = new MemoryStream();
                bitmap.Save(stream, ImageFormat.Png);
                return stream.ToArray();
            }
        }

        /// <summary>
        /// The bytes of a picture at a web address, in a stream; null when it cannot be fetched.
        /// </summary>
        internal static Stream OpenWebImage(string address)
        {
            try
            {
                using (WebClient client = new WebClient())
                {
                    return new MemoryStream(client.DownloadData(address));
                }
            }
            catch (WebException)
            {
                return null;
            }
            catch (UriFormatException)
            {
                return null;
            }
        }

        private static byte[] ReadResource(string name)
        {
            Stream stream = EngineResourceStreams.EngineResources.ll6NBAw98(name);
            if (stream == null)
            {
                return null;
            }
            MemoryStream copy = new MemoryStream();
            stream.CopyTo(copy);
            stream.Close();
            return copy.ToArray();
        }
    }
}
