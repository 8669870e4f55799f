namespace Runs
{
	/// <summary>
	/// Reorders the text runs of a cell whose text needs reordering before layout.
	/// </summary>
	internal class RunCollector
	{
	}
}
