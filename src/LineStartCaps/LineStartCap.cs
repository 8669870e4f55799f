namespace LineStartCaps
{
    /// <summary>
    /// The cap at the start of a line.
    /// </summary>
    internal enum LineStartCap
    {
        Flat
    }
}
