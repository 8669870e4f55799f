namespace Numerics
{
    /// <summary>
    /// Parses integers from text.
    /// </summary>
    internal static class IntParser
    {
    }
}
