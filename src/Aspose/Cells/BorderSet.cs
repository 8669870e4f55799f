namespace Aspose.Cells
{
    /// <summary>
    /// The borders of one style sheet entry.
    /// </summary>
    internal class BorderSet
    {
    }
}
