using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    /// <summary>
    /// A shape added through the sheet's shapes is drawn by its preset's geometry: the engine has
    /// no step that picks the geometry and builds its style from the shape, so the test does that
    /// step (bounds in pixels on the sheet, the solid fill's colour) and draws on a bitmap.
    /// </summary>
    public class ShapeTests
    {
        [Fact]
        public void HeartIsFilledWhereTheShapeIs()
        {
            Workbook workbook = new Workbook();
            Shape shape = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.Heart, 1, 0, 1, 0, 60, 80);
            shape.Fill.Type = FillType.Solid;
            shape.Fill.SolidFill.Color = Color.Red;

            using (Bitmap bitmap = new Bitmap(400, 200))
            {
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    graphics.Clear(Color.White);
                    Drawing2.RenderContext context = new Drawing2.RenderContext(graphics);
                    Styling4.ShapeStyle style = new Styling4.ShapeStyle(shape, default(jTyxMTCd2y4VMY9MOwM.PointSource));
                    style.SetBounds(new RectangleF(shape.GetLeftPixels(), shape.GetTopPixels(), shape.Width, shape.Height));
                    style.GetFill().SetColor(shape.Fill.SolidFill.Color);
                    new global::App.Shapes.Freeform.FreeformShape(context, shape.GetLeftPixels(), shape.GetTopPixels(), style).Draw();
                }
                Assert.Equal(60, shape.Height);
                Assert.Equal(80, shape.Width);
                int x = shape.GetLeftPixels();
                int y = shape.GetTopPixels();
                Assert.True(x > 0 && y > 0);
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(x + 40, y + 30).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(x + 2, y + 58).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bitmap.GetPixel(x - 3, y + 30).ToArgb());
            }
        }
    }
}
