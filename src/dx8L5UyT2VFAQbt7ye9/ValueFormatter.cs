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

        /// <summary>
        /// The text under which an external name is requested from its source (its name, the same
        /// in both token layouts).
        /// </summary>
        internal string J4FNNUPQ3(NameModels.Cell2 name, bool legacy)
        {
            return name == null ? null : name.GetName();
        }
    }
}
