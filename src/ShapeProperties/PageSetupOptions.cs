namespace ShapeProperties
{
    /// <summary>
    /// The text body settings of a shape style read from drawing XML: wrapping, insets, anchoring and fill.
    /// </summary>
    internal class PageSetupOptions
    {
    }
}
