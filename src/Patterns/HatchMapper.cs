namespace Patterns
{
	/// <summary>
	/// Helpers of sheet rendering and printing: hatch styles of cell patterns, paper sizes, print
	/// areas and text widths.
	/// </summary>
	internal static class HatchMapper
	{
	}
}
