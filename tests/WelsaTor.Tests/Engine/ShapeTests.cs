using System.Drawing;
using Aspose.Cells;
using Aspose.Cells.Drawing;
using Xunit;

namespace WelsaTor.Tests.Engine
{
    public class ShapeTests
    {
        /// <summary>
        /// A page saved as an image shows a preset shape, drawn by the geometry of its
        /// preset in the style built from the shape: a red heart is red in its middle and white
        /// in the lower corners of its box, and takes the shape's size. The public surface adds
        /// no preset shape, so it is added as the file readers add theirs.
        /// </summary>
        [Fact]
        public void PageImageShowsAPresetShape()
        {
            Workbook workbook = new Workbook();
            Worksheet sheet = workbook.Worksheets[0];
            Shape heart = sheet.Shapes.AddAutoShape(AutoShapeType.Heart, 2, 0, 1, 0, 60, 80);
            heart.Fill.Type = FillType.Solid;
            heart.Fill.SolidFill.Color = Color.Red;

            using (Bitmap page = CellFormatDrawingTests.Page(workbook))
            {
                Rectangle red = Rectangle.Empty;
                for (int x = 0; x < page.Width; x++)
                    for (int y = 0; y < page.Height; y++)
                        if (page.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                            red = red.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(red, new Rectangle(x, y, 1, 1));
                Assert.InRange(red.Width, 74, 81);
                Assert.InRange(red.Height, 54, 61);
                Assert.Equal(Color.Red.ToArgb(), page.GetPixel(red.X + red.Width / 2, red.Y + red.Height / 2).ToArgb());
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(red.X + 2, red.Bottom - 3).ToArgb());
                Assert.Equal(Color.White.ToArgb(), page.GetPixel(red.Right - 3, red.Bottom - 3).ToArgb());
            }
        }

        /// <summary>
        /// A left brace, one of the presets whose geometry class the drawer joined later, is drawn
        /// as a brace pointing left: its point at the middle of the left side in the line's
        /// colour, the fill between the brace and the right side, the top left corner empty; the
        /// text step it ends with draws its text. The public surface adds no preset shape and
        /// sets no shape text, so both are done as the file readers do.
        /// </summary>
        [Fact]
        public void LeftBraceToImageDrawsTheBraceAndItsText()
        {
            Workbook workbook = new Workbook();
            Shape brace = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.LeftBrace, 2, 0, 1, 0, 80, 120);
            brace.Fill.Type = FillType.Solid;
            brace.Fill.SolidFill.Color = Color.Red;
            brace.LineFormat.ForeColor = Color.Blue;
            brace.LineFormat.Weight = 1;
            brace.GetTextBody().SetText("Brace");
            using (Bitmap image = brace.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Color point = image.GetPixel(1, 40);
                Assert.True(point.B > 200 && point.R < 60 && point.G < 60, point.Name);
                Assert.Equal(0, image.GetPixel(20, 20).A);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(100, 20).ToArgb());
                int text = 0;
                for (int x = 0; x < image.Width; x++)
                    for (int y = 0; y < image.Height; y++)
                    {
                        Color c = image.GetPixel(x, y);
                        if (c.A == 255 && c.R < 90 && c.G < 90 && c.B < 90)
                            text++;
                    }
                Assert.InRange(text, 20, 1000);
            }
        }

        /// <summary>
        /// A text box's image is its box, filled and lined as the box is, with the line of every
        /// side inside the image; saved to a stream at the options' resolution it is the same
        /// image in the options' format.
        /// </summary>
        [Fact]
        public void TextBoxToImageGivesItsImage()
        {
            Workbook workbook = new Workbook();
            TextBox box = workbook.Worksheets[0].Shapes.AddTextBox(1, 0, 1, 0, 60, 160);
            box.Fill.Type = FillType.Solid;
            box.Fill.SolidFill.Color = Color.Yellow;
            box.LineFormat.ForeColor = Color.Blue;
            box.LineFormat.Weight = 1;
            using (Bitmap image = box.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(160, image.Width);
                Assert.Equal(60, image.Height);
                Assert.Equal(Color.Yellow.ToArgb(), image.GetPixel(80, 30).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(80, 0).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(0, 30).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(159, 30).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), image.GetPixel(80, 59).ToArgb());
            }
            Aspose.Cells.Rendering.ImageOrPrintOptions options = new Aspose.Cells.Rendering.ImageOrPrintOptions();
            options.HorizontalResolution = 192;
            options.VerticalResolution = 192;
            System.IO.MemoryStream png = new System.IO.MemoryStream();
            box.ToImage(png, options);
            png.Position = 0;
            using (Bitmap saved = new Bitmap(png))
            {
                Assert.Equal(320, saved.Width);
                Assert.Equal(120, saved.Height);
                Assert.Equal(Color.Yellow.ToArgb(), saved.GetPixel(160, 60).ToArgb());
            }
        }

        /// <summary>
        /// A page saved as an image shows the pictures added through the sheet.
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

            using (Bitmap page = CellFormatDrawingTests.Page(workbook))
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

        /// <summary>
        /// A JPEG picture added through the sheet is kept as the JPEG it is: its data are the
        /// bytes that were added.
        /// </summary>
        [Fact]
        public void AJpegPictureKeepsItsBytes()
        {
            Worksheet sheet = new Workbook().Worksheets[0];
            System.IO.MemoryStream jpeg = new System.IO.MemoryStream();
            using (Bitmap red = new Bitmap(40, 30))
            {
                using (Graphics graphics = Graphics.FromImage(red))
                {
                    graphics.Clear(Color.Red);
                }
                red.Save(jpeg, System.Drawing.Imaging.ImageFormat.Jpeg);
            }
            byte[] bytes = jpeg.ToArray();
            jpeg.Position = 0;
            Picture picture = sheet.Pictures[sheet.Pictures.Add(2, 1, jpeg)];
            Assert.Equal(bytes, picture.Data);
        }

        /// <summary>
        /// A rounded rectangular callout whose tip lies right of its box and above its middle takes
        /// its wedge from the right side and keeps its box in place: the box fills the image from
        /// its top to its bottom. The public surface sets no adjustment, so they are added as the
        /// file readers add theirs.
        /// </summary>
        [Fact]
        public void ACalloutWithItsTipRightOfTheBoxAndAboveItsMiddleKeepsItsBox()
        {
            Workbook workbook = new Workbook();
            Shape callout = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.RoundedRectangularCallout, 2, 0, 1, 0, 100, 100);
            callout.Fill.Type = FillType.Solid;
            callout.Fill.SolidFill.Color = Color.Red;
            // The tip at 1.1 times the width and 0.4 times the height, in 21600ths.
            callout.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 23760));
            callout.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(328, 8640));
            using (Bitmap image = callout.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(30, 10).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(30, 90).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(98, 30).ToArgb());
            }
        }

        /// <summary>
        /// A rectangular callout whose tip lies right of its box and above its middle keeps its
        /// box in place too: the box fills the image from its top to its bottom.
        /// </summary>
        [Fact]
        public void ARectangularCalloutWithItsTipRightOfTheBoxAndAboveItsMiddleKeepsItsBox()
        {
            Shape callout = new Workbook().Worksheets[0].Shapes.AddAutoShape(AutoShapeType.RectangularCallout, 2, 0, 1, 0, 100, 100);
            callout.Fill.Type = FillType.Solid;
            callout.Fill.SolidFill.Color = Color.Red;
            callout.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 23760));
            callout.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(328, 8640));
            using (Bitmap image = callout.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(30, 10).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(30, 90).ToArgb());
            }
        }

        /// <summary>
        /// A callout whose tip lies left of its box at exactly half its height (a tip pointing
        /// straight left) is drawn: its box is filled.
        /// </summary>
        [Theory]
        [InlineData(AutoShapeType.RectangularCallout)]
        [InlineData(AutoShapeType.RoundedRectangularCallout)]
        public void ACalloutWithItsTipStraightLeftOfTheBoxIsDrawn(AutoShapeType type)
        {
            Shape callout = new Workbook().Worksheets[0].Shapes.AddAutoShape(type, 2, 0, 1, 0, 100, 100);
            callout.Fill.Type = FillType.Solid;
            callout.Fill.SolidFill.Color = Color.Red;
            // The tip at -0.1 times the width and 0.5 times the height, in 21600ths.
            callout.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, -2160));
            callout.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(328, 10800));
            using (Bitmap image = callout.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(50, 50).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(50, 10).ToArgb());
            }
        }

        /// <summary>
        /// A preset shape whose adjustment list sets only its first value (as a file that
        /// overrides one adjustment gives it) takes the defaults for the others and is drawn.
        /// </summary>
        [Theory]
        [InlineData(AutoShapeType.LeftUpArrow, 25000)]
        [InlineData(AutoShapeType.DoubleWave, 6250)]
        [InlineData(AutoShapeType.MathEqual, 23520)]
        [InlineData(AutoShapeType.MathDivide, 23520)]
        public void APresetWithOnlyItsFirstAdjustmentIsDrawn(AutoShapeType type, int value)
        {
            Shape shape = new Workbook().Worksheets[0].Shapes.AddAutoShape(type, 2, 0, 1, 0, 80, 120);
            shape.Fill.Type = FillType.Solid;
            shape.Fill.SolidFill.Color = Color.Red;
            shape.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, value));
            using (Bitmap image = shape.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.InRange(Red(image), 1000, 120 * 80);
            }
        }

        /// <summary>
        /// A wave flipped on one axis only is drawn, mirrored: its middle is filled.
        /// </summary>
        [Fact]
        public void AWaveFlippedHorizontallyIsDrawn()
        {
            Shape wave = new Workbook().Worksheets[0].Shapes.AddAutoShape(AutoShapeType.Wave, 2, 0, 1, 0, 80, 120);
            wave.Fill.Type = FillType.Solid;
            wave.Fill.SolidFill.Color = Color.Red;
            wave.IsFlippedHorizontally = true;
            using (Bitmap image = wave.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(60, 40).ToArgb());
            }
        }

        /// <summary>
        /// A down arrow whose only adjustment (327) starts the head at a quarter of the height has
        /// the head's base, the full width of the box, there: a point near the left edge at a
        /// third of the height is filled, one near the tip's height is not.
        /// </summary>
        [Fact]
        public void ADownArrowStartsItsHeadWhereItsOnlyAdjustmentSays()
        {
            Shape arrow = new Workbook().Worksheets[0].Shapes.AddAutoShape(AutoShapeType.DownArrow, 2, 0, 1, 0, 120, 80);
            arrow.Fill.Type = FillType.Solid;
            arrow.Fill.SolidFill.Color = Color.Red;
            arrow.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 5400));
            using (Bitmap image = arrow.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(image.Width / 10, image.Height * 35 / 100).ToArgb());
                Assert.NotEqual(Color.Red.ToArgb(), image.GetPixel(image.Width / 10, image.Height * 9 / 10).ToArgb());
            }
        }

        /// <summary>
        /// A left-right arrow preset is drawn as the notched arrow: its left side is notched in
        /// to the middle, not pointed out, and with no adjustments the head starts at half the
        /// width in a box taller than wide, as it does in a square one.
        /// </summary>
        [Fact]
        public void NotchedArrowToImageHasItsNotchOnTheLeftAndItsHeadInTheRightHalf()
        {
            Workbook workbook = new Workbook();
            Shape wide = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.LeftRightArrow, 2, 0, 1, 0, 60, 80);
            wide.Fill.Type = FillType.Solid;
            wide.Fill.SolidFill.Color = Color.Red;
            using (Bitmap image = wide.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(40, 30).ToArgb());
                Assert.Equal(0, image.GetPixel(3, 30).A);
            }
            Shape tall = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.LeftRightArrow, 10, 0, 1, 0, 100, 60);
            tall.Fill.Type = FillType.Solid;
            tall.Fill.SolidFill.Color = Color.Red;
            using (Bitmap image = tall.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(45, 50).ToArgb());
                Assert.Equal(0, image.GetPixel(20, 15).A);
            }
        }

        /// <summary>
        /// A diagonal snip rectangle cuts the corners of one diagonal pair at 45 degrees: with
        /// only its first adjustment, both the top left and the bottom right corners; flipped both
        /// ways with two different adjustments, the first pair (top left, bottom right) by the
        /// first one on both of its corners.
        /// </summary>
        [Fact]
        public void SnipDiagonalCornerRectangleCutsBothCornersOfItsFirstPair()
        {
            Workbook workbook = new Workbook();
            Shape first = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.SnipDiagonalCornerRectangle, 2, 0, 1, 0, 100, 100);
            first.Fill.Type = FillType.Solid;
            first.Fill.SolidFill.Color = Color.Red;
            first.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 25000));
            using (Bitmap image = first.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(0, image.GetPixel(5, 5).A);
                Assert.Equal(0, image.GetPixel(image.Width - 6, image.Height - 6).A);
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(image.Width - 6, 5).ToArgb());
            }
            Shape both = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.SnipDiagonalCornerRectangle, 10, 0, 1, 0, 100, 100);
            both.Fill.Type = FillType.Solid;
            both.Fill.SolidFill.Color = Color.Red;
            both.IsFlippedHorizontally = true;
            both.IsFlippedVertically = true;
            both.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 20000));
            both.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(328, 40000));
            using (Bitmap image = both.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(25, 3).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(image.Width - 26, image.Height - 4).ToArgb());
                Assert.Equal(0, image.GetPixel(5, 5).A);
            }
        }

        /// <summary>
        /// A pie whose adjustment list holds only its start angle (90 degrees, as a file may give
        /// it) is drawn from that start to its default end at 270 degrees: its left half.
        /// </summary>
        [Fact]
        public void PieWithOnlyItsStartAngleToImageDrawsToTheDefaultEnd()
        {
            Workbook workbook = new Workbook();
            Shape pie = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.Pie, 2, 0, 1, 0, 80, 80);
            pie.Fill.Type = FillType.Solid;
            pie.Fill.SolidFill.Color = Color.Red;
            pie.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 5400000));
            using (Bitmap image = pie.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(20, 40).ToArgb());
                Assert.Equal(0, image.GetPixel(60, 60).A);
                Assert.Equal(0, image.GetPixel(60, 20).A);
            }
        }

        /// <summary>
        /// A striped right arrow whose only adjustment (327) starts the head at half the width
        /// keeps its preset shaft: the shaft is filled left of the middle, and the head just past
        /// the middle is filled above the shaft.
        /// </summary>
        [Fact]
        public void AStripedRightArrowStartsItsHeadWhereItsOnlyAdjustmentSays()
        {
            Shape arrow = new Workbook().Worksheets[0].Shapes.AddAutoShape(AutoShapeType.StripedRightArrow, 2, 0, 1, 0, 100, 200);
            arrow.Fill.Type = FillType.Solid;
            arrow.Fill.SolidFill.Color = Color.Red;
            arrow.GetAdjustValues().Items.Add(new Adjustments.ShapeAdjustment(327, 10800));
            using (Bitmap image = arrow.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions()))
            {
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(image.Width * 4 / 10, image.Height / 2).ToArgb());
                Assert.Equal(Color.Red.ToArgb(), image.GetPixel(image.Width * 6 / 10, image.Height / 4).ToArgb());
            }
        }

        /// <summary>
        /// An up-down arrow looks the same flipped both ways; with a wide line, which draws its
        /// outline in from the box's corner, the flipped arrow is drawn where the plain one is.
        /// </summary>
        [Fact]
        public void AnUpDownArrowFlippedBothWaysWithAWideLineIsDrawnAsThePlainOne()
        {
            Workbook workbook = new Workbook();
            Bitmap[] images = new Bitmap[2];
            for (int i = 0; i < 2; i++)
            {
                Shape arrow = workbook.Worksheets[0].Shapes.AddAutoShape(AutoShapeType.UpDownArrow, 2 + 10 * i, 0, 1, 0, 120, 80);
                arrow.Fill.Type = FillType.Solid;
                arrow.Fill.SolidFill.Color = Color.Red;
                arrow.LineFormat.ForeColor = Color.Blue;
                arrow.LineFormat.Weight = 8;
                arrow.IsFlippedHorizontally = i == 1;
                arrow.IsFlippedVertically = i == 1;
                images[i] = arrow.ToImage(new Aspose.Cells.Rendering.ImageOrPrintOptions());
            }
            using (Bitmap plain = images[0])
            using (Bitmap flipped = images[1])
            {
                Assert.InRange(Red(plain), 1000, 120 * 80);
                for (int x = 0; x < plain.Width; x += 4)
                    for (int y = 0; y < plain.Height; y += 4)
                        Assert.Equal(plain.GetPixel(x, y).ToArgb(), flipped.GetPixel(x, y).ToArgb());
            }
        }

        private static int Red(Bitmap image)
        {
            int count = 0;
            for (int x = 0; x < image.Width; x++)
                for (int y = 0; y < image.Height; y++)
                    if (image.GetPixel(x, y).ToArgb() == Color.Red.ToArgb())
                        count++;
            return count;
        }
    }
}
