namespace fb
{
    /// <summary>
    /// Encodes numbers as RK values.
    /// </summary>
    internal static class DoubleEncoder
    {
    }
}
