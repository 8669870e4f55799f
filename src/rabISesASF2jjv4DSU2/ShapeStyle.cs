namespace rabISesASF2jjv4DSU2
{
    /// <summary>
    /// A shape style read from drawing XML: its text body settings and alignment.
    /// </summary>
    internal class ShapeStyle
    {
    }
}
