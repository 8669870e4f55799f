using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// A shape added through the sheet's shapes is drawn by its preset's geometry. The engine has
    /// no step that picks the geometry and builds its style from the shape, so the test does that
    /// step (the box in pixels on the sheet, the solid fill's colour) and draws on a bitmap.
    /// </summary>
    public class ShapeTests
    {
        static Shape AddShape(AutoShapeType type)
        {
            Shape shape = new Workbook().Worksheets[0].Shapes.AddAutoShape(type, 1, 0, 1, 0, 60, 80);
            shape.Fill.Type = FillType.Solid;
            shape.Fill.SolidFill.Color = Color.Red;
            return shape;
        }

        static Bitmap Draw(Shape shape, System.Func<Drawing2.RenderContext, Styling4.ShapeStyle, EngineCore.ShapeBase> geometry)
        {
            Bitmap bitmap = new Bitmap(300, 150);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.Clear(Color.White);
                Styling4.ShapeStyle style = new Styling4.ShapeStyle(shape, default(jTyxMTCd2y4VMY9MOwM.PointSource));
                style.SetBounds(new RectangleF(shape.GetLeftPixels(), shape.GetTopPixels(), shape.Width, shape.Height));
                style.GetFill().SetColor(shape.Fill.SolidFill.Color);
                style.a1GBaZsKn().FillColor = shape.Fill.SolidFill.Color;
                geometry(new Drawing2.RenderContext(graphics), style).Draw();
            }
            return bitmap;
        }

        static void AssertPixel(Color expected, Bitmap bitmap, Shape shape, int x, int y)
        {
            Assert.Equal(expected.ToArgb(), bitmap.GetPixel(shape.GetLeftPixels() + x, shape.GetTopPixels() + y).ToArgb());
        }

        /// <summary>The heart's fixed outline goes through the shape program renderer.</summary>
        [Fact]
        public void HeartIsFilledWhereTheShapeIs()
        {
            Shape shape = AddShape(AutoShapeType.Heart);
            Assert.Equal(Color.Red.ToArgb(), shape.Fill.SolidFill.Color.ToArgb());
            using (Bitmap bitmap = Draw(shape, (context, style) => new global::App.Shapes.Freeform.FreeformShape(context, shape.GetLeftPixels(), shape.GetTopPixels(), style)))
            {
                AssertPixel(Color.Red, bitmap, shape, 40, 30);
                AssertPixel(Color.White, bitmap, shape, 2, 58);
                AssertPixel(Color.White, bitmap, shape, -3, 30);
            }
        }

        /// <summary>
        /// The "no" symbol's guides are built in code and kept by the path builder (its source is
        /// set to 0, the custom program): the ring and the bar are filled, the rest of the hole is not.
        /// </summary>
        [Fact]
        public void NoSymbolIsFilledFromItsGuides()
        {
            Shape shape = AddShape(AutoShapeType.NoSymbol);
            using (Bitmap bitmap = Draw(shape, (context, style) => new ShapeRendering.ShapeRenderer(context, shape.GetLeftPixels(), shape.GetTopPixels(), style)))
            {
                AssertPixel(Color.Red, bitmap, shape, 4, 30);
                AssertPixel(Color.Red, bitmap, shape, 40, 30);
                AssertPixel(Color.White, bitmap, shape, 30, 42);
                AssertPixel(Color.White, bitmap, shape, 82, 30);
            }
        }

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
