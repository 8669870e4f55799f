namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The text frame of a shape: its margins and sizing.
	/// </summary>
	/// <remarks>
	/// The margins are kept in points; the insets of the drawing markup are the same margins in
	/// EMU (12700 to the point). They count only when IsAutoMargin is off.
	/// </remarks>
	public class MsoTextFrame
	{
		private const double EmuPerPoint = 12700.0;

		private Shape shape;

		private double leftMargin = 7.2;

		private double topMargin = 3.6;

		private double rightMargin = 7.2;

		private double bottomMargin = 3.6;

		private bool isAutoMargin = true;

		private bool autoSize;

		internal MsoTextFrame(Shape shape)
		{
			this.shape = shape;
		}

		/// <summary>
		/// Whether the shape grows to fit its text.
		/// </summary>
		public bool AutoSize
		{
			get { return this.autoSize; }
			set { this.autoSize = value; }
		}

		/// <summary>
		/// Whether the default margins apply instead of the ones set here.
		/// </summary>
		public bool IsAutoMargin
		{
			get { return this.isAutoMargin; }
			set { this.isAutoMargin = value; }
		}

		public double LeftMarginPt
		{
			get { return this.leftMargin; }
			set { this.leftMargin = value; }
		}

		public double TopMarginPt
		{
			get { return this.topMargin; }
			set { this.topMargin = value; }
		}

		public double RightMarginPt
		{
			get { return this.rightMargin; }
			set { this.rightMargin = value; }
		}

		public double BottomMarginPt
		{
			get { return this.bottomMargin; }
			set { this.bottomMargin = value; }
		}

		internal double method_5() { return this.leftMargin; }

		internal void method_6(double value) { this.leftMargin = value; }

		internal double method_1() { return this.topMargin; }

		internal void method_2(double value) { this.topMargin = value; }

		internal double method_7() { return this.rightMargin; }

		internal void method_8(double value) { this.rightMargin = value; }

		internal double method_3() { return this.bottomMargin; }

		internal void method_4(double value) { this.bottomMargin = value; }

		internal int GetLeftInset() { return ToEmu(this.leftMargin); }

		internal void SetLeftInset(int emu) { this.leftMargin = emu / EmuPerPoint; }

		internal int GetTopInset() { return ToEmu(this.topMargin); }

		internal void SetTopInset(int emu) { this.topMargin = emu / EmuPerPoint; }

		internal int GetRightInset() { return ToEmu(this.rightMargin); }

		internal void SetRightInset(int emu) { this.rightMargin = emu / EmuPerPoint; }

		internal int GetBottomInset() { return ToEmu(this.bottomMargin); }

		internal void SetBottomInset(int emu) { this.bottomMargin = emu / EmuPerPoint; }

		private static int ToEmu(double points)
		{
			return (int)(points * EmuPerPoint + 0.5);
		}
	}
}
