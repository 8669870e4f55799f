namespace VR7Ye48LeBM2VJcuVmZ
{
    /// <summary>
    /// The settings of a PDF being written, such as its default font.
    /// </summary>
    internal class PdfSettings
    {
    }
}
