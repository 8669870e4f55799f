using System.Windows.Forms;
using CCWin;
using Xunit;

namespace WelsaTor.Tests.Skin
{
    [Collection("WinForms")]
    public class SkinStyleFormTests
    {
        [Fact]
        public void SkinMacAndSkinMetroOpenWithTheirDesignedCaption()
        {
            using (Skin_Mac mac = new Skin_Mac())
            using (Skin_Metro metro = new Skin_Metro())
            {
                mac.Show();
                metro.Show();
                Application.DoEvents();
                Assert.True(mac.Visible && metro.Visible);
                Assert.Equal(28, mac.CaptionHeight);
                Assert.NotNull(mac.CloseNormlBack);
                Assert.Equal(TitleType.Title, metro.EffectCaption);
                Assert.NotNull(metro.MiniDownBack);
            }
        }
    }
}
