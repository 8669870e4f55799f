/// <summary>
/// The kinds of line end.
/// </summary>
internal enum LineEndType
{
    None,
    Arrow,
    Triangle,
    Stealth,
    Oval,
    Diamond
}
