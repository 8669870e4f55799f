namespace Formatting4
{
    /// <summary>
    /// Formats chart values and categories into label text and picks their colours.
    /// </summary>
    internal static class LabelFormatter
    {
    }
}
