namespace cQNWVmkkNGZQBKUdIB4
{
    /// <summary>
    /// Transposes arrays of formula values.
    /// </summary>
    internal static class ArrayTransposer
    {
    }
}
