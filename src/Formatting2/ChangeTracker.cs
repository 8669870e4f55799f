namespace Formatting2
{
	/// <summary>
	/// Remembers which font attributes have been set.
	/// </summary>
	internal class ChangeTracker
	{
	}
}
