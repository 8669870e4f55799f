using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;
using ColorPicker;
using Xunit;
using static WelsaTor.Tests.Skin.SkinTestHelpers;

namespace WelsaTor.Tests.Skin
{
    /// <summary>
    /// The parts of the skin library that the program does not place: the soft keyboard, the
    /// list box, the colour box and the picture box.
    /// </summary>
    [Collection("WinForms")]
    public class SkinPartsTests
    {
        [Fact]
        public void PassKeyTypesItsKeysIntoTheTargetAndClosesOnEnter()
        {
            TextBox target = new TextBox { Text = "ab" };
            PassKey keys = new PassKey(target);
            keys.Show();
            SkinButton key = Field<SkinButton>(keys, "keyRow1Col1");
            key.PerformClick();
            Assert.Equal("ab" + key.Text, target.Text);
            Field<SkinButton>(keys, "keyRow1Col12").PerformClick();
            Assert.Equal(("ab" + key.Text).Substring(0, key.Text.Length + 1), target.Text);

            Field<SkinButton>(keys, "keyRow2Col12").PerformClick();
            Application.DoEvents();
            Assert.Equal(DialogResult.OK, keys.DialogResult);
            Assert.True(keys.IsDisposed || !keys.Visible);
        }

        [Fact]
        public void CapsKeySwitchesLetterKeysAndBackspaceStopsAtEmpty()
        {
            TextBox target = new TextBox();
            using (PassKey keys = new PassKey(target))
            {
                keys.Show();
                SkinButton key = Field<SkinButton>(keys, "keyRow3Col1");
                key.Text = "q";
                SkinButton caps = Field<SkinButton>(keys, "keyRow2Col1");
                caps.PerformClick();
                key.PerformClick();
                caps.PerformClick();
                key.PerformClick();
                Assert.Equal("Qq", target.Text);
                for (int i = 0; i < 3; i++) Field<SkinButton>(keys, "keyRow1Col12").PerformClick();
                Assert.Equal("", target.Text);
            }
        }

        [Fact]
        public void ChatListBoxShowsTheItemsTheCollectionAddsInsertsAndRemoves()
        {
            using (Form form = new Form())
            {
                ChatListBox box = new ChatListBox { Size = new Size(200, 100), ForeColor = Color.Black };
                form.Controls.Add(box);
                form.Show();
                int paints = 0;
                box.Invalidated += delegate { paints++; };
                ChatListItem a = new ChatListItem("Alice"), b = new ChatListItem("Bob"), c = new ChatListItem("Carol");
                box.Items.Add(a);
                box.Items.Add(b);
                box.Items.Insert(0, c);
                box.Items.Remove(b);
                Assert.Equal(new[] { c, a }, new[] { box.Items[0], box.Items[1] });
                Assert.Equal(2, box.Items.Count);
                Assert.Same(box, c.OwnerChatListBox);
                Assert.Equal(4, paints);
                a.Text = "Anne";
                Assert.Equal(5, paints);

                Bitmap shot = Render(box);
                Func<int, int> ink = row => Count(shot, new Rectangle(0, row * 27, 200, 27), p => p.R < 128);
                Assert.True(ink(0) > 0 && ink(1) > 0);
                Assert.Equal(0, ink(2));
            }
        }

        [Fact]
        public void ChatListItemCollectionRefusesNullsAndBadIndexesAndSkipsDuplicates()
        {
            using (ChatListBox box = new ChatListBox())
            {
                ChatListItem a = new ChatListItem("a");
                box.Items.Add(a);
                box.Items.Add(a);
                Assert.Equal(1, box.Items.Count);
                Assert.Throws<ArgumentNullException>(() => box.Items.Add(null));
                Assert.Throws<ArgumentNullException>(() => box.Items.Insert(0, null));
                Assert.Throws<IndexOutOfRangeException>(() => box.Items.Insert(2, new ChatListItem("b")));
                Assert.Throws<IndexOutOfRangeException>(() => box.Items.RemoveAt(1));
                Assert.Throws<IndexOutOfRangeException>(() => box.Items[1]);
                Assert.Throws<ArgumentException>(() => ((System.Collections.IList)box.Items).Add("a"));
                box.Items.RemoveAt(0);
                Assert.Equal(0, box.Items.Count);
            }
        }

        [Fact]
        public void ColorBoxPicksTheColourUnderTheCursorAndRaisesItsEvent()
        {
            using (ColorBox box = new ColorBox())
            {
                ColorChangedEventArgs picked = null;
                box.ColorChanged += (s, e) => picked = e;
                Call(box, "OnMouseMove", Mouse(80, 20));
                Call(box, "OnClick", EventArgs.Empty);
                Color expected = CCWin.Properties.Resources.LogoS.GetPixel(80, 20);
                Assert.Equal(expected.ToArgb(), picked.Color.ToArgb());
                Assert.Equal(expected.ToArgb(), box.SelectedColor.ToArgb());
            }
        }

        [Fact]
        public void ColorBoxDoesNotPickThePalettesFrameColours()
        {
            using (ColorBox box = new ColorBox())
            {
                typeof(ColorBox).GetField("bitmap", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                    .SetValue(box, Solid(Color.FromArgb(254, 254, 254), 165, 35));
                bool raised = false;
                box.ColorChanged += delegate { raised = true; };
                Call(box, "OnMouseMove", Mouse(80, 20));
                Call(box, "OnClick", EventArgs.Empty);
                Assert.False(raised);
                Assert.Equal(Color.Red.ToArgb(), box.SelectedColor.ToArgb());
                Assert.Equal(new Size(165, 35), box.Size);
            }
        }

        [Fact]
        public void SkinPictureBoxShowsItsImage()
        {
            using (SkinPictureBox picture = new SkinPictureBox { Size = new Size(20, 20), SizeMode = PictureBoxSizeMode.StretchImage })
            {
                picture.Image = Solid(Color.Blue, 4, 4);
                Assert.Equal(Color.Blue.ToArgb(), Render(picture).GetPixel(10, 10).ToArgb());
            }
        }
    }
}
