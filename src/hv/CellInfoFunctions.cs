using System.Drawing;
using ErrorValue = ErrorValues2.ErrorValue;

namespace hv
{
    /// <summary>
    /// Answers the information functions about cells and tests error values.
    /// </summary>
    internal static class CellInfoFunctions
    {
        /// <summary>
        /// Whether an error value counts as an error for the error test: every error value does.
        /// </summary>
        internal static object IsErrorValue(ErrorValue value)
        {
            return true;
        }

        /// <summary>
        /// The error test for each item of an array, in its shape.
        /// </summary>
        internal static object IsErrorArray(object[][] values)
        {
            object[][] result = new object[values.Length][];
            for (int i = 0; i < values.Length; i++)
            {
                if (values[i] == null)
                {
                    continue;
                }
                result[i] = new object[values[i].Length];
                for (int j = 0; j < values[i].Length; j++)
                {
                    object item = values[i][j];
                    result[i][j] = item is ErrorValue ? IsErrorValue((ErrorValue)item) : false;
                }
            }
            return result;
        }

        /// <summary>
        /// Whether the text of a bracketed number format section names a known colour, which the
        /// format parser then reads with Color.FromName.
        /// </summary>
        internal static bool tqNhtmtTE(string name)
        {
            return Color.FromName(name).IsKnownColor;
        }
    }
}
