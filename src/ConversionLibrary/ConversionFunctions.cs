namespace ConversionLibrary
{
    /// <summary>
    /// Number conversion and combinatorics helpers of the formula functions.
    /// </summary>
    internal static class ConversionFunctions
    {
    }
}
