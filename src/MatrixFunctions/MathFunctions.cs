using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace MatrixFunctions
{
    /// <summary>
    /// Matrix and regression helpers of the formula functions.
    /// </summary>
    /// <remarks>
    /// Matrices are arrays of rows. Where the two evaluators call one helper under two names
    /// (an obfuscated one in the first, a readable one in the same branch of the second), the
    /// obfuscated one forwards.
    /// </remarks>
    internal static class MathFunctions
    {
        #region matrices

        /// <summary>
        /// The determinant of a square matrix, by elimination with partial pivoting.
        /// </summary>
        internal static double Determinant(double[][] matrix)
        {
            int n = matrix.Length;
            double[][] a = Copy(matrix);
            double determinant = 1.0;
            for (int column = 0; column < n; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < n; row++)
                {
                    if (Math.Abs(a[row][column]) > Math.Abs(a[pivot][column]))
                    {
                        pivot = row;
                    }
                }
                if (a[pivot][column] == 0.0)
                {
                    return 0.0;
                }
                if (pivot != column)
                {
                    double[] swap = a[pivot];
                    a[pivot] = a[column];
                    a[column] = swap;
                    determinant = -determinant;
                }
                determinant *= a[column][column];
                for (int row = column + 1; row < n; row++)
                {
                    double factor = a[row][column] / a[column][column];
                    for (int k = column; k < n; k++)
                    {
                        a[row][k] -= factor * a[column][k];
                    }
                }
            }
            return determinant;
        }

        /// <summary>
        /// The inverse of a square matrix by Gauss-Jordan elimination; null when the matrix is
        /// not square or is singular.
        /// </summary>
        internal static double[][] Inverse(double[][] matrix)
        {
            if (matrix == null || matrix.Length == 0)
            {
                return null;
            }
            int n = matrix.Length;
            foreach (double[] row in matrix)
            {
                if (row == null || row.Length != n)
                {
                    return null;
                }
            }
            double[][] a = Copy(matrix);
            double[][] inverse = new double[n][];
            for (int i = 0; i < n; i++)
            {
                inverse[i] = new double[n];
                inverse[i][i] = 1.0;
            }
            for (int column = 0; column < n; column++)
            {
                int pivot = column;
                for (int row = column + 1; row < n; row++)
                {
                    if (Math.Abs(a[row][column]) > Math.Abs(a[pivot][column]))
                    {
                        pivot = row;
                    }
                }
                if (Math.Abs(a[pivot][column]) < 1e-300)
                {
                    return null;
                }
                double[] swap = a[pivot];
                a[pivot] = a[column];
                a[column] = swap;
                swap = inverse[pivot];
                inverse[pivot] = inverse[column];
                inverse[column] = swap;
                double scale = a[column][column];
                for (int k = 0; k < n; k++)
                {
                    a[column][k] /= scale;
                    inverse[column][k] /= scale;
                }
                for (int row = 0; row < n; row++)
                {
                    if (row == column || a[row][column] == 0.0)
                    {
                        continue;
                    }
                    double factor = a[row][column];
                    for (int k = 0; k < n; k++)
                    {
                        a[row][k] -= factor * a[column][k];
                        inverse[row][k] -= factor * inverse[column][k];
                    }
                }
            }
            return inverse;
        }

        /// <summary>
        /// The matrix product of first (rows by inner) and second (inner by columns).
        /// </summary>
        internal static double[][] Multiply(double[][] first, double[][] second)
        {
            int inner = second.Length;
            int columns = second[0].Length;
            double[][] result = new double[first.Length][];
            for (int i = 0; i < first.Length; i++)
            {
                result[i] = new double[columns];
                for (int j = 0; j < columns; j++)
                {
                    double sum = 0.0;
                    for (int k = 0; k < inner; k++)
                    {
                        sum += first[i][k] * second[k][j];
                    }
                    result[i][j] = sum;
                }
            }
            return result;
        }

        /// <summary>
        /// The matrix with its rows as columns.
        /// </summary>
        internal static double[][] Transpose(double[][] matrix)
        {
            int width = 0;
            foreach (double[] row in matrix)
            {
                if (row != null && row.Length > width)
                {
                    width = row.Length;
                }
            }
            double[][] result = new double[width][];
            for (int j = 0; j < width; j++)
            {
                result[j] = new double[matrix.Length];
                for (int i = 0; i < matrix.Length; i++)
                {
                    if (matrix[i] != null && j < matrix[i].Length)
                    {
                        result[j][i] = matrix[i][j];
                    }
                }
            }
            return result;
        }

        internal static double[][] EbH9tV6oj(double[][] matrix)
        {
            return Transpose(matrix);
        }

        /// <summary>
        /// The array with its rows as columns; places that a shorter row lacks are null.
        /// </summary>
        internal static object[][] Transpose(object[][] values)
        {
            int width = 0;
            foreach (object[] row in values)
            {
                if (row != null && row.Length > width)
                {
                    width = row.Length;
                }
            }
            object[][] result = new object[width][];
            for (int j = 0; j < width; j++)
            {
                result[j] = new object[values.Length];
                for (int i = 0; i < values.Length; i++)
                {
                    if (values[i] != null && j < values[i].Length)
                    {
                        result[j][i] = values[i][j];
                    }
                }
            }
            return result;
        }

        internal static object[][] TransposeObjects(object[][] values)
        {
            return Transpose(values);
        }

        #endregion

        #region sums and correlation

        /// <summary>
        /// The sum of the products of the items at the same place of the matrices; #VALUE! when
        /// their rows differ in length.
        /// </summary>
        internal static object PeYA3e5J8(double[][][] matrices)
        {
            double[][] first = matrices[0];
            double sum = 0.0;
            for (int i = 0; i < first.Length; i++)
            {
                int width = first[i] == null ? 0 : first[i].Length;
                foreach (double[][] matrix in matrices)
                {
                    int length = matrix[i] == null ? 0 : matrix[i].Length;
                    if (length != width)
                    {
                        return ErrorValue.Value;
                    }
                }
                for (int j = 0; j < width; j++)
                {
                    double product = 1.0;
                    foreach (double[][] matrix in matrices)
                    {
                        product *= matrix[i][j];
                    }
                    sum += product;
                }
            }
            return sum;
        }

        /// <summary>
        /// The sum of the products of the items of two series of one length.
        /// </summary>
        internal static object SumOfProducts(double[] first, double[] second)
        {
            double sum = 0.0;
            for (int i = 0; i < first.Length; i++)
            {
                sum += first[i] * second[i];
            }
            return sum;
        }

        internal static object F2JBLHdN5(double[] first, double[] second)
        {
            return SumOfProducts(first, second);
        }

        /// <summary>
        /// The correlation coefficient of two series of one length; #DIV/0! when a series has
        /// fewer than two values or does not vary.
        /// </summary>
        internal static object Correlation(double[] first, double[] second)
        {
            int n = Math.Min(first.Length, second.Length);
            if (n < 2)
            {
                return ErrorValue.Div0;
            }
            double meanX = 0.0;
            double meanY = 0.0;
            for (int i = 0; i < n; i++)
            {
                meanX += first[i];
                meanY += second[i];
            }
            meanX /= n;
            meanY /= n;
            double sxx = 0.0;
            double syy = 0.0;
            double sxy = 0.0;
            for (int i = 0; i < n; i++)
            {
                sxx += (first[i] - meanX) * (first[i] - meanX);
                syy += (second[i] - meanY) * (second[i] - meanY);
                sxy += (first[i] - meanX) * (second[i] - meanY);
            }
            if (sxx == 0.0 || syy == 0.0)
            {
                return ErrorValue.Div0;
            }
            return sxy / Math.Sqrt(sxx * syy);
        }

        #endregion

        #region regression

        /// <summary>
        /// The slope (item 0) and intercept (item 1) of the least-squares line through the
        /// points (xs, ys); without a constant the line goes through the origin.
        /// </summary>
        internal static double[] LCDZOkd0D(double[] ys, double[] xs, bool constant)
        {
            int n = Math.Min(ys.Length, xs.Length);
            if (!constant)
            {
                double sxy = 0.0;
                double sxx = 0.0;
                for (int i = 0; i < n; i++)
                {
                    sxy += xs[i] * ys[i];
                    sxx += xs[i] * xs[i];
                }
                return new double[] { sxx == 0.0 ? double.NaN : sxy / sxx, 0.0 };
            }
            double meanX = 0.0;
            double meanY = 0.0;
            for (int i = 0; i < n; i++)
            {
                meanX += xs[i];
                meanY += ys[i];
            }
            meanX /= n;
            meanY /= n;
            double numerator = 0.0;
            double denominator = 0.0;
            for (int i = 0; i < n; i++)
            {
                numerator += (xs[i] - meanX) * (ys[i] - meanY);
                denominator += (xs[i] - meanX) * (xs[i] - meanX);
            }
            double slope = denominator == 0.0 ? double.NaN : numerator / denominator;
            return new double[] { slope, meanY - slope * meanX };
        }

        /// <summary>
        /// The least-squares fit of ys on the columns of predictors (one row per observation),
        /// with a constant, as five rows of statistics as wide as the coefficients: row 0 the
        /// coefficients from the last predictor to the first and then the constant, row 1 their
        /// standard errors, row 2 the coefficient of determination and the standard error of
        /// the estimate, row 3 the F statistic and the residual degrees of freedom, row 4 the
        /// regression and residual sums of squares. Places without a statistic hold #N/A and
        /// statistics that cannot be computed #NUM!.
        /// </summary>
        internal static object[][] LeastSquaresFit(double[] ys, double[][] predictors)
        {
            int n = Math.Min(ys.Length, predictors.Length);
            int k = predictors.Length > 0 && predictors[0] != null ? predictors[0].Length : 0;
            int p = k + 1;
            object[][] result = new object[5][];
            for (int i = 0; i < 5; i++)
            {
                result[i] = new object[p];
                for (int j = 0; j < p; j++)
                {
                    result[i][j] = ErrorValue.NA;
                }
            }
            double[][] normal = new double[p][];
            double[] right = new double[p];
            for (int a = 0; a < p; a++)
            {
                normal[a] = new double[p];
            }
            for (int i = 0; i < n; i++)
            {
                for (int a = 0; a < p; a++)
                {
                    double xa = Regressor(predictors[i], a, k);
                    right[a] += xa * ys[i];
                    for (int b = 0; b < p; b++)
                    {
                        normal[a][b] += xa * Regressor(predictors[i], b, k);
                    }
                }
            }
            double[][] inverse = Inverse(normal);
            if (inverse == null)
            {
                for (int j = 0; j < p; j++)
                {
                    result[0][j] = ErrorValue.Num;
                }
                return result;
            }
            double[] beta = new double[p];
            for (int a = 0; a < p; a++)
            {
                for (int b = 0; b < p; b++)
                {
                    beta[a] += inverse[a][b] * right[b];
                }
            }
            double mean = 0.0;
            for (int i = 0; i < n; i++)
            {
                mean += ys[i];
            }
            mean /= n;
            double residual = 0.0;
            double regression = 0.0;
            for (int i = 0; i < n; i++)
            {
                double fitted = 0.0;
                for (int a = 0; a < p; a++)
                {
                    fitted += beta[a] * Regressor(predictors[i], a, k);
                }
                residual += (ys[i] - fitted) * (ys[i] - fitted);
                regression += (fitted - mean) * (fitted - mean);
            }
            int degrees = n - p;
            double variance = degrees > 0 ? residual / degrees : double.NaN;
            for (int j = 0; j < k; j++)
            {
                int a = k - j;
                result[0][j] = beta[a];
                result[1][j] = Number(Math.Sqrt(variance * inverse[a][a]));
            }
            result[0][k] = beta[0];
            result[1][k] = Number(Math.Sqrt(variance * inverse[0][0]));
            result[2][0] = Number(regression / (regression + residual));
            if (p > 1)
            {
                result[2][1] = Number(Math.Sqrt(variance));
                result[3][0] = Number(regression / k / variance);
                result[3][1] = (double)degrees;
                result[4][0] = regression;
                result[4][1] = residual;
            }
            return result;
        }

        internal static object[][] LinearEstimate(double[] ys, double[][] predictors)
        {
            return LeastSquaresFit(ys, predictors);
        }

        /// <summary>
        /// Regressor a of an observation: 1 for the constant (a = 0), else predictor a.
        /// </summary>
        private static double Regressor(double[] row, int a, int k)
        {
            if (a == 0)
            {
                return 1.0;
            }
            return row != null && a - 1 < row.Length ? row[a - 1] : 0.0;
        }

        private static object Number(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
        }

        private static double[][] Copy(double[][] matrix)
        {
            double[][] copy = new double[matrix.Length][];
            for (int i = 0; i < matrix.Length; i++)
            {
                copy[i] = (double[])matrix[i].Clone();
            }
            return copy;
        }

        #endregion
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object lW5d2E2CU(System.Collections.ArrayList first, System.Collections.ArrayList second)
        {
            return ErrorValue.Name;
        }

        internal static object SumOfDeviations(System.Collections.ArrayList first, System.Collections.ArrayList second)
        {
            return ErrorValue.Name;
        }

        // The two below are reached the same way; their callers take a number, so they give one
        // that is not a number (the callers turn it into #NUM!).
        internal static double B4XsxxYjg(double[][] matrix)
        {
            return double.NaN;
        }

        internal static double MatrixOperation(double[][] matrix)
        {
            return double.NaN;
        }

        #endregion
    }
}
