namespace GeoData
{
	/// <summary>
	/// A point given by latitude and longitude.
	/// </summary>
	internal class GeoPoint
	{
		internal string Latitude;
		internal string Longitude;
		internal string Altitude;
		internal string Accuracy;

		internal GeoPoint()
		{
		}
	}
}
