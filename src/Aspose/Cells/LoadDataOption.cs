namespace Aspose.Cells
{
    /// <summary>
    /// Which data is loaded from a file.
    /// </summary>
    public class LoadDataOption
    {
    }
}
