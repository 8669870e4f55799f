using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace InformationFunctions
{
    /// <summary>
    /// The information functions that test a single value.
    /// </summary>
    /// <remarks>
    /// An array stands for its first item. The first evaluator calls each test under an
    /// obfuscated name in the branch where the second calls the readable one; those forward.
    /// </remarks>
    internal static class ScalarFunctions
    {
        /// <summary>
        /// True for an error value.
        /// </summary>
        internal static object IsErrorValue(object value)
        {
            return Item(value) is ErrorValue;
        }

        internal static object PeYA3e5J8(object value)
        {
            return IsErrorValue(value);
        }

        /// <summary>
        /// True for an error value other than #N/A.
        /// </summary>
        internal static object IsErrValue(object value)
        {
            value = Item(value);
            return value is ErrorValue && (ErrorValue)value != ErrorValue.NA;
        }

        internal static object nGUKq3IF7(object value)
        {
            return IsErrValue(value);
        }

        /// <summary>
        /// True when the whole part of the number is even; #VALUE! for text that is no
        /// number, and an error value passes through.
        /// </summary>
        internal static object IsEvenValue(object value, bool date1904)
        {
            object number = Conversions.ValueConverter.ToNumber(Item(value), date1904);
            if (number is ErrorValue)
            {
                return number;
            }
            return Math.Truncate((double)number) % 2 == 0;
        }

        internal static object vhRhAF8Q9(object value, bool date1904)
        {
            return IsEvenValue(value, date1904);
        }

        /// <summary>
        /// True when the whole part of the number is odd.
        /// </summary>
        internal static object IsOddValue(object value, bool date1904)
        {
            object even = IsEvenValue(value, date1904);
            if (even is bool)
            {
                return !(bool)even;
            }
            return even;
        }

        internal static object EbH9tV6oj(object value, bool date1904)
        {
            return IsOddValue(value, date1904);
        }

        /// <summary>
        /// True for anything but text, blanks included.
        /// </summary>
        internal static object IsNonTextValue(object value)
        {
            return !(Item(value) is string);
        }

        internal static object Yy9PYmQ49(object value)
        {
            return IsNonTextValue(value);
        }

        /// <summary>
        /// True for a number or a date, in either date system.
        /// </summary>
        internal static object IsNumberValue(object value, bool date1904)
        {
            value = Item(value);
            return value is double || value is DateTime;
        }

        internal static object LCDZOkd0D(object value, bool date1904)
        {
            return IsNumberValue(value, date1904);
        }

        /// <summary>
        /// True for text.
        /// </summary>
        internal static object IsTextValue(object value)
        {
            return Item(value) is string;
        }

        internal static object J4FNNUPQ3(object value)
        {
            return IsTextValue(value);
        }

        private static object Item(object value)
        {
            while (value is Array)
            {
                Array array = (Array)value;
                if (array.Length == 0)
                {
                    return null;
                }
                value = array.GetValue(0);
            }
            return value;
        }
    }
}
