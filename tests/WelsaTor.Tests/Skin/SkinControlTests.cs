using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;
using CCWin.SkinControl;
using Xunit;
using static WelsaTor.Tests.Skin.SkinTestHelpers;

namespace WelsaTor.Tests.Skin
{
    [Collection("WinForms")]
    public class SkinControlTests
    {
        [Fact]
        public void WaterTextShowsWhileTheBoxIsEmptyAndClearsWithText()
        {
            using (SkinWaterTextBox box = new SkinWaterTextBox { Size = new Size(150, 21), WaterText = "type here", WaterColor = Color.Red })
            {
                Assert.True(Count(WaterOf(box), new Rectangle(0, 0, 150, 21), Reddish) > 5);
                box.Text = "1";
                Assert.Equal(0, Count(WaterOf(box), new Rectangle(0, 0, 150, 21), Reddish));
            }
        }

        [Fact]
        public void ButtonFollowsTheMouseAndPaintsTheImageOfItsState()
        {
            using (SkinButton button = new SkinButton { Size = new Size(40, 20), DrawType = DrawStyle.Img })
            {
                button.NormlBack = Solid(Color.Lime);
                button.MouseBack = Solid(Color.Blue);
                button.DownBack = Solid(Color.Red);
                Func<Color> center = () => Render(button).GetPixel(20, 10);

                Assert.Equal(Color.Lime.ToArgb(), center().ToArgb());
                Call(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(ControlState.Hover, button.ControlState);
                Assert.Equal(Color.Blue.ToArgb(), center().ToArgb());
                Call(button, "OnMouseDown", Mouse(5, 5));
                Assert.Equal(Color.Red.ToArgb(), center().ToArgb());
                Call(button, "OnMouseUp", Mouse(5, 5));
                Assert.Equal(ControlState.Hover, button.ControlState);
                Call(button, "OnMouseDown", Mouse(5, 5));
                Call(button, "OnMouseUp", Mouse(90, 5));
                Assert.Equal(ControlState.Normal, button.ControlState);
                Call(button, "OnMouseEnter", EventArgs.Empty);
                Call(button, "OnMouseLeave", EventArgs.Empty);
                Assert.Equal(Color.Lime.ToArgb(), center().ToArgb());

                button.MouseBack = null;
                Call(button, "OnMouseEnter", EventArgs.Empty);
                Assert.Equal(Color.Lime.ToArgb(), center().ToArgb());
            }
        }

        [Fact]
        public void LabelDrawsItsBorderColourOnlyWithAnArtStyle()
        {
            using (SkinLabel label = new SkinLabel { AutoSize = false, Size = new Size(60, 20), Text = "MW", ForeColor = Color.Black, BackColor = Color.White, BorderColor = Color.Red })
            {
                label.ArtTextStyle = ArtTextStyle.Anamorphosis;
                Assert.True(Count(Render(label), new Rectangle(0, 0, 60, 20), c => c.R - c.G > 20) > 5);
                label.ArtTextStyle = ArtTextStyle.None;
                Assert.Equal(0, Count(Render(label), new Rectangle(0, 0, 60, 20), c => c.R - c.G > 20));
            }
        }

        [Fact]
        public void ToolStripPaintsAHoveredItemInItsHoverColourOrImage()
        {
            using (Form form = new Form())
            {
                SkinToolStrip strip = new SkinToolStrip { Base = Color.White, BaseItemHover = Color.Lime, BaseItemAnamorphosis = false, BaseItemBorderShow = false };
                ToolStripButton add = new ToolStripButton("add");
                ToolStripButton all = new ToolStripButton("all");
                strip.Items.AddRange(new ToolStripItem[] { add, all });
                form.Controls.Add(strip);
                form.Show();
                Application.DoEvents();
                Func<ToolStripItem, int> lime = item => Count(Render(strip), item.Bounds, c => c.ToArgb() == Color.Lime.ToArgb());

                Assert.Equal(0, lime(add));
                add.Select();
                Assert.True(lime(add) > 20);
                Assert.Equal(0, lime(all));

                strip.BaseItemMouse = Solid(Color.Blue);
                Assert.True(Count(Render(strip), add.Bounds, c => c.ToArgb() == Color.Blue.ToArgb()) > 20);
                Assert.Equal(0, lime(add));
            }
        }

        [Fact]
        public void ProgressIndicatorTurnsOnceStarted()
        {
            using (ProgressIndicator progress = new ProgressIndicator { Size = new Size(57, 57), CircleColor = Color.Black })
            {
                Bitmap first = Render(progress);
                Pump(300);
                Assert.True(Same(first, Render(progress)));
                progress.AutoStart = true;
                Pump(350);
                Assert.False(Same(first, Render(progress)));
            }
        }

        private static Bitmap WaterOf(SkinWaterTextBox box)
        {
            Bitmap bitmap = Solid(Color.White, box.Width, box.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                box.DrawWaterText(g);
            return bitmap;
        }

        private static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        private static bool Same(Bitmap a, Bitmap b)
        {
            for (int x = 0; x < a.Width; x++)
                for (int y = 0; y < a.Height; y++)
                    if (a.GetPixel(x, y) != b.GetPixel(x, y)) return false;
            return true;
        }
    }
}
