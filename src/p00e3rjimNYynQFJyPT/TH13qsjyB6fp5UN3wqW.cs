using Pivot.Cache;

namespace p00e3rjimNYynQFJyPT
{
	/// <summary>
	/// The record of a field reference of a calculated item's formula.
	/// </summary>
	internal class TH13qsjyB6fp5UN3wqW
	{
		internal TH13qsjyB6fp5UN3wqW(ItemRef reference)
		{
		}
	}
}
