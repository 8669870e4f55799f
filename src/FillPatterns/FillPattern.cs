namespace FillPatterns
{
    /// <summary>
    /// The pattern that fills a line.
    /// </summary>
    internal enum FillPattern
    {
        None
    }
}
