using pFg6X65cMbvWRqqddJ7;

namespace ZRxICc3NIU1bwLFF4Sg
{
	/// <summary>
	/// The record of the area that a calculated item's formula applies to.
	/// </summary>
	internal class M2LM5G3JMDqBFdqqXmC
	{
		internal M2LM5G3JMDqBFdqqXmC(CellFormatOptions area)
		{
		}
	}
}
