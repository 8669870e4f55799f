namespace NumberFormatCultures
{
	/// <summary>
	/// Holds the culture settings that number formats use when none is handed to them.
	/// </summary>
	internal static class CultureHost
	{
		private static NumberFormatCulture settings;

		/// <summary>
		/// The settings of the current culture, with the default colours and dates counted from
		/// 1900; made on first use.
		/// </summary>
		internal static NumberFormatCulture method_0()
		{
			if (settings == null)
			{
				settings = new NumberFormatCulture(System.Globalization.CultureInfo.CurrentCulture, null, false);
			}
			return settings;
		}
	}
}
