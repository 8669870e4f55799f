using System.Drawing;
using TextAlignments;
using ChartFrameFormatting;
using ChartRenderModels;

namespace ChartTextLabels
{
	/// <summary>
	/// A text label of a chart, with its box, text, rotation and alignment.
	/// </summary>
	internal class ChartLabel
	{
		private ChartModel chart;

		private BarFill box;

		private bool visible = true;

		/// <summary>
		/// The text of the label; empty hides it.
		/// </summary>
		internal string Text;

		/// <summary>
		/// The rotation of the text in degrees; 255 stacks the characters vertically.
		/// </summary>
		internal int Rotation;

		/// <summary>
		/// True when the label turns to 90 degrees by itself beside a vertical axis.
		/// </summary>
		internal bool IsAutoRotated = true;

		internal TextAlignment TextHorizontalAlignment = TextAlignment.Center;

		internal TextAlignment TextVerticalAlignment = TextAlignment.Center;

		/// <summary>
		/// The power of ten that the values of an axis with display units are shown in.
		/// </summary>
		internal int UnitExponent;

		/// <summary>
		/// A label of the chart drawn in the box (its frame: bounds, font, fill and border).
		/// </summary>
		internal ChartLabel(ChartModel chart, BarFill box)
		{
			this.chart = chart;
			this.box = box;
		}

		/// <summary>
		/// The frame of the label.
		/// </summary>
		internal BarFill GetBox()
		{
			return box;
		}

		internal BarFill GetFrame()
		{
			return box;
		}

		internal BarFill GetLabel()
		{
			return box;
		}

		internal BarFill GetLayout()
		{
			return box;
		}

		internal BarFill method_0()
		{
			return box;
		}

		internal bool IsVisible()
		{
			return visible;
		}

		internal void SetVisible(bool value)
		{
			visible = value;
		}

		internal bool WpWulqm0v()
		{
			return IsVisible();
		}

		/// <summary>
		/// True when the label is shown and has text.
		/// </summary>
		internal bool HasText()
		{
			return visible && Text != null && Text.Length > 0;
		}

		internal bool ZksNttDJC()
		{
			return HasText();
		}

		/// <summary>
		/// The size the label's text takes when it may use at most the given size.
		/// </summary>
		internal Size GetPreferredSize(SizeF maxSize)
		{
			if (!HasText())
			{
				return Size.Empty;
			}
			return TextRendering.LabelPainter.MeasureLabelText(chart.GetRenderContext(), this, maxSize);
		}

		internal Size Cf9ZKVHor(SizeF maxSize)
		{
			return GetPreferredSize(maxSize);
		}

		/// <summary>
		/// Draws the label on the chart.
		/// </summary>
		internal void cwu()
		{
			TextRendering.LabelPainter.DrawLabel(chart, this);
		}
	}
}
