using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Represents a value object of a conditional format: its kind and value.
    /// </summary>
    [ComVisible(true)]
    public class ConditionalFormattingValue
    {
        internal ConditionalFormattingValue(FormatCondition formatCondition)
        {
        }

        internal ConditionalFormattingValue(FormatCondition formatCondition, FormatConditionValueType type, object value)
        {
        }
    }
}
