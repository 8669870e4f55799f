using System;
using ErrorValue = ErrorValues2.ErrorValue;
using Bonds = FinancialLibrary.StatisticsFunctions;

namespace FormulaStatistics
{
    /// <summary>
    /// Statistical and financial helpers of the formula functions.
    /// </summary>
    /// <remarks>
    /// The first evaluator's table of bond, coupon and depreciation functions calls these
    /// under obfuscated names in the branches where the second evaluator's table calls
    /// FinancialLibrary.StatisticsFunctions by readable names (same order, same arguments);
    /// they forward. The loan functions take a rate per period, the number of periods, the
    /// present value (positive for money received), the future value and the payment type (0 at
    /// the end of a period, 1 at its beginning); payments made come out negative.
    /// </remarks>
    internal static class StatisticsFunctions
    {
        #region loans

        /// <summary>
        /// The interest part of the payment of period per.
        /// </summary>
        internal static object InterestPayment(double rate, double per, double nper, double pv, double fv, double type)
        {
            if (nper <= 0)
            {
                return ErrorValue.Num;
            }
            double due = type != 0 ? 1.0 : 0.0;
            if (rate == 0 || (due == 1.0 && per == 1))
            {
                return 0.0;
            }
            double payment = Payment(rate, nper, pv, fv, due);
            double balance = FutureValue(rate, per - 1, payment, pv, due);
            double interest = balance * rate;
            if (due == 1.0)
            {
                interest /= 1.0 + rate;
            }
            return Finite(interest);
        }

        internal static object NHqz1fEwZ(double rate, double per, double nper, double pv, double fv, double type)
        {
            return InterestPayment(rate, per, nper, pv, fv, type);
        }

        /// <summary>
        /// The principal part of the payment of period per: the payment less its interest part.
        /// </summary>
        internal static object PeriodPayment(double rate, double period, double periodCount, double presentValue, double futureValue, double paymentType)
        {
            object interest = InterestPayment(rate, period, periodCount, presentValue, futureValue, paymentType);
            if (!(interest is double))
            {
                return interest;
            }
            double payment = Payment(rate, periodCount, presentValue, futureValue, paymentType != 0 ? 1.0 : 0.0);
            return Finite(payment - (double)interest);
        }

        internal static object SU4NJbP5al(double rate, double period, double periodCount, double presentValue, double futureValue, double paymentType)
        {
            return PeriodPayment(rate, period, periodCount, presentValue, futureValue, paymentType);
        }

        /// <summary>
        /// The rate per period of a loan (StatisticsCore holds the solver).
        /// </summary>
        internal static object SolveRate(double periods, double payment, double presentValue, double futureValue, double type, double guess)
        {
            return StatisticsCore.StatisticsFunctions.CalculateDepreciation(periods, payment, presentValue, futureValue, type, guess);
        }

        /// <summary>
        /// The payment per period of a loan (EvaluatePmt: rate, periods, present value, future
        /// value and the type, which the handler has already made 0 or 1).
        /// </summary>
        internal static object bbd(double rate, double periods, double presentValue, double futureValue, double type)
        {
            if (periods == 0)
            {
                return ErrorValue.Num;
            }
            return Finite(Payment(rate, periods, presentValue, futureValue, type != 0 ? 1.0 : 0.0));
        }

        /// <summary>
        /// The second evaluator's handler at the position of EvaluatePmt, with the same argument
        /// count, order and type normalisation (its own argument names do not match those of
        /// the payment; the first evaluator's do).
        /// </summary>
        internal static object PaymentSchedule(double rate, double periods, double presentValue, double futureValue, double type)
        {
            return bbd(rate, periods, presentValue, futureValue, type);
        }

        /// <summary>
        /// The constant payment that pays off pv down to fv over nper periods.
        /// </summary>
        private static double Payment(double rate, double nper, double pv, double fv, double due)
        {
            if (rate == 0)
            {
                return -(pv + fv) / nper;
            }
            double growth = Math.Pow(1.0 + rate, nper);
            return -(pv * growth + fv) * rate / ((1.0 + rate * due) * (growth - 1.0));
        }

        /// <summary>
        /// The value after periods periods of pv with payments of payment.
        /// </summary>
        private static double FutureValue(double rate, double periods, double payment, double pv, double due)
        {
            if (rate == 0)
            {
                return -(pv + payment * periods);
            }
            double growth = Math.Pow(1.0 + rate, periods);
            return -(pv * growth + payment * (1.0 + rate * due) * (growth - 1.0) / rate);
        }

        private static object Finite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
        }

        #endregion

        #region declining balance

        /// <summary>
        /// The depreciation of period period by the declining balance at factor / life a period
        /// (EvaluateDepreciation: an omitted factor is 2; the handler gives #DIV/0! for a life of
        /// 0), never taking the value below salvage.
        /// </summary>
        internal static object Calculate(double cost, double salvage, double life, double period, double factor)
        {
            if (cost < 0 || salvage < 0 || life <= 0 || period <= 0 || factor <= 0 || period > life)
            {
                return ErrorValue.Num;
            }
            double rate = Math.Min(factor / life, 1.0);
            double before = cost * Math.Pow(1.0 - rate, period - 1.0);
            return Finite(Math.Max(0.0, Math.Min(before * rate, before - salvage)));
        }

        /// <summary>
        /// The first evaluator's handler at the position of the second's (same checks and
        /// defaults).
        /// </summary>
        internal static object vwAN9H8WMH(double cost, double salvage, double life, double period, double factor)
        {
            return Calculate(cost, salvage, life, period, factor);
        }

        /// <summary>
        /// The depreciation from period start to period end by the declining balance at factor /
        /// life (2 when omitted), switching to straight-line over the rest of the life when that
        /// gives more, unless noSwitch is set. Parts of a period count in proportion.
        /// </summary>
        internal static object Ie7NhUC6sF(double cost, double salvage, double life, double start, double end, double factor, bool noSwitch)
        {
            if (cost < 0 || salvage < 0 || life <= 0 || start < 0 || end < start || end > life || factor <= 0)
            {
                return ErrorValue.Num;
            }
            double rate = Math.Min(factor / life, 1.0);
            double value = cost;
            double total = 0.0;
            bool straight = false;
            double straightAmount = 0.0;
            for (int k = 0; k < Math.Ceiling(end); k++)
            {
                double amount;
                if (straight)
                {
                    amount = straightAmount;
                }
                else
                {
                    amount = Math.Min(value * rate, Math.Max(0.0, value - salvage));
                    double remaining = life - k;
                    if (!noSwitch && remaining > 0)
                    {
                        double line = Math.Max(0.0, value - salvage) / remaining;
                        if (line > amount)
                        {
                            straight = true;
                            straightAmount = line;
                            amount = line;
                        }
                    }
                }
                amount = Math.Min(amount, Math.Max(0.0, value - salvage));
                double overlap = Math.Min(end, k + 1) - Math.Max(start, k);
                if (overlap > 0)
                {
                    total += amount * overlap;
                }
                value -= amount;
            }
            return Finite(total);
        }

        #endregion

        #region ranks

        /// <summary>
        /// The rank of number among values, 1 for the largest; equal values share a rank. #N/A
        /// when number is not among them.
        /// </summary>
        internal static object Rank(double number, double[] values)
        {
            int larger = 0;
            bool found = false;
            foreach (double value in values)
            {
                if (value > number)
                {
                    larger++;
                }
                else if (value == number)
                {
                    found = true;
                }
            }
            if (!found)
            {
                return ErrorValue.NA;
            }
            return (double)(larger + 1);
        }

        internal static object HKQN4NbA59(double number, double[] values)
        {
            return Rank(number, values);
        }

        #endregion

        #region bonds, coupons and depreciation

        internal static object qVUmkAiba(double cost, DateTime datePurchased, DateTime firstPeriod, double salvage, double period, double rate, int basis)
        {
            return Bonds.AmorDegrc(cost, datePurchased, firstPeriod, salvage, period, rate, basis);
        }

        internal static object GeJUdGGfl(double cost, DateTime datePurchased, DateTime firstPeriod, double salvage, double period, double rate, int basis)
        {
            return Bonds.AmorLinc(cost, datePurchased, firstPeriod, salvage, period, rate, basis);
        }

        internal static object WZAta847P(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return Bonds.CoupDayBs(settlement, maturity, frequency, basis);
        }

        internal static object TTBsurCXi(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return Bonds.CoupDays(settlement, maturity, frequency, basis);
        }

        internal static object C3t52hPnd(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return Bonds.CoupDaysNc(settlement, maturity, frequency, basis);
        }

        internal static object VKGx4Tb49(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return Bonds.CoupNcd(settlement, maturity, frequency, basis);
        }

        internal static object PbAWMQvL4(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return Bonds.CoupNum(settlement, maturity, frequency, basis);
        }

        internal static object bbc(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return Bonds.CoupPcd(settlement, maturity, frequency, basis);
        }

        internal static object aM5NEXuGJ5(double rate, double nper, double pv, double start, double end, double type)
        {
            return Bonds.CumIpmt(rate, nper, pv, start, end, type);
        }

        internal static object tHaNDRIvp1(double rate, double nper, double pv, double start, double end, double type)
        {
            return Bonds.CumPrinc(rate, nper, pv, start, end, type);
        }

        internal static object IISNKiUvuR(DateTime settlement, DateTime maturity, double pr, double redemption, int basis)
        {
            return Bonds.Disc(settlement, maturity, pr, redemption, basis);
        }

        internal static object M6RNMpWdFC(double fractionalDollar, double fraction)
        {
            return Bonds.DollarDe(fractionalDollar, fraction);
        }

        internal static object xw0No4FDp5(double decimalDollar, double fraction)
        {
            return Bonds.DollarFr(decimalDollar, fraction);
        }

        internal static object ktNwBCTUC(DateTime settlement, DateTime maturity, double coupon, double yld, int frequency, int basis)
        {
            return Bonds.Duration(settlement, maturity, coupon, yld, frequency, basis);
        }

        internal static object xahNdtkvkH(double nominalRate, int npery)
        {
            return Bonds.Effect(nominalRate, npery);
        }

        internal static object Ef9NGMEksv(DateTime settlement, DateTime maturity, double investment, double redemption, int basis)
        {
            return Bonds.IntRate(settlement, maturity, investment, redemption, basis);
        }

        internal static object uPENCH7YCJ(double rate, double per, double nper, double pv)
        {
            return Bonds.IsPmt(rate, per, nper, pv);
        }

        internal static object YZI6jj2Tu(DateTime settlement, DateTime maturity, double coupon, double yld, int frequency, int basis)
        {
            return Bonds.MDuration(settlement, maturity, coupon, yld, frequency, basis);
        }

        internal static object bbe(double effectRate, int npery)
        {
            return Bonds.Nominal(effectRate, npery);
        }

        /// <summary>
        /// The price of an odd-first-period bond as FinancialLibrary computes it, a double (NaN
        /// past the domain) for valid arguments: the yield objective subtracts it from its target.
        /// </summary>
        internal static object Uu8rKkNar(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double yld, int redemption, int frequency, int basis)
        {
            return Bonds.OddFirstPrice(settlement, maturity, issue, firstCoupon, rate, yld, redemption, frequency, basis);
        }

        internal static object NAw1QHR1Q(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double pr, int redemption, int frequency, int basis)
        {
            return Bonds.OddFYield(settlement, maturity, issue, firstCoupon, rate, pr, redemption, frequency, basis);
        }

        internal static object pflk5GPsl(DateTime settlement, DateTime maturity, DateTime lastInterest, double rate, double yld, int redemption, int frequency, int basis)
        {
            return Bonds.OddLPrice(settlement, maturity, lastInterest, rate, yld, redemption, frequency, basis);
        }

        internal static object YIQ0XgTSM(DateTime settlement, DateTime maturity, DateTime lastInterest, double rate, double pr, int redemption, int frequency, int basis)
        {
            return Bonds.OddLYield(settlement, maturity, lastInterest, rate, pr, redemption, frequency, basis);
        }

        internal static object u93q6pyjN(DateTime settlement, DateTime maturity, double rate, double yld, int redemption, int frequency, int basis)
        {
            return Bonds.Price(settlement, maturity, rate, yld, redemption, frequency, basis);
        }

        internal static object QfXgbZJ3Z(DateTime settlement, DateTime maturity, double discount, double redemption, int basis)
        {
            return Bonds.PriceDisc(settlement, maturity, discount, redemption, basis);
        }

        internal static object bba(DateTime settlement, DateTime maturity, DateTime issue, double rate, double yld, int basis)
        {
            return Bonds.PriceMat(settlement, maturity, issue, rate, yld, basis);
        }

        internal static object haMNiCRtuo(DateTime settlement, DateTime maturity, double investment, double discount, int basis)
        {
            return Bonds.Received(settlement, maturity, investment, discount, basis);
        }

        internal static object adCHRc9yb(DateTime settlement, DateTime maturity, double discount)
        {
            return Bonds.TBillEq(settlement, maturity, discount);
        }

        internal static object yKXliJYa2(DateTime settlement, DateTime maturity, double discount)
        {
            return Bonds.TBillPrice(settlement, maturity, discount);
        }

        internal static object JabXEqIVU(DateTime settlement, DateTime maturity, double pr)
        {
            return Bonds.TBillYield(settlement, maturity, pr);
        }

        internal static object bbb(DateTime settlement, DateTime maturity, double rate, double pr, double redemption, int frequency, int basis)
        {
            return Bonds.Yield(settlement, maturity, rate, pr, redemption, frequency, basis);
        }

        internal static object aNfIGOhxt(DateTime settlement, DateTime maturity, double pr, double redemption, int basis)
        {
            return Bonds.YieldDisc(settlement, maturity, pr, redemption, basis);
        }

        internal static object r84nU0ivc(DateTime settlement, DateTime maturity, DateTime issue, double rate, double pr, int basis)
        {
            return Bonds.YieldMat(settlement, maturity, issue, rate, pr, basis);
        }

        #endregion
        #region depreciation and accrued interest

        /// <summary>
        /// Fixed-declining-balance depreciation of a period (months of the first year 12 when
        /// omitted): the rate 1 - (salvage / cost)^(1 / life) rounded to three places; the first
        /// period takes the months' share of a year, and period life + 1 the rest of that year.
        /// </summary>
        internal static object nAgNPiE6Q2(double cost, double salvage, double life, double period, double month)
        {
            if (cost < 0 || salvage < 0 || life <= 0 || period <= 0 || month < 1 || month > 12 || period > life + 1 || (month == 12 && period > life))
            {
                return ErrorValue.Num;
            }
            if (cost == 0)
            {
                return 0.0;
            }
            double rate = Math.Round(1.0 - Math.Pow(salvage / cost, 1.0 / life), 3, MidpointRounding.AwayFromZero);
            double depreciation = cost * rate * month / 12.0;
            double total = depreciation;
            int last = (int)Math.Floor(Math.Min(period, life));
            for (int i = 2; i <= last; i++)
            {
                depreciation = (cost - total) * rate;
                total += depreciation;
            }
            if (period > life)
            {
                depreciation = (cost - total) * rate * (12.0 - month) / 12.0;
            }
            return depreciation;
        }

        /// <summary>
        /// The interest a security that pays at maturity has accrued from issue to settlement:
        /// par (1000 when omitted) times rate times the year fraction under the basis.
        /// </summary>
        internal static object YbWcppqbL(DateTime issue, DateTime settlement, double rate, double par, int basis)
        {
            if (rate <= 0 || par <= 0 || basis < 0 || basis > 4 || issue.Date >= settlement.Date)
            {
                return ErrorValue.Num;
            }
            return par * rate * Bonds.YearFraction(issue, settlement, basis);
        }

        /// <summary>
        /// The interest a security that pays periodically has accrued from issue to settlement:
        /// par times rate / frequency times the sum, over the quasi-coupon periods (dated back
        /// from the first interest date) that the span touches, of the days accrued in the period
        /// over the period's normal length under the basis.
        /// </summary>
        internal static object ZArSFHUGm(DateTime issue, DateTime firstInterest, DateTime settlement, double rate, double par, int frequency, int basis)
        {
            issue = issue.Date;
            firstInterest = firstInterest.Date;
            settlement = settlement.Date;
            if (rate <= 0 || par <= 0 || basis < 0 || basis > 4 || (frequency != 1 && frequency != 2 && frequency != 4) || issue >= settlement)
            {
                return ErrorValue.Num;
            }
            int months = 12 / frequency;
            int step = 0;
            while (Bonds.ShiftMonths(firstInterest, -step * months) > issue)
            {
                step--;
            }
            double sum = 0.0;
            DateTime start = Bonds.ShiftMonths(firstInterest, -step * months);
            while (start < settlement)
            {
                DateTime end = Bonds.ShiftMonths(firstInterest, -(step + 1) * months);
                DateTime from = start < issue ? issue : start;
                DateTime to = end > settlement ? settlement : end;
                if (to > from)
                {
                    sum += Bonds.DayCount(from, to, basis) / Bonds.NormalPeriodDays(start, end, frequency, basis);
                }
                step++;
                start = end;
            }
            return par * rate / frequency * sum;
        }

        #endregion

        #region functions known by hidden names

        // The evaluators reach the members below only through tables keyed by hidden function
        // names, and neither their names, arguments, handler checks nor callers pin down one
        // computation: which function each is rests on a hidden name, so each gives the value
        // the evaluators give for a function they cannot evaluate, the name error.

        internal static object Average(double first, double second, double third, double fourth, double fifth)
        {
            return ErrorValue.Name;
        }

        internal static object hA1Nu2jrj4(double first, double second, double third, double fourth, double fifth)
        {
            return ErrorValue.Name;
        }

        internal static object pFINj7W7LD(double[] values, double lower, double upper)
        {
            return ErrorValue.Name;
        }

        internal static object RangeStatistic(double[] values, double lower, double upper)
        {
            return ErrorValue.Name;
        }

        internal static object SLCF2IS1C(double first, double second, double third, double fourth, double fifth)
        {
            return ErrorValue.Name;
        }

        internal static object SqcNNbn7Nc(double first, double second, double third, double fourth, double fifth)
        {
            return ErrorValue.Name;
        }

        internal static object Summarize(double first, double second, double third, double fourth, double fifth)
        {
            return ErrorValue.Name;
        }

        #endregion
    }
}
