/*
 * Holds a start and a length; CompareIndex treats the end as inclusive, so with Start 5 and Length
 * 3, index 8 gives 0 and index 9 gives 1.
 */
namespace Ranges
{
	internal class IndexRange
	{
		public int Start;

		public int Length;

		public bool IsActive;

		public IndexRange()
		{
			Start = 0;
			Length = 0;
			IsActive = false;
		}

		public int CompareIndex(int index)
		{
			if (index < Start)
			{
				return -1;
			}
			if (index > Start + Length)
			{
				return 1;
			}
			return 0;
		}
	}
}
