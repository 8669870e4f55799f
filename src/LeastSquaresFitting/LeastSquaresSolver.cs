using System;
using MatrixFunctions;

namespace LeastSquaresFitting
{
    /// <summary>
    /// Least-squares fits for the trendlines, in the layout of MathFunctions.LeastSquaresFit:
    /// row 0 the coefficients from the last regressor to the first and then the constant, row 2
    /// starting with the coefficient of determination.
    /// </summary>
    internal static class LeastSquaresSolver
    {
        /// <summary>
        /// The fit of ys on the regressor columns with a constant.
        /// </summary>
        internal static object[][] Solve(double[] ys, double[][] regressors)
        {
            return MathFunctions.LeastSquaresFit(ys, regressors);
        }

        internal static object[][] cvu(double[] ys, double[][] regressors)
        {
            return Solve(ys, regressors);
        }

        /// <summary>
        /// The fit of ys on the regressor columns through the origin (the constant is 0); the
        /// coefficient of determination is taken about 0, as for a fit without a constant.
        /// </summary>
        internal static object[][] SolveThroughOrigin(double[] ys, double[][] regressors)
        {
            int n = Math.Min(ys.Length, regressors.Length);
            int k = regressors.Length > 0 && regressors[0] != null ? regressors[0].Length : 0;
            object[][] result = new object[5][];
            for (int i = 0; i < 5; i++)
            {
                result[i] = new object[k + 1];
                for (int j = 0; j <= k; j++)
                {
                    result[i][j] = double.NaN;
                }
            }
            double[][] normal = new double[k][];
            double[] right = new double[k];
            for (int a = 0; a < k; a++)
            {
                normal[a] = new double[k];
            }
            for (int i = 0; i < n; i++)
            {
                for (int a = 0; a < k; a++)
                {
                    right[a] += regressors[i][a] * ys[i];
                    for (int b = 0; b < k; b++)
                    {
                        normal[a][b] += regressors[i][a] * regressors[i][b];
                    }
                }
            }
            double[][] inverse = k > 0 ? MathFunctions.Inverse(normal) : new double[0][];
            if (inverse == null)
            {
                return result;
            }
            double[] beta = new double[k];
            for (int a = 0; a < k; a++)
            {
                for (int b = 0; b < k; b++)
                {
                    beta[a] += inverse[a][b] * right[b];
                }
            }
            double residual = 0.0;
            double total = 0.0;
            for (int i = 0; i < n; i++)
            {
                double fitted = 0.0;
                for (int a = 0; a < k; a++)
                {
                    fitted += beta[a] * regressors[i][a];
                }
                residual += (ys[i] - fitted) * (ys[i] - fitted);
                total += ys[i] * ys[i];
            }
            for (int j = 0; j < k; j++)
            {
                result[0][j] = beta[k - 1 - j];
            }
            result[0][k] = 0.0;
            result[2][0] = total == 0.0 ? double.NaN : 1.0 - residual / total;
            return result;
        }

        internal static object[][] Cf9ZKVHor(double[] ys, double[][] regressors)
        {
            return SolveThroughOrigin(ys, regressors);
        }
    }
}
