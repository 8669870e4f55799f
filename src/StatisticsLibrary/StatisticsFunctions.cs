using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace StatisticsLibrary
{
    /// <summary>
    /// The statistical functions of formulas.
    /// </summary>
    /// <remarks>
    /// Each function takes the numbers its caller collected and gives a double, or an error
    /// value. Where the two evaluators call one handler under two names (the same branch of
    /// their parallel dispatch code, one by a readable name and one by an obfuscated one), the
    /// readable one holds the work and the other forwards to it. The special functions that the
    /// distributions rest on (log-gamma, the regularized incomplete gamma function, the normal
    /// distribution and its inverse) are at the end.
    /// </remarks>
    internal static class StatisticsFunctions
    {
        #region aggregates

        /// <summary>
        /// The mean of count values from the 1-based position start; #DIV/0! for none.
        /// </summary>
        internal static object Average(double[] values, int start, int count)
        {
            if (count <= 0)
            {
                return ErrorValue.Div0;
            }
            double sum = 0.0;
            for (int i = start - 1; i < start - 1 + count; i++)
            {
                sum += values[i];
            }
            return sum / count;
        }

        internal static object DZTQP5e9p(double[] values, int start, int count)
        {
            return Average(values, start, count);
        }

        internal static object XrB1ek0Tu(double[] values)
        {
            return Average(values, 1, values.Length);
        }

        /// <summary>
        /// The largest value; 0 for none.
        /// </summary>
        internal static object Max(double[] values)
        {
            if (values.Length == 0)
            {
                return 0.0;
            }
            double max = values[0];
            foreach (double value in values)
            {
                if (value > max)
                {
                    max = value;
                }
            }
            return max;
        }

        internal static object WAZEUKMhl(double[] values)
        {
            return Max(values);
        }

        /// <summary>
        /// The smallest value; 0 for none.
        /// </summary>
        internal static object Min(double[] values)
        {
            if (values.Length == 0)
            {
                return 0.0;
            }
            double min = values[0];
            foreach (double value in values)
            {
                if (value < min)
                {
                    min = value;
                }
            }
            return min;
        }

        internal static object koW4CFhpo(double[] values)
        {
            return Min(values);
        }

        /// <summary>
        /// The product of the values; 0 for none.
        /// </summary>
        internal static object Product(double[] values)
        {
            if (values.Length == 0)
            {
                return 0.0;
            }
            double product = 1.0;
            foreach (double value in values)
            {
                product *= value;
            }
            return Finite(product);
        }

        internal static object xBoWrNQKp(double[] values)
        {
            return Product(values);
        }

        /// <summary>
        /// The sum of the values.
        /// </summary>
        internal static object Sum(double[] values)
        {
            double sum = 0.0;
            foreach (double value in values)
            {
                sum += value;
            }
            return sum;
        }

        internal static object eye(double[] values)
        {
            return Sum(values);
        }

        internal static object eyi(double[] values)
        {
            return Sum(values);
        }

        /// <summary>
        /// The sample variance; #DIV/0! for fewer than two values.
        /// </summary>
        internal static object Variance(double[] values)
        {
            if (values.Length < 2)
            {
                return ErrorValue.Div0;
            }
            return SquaredDeviations(values) / (values.Length - 1);
        }

        internal static object eyf(double[] values)
        {
            return Variance(values);
        }

        /// <summary>
        /// The population variance; #DIV/0! for none.
        /// </summary>
        internal static object VariancePopulation(double[] values)
        {
            if (values.Length == 0)
            {
                return ErrorValue.Div0;
            }
            return SquaredDeviations(values) / values.Length;
        }

        internal static object o6QFEKcxp(double[] values)
        {
            return VariancePopulation(values);
        }

        /// <summary>
        /// The sample standard deviation; #DIV/0! for fewer than two values.
        /// </summary>
        internal static object StandardDeviation(double[] values)
        {
            object variance = Variance(values);
            return variance is double ? (object)Math.Sqrt((double)variance) : variance;
        }

        internal static object vKlVkYcWb(double[] values)
        {
            return StandardDeviation(values);
        }

        /// <summary>
        /// The population standard deviation; #DIV/0! for none.
        /// </summary>
        internal static object StandardDeviationPopulation(double[] values)
        {
            object variance = VariancePopulation(values);
            return variance is double ? (object)Math.Sqrt((double)variance) : variance;
        }

        internal static object rcW5bZuPK(double[] values)
        {
            return StandardDeviationPopulation(values);
        }

        /// <summary>
        /// The mean of the values left after the given fraction is cut off, half at each end;
        /// #NUM! for a fraction outside [0, 1) or no values.
        /// </summary>
        internal static object TrimMean(double[] values, double percent)
        {
            if (percent < 0 || percent >= 1 || values.Length == 0)
            {
                return ErrorValue.Num;
            }
            double[] sorted = (double[])values.Clone();
            Array.Sort(sorted);
            int cut = (int)Math.Floor(sorted.Length * percent / 2.0);
            double sum = 0.0;
            for (int i = cut; i < sorted.Length - cut; i++)
            {
                sum += sorted[i];
            }
            return sum / (sorted.Length - 2 * cut);
        }

        internal static object eyj(double[] values, double percent)
        {
            return TrimMean(values, percent);
        }

        #endregion

        #region two series

        /// <summary>
        /// The correlation coefficient of two series of one length, from -1 to 1; #N/A for
        /// different lengths, #DIV/0! for fewer than two pairs or a series that does not vary.
        /// </summary>
        internal static object Correlation(double[] first, double[] second)
        {
            if (first.Length != second.Length)
            {
                return ErrorValue.NA;
            }
            bool failed;
            double correlation = kS9AGlaHK(first, second, out failed);
            return failed ? (object)ErrorValue.Div0 : correlation;
        }

        /// <summary>
        /// The slope of the regression line of ys on xs; #N/A for different lengths,
        /// #DIV/0! when the xs do not vary.
        /// </summary>
        internal static object Slope(double[] ys, double[] xs)
        {
            double slope;
            double intercept;
            object error = Regression(ys, xs, out slope, out intercept);
            return error ?? (object)slope;
        }

        /// <summary>
        /// The covariance of two series of one length, the mean product of their deviations
        /// from their means; #N/A for different lengths, #DIV/0! for none.
        /// </summary>
        internal static object Covariance(double[] ys, double[] xs)
        {
            if (ys.Length != xs.Length)
            {
                return ErrorValue.NA;
            }
            if (ys.Length == 0)
            {
                return ErrorValue.Div0;
            }
            double meanY = Mean(ys);
            double meanX = Mean(xs);
            double sum = 0.0;
            for (int i = 0; i < ys.Length; i++)
            {
                sum += (ys[i] - meanY) * (xs[i] - meanX);
            }
            return sum / ys.Length;
        }

        /// <summary>
        /// The value that the regression line of ys on xs gives at x.
        /// </summary>
        internal static object Lh5iRBIxQ(double x, double[] ys, double[] xs)
        {
            double slope;
            double intercept;
            object error = Regression(ys, xs, out slope, out intercept);
            return error ?? (object)(intercept + slope * x);
        }

        /// <summary>
        /// The standard error of the ys predicted from the xs; #DIV/0! for fewer than
        /// three pairs or xs that do not vary.
        /// </summary>
        internal static object StandardErrorYX(double[] ys, double[] xs)
        {
            if (ys.Length != xs.Length)
            {
                return ErrorValue.NA;
            }
            int n = ys.Length;
            if (n < 3)
            {
                return ErrorValue.Div0;
            }
            double meanX = Mean(xs);
            double meanY = Mean(ys);
            double sxx = 0.0;
            double syy = 0.0;
            double sxy = 0.0;
            for (int i = 0; i < n; i++)
            {
                sxx += (xs[i] - meanX) * (xs[i] - meanX);
                syy += (ys[i] - meanY) * (ys[i] - meanY);
                sxy += (xs[i] - meanX) * (ys[i] - meanY);
            }
            if (sxx == 0)
            {
                return ErrorValue.Div0;
            }
            return Math.Sqrt(Math.Max(0.0, (syy - sxy * sxy / sxx) / (n - 2)));
        }

        /// <summary>
        /// The correlation coefficient of two series, pair by pair up to the shorter one. failed
        /// is set, and NaN given, for fewer than two pairs or a series that does not vary.
        /// </summary>
        internal static double kS9AGlaHK(double[] first, double[] second, out bool failed)
        {
            failed = true;
            int n = Math.Min(first.Length, second.Length);
            if (n < 2)
            {
                return double.NaN;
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
            if (sxx == 0 || syy == 0)
            {
                return double.NaN;
            }
            failed = false;
            return sxy / Math.Sqrt(sxx * syy);
        }

        #endregion

        #region ranks and tests

        /// <summary>
        /// The rank of x among the values as a fraction from 0 to 1, interpolated between
        /// neighbours and cut to significance digits; #N/A when x lies outside the
        /// values, #NUM! for no values or a significance below 1.
        /// </summary>
        internal static object PercentRank(double[] values, double x, double significance)
        {
            int digits = (int)significance;
            if (values.Length == 0 || digits < 1)
            {
                return ErrorValue.Num;
            }
            double[] sorted = (double[])values.Clone();
            Array.Sort(sorted);
            int n = sorted.Length;
            if (x < sorted[0] || x > sorted[n - 1])
            {
                return ErrorValue.NA;
            }
            if (n == 1)
            {
                return 1.0;
            }
            double rank;
            int below = 0;
            while (below < n && sorted[below] < x)
            {
                below++;
            }
            if (sorted[below] == x)
            {
                rank = (double)below / (n - 1);
            }
            else
            {
                double low = sorted[below - 1];
                double high = sorted[below];
                rank = (below - 1 + (x - low) / (high - low)) / (n - 1);
            }
            double scale = Math.Pow(10, digits);
            return Math.Floor(rank * scale + 1e-9) / scale;
        }

        internal static object PercentRank(double[] values, double x)
        {
            return PercentRank(values, x, 3);
        }

        internal static object eyq(double[] values, double x, double significance)
        {
            return PercentRank(values, x, significance);
        }

        internal static object eyr(double[] values, double x)
        {
            return PercentRank(values, x);
        }

        /// <summary>
        /// The one-tailed probability of the z-test of the values against x, with sigma known or
        /// taken from the sample; #N/A for no values, #DIV/0! for no spread.
        /// </summary>
        internal static object ZTest(double[] values, double x, double sigma)
        {
            int n = values.Length;
            if (n == 0)
            {
                return ErrorValue.NA;
            }
            if (sigma <= 0)
            {
                return ErrorValue.Div0;
            }
            double z = (Mean(values) - x) / (sigma / Math.Sqrt(n));
            return 1.0 - NormalCdf(z);
        }

        internal static object ZTest(double[] values, double x)
        {
            if (values.Length < 2)
            {
                return ErrorValue.Div0;
            }
            return ZTest(values, x, Math.Sqrt(SquaredDeviations(values) / (values.Length - 1)));
        }

        internal static object d9rN8PAph6(double[] values, double x, double sigma)
        {
            return ZTest(values, x, sigma);
        }

        internal static object p3dNSeHVAj(double[] values, double x)
        {
            return ZTest(values, x);
        }

        #endregion

        #region distributions

        /// <summary>
        /// The half width of the confidence interval of a mean; #NUM! for alpha
        /// outside (0, 1), a deviation not above 0 or a size below 1.
        /// </summary>
        internal static object Confidence(double alpha, double deviation, int size)
        {
            if (alpha <= 0 || alpha >= 1 || deviation <= 0 || size < 1)
            {
                return ErrorValue.Num;
            }
            return NormalInverse(1 - alpha / 2) * deviation / Math.Sqrt(size);
        }

        internal static object gVYUQY4CB(double alpha, double deviation, int size)
        {
            return Confidence(alpha, deviation, size);
        }

        /// <summary>
        /// The smallest number of successes whose cumulative binomial probability reaches alpha;
        /// #NUM! for arguments out of range.
        /// </summary>
        internal static object CritBinom(int trials, double probability, double alpha)
        {
            if (trials < 0 || probability < 0 || probability > 1 || alpha < 0 || alpha > 1)
            {
                return ErrorValue.Num;
            }
            double cumulative = 0.0;
            for (int k = 0; k <= trials; k++)
            {
                cumulative += Math.Exp(LogCombinations(trials, k) + LogPower(probability, k) + LogPower(1 - probability, trials - k));
                if (cumulative >= alpha - 1e-12)
                {
                    return (double)k;
                }
            }
            return (double)trials;
        }

        internal static object SmKCSvwWP(int trials, double probability, double alpha)
        {
            return CritBinom(trials, probability, alpha);
        }

        /// <summary>
        /// The Fisher transformation; #NUM! outside (-1, 1).
        /// </summary>
        internal static object Fisher(double x)
        {
            if (x <= -1 || x >= 1)
            {
                return ErrorValue.Num;
            }
            return 0.5 * Math.Log((1 + x) / (1 - x));
        }

        internal static object QUk2j4kSU(double x)
        {
            return Fisher(x);
        }

        /// <summary>
        /// The inverse of the Fisher transformation.
        /// </summary>
        internal static object FisherInv(double y)
        {
            double e = Math.Exp(2 * y);
            if (double.IsInfinity(e))
            {
                return 1.0;
            }
            return (e - 1) / (e + 1);
        }

        internal static object gswsLZgt5(double y)
        {
            return FisherInv(y);
        }

        /// <summary>
        /// The natural logarithm of the gamma function; #NUM! for x not above 0.
        /// </summary>
        internal static object GammaLn(double x)
        {
            if (x <= 0)
            {
                return ErrorValue.Num;
            }
            return LogGamma(x);
        }

        internal static object eyp(double x)
        {
            return GammaLn(x);
        }

        /// <summary>
        /// The hypergeometric probability of sampleSuccesses in a sample of sampleSize drawn
        /// from a population of populationSize holding populationSuccesses.
        /// </summary>
        internal static object HypGeomDist(double sampleSuccesses, double sampleSize, double populationSuccesses, double populationSize)
        {
            int x = (int)sampleSuccesses;
            int n = (int)sampleSize;
            int m = (int)populationSuccesses;
            int total = (int)populationSize;
            if (x < 0 || x > n || x > m || n > total || m > total || n - x > total - m || total <= 0 || n <= 0 || m <= 0)
            {
                return ErrorValue.Num;
            }
            return Math.Exp(LogCombinations(m, x) + LogCombinations(total - m, n - x) - LogCombinations(total, n));
        }

        internal static object i50NNmWB00(double sampleSuccesses, double sampleSize, double populationSuccesses, double populationSize)
        {
            return HypGeomDist(sampleSuccesses, sampleSize, populationSuccesses, populationSize);
        }

        /// <summary>
        /// The inverse of the lognormal distribution; #NUM! for p outside (0, 1) or a
        /// deviation not above 0.
        /// </summary>
        internal static object LogInv(double probability, double mean, double deviation)
        {
            if (probability <= 0 || probability >= 1 || deviation <= 0)
            {
                return ErrorValue.Num;
            }
            return Math.Exp(mean + deviation * NormalInverse(probability));
        }

        internal static object BQvfnv2Y6(double probability, double mean, double deviation)
        {
            return LogInv(probability, mean, deviation);
        }

        /// <summary>
        /// The cumulative lognormal distribution; #NUM! for x or the deviation not
        /// above 0.
        /// </summary>
        internal static object LogNormDist(double x, double mean, double deviation)
        {
            if (x <= 0 || deviation <= 0)
            {
                return ErrorValue.Num;
            }
            return NormalCdf((Math.Log(x) - mean) / deviation);
        }

        internal static object fprceJdUN(double x, double mean, double deviation)
        {
            return LogNormDist(x, mean, deviation);
        }

        /// <summary>
        /// The probability of failures before the successes-th success; #NUM! for
        /// arguments out of range.
        /// </summary>
        internal static object NegBinomDist(double failures, double successes, double probability)
        {
            int f = (int)failures;
            int s = (int)successes;
            if (f < 0 || s < 1 || probability < 0 || probability > 1)
            {
                return ErrorValue.Num;
            }
            return Math.Exp(LogCombinations(f + s - 1, s - 1) + LogPower(probability, s) + LogPower(1 - probability, f));
        }

        internal static object JSINZS4xKD(double failures, double successes, double probability)
        {
            return NegBinomDist(failures, successes, probability);
        }

        /// <summary>
        /// The number of ordered selections of chosen items out of count; #NUM! when
        /// chosen exceeds count or either is negative.
        /// </summary>
        internal static object Permut(double count, double chosen)
        {
            double n = Math.Floor(count);
            double k = Math.Floor(chosen);
            if (n < 0 || k < 0 || n < k)
            {
                return ErrorValue.Num;
            }
            double result = 1.0;
            for (double i = n - k + 1; i <= n; i++)
            {
                result *= i;
            }
            return Finite(result);
        }

        internal static object BQJLZj16s(double count, double chosen)
        {
            return Permut(count, chosen);
        }

        /// <summary>
        /// How many deviations x lies from the mean; #NUM! for a deviation not
        /// above 0.
        /// </summary>
        internal static object Standardize(double x, double mean, double deviation)
        {
            if (deviation <= 0)
            {
                return ErrorValue.Num;
            }
            return (x - mean) / deviation;
        }

        internal static object eyh(double x, double mean, double deviation)
        {
            return Standardize(x, mean, deviation);
        }

        /// <summary>
        /// The Weibull distribution, cumulative or its density; #NUM! for x below 0 or
        /// a shape or scale not above 0.
        /// </summary>
        internal static object Weibull(double x, double alpha, double beta, bool cumulative)
        {
            if (x < 0 || alpha <= 0 || beta <= 0)
            {
                return ErrorValue.Num;
            }
            double power = Math.Pow(x / beta, alpha);
            if (cumulative)
            {
                return 1 - Math.Exp(-power);
            }
            return alpha / Math.Pow(beta, alpha) * Math.Pow(x, alpha - 1) * Math.Exp(-power);
        }

        internal static object eyg(double x, double alpha, double beta, bool cumulative)
        {
            return Weibull(x, alpha, beta, cumulative);
        }

        #endregion

        #region special functions

        private static object Finite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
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

        private static double SquaredDeviations(double[] values)
        {
            double mean = Mean(values);
            double sum = 0.0;
            foreach (double value in values)
            {
                sum += (value - mean) * (value - mean);
            }
            return sum;
        }

        private static object Regression(double[] ys, double[] xs, out double slope, out double intercept)
        {
            slope = 0;
            intercept = 0;
            if (ys.Length != xs.Length)
            {
                return ErrorValue.NA;
            }
            if (ys.Length == 0)
            {
                return ErrorValue.Div0;
            }
            double meanX = Mean(xs);
            double meanY = Mean(ys);
            double sxx = 0.0;
            double sxy = 0.0;
            for (int i = 0; i < xs.Length; i++)
            {
                sxx += (xs[i] - meanX) * (xs[i] - meanX);
                sxy += (xs[i] - meanX) * (ys[i] - meanY);
            }
            if (sxx == 0)
            {
                return ErrorValue.Div0;
            }
            slope = sxy / sxx;
            intercept = meanY - slope * meanX;
            return null;
        }

        private static double LogPower(double value, int power)
        {
            if (power == 0)
            {
                return 0.0;
            }
            return power * Math.Log(value);
        }

        /// <summary>
        /// The logarithm of the number of ways to choose k items out of n.
        /// </summary>
        internal static double LogCombinations(int n, int k)
        {
            return LogGamma(n + 1.0) - LogGamma(k + 1.0) - LogGamma(n - k + 1.0);
        }

        /// <summary>
        /// The natural logarithm of the gamma function, by the Lanczos approximation.
        /// </summary>
        internal static double LogGamma(double x)
        {
            if (x < 0.5)
            {
                return Math.Log(Math.PI / Math.Abs(Math.Sin(Math.PI * x))) - LogGamma(1 - x);
            }
            double[] coefficients =
            {
                0.99999999999980993, 676.5203681218851, -1259.1392167224028, 771.32342877765313,
                -176.61502916214059, 12.507343278686905, -0.13857109526572012,
                9.9843695780195716e-6, 1.5056327351493116e-7
            };
            x -= 1;
            double sum = coefficients[0];
            for (int i = 1; i < coefficients.Length; i++)
            {
                sum += coefficients[i] / (x + i);
            }
            double t = x + 7.5;
            return 0.5 * Math.Log(2 * Math.PI) + (x + 0.5) * Math.Log(t) - t + Math.Log(sum);
        }

        /// <summary>
        /// The regularized lower incomplete gamma function P(a, x).
        /// </summary>
        internal static double RegularizedGammaP(double a, double x)
        {
            if (x <= 0)
            {
                return 0.0;
            }
            if (x < a + 1)
            {
                double term = 1.0 / a;
                double sum = term;
                for (int n = 1; n < 1000; n++)
                {
                    term *= x / (a + n);
                    sum += term;
                    if (Math.Abs(term) < Math.Abs(sum) * 1e-16)
                    {
                        break;
                    }
                }
                return sum * Math.Exp(-x + a * Math.Log(x) - LogGamma(a));
            }
            double b = x + 1 - a;
            double c = 1.0 / 1e-300;
            double d = 1.0 / b;
            double h = d;
            for (int i = 1; i < 1000; i++)
            {
                double an = -i * (i - a);
                b += 2;
                d = an * d + b;
                if (Math.Abs(d) < 1e-300)
                {
                    d = 1e-300;
                }
                c = b + an / c;
                if (Math.Abs(c) < 1e-300)
                {
                    c = 1e-300;
                }
                d = 1.0 / d;
                double delta = d * c;
                h *= delta;
                if (Math.Abs(delta - 1) < 1e-16)
                {
                    break;
                }
            }
            return 1.0 - Math.Exp(-x + a * Math.Log(x) - LogGamma(a)) * h;
        }

        /// <summary>
        /// The regularized incomplete beta function I_x(a, b).
        /// </summary>
        internal static double RegularizedBeta(double x, double a, double b)
        {
            if (x <= 0)
            {
                return 0.0;
            }
            if (x >= 1)
            {
                return 1.0;
            }
            double front = Math.Exp(LogGamma(a + b) - LogGamma(a) - LogGamma(b) + a * Math.Log(x) + b * Math.Log(1 - x));
            if (x < (a + 1) / (a + b + 2))
            {
                return front * BetaFraction(x, a, b) / a;
            }
            return 1.0 - front * BetaFraction(1 - x, b, a) / b;
        }

        private static double BetaFraction(double x, double a, double b)
        {
            double qab = a + b;
            double qap = a + 1;
            double qam = a - 1;
            double c = 1.0;
            double d = 1.0 - qab * x / qap;
            if (Math.Abs(d) < 1e-300)
            {
                d = 1e-300;
            }
            d = 1.0 / d;
            double h = d;
            for (int m = 1; m < 1000; m++)
            {
                int m2 = 2 * m;
                double aa = m * (b - m) * x / ((qam + m2) * (a + m2));
                d = 1.0 + aa * d;
                if (Math.Abs(d) < 1e-300)
                {
                    d = 1e-300;
                }
                c = 1.0 + aa / c;
                if (Math.Abs(c) < 1e-300)
                {
                    c = 1e-300;
                }
                d = 1.0 / d;
                h *= d * c;
                aa = -(a + m) * (qab + m) * x / ((a + m2) * (qap + m2));
                d = 1.0 + aa * d;
                if (Math.Abs(d) < 1e-300)
                {
                    d = 1e-300;
                }
                c = 1.0 + aa / c;
                if (Math.Abs(c) < 1e-300)
                {
                    c = 1e-300;
                }
                d = 1.0 / d;
                double delta = d * c;
                h *= delta;
                if (Math.Abs(delta - 1.0) < 1e-16)
                {
                    break;
                }
            }
            return h;
        }

        /// <summary>
        /// The standard normal cumulative distribution.
        /// </summary>
        internal static double NormalCdf(double z)
        {
            double half = 0.5 * RegularizedGammaP(0.5, z * z / 2.0);
            return z >= 0 ? 0.5 + half : 0.5 - half;
        }

        /// <summary>
        /// The inverse of the standard normal cumulative distribution, by a rational
        /// approximation refined with one Newton step.
        /// </summary>
        internal static double NormalInverse(double p)
        {
            double[] a = { -3.969683028665376e+01, 2.209460984245205e+02, -2.759285104469687e+02, 1.383577518672690e+02, -3.066479806614716e+01, 2.506628277459239e+00 };
            double[] b = { -5.447609879822406e+01, 1.615858368580409e+02, -1.556989798598866e+02, 6.680131188771972e+01, -1.328068155288572e+01 };
            double[] c = { -7.784894002430293e-03, -3.223964580411365e-01, -2.400758277161838e+00, -2.549732539343734e+00, 4.374664141464968e+00, 2.938163982698783e+00 };
            double[] d = { 7.784695709041462e-03, 3.224671290700398e-01, 2.445134137142996e+00, 3.754408661907416e+00 };
            double x;
            if (p < 0.02425)
            {
                double q = Math.Sqrt(-2 * Math.Log(p));
                x = (((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
            }
            else if (p > 1 - 0.02425)
            {
                double q = Math.Sqrt(-2 * Math.Log(1 - p));
                x = -(((((c[0] * q + c[1]) * q + c[2]) * q + c[3]) * q + c[4]) * q + c[5]) / ((((d[0] * q + d[1]) * q + d[2]) * q + d[3]) * q + 1);
            }
            else
            {
                double q = p - 0.5;
                double r = q * q;
                x = (((((a[0] * r + a[1]) * r + a[2]) * r + a[3]) * r + a[4]) * r + a[5]) * q / (((((b[0] * r + b[1]) * r + b[2]) * r + b[3]) * r + b[4]) * r + 1);
            }
            double error = NormalCdf(x) - p;
            double density = Math.Exp(-x * x / 2) / Math.Sqrt(2 * Math.PI);
            if (density > 0)
            {
                x -= error / density;
            }
            return x;
        }

        #endregion
        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object A76NJEmFP9(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object bVvO4O8Bu(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object cDmM7j3DJ(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object EvaluatePair(double[][] first, double[][] second)
        {
            return ErrorValue.Name;
        }

        internal static object eyk(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object eyn(double[] first, double[] second)
        {
            return ErrorValue.Name;
        }

        internal static object Fit(double[] first, double[] second, double number)
        {
            return ErrorValue.Name;
        }

        internal static object FitWithOption(double[] first, double[] second, double number, double option)
        {
            return ErrorValue.Name;
        }

        internal static object Forecast(double[] first, double[] second, double number)
        {
            return ErrorValue.Name;
        }

        internal static object Forecast(double[] first, double[] second, double number, double option)
        {
            return ErrorValue.Name;
        }

        internal static object J4yDYrasx(double[] first, double[] second)
        {
            return ErrorValue.Name;
        }

        internal static object PairedStatistic(double[][] first, double[][] second)
        {
            return ErrorValue.Name;
        }

        internal static object PwkI4Se8E(double[] values)
        {
            return ErrorValue.Name;
        }

        internal static object rYdr5N98y(double[] first, double[] second)
        {
            return ErrorValue.Name;
        }

        internal static object TDUtyf5hy(double[] first, double[] second)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
