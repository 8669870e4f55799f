using System;

namespace InterestSolverMath
{
	/// <summary>
	/// Annuity equation whose root is the interest rate.
	/// </summary>
	internal class AmortizationFunction : RootSolving.ScalarFunction
    {
        /// <summary>
        /// Fields are set by Solve and are read by Evaluate and Derivative during the
        /// iteration.
        /// </summary>
        double m_dbl_nCount;
        double m_dbl_fPmt;
        double m_dbl_cost;
        double m_dbl_fv;
        double m_dbl_fType;

        public AmortizationFunction()
        {
        }
      
        /// <summary>
        /// Calculates the derivative of the equation at the given rate.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public override double Derivative(double x)
        {
            double pow = Math.Pow(1 + x, m_dbl_nCount - 1);

            // This term divides by x squared, so a rate of exactly zero yields an infinity or NaN.
            double payments = (m_dbl_cost / (x * x));

            return
                ((m_dbl_nCount * (m_dbl_fPmt) +
                    m_dbl_nCount * m_dbl_cost * (m_dbl_fType + 1.0 / x) -
                    m_dbl_cost / x - payments) * pow + payments);
        }

        /// <summary>
        /// Calculates the value of the equation at the given rate.
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        public override double Evaluate(double x)
        {
            // The division by x makes a zero rate undefined here as well.
            double pow = Math.Pow(1 + x, m_dbl_nCount);
            return
                (m_dbl_fPmt * pow + m_dbl_cost * (1 + x * m_dbl_fType) * (pow - 1) / x +
                    m_dbl_fv);
        }

        /// <summary>
        /// Solves the equation for the rate, starting from the given guess.
        /// </summary>
        /// <param name="dbl_nCount"></param>
        /// <param name="dbl_cost"></param>
        /// <param name="dbl_fPmt"></param>
        /// <param name="dbl_fv"></param>
        /// <param name="dbl_fType"></param>
        /// <param name="x"></param>
        /// <returns></returns>
        internal object Solve
            (double dbl_nCount, double dbl_cost, 
            double dbl_fPmt, double dbl_fv, double dbl_fType, double x)
        {
            m_dbl_nCount = dbl_nCount;
            m_dbl_cost = dbl_cost;
            m_dbl_fPmt = dbl_fPmt;
            m_dbl_fv = dbl_fv;
            m_dbl_fType = dbl_fType;

            int itr = 0;
            // The solver gets a tolerance of 1e-7 and at most 20 iterations; a nonzero itr means
            // no root, and the fallback value is returned instead.
            object result = TD2NIffpX(x, 0.0000001, 20, out itr);
            if (itr == 0)
                return result;
            return Resources2.FeatureFlags.IUuZohKNx(574052);
        }
    }

}
