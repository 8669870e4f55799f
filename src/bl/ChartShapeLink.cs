namespace bl
{
    /// <summary>
    /// A trend line or trend line label as read from chart XML, before it is attached to its series.
    /// </summary>
    internal class ChartShapeLink
    {
    }
}
