namespace tdNxuEmo4haih1sdxsA
{
	/// <summary>
	/// Measures text, fonts and regions against the graphics that output is drawn to.
	/// </summary>
	internal abstract class GraphicsContextBase
	{
	}
}
