namespace WelsaTor.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// The program's images, read from Resources.resx (blank placeholders).
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("WelsaTor.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static Bitmap close
        {
            get { return (Bitmap)ResourceManager.GetObject("close"); }
        }

        internal static Bitmap ie
        {
            get { return (Bitmap)ResourceManager.GetObject("ie"); }
        }

        internal static Bitmap plus
        {
            get { return (Bitmap)ResourceManager.GetObject("plus"); }
        }

        internal static Bitmap qq2
        {
            get { return (Bitmap)ResourceManager.GetObject("qq2"); }
        }

        internal static Bitmap sel
        {
            get { return (Bitmap)ResourceManager.GetObject("sel"); }
        }

        internal static Bitmap start
        {
            get { return (Bitmap)ResourceManager.GetObject("start"); }
        }

        internal static Bitmap xlsx
        {
            get { return (Bitmap)ResourceManager.GetObject("xlsx"); }
        }
    }
}
