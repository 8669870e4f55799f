using al;
using juaHqThrOlbUJ9P1bON;
using ColorChannelTests;
using QpYsVyh3PcZA29rDGYB;
using t60AFlhWUIJ222IP9Ia;
using TZLNPdhXWHe81qkg5Z2;
using YdKfZihc2Ex3oa8TqB4;
using System.Drawing;

namespace App.ShapeLines
{
	/// <summary>
	/// Holds the fill, line, shadow and glow settings for one shape, tied to the owning style
	/// object it was created for.
	/// </summary>
	internal class ShapeLine
	{
		internal ShapeLine(Styling4.ShapeStyle owner)
		{
			// Defaults are a solid black line with a white secondary colour; enabled starts false
			// and the numeric fields start at zero.
			this.lineStyle = LineStyle.Solid;
			this.fillColor = Color.Black;
			this.secondaryColor = Color.White;
			this.owner = owner;
		}

		/// <summary>
		/// When the colour test on the fill colour passes, a solid mode also counts as enabled;
		/// otherwise only the stored enabled flag decides.
		/// </summary>
		public bool IsEnabled()
		{
			bool flag = !ColorUtil.O2ONKxWjY(this.fillColor);
			bool result;
			if (flag)
			{
				result = this.enabled;
			}
			else
			{
				bool flag2 = this.GetMode() == ShapeMode.Solid || this.enabled;
				result = flag2;
			}
			return result;
		}

		/// <summary>
		/// Stores the flag only; IsEnabled may still return true for a solid mode when the colour
		/// test on the fill passes.
		/// </summary>
		public void SetEnabled(bool value)
		{
			this.enabled = value;
		}

		/// <summary>
		/// True when no line is drawn; the drawing code asks this under each of these names.
		/// </summary>
		internal bool IsNone() { return this.IsEnabled(); }

		internal bool IsEmpty() { return this.IsEnabled(); }

		internal bool IsHidden() { return this.IsEnabled(); }

		internal bool IsNoFill() { return this.IsEnabled(); }

		/// <summary>
		/// The line colour (kept as the fill colour of the pen).
		/// </summary>
		internal Color GetColor() { return this.fillColor; }

		internal float GetWidth() { return this.lineWidth; }

		internal float GetThickness() { return this.lineWidth; }

		internal Color GetStrokeColor() { return this.fillColor; }

		internal float GetWeight() { return this.lineWidth; }

		public CompoundLineKind GetOutline()
		{
			return this.outline;
		}

		public void SetOutline(CompoundLineKind value)
		{
			this.outline = value;
		}

		public Color GetFillColor()
		{
			return this.fillColor;
		}

		public void SetFillColor(Color value)
		{
			this.fillColor = value;
		}

		public LineStyle GetLineStyle()
		{
			return this.lineStyle;
		}

		public void SetLineStyle(LineStyle value)
		{
			this.lineStyle = value;
		}

		/// <summary>
		/// There is no setter shown here, so the mode keeps its default value unless it is set
		/// elsewhere.
		/// </summary>
		public ShapeMode GetMode()
		{
			return this.mode;
		}

		public float GetLineWidth()
		{
			return this.lineWidth;
		}

		public void SetLineWidth(float value)
		{
			this.lineWidth = value;
		}

		public LineEndType GetStartCap()
		{
			return this.startCap;
		}

		public void SetStartCap(LineEndType value)
		{
			this.startCap = value;
		}

		public LineEndWidth GetStartCapWidth()
		{
			return this.startCapWidth;
		}

		public void SetStartCapWidth(LineEndWidth value)
		{
			this.startCapWidth = value;
		}

		public LineEndLength GetStartCapLength()
		{
			return this.startCapLength;
		}

		public void SetStartCapLength(LineEndLength value)
		{
			this.startCapLength = value;
		}

		public LineEndType GetEndCap()
		{
			return this.endCap;
		}

		public void SetEndCap(LineEndType value)
		{
			this.endCap = value;
		}

		public LineEndWidth GetEndCapWidth()
		{
			return this.endCapWidth;
		}

		public void SetEndCapWidth(LineEndWidth value)
		{
			this.endCapWidth = value;
		}

		public LineEndLength GetEndCapLength()
		{
			return this.endCapLength;
		}

		public void SetEndCapLength(LineEndLength value)
		{
			this.endCapLength = value;
		}

		private Styling4.ShapeStyle owner;

		private bool enabled;

		private CompoundLineKind outline;

		private LineStyle lineStyle;

		private Color fillColor;

		private Color secondaryColor;

		private ShapeMode mode;

		private float lineWidth;

		private LineEndType startCap;

		private LineEndWidth startCapWidth;

		private LineEndLength startCapLength;

		private LineEndType endCap;

		private LineEndWidth endCapWidth;

		private LineEndLength endCapLength;
	}
}
