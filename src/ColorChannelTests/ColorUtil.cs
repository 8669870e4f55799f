using System.Drawing;

namespace ColorChannelTests
{
	/// <summary>
	/// Tests and parts of colours: empty or default colours and their channels.
	/// </summary>
	internal static class ColorUtil
	{
		/// <summary>
		/// True for the empty colour, the one that stands for "automatic".
		/// </summary>
		internal static bool IsEmpty(Color color)
		{
			return color.IsEmpty;
		}

		internal static bool IsEmptyColor(Color color)
		{
			return IsEmpty(color);
		}

		internal static bool O2ONKxWjY(Color color)
		{
			return IsEmpty(color);
		}

		/// <summary>
		/// True for the colour a drawing's line has by default: none given, or plain black.
		/// </summary>
		internal static bool IsDefaultColor(Color color)
		{
			return color.IsEmpty || (color.R == 0 && color.G == 0 && color.B == 0);
		}

		internal static int GetRed(Color color)
		{
			return color.R;
		}

		internal static int GetGreen(Color color)
		{
			return color.G;
		}

		internal static int GetBlue(Color color)
		{
			return color.B;
		}
	}
}
