using System.Globalization;

namespace PictureSettingsParsing
{
	/// <summary>
	/// Converts the crop values of a picture.
	/// </summary>
	internal static class PictureCropConverter
	{
		/// <summary>
		/// The fraction of the picture that a crop value of the markup cuts away: a value ending
		/// in 'f' is in 1/65536 (as the writer stores it, "6554f" for 0.1), any other a plain
		/// fraction. An empty or unreadable value crops nothing.
		/// </summary>
		internal static double umU8XMI4o(string text)
		{
			if (text == null)
			{
				return 0.0;
			}
			text = text.Trim();
			double value;
			if (text.EndsWith("f"))
			{
				if (double.TryParse(text.Substring(0, text.Length - 1), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
				{
					return value / 65536.0;
				}
				return 0.0;
			}
			if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
			{
				return value;
			}
			return 0.0;
		}
	}
}
