namespace EngineResourceStreams
{
	/// <summary>
	/// Opens the streams of the resources that the engine ships with.
	/// </summary>
	internal static class EngineResources
	{
		/// <summary>
		/// The stream of the resource of that name in this assembly, or null when there is none.
		/// </summary>
		internal static System.IO.Stream ll6NBAw98(string name)
		{
			return typeof(EngineResources).Assembly.GetManifestResourceStream(name);
		}
	}
}
