using System.Drawing;
using qvXFHnmxvf7HN3odHCq;

namespace rjwbpdCLdXNbJgwuFlZ
{
	/// <summary>
	/// One run of a chart label's rich text as the text block layout splits it: its text, font,
	/// colour and kind.
	/// </summary>
	internal class TextRun
	{
		internal TextRun(string text, Font font, Color fontColor, RunKind kind)
		{
		}
	}
}
