namespace RootSolving
{
    /// <summary>
    /// A function of one variable with its derivative, whose roots are solved for.
    /// </summary>
    internal abstract class ScalarFunction
    {
        public abstract double Evaluate(double x);

        public abstract double Derivative(double x);

        /// <summary>
        /// Newton's method from guess: steps x - Evaluate(x) / Derivative(x) until a step is
        /// smaller than tolerance. status is 0 when it converged, 2 when a step could not be taken
        /// (a zero or non-finite derivative or value, which a caller may retry from another
        /// guess) and 1 when maxIterations steps did not converge; the last point is returned.
        /// </summary>
        internal double TD2NIffpX(double guess, double tolerance, int maxIterations, out int status)
        {
            double x = guess;
            for (int i = 0; i < maxIterations; i++)
            {
                double value = Evaluate(x);
                double slope = Derivative(x);
                if (slope == 0.0 || double.IsNaN(slope) || double.IsInfinity(slope) || double.IsNaN(value) || double.IsInfinity(value))
                {
                    status = 2;
                    return x;
                }
                double next = x - value / slope;
                if (double.IsNaN(next) || double.IsInfinity(next))
                {
                    status = 2;
                    return x;
                }
                if (System.Math.Abs(next - x) < tolerance)
                {
                    status = 0;
                    return next;
                }
                x = next;
            }
            status = 1;
            return x;
        }
    }
}
