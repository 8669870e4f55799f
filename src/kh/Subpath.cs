namespace kh
{
    /// <summary>
    /// One subpath of a filled path shape: its size and its segments.
    /// </summary>
    internal class Subpath
    {
    }
}
