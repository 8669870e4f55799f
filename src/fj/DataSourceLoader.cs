namespace fj
{
	/// <summary>
	/// Loads the data sources of a designer from its connection.
	/// </summary>
	internal static class DataSourceLoader
	{
	}
}
