namespace dr
{
    /// <summary>
    /// A media part that a sheet part references.
    /// </summary>
    internal class MediaReference
    {
    }
}
