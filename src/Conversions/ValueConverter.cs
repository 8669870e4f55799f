namespace Conversions
{
    /// <summary>
    /// Converts formula values between numbers, text, booleans, dates and arrays.
    /// </summary>
    internal static class ValueConverter
    {
    }
}
