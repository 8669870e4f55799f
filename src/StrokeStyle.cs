/// <summary>
/// The compound kinds of line.
/// </summary>
internal enum StrokeStyle
{
    Single,
    Double,
    ThinThick,
    ThickThin,
    Triple
}
