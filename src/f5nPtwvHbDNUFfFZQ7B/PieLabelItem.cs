using System.Drawing;
using Ta3PNpvgNxvW1xCZ52q;
using b3TOtZvdW53cXhQs1Vi;
using bc;

namespace f5nPtwvHbDNUFfFZQ7B
{
    /// <summary>
    /// One slice of a pie as the label layout places it.
    /// </summary>
    internal class PieLabelItem
    {
        internal PieLabelItem(float x, float y, float width, float height, float z, float startAngle, float angle, Color color, SliceStyle sliceStyle, ColorStyle colorStyle, float labelOffset)
        {
        }

        /// <summary>
        /// The same slice, for a data point.
        /// </summary>
        internal PieLabelItem(float x, float y, float width, float height, float z, float startAngle, float angle, Color color, SliceStyle sliceStyle, ColorStyle colorStyle, float labelOffset, DataPoint point)
        {
        }
    }
}
