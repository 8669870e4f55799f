namespace Aspose.Cells
{
    /// <summary>
    /// The order in which pages are printed.
    /// </summary>
    public enum PrintOrderType
    {
        DownThenOver = 0,
        OverThenDown = 1,
    }
}
