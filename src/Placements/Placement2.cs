namespace Placements
{
	/// <summary>
	/// An origin point paired with a weight.
	/// </summary>
	internal class Placement2
	{
		public Coordinates.LongPoint Origin;
		public long Weight;
		public Placement2(long x, long y, long weight)
		{
			this.Origin = new Coordinates.LongPoint(x, y);
			this.Weight = weight;
		}
	}
}
