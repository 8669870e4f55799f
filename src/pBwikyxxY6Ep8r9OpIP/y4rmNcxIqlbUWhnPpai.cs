namespace pBwikyxxY6Ep8r9OpIP
{
	/// <summary>
	/// The names of the largest font file found so far.
	/// </summary>
	internal static class y4rmNcxIqlbUWhnPpai
	{
	}
}
