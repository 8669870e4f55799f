using System.Drawing;

namespace ChartTextFormats
{
	/// <summary>
	/// The alignment and format flags of a block of chart text.
	/// </summary>
	internal class TextFormat
	{
		private StringAlignment alignment;

		private StringAlignment lineAlignment;

		/// <summary>
		/// The horizontal alignment of the text.
		/// </summary>
		internal StringAlignment cvv()
		{
			return alignment;
		}

		/// <summary>
		/// The vertical alignment of the lines.
		/// </summary>
		internal StringAlignment IpPthpHCw()
		{
			return lineAlignment;
		}

		internal void SetAlignment(StringAlignment value)
		{
			alignment = value;
		}

		internal void Cf9ZKVHor(StringAlignment value)
		{
			SetAlignment(value);
		}

		internal void SetLineAlignment(StringAlignment value)
		{
			lineAlignment = value;
		}

		internal void IPP8PDRuM(StringAlignment value)
		{
			SetLineAlignment(value);
		}
	}
}
