namespace FieldSelectors
{
    /// <summary>
    /// The further data of a shape that a drawing formula reads.
    /// </summary>
    internal class FieldSelector
    {
    }
}
