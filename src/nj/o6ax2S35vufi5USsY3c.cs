using Formulas;

namespace nj
{
	/// <summary>
	/// The record that closes a calculated item's formula in a pivot cache stream.
	/// </summary>
	internal class o6ax2S35vufi5USsY3c
	{
		internal o6ax2S35vufi5USsY3c(Formula2 formula)
		{
		}
	}
}
