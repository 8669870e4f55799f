namespace Placements
{
	/// <summary>
	/// An origin point paired with a weight.
	/// </summary>
	internal class WeightedPoint
	{
		public Coordinates.LongPoint Origin;
		public long Weight;
		public WeightedPoint(long x, long y, long weight)
		{
			this.Origin = new Coordinates.LongPoint(x, y);
			this.Weight = weight;
		}
	}
}
