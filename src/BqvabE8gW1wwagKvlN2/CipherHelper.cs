namespace BqvabE8gW1wwagKvlN2
{
	/// <summary>
	/// Block conversions and padding of the public-key signature check.
	/// </summary>
	internal static class CipherHelper
	{
	}
}
