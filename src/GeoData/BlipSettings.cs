namespace GeoData
{
    /// <summary>
    /// The offset of an imported picture.
    /// </summary>
    internal class BlipSettings
    {
    }
}
