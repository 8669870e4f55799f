namespace Aspose.Cells
{
    /// <summary>
    /// Loads the images and templates that the engine ships.
    /// </summary>
    internal static class ImageStreamLoader
    {
    }
}
