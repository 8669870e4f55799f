using System.Drawing;

namespace CCWin
{
    public class BackEventArgs
    {
        private System.Drawing.Image beforeBack;
        public Image BeforeBack
        {
            get
            {
                return beforeBack;
            }
        }

        private System.Drawing.Image afterBack;
        public Image AfterBack
        {
            get
            {
                return afterBack;
            }
        }

        public BackEventArgs(Image beforeBack, Image afterBack) {
            this.beforeBack = beforeBack;
            this.afterBack = afterBack;
        }
    }
}
