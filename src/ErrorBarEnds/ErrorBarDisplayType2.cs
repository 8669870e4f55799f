namespace ErrorBarEnds
{
    /// <summary>
    /// Which ends of an error bar are drawn.
    /// </summary>
    internal enum ErrorBarDisplayType2
    {
        None,
        Both,
        Plus,
        Minus,
        Monomial,
        NotShown,
    }
}
