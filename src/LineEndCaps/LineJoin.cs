namespace LineEndCaps
{
    /// <summary>
    /// The cap at the end of a line.
    /// </summary>
    internal enum LineJoin
    {
        Round
    }
}
