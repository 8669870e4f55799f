namespace hn
{
    /// <summary>
    /// The position of a shape inside its group.
    /// </summary>
    internal class ChildAnchor
    {
    }
}
