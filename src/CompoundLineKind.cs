/// <summary>
/// The compound kinds of line.
/// </summary>
internal enum CompoundLineKind
{
    Single,
    Double,
    ThinThick,
    ThickThin,
    Triple
}
