namespace gOPjxLb31FEK4U03Hrf
{
    /// <summary>
    /// The border of a chart region.
    /// </summary>
    internal interface BorderStyle
    {
    }
}
