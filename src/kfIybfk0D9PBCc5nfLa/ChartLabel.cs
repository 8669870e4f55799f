namespace kfIybfk0D9PBCc5nfLa
{
	/// <summary>
	/// A text label of a chart, with its box, text, rotation and alignment.
	/// </summary>
	internal class ChartLabel
	{
	}
}
