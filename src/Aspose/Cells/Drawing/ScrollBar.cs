namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// Represents a scroll bar control.
	/// </summary>
	public class ScrollBar : Shape
	{
		private int currentValue;

		private int min;

		private int max = 100;

		private int incrementalChange = 1;

		private int pageChange = 10;

		private bool isHorizontal;

		private bool shadow = true;

		internal ScrollBar(ShapeCollection shapes) :
			base(shapes, MsoDrawingType.ScrollBar, shapes)
		{
		}

		/// <summary>
		/// The value the bar stands at, kept within Min..Max.
		/// </summary>
		public int CurrentValue
		{
			get { return this.currentValue; }
			set { this.currentValue = value < this.min ? this.min : (value > this.max ? this.max : value); }
		}

		/// <summary>
		/// The lowest value; raising it above the current value pulls the value up to it.
		/// </summary>
		public int Min
		{
			get { return this.min; }
			set
			{
				this.min = value;
				if (this.currentValue < value)
				{
					this.currentValue = value;
				}
			}
		}

		/// <summary>
		/// The highest value; lowering it below the current value pulls the value down to it.
		/// </summary>
		public int Max
		{
			get { return this.max; }
			set
			{
				this.max = value;
				if (this.currentValue > value)
				{
					this.currentValue = value;
				}
			}
		}

		/// <summary>
		/// The step of a click on an arrow.
		/// </summary>
		public int IncrementalChange
		{
			get { return this.incrementalChange; }
			set { this.incrementalChange = value; }
		}

		/// <summary>
		/// The step of a click on the bar between the thumb and an arrow.
		/// </summary>
		public int PageChange
		{
			get { return this.pageChange; }
			set { this.pageChange = value; }
		}

		public bool IsHorizontal
		{
			get { return this.isHorizontal; }
			set { this.isHorizontal = value; }
		}

		/// <summary>
		/// Whether the bar is drawn with 3-D shading.
		/// </summary>
		public bool Shadow
		{
			get { return this.shadow; }
			set { this.shadow = value; }
		}
	}
}
