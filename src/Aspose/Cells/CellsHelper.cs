namespace Aspose.Cells
{
    /// <summary>
    /// Converts cell names, column names and date values.
    /// </summary>
    public static class CellsHelper
    {
    }
}
