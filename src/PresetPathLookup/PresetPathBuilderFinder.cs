using System.Collections;

namespace PresetPathLookup
{
	/// <summary>
	/// Finds the preset path builder of a render mode.
	/// </summary>
	internal static class PresetPathBuilderFinder
	{
		/// <summary>
		/// The shared preset builders, by render mode.
		/// </summary>
		private static readonly Hashtable presets = Hashtable.Synchronized(new Hashtable());

		/// <summary>
		/// The preset builder of the mode, or null when the mode has none.
		/// </summary>
		internal static Glyphs.PathBuilder A2rZWk4Zj(PathStyle.RenderMode mode)
		{
			return (Glyphs.PathBuilder)presets[mode];
		}

		/// <summary>
		/// Makes the builder the shared preset of the mode.
		/// </summary>
		internal static void Register(PathStyle.RenderMode mode, Glyphs.PathBuilder preset)
		{
			presets[mode] = preset;
		}
	}
}
