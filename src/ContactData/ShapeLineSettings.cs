namespace ContactData
{
    /// <summary>
    /// The line settings of an imported drawing shape.
    /// </summary>
    internal class ShapeLineSettings
    {
    }
}
