using System.Drawing;

namespace Shapes
{
	/// <summary>
	/// A piece of text drawn on a page in one font and colour at a location.
	/// </summary>
	internal class TextBox2 : Elements.DiagramElement
	{
		internal TextBox2(Fonts.FontHandle font, Color color, PointF location, string text, bool superscript, bool subscript)
		{
		}

		public override void Accept(Fonts2.DiagramVisitor visitor)
		{
			visitor.VisitTextBox2(this);
		}
	}
}
