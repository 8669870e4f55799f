namespace Aspose.Cells
{
    /// <summary>
    /// Formats keys and stream names.
    /// </summary>
    internal static class KeyFormatter
    {
    }
}
