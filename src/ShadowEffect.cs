/// <summary>
/// The width of a line end.
/// </summary>
internal enum ShadowEffect
{
    Narrow,
    Medium,
    Wide
}
