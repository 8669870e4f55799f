/*
 * Holds five font-name slots; passing true fills four of them from the FeatureFlags resource
 * lookup, and SymbolFont stays null either way.
 */
namespace FontNames
{
	internal class FontNameDefaults
	{
		internal string MajorFont;
		internal string MinorFont;
		internal string HeadingFont;
		internal string BodyFont;
		internal string SymbolFont;

		internal FontNameDefaults(bool a)
		{
			// With false, every field stays null.
			if(a)
			{
				MajorFont = Resources2.FeatureFlags.GetString(659298);
				MinorFont = Resources2.FeatureFlags.GetString(659306);
				HeadingFont = Resources2.FeatureFlags.GetString(659312);
				BodyFont = Resources2.FeatureFlags.GetString(659318);
			}
		}
	}
}
