using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Specifies the paper size; the values are the paper size codes of the file formats.
    /// </summary>
    [ComVisible(true)]
    public enum PaperSizeType
    {
        PaperLetter = 1,
        PaperA4 = 9
    }
}
