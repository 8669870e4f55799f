namespace Aspose.Cells.Drawing
{
    /// <summary>
    /// Which kind of fill a fill format was last set to.
    /// </summary>
    internal enum FormatSetType
    {
        IsPatternSet,
        IsTextureSet
    }
}
