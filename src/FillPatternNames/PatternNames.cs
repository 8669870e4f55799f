using Aspose.Cells;

namespace FillPatternNames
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

        // The pattern, line and icon names and the functions' display names below are hidden
        // strings that no lookup key of this tree names: like the lookups, each hands back its
        // key, the value's own name.

        /// <summary>
        /// The name of a fill pattern in the style text of a page.
        /// </summary>
        internal static string cUrZR86PD(BackgroundType pattern)
        {
            return pattern.ToString();
        }

        /// <summary>
        /// The style text of a border line.
        /// </summary>
        internal static string dqr(CellBorderType lineStyle)
        {
            return lineStyle.ToString();
        }

        /// <summary>
        /// The name of the icon strip of an icon set among the resources.
        /// </summary>
        internal static string whkuWmC8J(IconSetType type)
        {
            return type.ToString();
        }

        /// <summary>
        /// The name of a consolidation function that subtotal labels show (the workbook
        /// settings, which it does not read, come as an object).
        /// </summary>
        internal static string beZo9ceJm(ConsolidationFunction function, object settings)
        {
            return function.ToString();
        }
    }
}
