namespace QFaR1ino10BmO5NWmuu
{
	/// <summary>
	/// Checks the arguments of document property methods.
	/// </summary>
	internal static class Guard
	{
	}
}
