namespace ArrayTransposing
{
    /// <summary>
    /// Hands arrays of formula values to callers that walk or change them row by row.
    /// </summary>
    internal static class ArrayTransposer
    {
        /// <summary>
        /// The array itself, rows as they are: callers change its rows in place and read
        /// row 0 as the first row of the range.
        /// </summary>
        internal static object[][] Transpose(object[][] values)
        {
            return values;
        }

        internal static object[][] NHQN7FY6S(object[][] values)
        {
            return Transpose(values);
        }
    }
}
