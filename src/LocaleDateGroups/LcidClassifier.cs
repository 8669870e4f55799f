namespace LocaleDateGroups
{
	/// <summary>
	/// Sorts locale identifiers into the groups whose date formats differ.
	/// </summary>
	internal static class LcidClassifier
	{
		/// <summary>
		/// Whether the locale belongs to the language: a primary language id (below 0x400)
		/// matches every locale of that language, a full locale id only itself.
		/// </summary>
		internal static bool T6luatGVD(short language, short lcid)
		{
			if (language >= 0x400)
			{
				return lcid == language;
			}
			return (lcid & 0x3FF) == language;
		}

		/// <summary>
		/// Korean locales.
		/// </summary>
		internal static bool bmv(int lcid)
		{
			return (lcid & 0x3FF) == 0x12;
		}

		/// <summary>
		/// Chinese locales other than those of China (2052) and Taiwan (1028), which have names of
		/// their own.
		/// </summary>
		internal static bool NHyZhewxM(int lcid)
		{
			return (lcid & 0x3FF) == 0x04 && lcid != 2052 && lcid != 1028;
		}
	}
}
