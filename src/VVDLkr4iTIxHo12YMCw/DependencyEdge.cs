namespace VVDLkr4iTIxHo12YMCw
{
    /// <summary>
    /// A dependency between two styles.
    /// </summary>
    internal class DependencyEdge
    {
    }
}
