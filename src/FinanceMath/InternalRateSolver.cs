/*
 * Finds the internal rate of return of a cash-flow series. Solve stores the flows in fields that
 * Evaluate (net present value at a rate) and Derivative (its slope) read during an iterative
 * search from a guess. A failed or out-of-range result gives ErrorValue.Num.
 */
using ErrorValues2;
using Resources2;
using Runtime3;

namespace FinanceMath
{
    internal class InternalRateSolver : RootSolving.ScalarFunction
    {
        private double initialFlow;
        private double[] cashFlows;

        public InternalRateSolver() // 构造函数
        {
            Bootstrap.Initialize();
        }

        /// <summary>
        /// Slope of Evaluate: flow i adds -(i+1)·flow/(1+rate)^(i+2), so the factor starts at the
        /// square.
        /// </summary>
        public override double Derivative(double rate)
        {
            var result = 0.0;
            var discountFactor = (1.0 + rate) * (1.0 + rate);
            for (var i = 0; i < cashFlows.Length; i++)
            {
                result -= (i + 1) * cashFlows[i] / discountFactor;
                discountFactor *= 1.0 + rate;
            }

            return result;
        }

        /// <summary>
        /// The first flow is not discounted, and array flow i is divided by (1+rate)^(i+1). For
        /// example, at rate 0.1 the first entry is divided by 1.1.
        /// </summary>
        public override double Evaluate(double rate)
        {
            var result = initialFlow;
            var discountFactor = 1.0 + rate;
            for (var i = 0; i < cashFlows.Length; i++)
            {
                result += cashFlows[i] / discountFactor;
                discountFactor *= 1.0 + rate;
            }

            return result;
        }

        internal object Solve(double firstFlow, double[] flows, double guess)
        {
            if (FeatureFlags.iew(20784))
            {
                guess = 0.1;
            }
            else
            {
                initialFlow = firstFlow;
                cashFlows = flows;
                var total = firstFlow;
                for (var i = 0; i < flows.Length; i++)
                {
                    total += flows[i];
                }

                // A zero sum means net present value is zero at rate 0, so 0 is already a root.
                if (total == 0.0)
                {
                    return 0.0;
                }

                if (total > 0.0 && guess < 0.0)
                {
                    guess = 0.1;
                }
            }

            var rate = 0.0;
            var status = 1;
            rate = TD2NIffpX(guess, 1E-05, 60, out status);
            // Status 2 triggers one retry from half the guess, and only status 0 is accepted.
            if (status == 2)
            {
                rate = TD2NIffpX(guess / 2.0, 1E-05, 60, out status);
            }

            if (status == 0)
            {
                // Rates below -1 make 1+rate negative and are rejected.
                if (rate + 1.0 < 0.0)
                {
                    return ErrorValue.Num;
                }

                return rate;
            }

            return ErrorValue.Num;
        }
    }
}
