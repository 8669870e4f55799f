namespace Aspose.Cells
{
    /// <summary>
    /// Tests strings.
    /// </summary>
    internal static class StringUtility
    {
    }
}
