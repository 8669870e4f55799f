namespace TextRendering
{
    /// <summary>
    /// The layout of a text label of a chart: its box, text and font.
    /// </summary>
    internal class LabelLayout
    {
    }
}
