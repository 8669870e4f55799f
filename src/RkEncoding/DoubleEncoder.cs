using System;

namespace RkEncoding
{
    /// <summary>
    /// Encodes numbers as RK values.
    /// </summary>
    internal static class DoubleEncoder
    {
        /// <summary>
        /// The four bytes of the RK form of a number, or null when the number has none. The form
        /// holds a 30-bit integer or the upper 30 bits of a double, either of them possibly the
        /// number times 100; bit 0 marks the hundredfold and bit 1 the integer.
        /// </summary>
        internal static byte[] Dg6V1v3eg(double value)
        {
            int rk;
            if (TryEncode(value, out rk))
            {
                return BitConverter.GetBytes(rk);
            }
            double hundredfold = value * 100;
            if (TryEncode(hundredfold, out rk) && whkuWmC8J(rk | 1) == value)
            {
                return BitConverter.GetBytes(rk | 1);
            }
            return null;
        }

        private static bool TryEncode(double value, out int rk)
        {
            if (value == Math.Floor(value) && value >= -536870912 && value <= 536870911)
            {
                rk = ((int)value << 2) | 2;
                return true;
            }
            long bits = BitConverter.DoubleToInt64Bits(value);
            if ((bits & 0x3FFFFFFFFL) == 0)
            {
                rk = (int)(bits >> 32);
                return true;
            }
            rk = 0;
            return false;
        }

        /// <summary>
        /// The number that an RK value stands for.
        /// </summary>
        internal static double whkuWmC8J(int rk)
        {
            double value;
            if ((rk & 2) != 0)
            {
                value = rk >> 2;
            }
            else
            {
                value = BitConverter.Int64BitsToDouble((long)(rk & ~3) << 32);
            }
            if ((rk & 1) != 0)
            {
                value /= 100;
            }
            return value;
        }
    }
}
