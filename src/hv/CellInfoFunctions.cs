namespace hv
{
    /// <summary>
    /// Answers the information functions about cells and tests error values.
    /// </summary>
    internal static class CellInfoFunctions
    {
    }
}
