using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using Xunit;
using static WelsaTor.Tests.Skin.SkinTestHelpers;

namespace WelsaTor.Tests.Skin
{
    [Collection("WinForms")]
    public class SkinnedFormTests
    {
        private static CCSkinMain NewForm()
        {
            CCSkinMain form = new CCSkinMain();
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(40, 40);
            form.ClientSize = new Size(300, 200);
            form.Text = "标题标题";
            form.TitleColor = Color.Red;
            form.EffectCaption = TitleType.Title;
            form.BackShade = false;
            form.ShadowWidth = 0;
            form.Controls.Add(new SkinButton { Location = new Point(10, 40), Text = "OK" });
            return form;
        }

        [Fact]
        public void TitleAndGlyphsTakeTheTitleColourAndTheCloseBoxClosesTheForm()
        {
            CCSkinMain form = NewForm();
            form.Show();
            Application.DoEvents();
            Bitmap shot = Render(form);
            Assert.True(Count(shot, Rectangle.FromLTRB(26, 0, form.MiniBoxRect.X, form.CaptionHeight), Reddish) > 5, "title");
            Assert.True(Count(shot, form.MaxBoxRect, Reddish) > 5, "max glyph");

            Point close = Center(form.CloseBoxRect);
            Call(form, "OnMouseDown", Mouse(close.X, close.Y));
            Call(form, "OnMouseUp", Mouse(close.X, close.Y));
            Application.DoEvents();
            Assert.True(form.IsDisposed || !form.Visible);
        }

        [Fact]
        public void BoxesLineUpFromTheRightAndOnlyReleasingOnTheSameBoxActs()
        {
            using (CCSkinMain form = NewForm())
            {
                form.ControlBoxSpace = 3;
                Assert.Equal(form.CloseBoxRect.X - 3, form.MaxBoxRect.Right);
                Assert.Equal(form.MaxBoxRect.X - 3, form.MiniBoxRect.Right);
                form.MaximizeBox = false;
                Assert.Equal(Rectangle.Empty, form.MaxBoxRect);
                Assert.Equal(form.CloseBoxRect.X - 3, form.MiniBoxRect.Right);

                form.Show();
                Point close = Center(form.CloseBoxRect);
                Call(form, "OnMouseDown", Mouse(close.X, close.Y));
                Call(form, "OnMouseUp", Mouse(20, 100));
                Application.DoEvents();
                Assert.True(form.Visible);

                form.ControlBox = false;
                Assert.Equal(Rectangle.Empty, form.CloseBoxRect);
                Call(form, "OnMouseDown", Mouse(close.X, close.Y));
                Call(form, "OnMouseUp", Mouse(close.X, close.Y));
                Application.DoEvents();
                Assert.True(form.Visible);
            }
        }

        [Fact]
        public void DraggingMovesTheFormOnlyWhereItsMobileStyleAllows()
        {
            using (CCSkinMain form = NewForm())
            {
                form.MobileApi = false;
                form.Mobile = MobileStyle.TitleMobile;
                form.Show();
                Point start = form.Location;
                Call(form, "OnMouseDown", Mouse(50, 10));
                Call(form, "OnMouseMove", Mouse(60, 15));
                Call(form, "OnMouseUp", Mouse(60, 15));
                Assert.Equal(new Point(start.X + 10, start.Y + 5), form.Location);

                start = form.Location;
                Call(form, "OnMouseDown", Mouse(50, 100));
                Call(form, "OnMouseMove", Mouse(60, 115));
                Call(form, "OnMouseUp", Mouse(60, 115));
                Assert.Equal(start, form.Location);

                form.Mobile = MobileStyle.None;
                Call(form, "OnMouseDown", Mouse(50, 10));
                Call(form, "OnMouseMove", Mouse(60, 15));
                Assert.Equal(start, form.Location);
            }
        }

        [Fact]
        public void EdgesReportResizingOnlyOnASizableFormThatCanResize()
        {
            using (CCSkinMain form = NewForm())
            {
                form.Show();
                Assert.Equal(17, HitTest(form, new Point(299, 199)));
                Assert.Equal(10, HitTest(form, new Point(1, 100)));
                Assert.NotEqual(12, HitTest(form, new Point(150, 100)));
                form.CanResize = false;
                Assert.NotEqual(17, HitTest(form, new Point(299, 199)));
                form.CanResize = true;
                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                Assert.NotEqual(17, HitTest(form, new Point(299, 199)));
            }
        }

        [Fact]
        public void ABackImageGivesTheFormItsAverageColourWhenBackToColor()
        {
            using (CCSkinMain form = NewForm())
            {
                BackEventArgs changed = null;
                form.BackChanged += (s, e) => changed = e;
                Bitmap back = Solid(Color.FromArgb(200, 100, 0));
                form.BackgroundImage = back;
                Assert.Equal(Color.FromArgb(200, 100, 0).ToArgb(), form.BackColor.ToArgb());
                Assert.Same(back, changed.AfterBack);

                form.BackToColor = false;
                form.BackgroundImage = Solid(Color.Blue);
                Assert.Equal(Color.FromArgb(200, 100, 0).ToArgb(), form.BackColor.ToArgb());
                Assert.Same(back, changed.BeforeBack);
            }
        }

        [Fact]
        public void AverageColourOfABitmapAndOfNone()
        {
            Bitmap bitmap = new Bitmap(2, 1);
            bitmap.SetPixel(0, 0, Color.FromArgb(255, 0, 0));
            bitmap.SetPixel(1, 0, Color.FromArgb(0, 0, 255));
            Assert.Equal(Color.FromArgb(127, 0, 127).ToArgb(), BitmapHelper.GetImageAverageColor(bitmap).ToArgb());
            Assert.Throws<ArgumentNullException>(() => BitmapHelper.GetImageAverageColor(null));
        }

        private static Point Center(Rectangle r)
        {
            return new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
        }

        private static int HitTest(Form form, Point client)
        {
            Point p = form.PointToScreen(client);
            Message m = Message.Create(form.Handle, 0x84, IntPtr.Zero, (IntPtr)((p.Y << 16) | (p.X & 0xFFFF)));
            object[] args = { m };
            typeof(CCSkinMain).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, args);
            return (int)(long)((Message)args[0]).Result;
        }
    }
}
