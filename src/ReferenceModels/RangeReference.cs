namespace ReferenceModels
{
    /// <summary>
    /// A reference to a range of cells that a formula evaluates to.
    /// </summary>
    internal class RangeReference
    {
    }
}
