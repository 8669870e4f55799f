/// <summary>
/// The width of a line end.
/// </summary>
internal enum LineEndWidth
{
    Narrow,
    Medium,
    Wide
}
