/// <summary>
/// How a shape's fill is drawn.
/// </summary>
internal enum ShapeMode
{
    None,
    Solid
}
