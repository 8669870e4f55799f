namespace GeoData
{
    /// <summary>
    /// The offset of an imported picture; it stands where the contact's coordinates stand.
    /// </summary>
    internal class BlipSettings : GeoPoint
    {
        internal string CompressionState;
        internal string HyperlinkXml;
        internal string ConnectionXml;
    }
}
