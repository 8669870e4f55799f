/// <summary>
/// The length of a line end.
/// </summary>
internal enum LineEndLength
{
    Short,
    Medium,
    Long
}
