namespace Diagnostics3
{
	/// <summary>
	/// Created where a drawing feature is used.
	/// </summary>
	internal class UsageTracker
	{
	}
}
