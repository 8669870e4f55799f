namespace J27eo3mEBcXHjQCbdpP
{
    /// <summary>
    /// The marker of a data point or of a legend key.
    /// </summary>
    internal class DataPointMarker
    {
    }
}
