using System;
using SparklineAxisModes;
using RangeCellSnapshots;

namespace SparklineValueReading
{
    /// <summary>
    /// Reads the values of a sparkline's cells for its renderers.
    /// </summary>
    internal static class SparklineHelper
    {
        /// <summary>
        /// Whether the cell holds a number.
        /// </summary>
        internal static bool HasValue(CellSnapshot cell)
        {
            object value = cell.Value;
            return value is double || value is int || value is float || value is decimal || value is long || value is short || value is byte;
        }

        internal static bool IsNumeric(CellSnapshot cell)
        {
            return HasValue(cell);
        }

        /// <summary>
        /// Where a line sparkline's axis lies: no number below zero gives Positive, no number
        /// above zero (and one below) gives Negative, numbers on both sides give Mixed.
        /// </summary>
        internal static SparklineAxisMode DetectAxisMode(CellSnapshot[] cells)
        {
            bool hasPositive = false;
            bool hasNegative = false;
            foreach (CellSnapshot cell in cells)
            {
                if (!HasValue(cell))
                {
                    continue;
                }
                double value = Convert.ToDouble(cell.Value);
                if (value > 0)
                {
                    hasPositive = true;
                }
                else if (value < 0)
                {
                    hasNegative = true;
                }
            }
            if (hasPositive && hasNegative)
            {
                return SparklineAxisMode.Mixed;
            }
            return hasNegative ? SparklineAxisMode.Negative : SparklineAxisMode.Positive;
        }

        /// <summary>
        /// Where a sparkline's axis lies; the line and column renderers ask it under this name.
        /// </summary>
        internal static SparklineAxisMode GetAxisMode(CellSnapshot[] cells)
        {
            return DetectAxisMode(cells);
        }

        /// <summary>
        /// Sorts the values from the highest down: the renderers read the high value at index 0
        /// and the low one at the end.
        /// </summary>
        internal static void SortValues(float[] values)
        {
            Array.Sort(values);
            Array.Reverse(values);
        }

        internal static void SortDescending(float[] values)
        {
            SortValues(values);
        }
    }
}
