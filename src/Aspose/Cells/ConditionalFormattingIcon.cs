using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents one icon of an icon set condition.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingIcon
    {
        internal ConditionalFormattingIcon(IconSetType type, int index)
        {
        }
    }
}
