using System.Drawing;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 一段显示/隐藏动画的系数：各种效果（百叶窗、翻页、马赛克、旋转、缩放、滑动、透明）的强度，
    /// 时间范围和边距
    /// </summary>
    public class Animation
    {
        public bool AnimateOnlyDifferences { get; set; }

        public PointF BlindCoeff { get; set; }

        public float LeafCoeff { get; set; }

        public float MaxTime { get; set; }

        public float MinTime { get; set; }

        public PointF MosaicCoeff { get; set; }

        public PointF MosaicShift { get; set; }

        public int MosaicSize { get; set; }

        public System.Windows.Forms.Padding Padding { get; set; }

        public float RotateCoeff { get; set; }

        public float RotateLimit { get; set; }

        public PointF ScaleCoeff { get; set; }

        public PointF SlideCoeff { get; set; }

        public float TimeCoeff { get; set; }

        public float TransparencyCoeff { get; set; }
    }
}
