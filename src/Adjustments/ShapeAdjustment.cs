namespace Adjustments
{
    /// <summary>
    /// One adjustment value of a shape's geometry, as held in the shape's adjustment list.
    /// </summary>
    internal class ShapeAdjustment
    {
    }
}
