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
    }
}
