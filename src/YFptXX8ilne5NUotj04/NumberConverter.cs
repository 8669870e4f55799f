namespace YFptXX8ilne5NUotj04
{
    /// <summary>
    /// Converts formula values to numbers and whole numbers.
    /// </summary>
    internal static class NumberConverter
    {
    }
}
