using System;

namespace ValueFunctions
{
    /// <summary>
    /// Evaluates the value-conversion function of formulas.
    /// </summary>
    /// <remarks>
    /// The second evaluator's handler is CoerceNumber, the first's EvaluateUnaryValue at the same
    /// position: the value of the one argument as a number. Text is not read as a number here (the
    /// evaluators' EvaluateValue does that).
    /// </remarks>
    internal static class ValueFunctionHelper
    {
        /// <summary>
        /// A number stays, true and false give 1 and 0, a date gives its serial number, an error
        /// passes; text and nothing give 0. Of an array the first item counts.
        /// </summary>
        internal static object Evaluate(object value)
        {
            while (value is Array)
            {
                Array array = (Array)value;
                value = array.Length == 0 ? null : array.GetValue(0);
            }
            if (value is double || value is ErrorValues2.ErrorValue)
            {
                return value;
            }
            if (value is bool)
            {
                return (bool)value ? 1.0 : 0.0;
            }
            if (value is DateTime)
            {
                // The 1900 system counts a 29 February 1900, so serials before 1 March are one
                // less than the OLE date's.
                double serial = ((DateTime)value).ToOADate();
                return serial < 61 ? serial - 1 : serial;
            }
            if (value is int || value is float || value is long || value is decimal)
            {
                return Convert.ToDouble(value);
            }
            return 0.0;
        }

        internal static object Apply(object value)
        {
            return Evaluate(value);
        }
    }
}
