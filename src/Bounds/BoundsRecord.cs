/*
 * Stores one bounds entry as public mutable fields: an enabled flag, six long limits and an anchor
 * point.
 */
namespace Bounds
{
	internal class BoundsRecord
	{
		public bool IsEnabled;
		public long LowerBound;
		public long UpperBound;
		public long MinStep;
		public long MaxStep;
		public long Threshold;
		public long Limit;
		public Coordinates.LongPoint Anchor;
		public BoundsRecord(bool isEnabled, long lowerBound, long upperBound, long minStep, long maxStep, long threshold, long limit, long anchorX, long anchorY)
		{
			this.IsEnabled = isEnabled;
			this.LowerBound = lowerBound;
			this.UpperBound = upperBound;
			this.MinStep = minStep;
			this.MaxStep = maxStep;
			this.Threshold = threshold;
			this.Limit = limit;
			// The anchor is built here as a new LongPoint from its two separate coordinate
			// arguments.
			this.Anchor = new Coordinates.LongPoint(anchorX, anchorY);
		}
	}
}
