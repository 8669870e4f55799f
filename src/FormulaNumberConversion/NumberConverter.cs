using System;
using System.Globalization;

namespace FormulaNumberConversion
{
    /// <summary>
    /// Converts formula values to numbers and whole numbers.
    /// </summary>
    internal static class NumberConverter
    {
        /// <summary>
        /// The number a formula value stands for: a double as it is, true as 1 and false as 0,
        /// numeric text parsed, a date as its serial number (1900 system); anything else is 0.
        /// </summary>
        internal static double ToDouble(object value)
        {
            if (value == null)
            {
                return 0.0;
            }
            if (value is double)
            {
                return (double)value;
            }
            if (value is bool)
            {
                return (bool)value ? 1.0 : 0.0;
            }
            if (value is DateTime)
            {
                return Aspose.Cells.CellsHelper.GetDoubleFromDateTime((DateTime)value, false);
            }
            string text = value as string;
            if (text != null)
            {
                double number;
                if (double.TryParse(text.Trim(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out number))
                {
                    return number;
                }
                return 0.0;
            }
            IConvertible convertible = value as IConvertible;
            if (convertible != null)
            {
                try
                {
                    return convertible.ToDouble(CultureInfo.InvariantCulture);
                }
                catch (Exception)
                {
                    return 0.0;
                }
            }
            return 0.0;
        }

        internal static double dqh(object value)
        {
            return ToDouble(value);
        }

        internal static double ToNumber(object value)
        {
            return ToDouble(value);
        }

        /// <summary>
        /// The whole number at or below the value.
        /// </summary>
        internal static double ToWholeNumber(object value)
        {
            return Math.Floor(ToDouble(value));
        }

        /// <summary>
        /// An index as the unsigned 16-bit value that records store.
        /// </summary>
        internal static ushort Lr9P7AFoZ(int value)
        {
            return (ushort)value;
        }

        internal static int ToIndex(int value)
        {
            return Lr9P7AFoZ(value);
        }
    }
}
