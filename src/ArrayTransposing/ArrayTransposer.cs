namespace ArrayTransposing
{
    /// <summary>
    /// Transposes arrays of formula values.
    /// </summary>
    internal static class ArrayTransposer
    {
        /// <summary>
        /// The array with its rows as columns; places that a shorter row lacks are null.
        /// </summary>
        internal static object[][] Transpose(object[][] values)
        {
            return MatrixFunctions.MathFunctions.Transpose(values);
        }

        internal static object[][] NHQN7FY6S(object[][] values)
        {
            return Transpose(values);
        }
    }
}
