namespace HoSFuwyglAVgA1JGi05
{
    /// <summary>
    /// A cell that an iterative calculation visits.
    /// </summary>
    internal class IterationEntry
    {
    }
}
