#pragma warning disable 1591
using System.Drawing;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Windows.Forms;
using CCWin.SkinControl;

namespace CCWin
{
	//主窗体样式Skin_Mac
    public class Skin_Mac : CCSkinMain
    {
		private IContainer components;

		private SkinAnimator _SkinAnimator;

		public Skin_Mac()
		{
			InitializeComponent();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]

        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			Animation animation = new Animation();
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(Skin_Mac));
			this._SkinAnimator = new SkinAnimator(this.components);
			this.SuspendLayout();
			this._SkinAnimator.AnimationType = AnimationType.Custom;
			this._SkinAnimator.Cursor = null;
			animation.AnimateOnlyDifferences = true;
			animation.BlindCoeff = (PointF)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1626));
			animation.LeafCoeff = 0f;
			animation.MaxTime = 1f;
			animation.MinTime = 0f;
			animation.MosaicCoeff = (PointF)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1672));
			animation.MosaicShift = (PointF)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1720));
			animation.MosaicSize = 0;
			animation.Padding = new System.Windows.Forms.Padding(0);
			animation.RotateCoeff = 0f;
			animation.RotateLimit = 0f;
			animation.ScaleCoeff = (PointF)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1768));
			animation.SlideCoeff = (PointF)componentResourceManager.GetObject("MinimM.ControlBox.SkinAnimator1.DefaultAnimation.SlideCoeff");
			animation.TimeCoeff = 0f;
			animation.TransparencyCoeff = 0f;
			this._SkinAnimator.DefaultAnimation = animation;
			this.AutoScaleDimensions = new SizeF(6f, 12f);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = Color.FromArgb(240, 240, 240);
			this.BackPalace = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1860));
			this.BackRectangle = new Rectangle(5, 36, 5, 5);
			this.BackShade = false;
			this.BackToColor = false;
			this.BorderPalace = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1896));
			this.CaptionHeight = 28;
			this.ClientSize = new Size(292, 263);
			this.CloseBoxSize = new Size(19, 17);
			this.CloseDownBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1936));
			this.CloseMouseBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(1978));
			this.CloseNormlBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2022));
			this.ControlBoxOffset = new Point(6, 6);
			this.ControlBoxSpace = 4;
			this._SkinAnimator.SetDecoration(this, DecorationType.None);
			this.MaxDownBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2066));
			this.MaxMouseBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2104));
			this.MaxNormlBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2144));
			this.MaxSize = new Size(19, 17);
			this.MiniDownBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2184));
			this.MiniMouseBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2224));
			this.MiniNormlBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2266));
			this.MiniSize = new Size(19, 17);
			this.Name = "Skin_Mac";
			this.RestoreDownBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2328));
			this.RestoreMouseBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2374));
			this.RestoreNormlBack = (Image)componentResourceManager.GetObject(Resources3.StringTable.LCBj6oOHs(2422));
			this.StartPosition = FormStartPosition.CenterScreen;
			this.TitleCenter = true;
			this.TitleOffset = new Point(0, 2);
			this.ResumeLayout(false);
		}
	}
}
#pragma warning restore 1591
