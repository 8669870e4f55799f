namespace YsINuh9lFSGL92TaYST
{
    /// <summary>
    /// A function of one variable with its derivative, whose roots are solved for.
    /// </summary>
    internal abstract class ScalarFunction
    {
        public abstract double Evaluate(double x);

        public abstract double Derivative(double x);
    }
}
