using Formulas;

namespace jVxMGjjWRArBskbPVjb
{
	/// <summary>
	/// The record of a calculated item's formula in a pivot cache stream.
	/// </summary>
	internal class zi
	{
		internal zi(Formula2 formula)
		{
		}
	}
}
