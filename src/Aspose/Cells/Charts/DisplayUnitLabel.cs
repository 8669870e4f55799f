using System.Runtime.InteropServices;

namespace Aspose.Cells.Charts
{
    /// <summary>
    /// Represents the display unit label of a value axis.
    /// </summary>
    [ComVisible(true)]
    public class DisplayUnitLabel : ChartFrame
    {
        internal DisplayUnitLabel(Chart chart) : base(chart)
        {
        }

        internal void UoiZC7Fe9(string linkedSource)
        {
            this.SetLinkedSource(linkedSource);
        }
    }
}
