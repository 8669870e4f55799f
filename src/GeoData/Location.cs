/*
 * Pairs a city name with coordinates, which the constructor creates non-null.
 */
namespace GeoData
{
    internal class Location
    {
        internal GeoPoint Coordinates;
        internal string City;
        internal Location()
        {
            this.Coordinates = new GeoPoint();
        }
    }
}
