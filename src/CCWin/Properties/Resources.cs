using System.Drawing;
using System.Resources;

namespace CCWin.Properties
{
    /// <summary>
    /// 皮肤库的图片资源（Resources.resx）：调色盘 LogoS 和软键盘按键的底图，都是空白占位图
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CCWin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        /// <summary>调色盘</summary>
        internal static Bitmap LogoS { get { return (Bitmap)ResourceManager.GetObject("LogoS"); } }

        /// <summary>按键普通状态</summary>
        internal static Bitmap PassKeyNorml { get { return (Bitmap)ResourceManager.GetObject("PassKeyNorml"); } }

        /// <summary>按键悬停状态</summary>
        internal static Bitmap PassKeyMouse { get { return (Bitmap)ResourceManager.GetObject("PassKeyMouse"); } }

        /// <summary>按键按下状态</summary>
        internal static Bitmap PassKeyDown { get { return (Bitmap)ResourceManager.GetObject("PassKeyDown"); } }

        /// <summary>关闭按钮悬停和按下状态</summary>
        internal static Bitmap PassKeyCloseMouse { get { return (Bitmap)ResourceManager.GetObject("PassKeyCloseMouse"); } }
    }
}
