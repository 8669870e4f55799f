using Aspose.Cells;

namespace dV3mhSwlWVNPGVy4IlG
{
    /// <summary>
    /// Names the fill patterns of styles.
    /// </summary>
    internal static class PatternNames
    {
        /// <summary>
        /// The number that the subtotal formulas give a consolidation function, as the first
        /// evaluator's subtotal handler reads it: 1 average, 2 count of numbers, 3 count of
        /// values, 4 maximum, 5 minimum, 6 product, 7 and 8 sample and population standard
        /// deviation, 9 sum, 10 and 11 sample and population variance.
        /// </summary>
        internal static int qZ8jHMjmm(ConsolidationFunction function)
        {
            switch (function)
            {
                case ConsolidationFunction.Average:
                    return 1;
                case ConsolidationFunction.CountNums:
                    return 2;
                case ConsolidationFunction.Count:
                    return 3;
                case ConsolidationFunction.Max:
                    return 4;
                case ConsolidationFunction.Min:
                    return 5;
                case ConsolidationFunction.Product:
                    return 6;
                case ConsolidationFunction.StdDev:
                    return 7;
                case ConsolidationFunction.StdDevp:
                    return 8;
                case ConsolidationFunction.Var:
                    return 10;
                case ConsolidationFunction.Varp:
                    return 11;
                default:
                    return 9;
            }
        }
    }
}
