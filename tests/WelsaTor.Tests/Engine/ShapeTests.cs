using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class ShapeTests
    {
        /// <summary>
        /// A sheet's page drawn as an image shows the pictures added through the sheet: the page
        /// renderer is started as its missing public caller would (nothing in the engine makes one).
        /// Text on a page is not tried: cell fonts are named by a hidden string and not found.
        /// </summary>
        [Fact]
        public void PageImageShowsThePicture()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            System.IO.MemoryStream png = new System.IO.MemoryStream();
            using (Bitmap red = new Bitmap(40, 30))
            {
                using (Graphics graphics = Graphics.FromImage(red))
                {
                    graphics.Clear(Color.Red);
                }
                red.Save(png, System.Drawing.Imaging.ImageFormat.Png);
            }
            png.Position = 0;
            Picture picture = sheet.Pictures[sheet.Pictures.Add(2, 1, png)];
            Assert.NotNull(picture.Data);

            SheetImageExport.SheetImageRenderer renderer = new SheetImageExport.SheetImageRenderer(workbook);
            Aspose.Cells.Rendering.ImageOrPrintOptions options = new Aspose.Cells.Rendering.ImageOrPrintOptions();
            renderer.CollectSheetPages(sheet, options);
            Assert.Equal(1, renderer.pages.Count);
            using (Bitmap page = renderer.RenderPageBitmap(0, options))
            {
                int count = 0;
                for (int x = 0; x < page.Width; x++)
                {
                    for (int y = 0; y < page.Height; y++)
                    {
                        if (page.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                        {
                            count++;
                        }
                    }
                }
                Assert.InRange(count, 1000, 1400);
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(0, 0).ToArgb());
            }
        }
    }
}
