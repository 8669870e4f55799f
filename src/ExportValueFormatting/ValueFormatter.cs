namespace ExportValueFormatting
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
        /// The formula text that the external name refers to. The name keeps that text as its link
        /// part gives it, in either layout (legacy or not), so both give the same text.
        /// </summary>
        internal string J4FNNUPQ3(NameModels.LinkedExternalName cell, bool legacy)
        {
            if (cell == null)
            {
                return null;
            }
            return cell.ip9ZaRLsu(null);
        }
    }
}
