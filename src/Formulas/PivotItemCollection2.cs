namespace Formulas
{
    /// <summary>
    /// The item references of a calculated pivot item.
    /// </summary>
    internal class PivotItemCollection2
    {
    }
}
