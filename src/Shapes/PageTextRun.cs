using System.Drawing;

namespace Shapes
{
	/// <summary>
	/// A piece of text drawn on a page in one font and colour at a location.
	/// </summary>
	internal class PageTextRun : Elements.DiagramElement
	{
		internal Fonts.FontHandle Font;

		internal Color Color;

		internal PointF Location;

		internal string Text;

		internal bool Superscript;

		internal bool Subscript;

		internal PageTextRun(Fonts.FontHandle font, Color color, PointF location, string text, bool superscript, bool subscript)
		{
			Font = font;
			Color = color;
			Location = location;
			Text = text;
			Superscript = superscript;
			Subscript = subscript;
		}

		/// <summary>
		/// The size of the text in its font, in pixels; superscript and subscript text is set
		/// smaller and takes 60% of the width.
		/// </summary>
		internal SizeF Size
		{
			get
			{
				Size size = FontFaceMetrics.LoadedFont.MeasureTextBox(Font.GetFamilyName(), (int)Font.GetSize(), Text ?? "", Font.GetStyle());
				float width = size.Width;
				if (Superscript || Subscript)
				{
					width *= 0.6f;
				}
				return new SizeF(width, size.Height);
			}
		}

		public override void Accept(PageElementDrawing.DiagramVisitor visitor)
		{
			visitor.VisitTextBox2(this);
		}
	}
}
