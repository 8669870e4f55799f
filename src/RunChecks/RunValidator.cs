namespace RunChecks
{
	/// <summary>
	/// Tells whether the text runs of a cell need reordering before layout.
	/// </summary>
	internal static class RunValidator
	{
	}
}
