/// <summary>
/// The kinds of line end.
/// </summary>
internal enum Paint
{
    None,
    Arrow,
    Triangle,
    Stealth,
    Oval,
    Diamond
}
