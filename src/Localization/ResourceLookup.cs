/*
 * Formats a value through the given NumberFormatCulture and returns its text, after replacing one
 * resource format string with null. The static constructor runs Runtime3.Bootstrap.Initialize
 * before it reads CachedText.
 */
using System.Data;
using NumberFormatting.Pattern;
using NumberFormatCultures;
using System.Windows.Forms;
using TextRendering;

namespace Localization
{
	internal struct ResourceLookup
	{
		static readonly string CachedText;
		
		internal static string LookupString(NumberFormatCulture palette, object value, string format)
		{
			if (format != null && format == Resources2.FeatureFlags.GetString(656))
				format = null;
			
			FormatResult result = palette.Format(format, value, false);
			return result.ToText(0, true);
		}
		
		static ResourceLookup()
		{
			Runtime3.Bootstrap.Initialize();
			CachedText = Resources2.FeatureFlags.GetString(250638);
		}
	}
}
