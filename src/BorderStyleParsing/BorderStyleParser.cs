using Aspose.Cells;

namespace BorderStyleParsing
{
	/// <summary>
	/// Reads the line style of a cell border from the style text of an imported HTML element.
	/// </summary>
	internal class BorderStyleParser
	{
		private static readonly string[] Kinds = { "none", "hidden", "solid", "dashed", "dotted", "hairline", "double", "dot-dash", "dot-dot-dash", "slanted-dot-dash", "dot-dash-slanted" };

		/// <summary>
		/// The line style of a border given as its width and style, such as "1pt_solid",
		/// ".5pt dashed" or "thick double": the style names the kind of line and the width picks
		/// between its thin, medium and thick forms.
		/// </summary>
		internal static CellBorderType ParseBorderLine(string text)
		{
			if (text == null)
				return CellBorderType.None;
			string kind = null;
			int weight = 1;
			foreach (string part in text.ToLowerInvariant().Split(' ', '_'))
			{
				string token = part.Trim();
				if (token.Length == 0)
					continue;
				if (token == "thin")
					weight = 1;
				else if (token == "medium")
					weight = 2;
				else if (token == "thick")
					weight = 3;
				else if (char.IsDigit(token[0]) || token[0] == '.')
				{
					// In points: up to .75pt (1px) is thin, below 1.5pt medium.
					double points = HtmlStyleLengths.StyleLengthReader.ToFontSize(token);
					weight = points <= 0.75 ? 1 : points < 1.5 ? 2 : 3;
				}
				else if (kind == null && System.Array.IndexOf(Kinds, token) >= 0)
					kind = token;
			}
			switch (kind)
			{
				case "none":
				case "hidden":
					return CellBorderType.None;
				case null:
				case "solid":
					return weight == 1 ? CellBorderType.Thin : weight == 2 ? CellBorderType.Medium : CellBorderType.Thick;
				case "dashed":
					return weight == 1 ? CellBorderType.Dashed : CellBorderType.MediumDashed;
				case "dotted":
					return CellBorderType.Dotted;
				case "hairline":
					return CellBorderType.Hair;
				case "double":
					return CellBorderType.Double;
				case "dot-dash":
					return weight == 1 ? CellBorderType.DashDot : CellBorderType.MediumDashDot;
				case "dot-dot-dash":
					return weight == 1 ? CellBorderType.DashDotDot : CellBorderType.MediumDashDotDot;
				case "slanted-dot-dash":
				default:
					return CellBorderType.SlantedDashDot;
			}
		}
	}
}
