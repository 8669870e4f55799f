namespace Encoding2
{
    /// <summary>
    /// Tests and converts the text of numbers and names.
    /// </summary>
    internal static class NumericText
    {
    }
}
