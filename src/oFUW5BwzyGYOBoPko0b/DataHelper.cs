namespace oFUW5BwzyGYOBoPko0b
{
	/// <summary>
	/// Helpers for smart markers' data sources and formulas.
	/// </summary>
	internal static class DataHelper
	{
	}
}
