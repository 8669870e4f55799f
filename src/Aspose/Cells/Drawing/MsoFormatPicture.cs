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
		private System.Collections.ArrayList lineStyleXml;
		private CellColors.ColorRange dashColors;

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

		/// <summary>
		/// The markup of the picture's other blip children (its extensions) that the importer
		/// keeps as read and the writer puts back unchanged, or null.
		/// </summary>
		internal System.Collections.ArrayList LineStyleXml
		{
			get { return this.lineStyleXml; }
			set { this.lineStyleXml = value; }
		}

		internal System.Collections.ArrayList BlipExtensions
		{
			get { return this.lineStyleXml; }
			set { this.lineStyleXml = value; }
		}

		/// <summary>
		/// The two colours of the picture's duotone, each with its alpha (-1 for none), or null.
		/// </summary>
		internal CellColors.ColorRange DashColors
		{
			get { return this.dashColors; }
			set { this.dashColors = value; }
		}

		internal CellColors.ColorRange Duotone
		{
			get { return this.dashColors; }
			set { this.dashColors = value; }
		}
	}
}
