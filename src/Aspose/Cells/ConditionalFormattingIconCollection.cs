using System.Collections;
using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents the icons of an icon set condition.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingIconCollection : CollectionBase
    {
    }
}
