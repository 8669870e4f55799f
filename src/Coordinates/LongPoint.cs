/*
 * A mutable pair of 64-bit integer coordinates, set by the constructor.
 */
namespace Coordinates
{
	internal class LongPoint
	{
		public long X;
		public long Y;
		public LongPoint(long x, long y)
		{
			this.X = x;
			this.Y = y;
		}
	}
}
