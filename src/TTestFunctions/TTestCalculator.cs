using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace TTestFunctions
{
    /// <summary>
    /// Computes the t-tests of formulas.
    /// </summary>
    internal static class TTestCalculator
    {
        /// <summary>
        /// The probability of Student's t-test that two samples have one mean, one-tailed or
        /// two-tailed (tails 1 or 2). The type chooses the test: 1 paired (the samples must be of
        /// one length, else #N/A), 2 two samples of equal variance, 3 two samples of unequal
        /// variance. #DIV/0! for samples too small or without spread.
        /// </summary>
        internal static object TTest(double[] first, double[] second, int tails, int type)
        {
            double t;
            double degrees;
            if (type == 1)
            {
                if (first.Length != second.Length)
                {
                    return ErrorValue.NA;
                }
                int n = first.Length;
                if (n < 2)
                {
                    return ErrorValue.Div0;
                }
                double[] differences = new double[n];
                for (int i = 0; i < n; i++)
                {
                    differences[i] = first[i] - second[i];
                }
                double error = Math.Sqrt(Variance(differences) / n);
                if (error == 0)
                {
                    return ErrorValue.Div0;
                }
                t = Mean(differences) / error;
                degrees = n - 1;
            }
            else
            {
                int n1 = first.Length;
                int n2 = second.Length;
                if (n1 < 2 || n2 < 2)
                {
                    return ErrorValue.Div0;
                }
                double v1 = Variance(first);
                double v2 = Variance(second);
                double error;
                if (type == 2)
                {
                    double pooled = ((n1 - 1) * v1 + (n2 - 1) * v2) / (n1 + n2 - 2);
                    error = Math.Sqrt(pooled * (1.0 / n1 + 1.0 / n2));
                    degrees = n1 + n2 - 2;
                }
                else
                {
                    double a = v1 / n1;
                    double b = v2 / n2;
                    error = Math.Sqrt(a + b);
                    degrees = (a + b) * (a + b) / (a * a / (n1 - 1) + b * b / (n2 - 1));
                }
                if (error == 0 || double.IsNaN(degrees))
                {
                    return ErrorValue.Div0;
                }
                t = (Mean(first) - Mean(second)) / error;
            }
            double oneTail = 0.5 * StatisticsLibrary.StatisticsFunctions.RegularizedBeta(degrees / (degrees + t * t), degrees / 2.0, 0.5);
            return tails == 1 ? oneTail : 2.0 * oneTail;
        }

        internal static object Compute(double[] first, double[] second, int tails, int mode)
        {
            return TTest(first, second, tails, mode);
        }

        private static double Mean(double[] values)
        {
            double sum = 0.0;
            foreach (double value in values)
            {
                sum += value;
            }
            return sum / values.Length;
        }

        private static double Variance(double[] values)
        {
            double mean = Mean(values);
            double sum = 0.0;
            foreach (double value in values)
            {
                sum += (value - mean) * (value - mean);
            }
            return sum / (values.Length - 1);
        }
    }
}
