namespace ErrorValues
{
    /// <summary>
    /// Parses and names error values and the codes of formats and icon sets.
    /// </summary>
    internal static class AlignmentConverter
    {
    }
}
