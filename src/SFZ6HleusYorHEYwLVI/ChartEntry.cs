using System.Collections;

namespace SFZ6HleusYorHEYwLVI
{
    /// <summary>
    /// A chart part of a sheet part being written.
    /// </summary>
    internal class ChartEntry
    {
        // The sheet part the chart belongs to, the chart, its number among the chart parts, the
        // drawing of its own shapes (null for none), the relationships of its part and its
        // embedded parts.
        internal iUOKeSRXTPUoRrmmZlf.Worksheet2 Owner;

        internal Aspose.Cells.Charts.Chart d1AuAgt6C;

        internal int RO9oHE9sy;

        internal ShapeModel.ChartLookup EQ7PfBuhw;

        internal ArrayList eql = new ArrayList();

        internal ArrayList JqM8uL5dA = new ArrayList();

        internal ChartEntry(iUOKeSRXTPUoRrmmZlf.Worksheet2 owner, Aspose.Cells.Charts.Chart chart, int number)
        {
            Owner = owner;
            d1AuAgt6C = chart;
            RO9oHE9sy = number;
        }
    }
}
