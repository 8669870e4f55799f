using System.Drawing;
using ErrorValue = ErrorValues2.ErrorValue;

namespace CellInformationFunctions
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

        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error. They
        // take the cell as an object: they read nothing of it.

        internal static object chs(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object fINXvb3YM(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object Fu65JIND1(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo0(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo1(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo2(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo3(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo4(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo5(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo6(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object GetInfo7(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object InE8c332i(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object U0kurcsD3(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object V3OLWoaNJ(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object xotK4omxE(object cell)
        {
            return ErrorValue.Name;
        }

        internal static object yAiO0tg15(object cell)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
