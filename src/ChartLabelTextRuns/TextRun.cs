using System.Drawing;
using TextRunKinds;

namespace ChartLabelTextRuns
{
	/// <summary>
	/// One run of a chart label's rich text as the text block layout splits it: its text, font,
	/// colour and kind.
	/// </summary>
	internal class TextRun
	{
		internal string Text;

		internal Font Font;

		internal Color FontColor;

		private RunKind kind;

		/// <summary>
		/// The measured size of the run's text.
		/// </summary>
		internal SizeF XlFuBELOy;

		/// <summary>
		/// The rectangle that layout gives the run.
		/// </summary>
		internal RectangleF crv;

		internal TextRun(string text, Font font, Color fontColor, RunKind kind)
		{
			Text = text;
			Font = font;
			FontColor = fontColor;
			this.kind = kind;
		}

		/// <summary>
		/// What the run is: text, a new line or a space where a line may break.
		/// </summary>
		internal virtual RunKind GetKind()
		{
			return kind;
		}
	}
}
