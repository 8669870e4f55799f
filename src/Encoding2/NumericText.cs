namespace Encoding2
{
    /// <summary>
    /// Tests and converts the text of numbers, names and error codes.
    /// </summary>
    internal static class NumericText
    {
    }
}
