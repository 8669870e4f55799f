/*
 * Returns the stored count, one less when extras are excluded and present.
 */
using FormatSymbolCounters;

namespace Counting
{
	internal class RowCounter : CounterBase
	{
		private int count;

		private bool hasExtra;

		public int AdjustCount(string text, bool excludeExtra)
		{
			if (excludeExtra && hasExtra)
			{
				return count - 1;
			}
			return count;
		}
	}
}
