namespace ErrorBarEnds
{
    /// <summary>
    /// Which ends of an error bar are drawn.
    /// </summary>
    internal enum ErrorBarEndKind
    {
        None,
        Both,
        Plus,
        Minus,
        Monomial,
        NotShown,
    }
}
