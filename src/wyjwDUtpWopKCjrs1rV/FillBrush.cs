namespace wyjwDUtpWopKCjrs1rV
{
    /// <summary>
    /// The brush that fills a line.
    /// </summary>
    internal class FillBrush
    {
    }
}
