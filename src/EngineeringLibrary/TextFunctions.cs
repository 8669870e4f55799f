using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace EngineeringLibrary
{
    /// <summary>
    /// The engineering functions of formulas: Bessel functions, base conversions and error functions.
    /// </summary>
    /// <remarks>
    /// The base conversions take binary and octal numbers as the decimal digits of a number
    /// (1101 for binary 1101) of at most ten digits; ten digits whose first bit is set are
    /// negative in two's complement (10 bits for binary, 30 for octal, 40 for hexadecimal).
    /// Results are text, padded with zeros to places where places is given. Arguments out of
    /// range give #NUM!.
    /// </remarks>
    internal static class TextFunctions
    {
        #region Bessel functions

        /// <summary>
        /// The modified Bessel function I of order n, by its power series (all terms positive).
        /// </summary>
        internal static object BesselI(double x, int n)
        {
            if (n < 0)
            {
                return ErrorValue.Num;
            }
            double half = x / 2.0;
            double term = 1.0;
            for (int i = 1; i <= n; i++)
            {
                term *= half / i;
            }
            double sum = term;
            double square = half * half;
            for (int k = 1; k < 100000; k++)
            {
                term *= square / (k * (double)(k + n));
                sum += term;
                if (Math.Abs(term) <= Math.Abs(sum) * 1e-17)
                {
                    break;
                }
            }
            return Finite(sum);
        }

        /// <summary>
        /// The Bessel function J of order n: its power series where x is small against the order,
        /// otherwise Bessel's integral (1/pi) times the integral of cos(n t - x sin t) over
        /// [0, pi], whose trapezoid sum converges fast as the integrand is periodic.
        /// </summary>
        internal static object BesselJ(double x, int n)
        {
            if (n < 0)
            {
                return ErrorValue.Num;
            }
            double ax = Math.Abs(x);
            double result;
            if (ax <= 2.0 || n >= ax)
            {
                double half = ax / 2.0;
                double term = 1.0;
                for (int i = 1; i <= n; i++)
                {
                    term *= half / i;
                }
                double sum = term;
                double square = half * half;
                for (int k = 1; k < 10000; k++)
                {
                    term *= -square / (k * (double)(k + n));
                    sum += term;
                    if (Math.Abs(term) <= Math.Abs(sum) * 1e-17)
                    {
                        break;
                    }
                }
                result = sum;
            }
            else
            {
                int intervals = 2 * (int)(ax + n) + 64;
                double step = Math.PI / intervals;
                double sum = 0.5 * (Math.Cos(0.0) + Math.Cos(n * Math.PI));
                for (int k = 1; k < intervals; k++)
                {
                    double t = k * step;
                    sum += Math.Cos(n * t - ax * Math.Sin(t));
                }
                result = sum / intervals;
            }
            if (x < 0 && n % 2 == 1)
            {
                result = -result;
            }
            return Finite(result);
        }

        /// <summary>
        /// The modified Bessel function K of order n, the integral of exp(-x cosh t) cosh(n t)
        /// over [0, infinity), by the trapezoid rule (the integrand is even and falls off
        /// quickly).
        /// </summary>
        internal static object BesselK(double x, int n)
        {
            if (n < 0 || x <= 0)
            {
                return ErrorValue.Num;
            }
            double step = 0.05 / Math.Sqrt(Math.Max(1.0, x));
            double peak = n > 0 ? Asinh(n / x) : 0.0;
            double sum = 0.5 * Math.Exp(-x);
            for (int k = 1; k < 10000000; k++)
            {
                double t = k * step;
                double c = x * Math.Cosh(t);
                double term = 0.5 * (Math.Exp(n * t - c) + Math.Exp(-n * t - c));
                sum += term;
                if (t > peak && term <= sum * 1e-18)
                {
                    break;
                }
            }
            return Finite(sum * step);
        }

        /// <summary>
        /// The Bessel function Y of order n: orders 0 and 1 from their integrals, (1/pi) times
        /// the integral of sin(x sin t - n t) over [0, pi] less (1/pi) times the integral of
        /// (exp(n t) + (-1)^n exp(-n t)) exp(-x sinh t) over [0, infinity), and higher orders by
        /// the recurrence Y(k+1) = 2k/x Y(k) - Y(k-1).
        /// </summary>
        internal static object BesselY(double x, int n)
        {
            if (n < 0 || x <= 0)
            {
                return ErrorValue.Num;
            }
            double previous = BesselYIntegral(x, 0);
            if (n == 0)
            {
                return Finite(previous);
            }
            double current = BesselYIntegral(x, 1);
            for (int k = 1; k < n; k++)
            {
                double next = 2.0 * k / x * current - previous;
                previous = current;
                current = next;
            }
            return Finite(current);
        }

        private static double BesselYIntegral(double x, int n)
        {
            int intervals = (int)Math.Min(1000000.0, Math.Max(2000.0, 100.0 * x));
            intervals += intervals % 2;
            double step = Math.PI / intervals;
            double first = 0.0;
            for (int k = 0; k <= intervals; k++)
            {
                double t = k * step;
                double weight = k == 0 || k == intervals ? 1.0 : (k % 2 == 1 ? 4.0 : 2.0);
                first += weight * Math.Sin(x * Math.Sin(t) - n * t);
            }
            first *= step / 3.0;
            double end = Asinh(60.0 / x) + 1.0;
            int parts = (int)Math.Ceiling(end / 0.001);
            parts += parts % 2;
            double h = end / parts;
            double second = 0.0;
            for (int k = 0; k <= parts; k++)
            {
                double t = k * h;
                double weight = k == 0 || k == parts ? 1.0 : (k % 2 == 1 ? 4.0 : 2.0);
                double e = Math.Exp(-x * Math.Sinh(t));
                double value = n == 0 ? 2.0 * e : (Math.Exp(t) - Math.Exp(-t)) * e;
                second += weight * value;
            }
            second *= h / 3.0;
            return (first - second) / Math.PI;
        }

        private static double Asinh(double value)
        {
            return Math.Log(value + Math.Sqrt(value * value + 1.0));
        }

        #endregion

        #region base conversions

        internal static object BinToDec(long number)
        {
            object value = ParseDigits(number, 2, 10);
            return value is long ? (object)(double)(long)value : value;
        }

        internal static object BinToHex(long number)
        {
            return BinToHex(number, 0);
        }

        internal static object BinToHex(long number, int places)
        {
            object value = ParseDigits(number, 2, 10);
            return value is long ? Format((long)value, 16, 40, places) : value;
        }

        internal static object BinToOct(long number)
        {
            return BinToOct(number, 0);
        }

        internal static object BinToOct(long number, int places)
        {
            object value = ParseDigits(number, 2, 10);
            return value is long ? Format((long)value, 8, 30, places) : value;
        }

        internal static object DecToBin(long number)
        {
            return DecToBin(number, 0);
        }

        internal static object DecToBin(long number, int places)
        {
            return Format(number, 2, 10, places);
        }

        internal static object DecToHex(long number)
        {
            return DecToHex(number, 0);
        }

        internal static object DecToHex(long number, int places)
        {
            return Format(number, 16, 40, places);
        }

        internal static object DecToOct(long number)
        {
            return DecToOct(number, 0);
        }

        internal static object DecToOct(long number, int places)
        {
            return Format(number, 8, 30, places);
        }

        internal static object OctToBin(long number)
        {
            return OctToBin(number, 0);
        }

        internal static object OctToBin(long number, int places)
        {
            object value = ParseDigits(number, 8, 30);
            return value is long ? Format((long)value, 2, 10, places) : value;
        }

        internal static object OctToDec(long number)
        {
            object value = ParseDigits(number, 8, 30);
            return value is long ? (object)(double)(long)value : value;
        }

        internal static object OctToHex(long number)
        {
            return OctToHex(number, 0);
        }

        internal static object OctToHex(long number, int places)
        {
            object value = ParseDigits(number, 8, 30);
            return value is long ? Format((long)value, 16, 40, places) : value;
        }

        /// <summary>
        /// The value of the digits of number read in radix, as a long; ten digits with the top
        /// bit of bits set stand for a negative value.
        /// </summary>
        private static object ParseDigits(long number, int radix, int bits)
        {
            if (number < 0)
            {
                return ErrorValue.Num;
            }
            string digits = number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            if (digits.Length > 10)
            {
                return ErrorValue.Num;
            }
            long value = 0;
            foreach (char c in digits)
            {
                int digit = c - '0';
                if (digit >= radix)
                {
                    return ErrorValue.Num;
                }
                value = value * radix + digit;
            }
            long limit = 1L << (bits - 1);
            if (value >= limit)
            {
                value -= limit << 1;
            }
            return value;
        }

        /// <summary>
        /// The text of value in radix: a negative value as its ten-digit two's complement in
        /// bits, a positive one padded to places (0 for none); #NUM! past the range of bits or
        /// when the digits do not fit places.
        /// </summary>
        private static object Format(long value, int radix, int bits, int places)
        {
            long limit = 1L << (bits - 1);
            if (value < -limit || value >= limit || places < 0 || places > 10)
            {
                return ErrorValue.Num;
            }
            if (value < 0)
            {
                return Convert.ToString(value + (limit << 1), radix).ToUpperInvariant();
            }
            string text = Convert.ToString(value, radix).ToUpperInvariant();
            if (places > 0)
            {
                if (text.Length > places)
                {
                    return ErrorValue.Num;
                }
                text = text.PadLeft(places, '0');
            }
            return text;
        }

        #endregion

        #region steps and error functions

        /// <summary>
        /// 1 when the two numbers are equal, otherwise 0; the second is 0 when left out.
        /// </summary>
        internal static object Delta(double first)
        {
            return Delta(first, 0.0);
        }

        internal static object Delta(double first, double second)
        {
            return first == second ? 1.0 : 0.0;
        }

        /// <summary>
        /// 1 when number is at least step, otherwise 0; the step is 0 when left out.
        /// </summary>
        internal static object GeStep(double number)
        {
            return GeStep(number, 0.0);
        }

        internal static object GeStep(double number, double step)
        {
            return number >= step ? 1.0 : 0.0;
        }

        /// <summary>
        /// The error function from 0 to upper.
        /// </summary>
        internal static object Erf(double upper)
        {
            return ErrorFunction(upper);
        }

        /// <summary>
        /// The error function integrated from lower to upper.
        /// </summary>
        internal static object Erf(double lower, double upper)
        {
            return ErrorFunction(upper) - ErrorFunction(lower);
        }

        /// <summary>
        /// The complementary error function, 1 - erf(x), computed without the loss that the
        /// subtraction would give for large x.
        /// </summary>
        internal static object Erfc(double x)
        {
            return ComplementaryError(x);
        }

        private static double ErrorFunction(double x)
        {
            double ax = Math.Abs(x);
            if (ax > 2.0)
            {
                double value = 1.0 - ComplementaryError(ax);
                return x < 0 ? -value : value;
            }
            double term = x;
            double sum = x;
            double square = x * x;
            for (int k = 1; k < 200; k++)
            {
                term *= -square / k;
                double part = term / (2 * k + 1);
                sum += part;
                if (Math.Abs(part) <= Math.Abs(sum) * 1e-17)
                {
                    break;
                }
            }
            return 2.0 / Math.Sqrt(Math.PI) * sum;
        }

        /// <summary>
        /// erfc by its continued fraction above 2, and as 1 - erf below.
        /// </summary>
        private static double ComplementaryError(double x)
        {
            if (x <= 2.0)
            {
                return 1.0 - ErrorFunction(x);
            }
            double fraction = x;
            for (int k = 200; k >= 1; k--)
            {
                fraction = x + k / 2.0 / fraction;
            }
            return Math.Exp(-x * x) / (Math.Sqrt(Math.PI) * fraction);
        }

        #endregion

        private static object Finite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
        }
    }
}
