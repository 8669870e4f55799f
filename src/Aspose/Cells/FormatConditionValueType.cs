using System.Runtime.InteropServices;

namespace Aspose.Cells
{
    /// <summary>
    /// Specifies the kind of a conditional format value.
    /// </summary>
    [ComVisible(true)]
    public enum FormatConditionValueType
    {
        Number,
        Min,
        Max,
        Percent,
        Percentile,
        Formula,
        AutomaticMin,
        AutomaticMax
    }
}
