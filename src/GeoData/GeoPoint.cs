namespace GeoData
{
	/// <summary>
	/// A point given by latitude and longitude.
	/// </summary>
	internal class GeoPoint
	{
		internal GeoPoint()
		{
		}
	}
}
