namespace SFZ6HleusYorHEYwLVI
{
    /// <summary>
    /// A chart part of a sheet part being written.
    /// </summary>
    internal class ChartEntry
    {
    }
}
