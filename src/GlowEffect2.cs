/// <summary>
/// The length of a line end.
/// </summary>
internal enum GlowEffect2
{
    Short,
    Medium,
    Long
}
