namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The picture format of a shape.
	/// </summary>
	public class MsoFormatPicture
	{
		private double topCrop;
		private double bottomCrop;
		private double leftCrop;
		private double rightCrop;

		/// <summary>
		/// The part cut from the top, as a fraction of the picture's height.
		/// </summary>
		public double TopCrop
		{
			get { return this.topCrop; }
			set { this.topCrop = value; }
		}

		public double BottomCrop
		{
			get { return this.bottomCrop; }
			set { this.bottomCrop = value; }
		}

		public double LeftCrop
		{
			get { return this.leftCrop; }
			set { this.leftCrop = value; }
		}

		public double RightCrop
		{
			get { return this.rightCrop; }
			set { this.rightCrop = value; }
		}
	}
}
