using System.Collections.Generic;

namespace KthValueCollecting
{
    /// <summary>
    /// Keeps the k smallest or largest numbers that it is given.
    /// </summary>
    /// <remarks>
    /// The flag chooses the end that is kept: set (as the caller passes it for the smallest
    /// values), the count smallest numbers, position 0 being the smallest; clear, the count
    /// largest, position 0 being the largest.
    /// </remarks>
    internal class KthValueCollector
    {
        private readonly int capacity;

        private readonly bool keepSmallest;

        private readonly List<double> values = new List<double>();

        internal KthValueCollector(int count, bool descending)
        {
            capacity = count;
            keepSmallest = descending;
        }

        /// <summary>
        /// The number of values kept, at most the count given.
        /// </summary>
        internal int D74KjDKc7
        {
            get { return values.Count; }
        }

        /// <summary>
        /// Offers a number: it is kept in order when it is among the count most extreme so far.
        /// </summary>
        internal void tIpNrcHcq(double value)
        {
            int index = 0;
            while (index < values.Count && (keepSmallest ? values[index] <= value : values[index] >= value))
            {
                index++;
            }
            if (index >= capacity)
            {
                return;
            }
            values.Insert(index, value);
            if (values.Count > capacity)
            {
                values.RemoveAt(values.Count - 1);
            }
        }

        /// <summary>
        /// The kept number at a 0-based position from the extreme end.
        /// </summary>
        internal object yqgup9FAT(int position)
        {
            return values[position];
        }
    }
}
