namespace pU4Fd0G3tVlPNjpppa2
{
	/// <summary>
	/// Takes the plain text that an HTML import captures outside the table cells.
	/// </summary>
	internal class PlainTextSink
	{
	}
}
