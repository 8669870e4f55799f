using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using CCWin;
using WelsaTor.Tests.Program;
using Xunit;
using static WelsaTor.Tests.Skin.SkinTestHelpers;

namespace WelsaTor.Tests.Skin
{
    [Collection("WinForms")]
    public class ProgramFormsSkinTests
    {
        [Fact]
        public void EveryProgramFormOpensWithItsSkinnedCaptionControlBoxAndControls()
        {
            Ui.UseShippedData();
            CCSkinMain[] forms = { new MainFr(), new AboutFr(), new InputFr(), new PublicAdForm(), new RegexAddFr(),
                new ConfigFr(), new RegFr(), new ImportForm(), new BusyForm() };
            try
            {
                foreach (CCSkinMain form in forms)
                {
                    form.Show();
                    Application.DoEvents();
                    string name = form.GetType().Name;
                    Assert.True(form.Visible, name);
                    Assert.Equal(form.ClientSize, form.Size);
                    foreach (Control control in form.Controls)
                        Assert.True(control.Visible && control.Bottom > form.CaptionHeight, name + "." + control.Name);
                    if (!form.ControlBox) continue;
                    Assert.Equal(form.ClientSize.Width - form.ControlBoxOffset.X, form.CloseBoxRect.Right);
                    Bitmap caption = Render(form);
                    Assert.True(Count(caption, form.CloseBoxRect, c => c.GetBrightness() < 0.3f) > 3, name + " close box");
                    Assert.True(Count(caption, Rectangle.FromLTRB(26, 0, form.CloseBoxRect.X - 40, form.CaptionHeight), c => c.GetBrightness() < 0.3f) > 3, name + " title");
                }
            }
            finally
            {
                Ui.CloseAll();
            }
        }

        [Fact]
        public void DockedControlsStayBelowTheCaptionAndInsideTheBorderAsDesigned()
        {
            Ui.UseShippedData();
            using (PhoneLocationForm location = new PhoneLocationForm())
            {
                Control toolbar = location.Controls["skinToolStrip1"], grid = location.Controls["dataGrid"];
                Assert.Equal(new Point(4, 28), toolbar.Location);
                Assert.Equal(new Point(4, 28 + toolbar.Height), grid.Location);
                Assert.Equal(Rectangle.FromLTRB(4, 28, location.ClientSize.Width - 4, location.ClientSize.Height - 4),
                    Rectangle.Union(toolbar.Bounds, grid.Bounds));
            }
            try
            {
                MainFr.ShowAlert();
                Application.DoEvents();
                PopWindow pop = Application.OpenForms.OfType<PopWindow>().Single();
                Assert.Equal(pop.ClientRectangle, pop.Controls[0].Bounds);
            }
            finally
            {
                Ui.CloseAll();
            }
        }
    }
}
