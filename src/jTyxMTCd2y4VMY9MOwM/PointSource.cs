namespace jTyxMTCd2y4VMY9MOwM
{
    /// <summary>
    /// What a series point shape is drawn for.
    /// </summary>
    internal enum PointSource
    {
    }
}
