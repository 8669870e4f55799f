namespace dx8L5UyT2VFAQbt7ye9
{
    /// <summary>
    /// Formats cell values for export.
    /// </summary>
    internal class ValueFormatter
    {
        internal ValueFormatter()
        {
        }
    }
}
