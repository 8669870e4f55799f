using gOPjxLb31FEK4U03Hrf;
using v9nHdikWTV42FAhiJbO;

namespace HZJSnQboMpL81rGt5gq
{
    /// <summary>
    /// The line format of a chart element: borders, drop lines, high-low lines and leader lines.
    /// </summary>
    internal class BarFormat : BorderStyle
    {
        internal BarFormat(ChartModel chart)
        {
        }
    }
}
