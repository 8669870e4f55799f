namespace Enums
{
    /// <summary>
    /// Where the tick labels of an axis sit.
    /// </summary>
    internal enum TickLabelPosition
    {
        None,
        Low,
        NextToAxis,
        xlTickLabelPositionNone,
        xlTickLabelPositionNextToAxis,
        High,
        _b_,
        ckR,
        none,
    }
}
