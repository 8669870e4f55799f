using System;
using ErrorValue = ErrorValues2.ErrorValue;

namespace FinancialLibrary
{
    /// <summary>
    /// The bond, coupon and depreciation functions of formulas.
    /// </summary>
    /// <remarks>
    /// Dates come in as DateTime; a frequency is the number of coupons a year (1, 2 or 4) and a
    /// basis the day count (0 US 30/360, 1 actual/actual, 2 actual/360, 3 actual/365, 4 European
    /// 30/360). Prices are per 100 of face value. Out-of-range arguments give #NUM!. The date
    /// results (the coupon dates) are DateTime values.
    /// </remarks>
    internal static class StatisticsFunctions
    {
        #region depreciation

        /// <summary>
        /// The depreciation of an asset in a period by the degressive (declining) method: the rate
        /// is raised by a coefficient that grows with the asset's life (1 / rate), the first
        /// period is prorated from the purchase to the end of the first period, and each amount is
        /// rounded to a whole number; in the last periods the rest is split in half.
        /// </summary>
        internal static object AmorDegrc(double cost, DateTime datePurchased, DateTime firstPeriod, double salvage, double period, double rate, int basis)
        {
            if (cost < 0 || salvage < 0 || salvage > cost || period < 0 || rate <= 0 || !ValidBasis(basis) || firstPeriod < datePurchased)
            {
                return ErrorValue.Num;
            }
            double life = 1.0 / rate;
            double coefficient;
            if (life < 3.0)
            {
                coefficient = 1.0;
            }
            else if (life < 5.0)
            {
                coefficient = 1.5;
            }
            else if (life <= 6.0)
            {
                coefficient = 2.0;
            }
            else
            {
                coefficient = 2.5;
            }
            double degressiveRate = rate * coefficient;
            double amount = Math.Round(YearFraction(datePurchased, firstPeriod, basis) * degressiveRate * cost, MidpointRounding.AwayFromZero);
            double value = cost - amount;
            double rest = value - salvage;
            int periods = (int)period;
            for (int n = 0; n < periods; n++)
            {
                amount = Math.Round(degressiveRate * value, MidpointRounding.AwayFromZero);
                rest -= amount;
                if (rest < 0.0)
                {
                    int left = periods - n;
                    if (left == 0 || left == 1)
                    {
                        return Math.Round(value * 0.5, MidpointRounding.AwayFromZero);
                    }
                    return 0.0;
                }
                value -= amount;
            }
            return amount;
        }

        /// <summary>
        /// The depreciation of an asset in a period by the linear method: cost * rate a full
        /// period, the first period prorated from the purchase to the end of the first period,
        /// and what is left above the salvage in the period after the last full one.
        /// </summary>
        internal static object AmorLinc(double cost, DateTime datePurchased, DateTime firstPeriod, double salvage, double period, double rate, int basis)
        {
            if (cost < 0 || salvage < 0 || salvage > cost || period < 0 || rate <= 0 || !ValidBasis(basis) || firstPeriod < datePurchased)
            {
                return ErrorValue.Num;
            }
            double fullRate = cost * rate;
            double firstRate = YearFraction(datePurchased, firstPeriod, basis) * rate * cost;
            double fullPeriods = Math.Floor((cost - salvage - firstRate) / fullRate);
            int current = (int)period;
            if (current == 0)
            {
                return Math.Min(firstRate, cost - salvage);
            }
            if (current <= fullPeriods)
            {
                return fullRate;
            }
            if (current == fullPeriods + 1)
            {
                return Math.Max(0.0, cost - salvage - fullRate * fullPeriods - firstRate);
            }
            return 0.0;
        }

        #endregion

        #region coupons

        /// <summary>
        /// The days from the beginning of the coupon period to the settlement date.
        /// </summary>
        internal static object CoupDayBs(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            if (!ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            return DaysBefore(settlement, maturity, frequency, basis);
        }

        /// <summary>
        /// The days in the coupon period that holds the settlement date.
        /// </summary>
        internal static object CoupDays(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            if (!ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            return PeriodDays(settlement, maturity, frequency, basis);
        }

        /// <summary>
        /// The days from the settlement date to the next coupon date.
        /// </summary>
        internal static object CoupDaysNc(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            if (!ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            return DaysAfter(settlement, maturity, frequency, basis);
        }

        /// <summary>
        /// The next coupon date after the settlement date.
        /// </summary>
        internal static object CoupNcd(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            if (!ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            DateTime previous;
            DateTime next;
            CouponDates(settlement, maturity, frequency, out previous, out next);
            return next;
        }

        /// <summary>
        /// The number of coupons payable from the settlement date to the maturity date.
        /// </summary>
        internal static object CoupNum(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            if (!ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            DateTime previous;
            DateTime next;
            return (double)CouponDates(settlement, maturity, frequency, out previous, out next);
        }

        /// <summary>
        /// The coupon date at or before the settlement date.
        /// </summary>
        internal static object CoupPcd(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            if (!ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            DateTime previous;
            DateTime next;
            CouponDates(settlement, maturity, frequency, out previous, out next);
            return previous;
        }

        #endregion

        #region loans

        /// <summary>
        /// The interest paid on a loan from period start to period end, both counted; payments
        /// come at the end of each period (type 0) or at its beginning (type 1).
        /// </summary>
        internal static object CumIpmt(double rate, double nper, double pv, double start, double end, double type)
        {
            object check = CheckCumulative(rate, nper, pv, start, end, type);
            if (check != null)
            {
                return check;
            }
            double interest;
            double principal;
            Cumulative(rate, nper, pv, (int)start, (int)end, (int)type, out interest, out principal);
            return interest;
        }

        /// <summary>
        /// The principal repaid on a loan from period start to period end, both counted.
        /// </summary>
        internal static object CumPrinc(double rate, double nper, double pv, double start, double end, double type)
        {
            object check = CheckCumulative(rate, nper, pv, start, end, type);
            if (check != null)
            {
                return check;
            }
            double interest;
            double principal;
            Cumulative(rate, nper, pv, (int)start, (int)end, (int)type, out interest, out principal);
            return principal;
        }

        /// <summary>
        /// The interest paid in period per of a loan of pv paid off in equal principal parts
        /// over nper periods.
        /// </summary>
        internal static object IsPmt(double rate, double per, double nper, double pv)
        {
            if (nper == 0)
            {
                return ErrorValue.Div0;
            }
            return pv * rate * (per / nper - 1.0);
        }

        /// <summary>
        /// The effective annual rate of a nominal rate compounded npery times a year.
        /// </summary>
        internal static object Effect(double nominalRate, int npery)
        {
            if (nominalRate <= 0 || npery < 1)
            {
                return ErrorValue.Num;
            }
            return Math.Pow(1.0 + nominalRate / npery, npery) - 1.0;
        }

        /// <summary>
        /// The nominal annual rate, compounded npery times a year, of an effective rate.
        /// </summary>
        internal static object Nominal(double effectRate, int npery)
        {
            if (effectRate <= 0 || npery < 1)
            {
                return ErrorValue.Num;
            }
            return npery * (Math.Pow(1.0 + effectRate, 1.0 / npery) - 1.0);
        }

        /// <summary>
        /// A dollar price written as a fraction (the digits after the point count parts of
        /// fraction) as a decimal number; #DIV/0! for a fraction below 1.
        /// </summary>
        internal static object DollarDe(double fractionalDollar, double fraction)
        {
            object scale = FractionScale(fraction);
            if (!(scale is double))
            {
                return scale;
            }
            double whole = Math.Truncate(fractionalDollar);
            return whole + (fractionalDollar - whole) * (double)scale / Math.Floor(fraction);
        }

        /// <summary>
        /// A decimal dollar price written as a fraction: the digits after the point count parts
        /// of fraction.
        /// </summary>
        internal static object DollarFr(double decimalDollar, double fraction)
        {
            object scale = FractionScale(fraction);
            if (!(scale is double))
            {
                return scale;
            }
            double whole = Math.Truncate(decimalDollar);
            return whole + (decimalDollar - whole) * Math.Floor(fraction) / (double)scale;
        }

        #endregion

        #region discounted securities

        /// <summary>
        /// The discount rate of a security bought at pr that pays redemption at maturity.
        /// </summary>
        internal static object Disc(DateTime settlement, DateTime maturity, double pr, double redemption, int basis)
        {
            if (pr <= 0 || redemption <= 0 || !ValidBasis(basis) || settlement >= maturity)
            {
                return ErrorValue.Num;
            }
            return (redemption - pr) / redemption / YearFraction(settlement, maturity, basis);
        }

        /// <summary>
        /// The interest rate of a security bought for investment that pays redemption at
        /// maturity.
        /// </summary>
        internal static object IntRate(DateTime settlement, DateTime maturity, double investment, double redemption, int basis)
        {
            if (investment <= 0 || redemption <= 0 || !ValidBasis(basis) || settlement >= maturity)
            {
                return ErrorValue.Num;
            }
            return (redemption - investment) / investment / YearFraction(settlement, maturity, basis);
        }

        /// <summary>
        /// The price of a discounted security that pays redemption at maturity.
        /// </summary>
        internal static object PriceDisc(DateTime settlement, DateTime maturity, double discount, double redemption, int basis)
        {
            if (discount <= 0 || redemption <= 0 || !ValidBasis(basis) || settlement >= maturity)
            {
                return ErrorValue.Num;
            }
            return redemption - discount * redemption * YearFraction(settlement, maturity, basis);
        }

        /// <summary>
        /// The amount received at maturity for a security bought for investment at a discount
        /// rate.
        /// </summary>
        internal static object Received(DateTime settlement, DateTime maturity, double investment, double discount, int basis)
        {
            if (investment <= 0 || discount <= 0 || !ValidBasis(basis) || settlement >= maturity)
            {
                return ErrorValue.Num;
            }
            double denominator = 1.0 - discount * YearFraction(settlement, maturity, basis);
            if (denominator <= 0)
            {
                return ErrorValue.Num;
            }
            return investment / denominator;
        }

        /// <summary>
        /// The annual yield of a discounted security bought at pr.
        /// </summary>
        internal static object YieldDisc(DateTime settlement, DateTime maturity, double pr, double redemption, int basis)
        {
            if (pr <= 0 || redemption <= 0 || !ValidBasis(basis) || settlement >= maturity)
            {
                return ErrorValue.Num;
            }
            return (redemption - pr) / pr / YearFraction(settlement, maturity, basis);
        }

        /// <summary>
        /// The bond-equivalent yield of a treasury bill.
        /// </summary>
        internal static object TBillEq(DateTime settlement, DateTime maturity, double discount)
        {
            double days = (maturity.Date - settlement.Date).TotalDays;
            if (discount <= 0 || days <= 0 || maturity.Date > settlement.Date.AddYears(1))
            {
                return ErrorValue.Num;
            }
            if (days <= 182)
            {
                return 365.0 * discount / (360.0 - discount * days);
            }
            double price = 100.0 * (1.0 - discount * days / 360.0);
            if (price <= 0)
            {
                return ErrorValue.Num;
            }
            double x = days / 365.0;
            double root = x * x - (2.0 * x - 1.0) * (1.0 - 100.0 / price);
            if (root < 0)
            {
                return ErrorValue.Num;
            }
            return (-x + Math.Sqrt(root)) / (x - 0.5);
        }

        /// <summary>
        /// The price per 100 of a treasury bill at a discount rate.
        /// </summary>
        internal static object TBillPrice(DateTime settlement, DateTime maturity, double discount)
        {
            double days = (maturity.Date - settlement.Date).TotalDays;
            if (discount <= 0 || days <= 0 || maturity.Date > settlement.Date.AddYears(1))
            {
                return ErrorValue.Num;
            }
            double price = 100.0 * (1.0 - discount * days / 360.0);
            if (price <= 0)
            {
                return ErrorValue.Num;
            }
            return price;
        }

        /// <summary>
        /// The yield of a treasury bill bought at pr per 100.
        /// </summary>
        internal static object TBillYield(DateTime settlement, DateTime maturity, double pr)
        {
            double days = (maturity.Date - settlement.Date).TotalDays;
            if (pr <= 0 || days <= 0 || maturity.Date > settlement.Date.AddYears(1))
            {
                return ErrorValue.Num;
            }
            return (100.0 - pr) / pr * 360.0 / days;
        }

        #endregion

        #region securities that pay interest at maturity

        /// <summary>
        /// The price of a security issued at issue that pays interest at rate at maturity.
        /// </summary>
        internal static object PriceMat(DateTime settlement, DateTime maturity, DateTime issue, double rate, double yld, int basis)
        {
            if (rate < 0 || yld < 0 || !ValidBasis(basis) || settlement >= maturity || issue > settlement)
            {
                return ErrorValue.Num;
            }
            double issueToMaturity = YearFraction(issue, maturity, basis);
            double issueToSettlement = YearFraction(issue, settlement, basis);
            double settlementToMaturity = YearFraction(settlement, maturity, basis);
            return (100.0 + issueToMaturity * rate * 100.0) / (1.0 + settlementToMaturity * yld) - issueToSettlement * rate * 100.0;
        }

        /// <summary>
        /// The annual yield of a security issued at issue that pays interest at rate at maturity,
        /// bought at pr.
        /// </summary>
        internal static object YieldMat(DateTime settlement, DateTime maturity, DateTime issue, double rate, double pr, int basis)
        {
            if (rate < 0 || pr <= 0 || !ValidBasis(basis) || settlement >= maturity || issue > settlement)
            {
                return ErrorValue.Num;
            }
            double issueToMaturity = YearFraction(issue, maturity, basis);
            double issueToSettlement = YearFraction(issue, settlement, basis);
            double settlementToMaturity = YearFraction(settlement, maturity, basis);
            double paid = pr / 100.0 + issueToSettlement * rate;
            return (1.0 + issueToMaturity * rate - paid) / paid / settlementToMaturity;
        }

        #endregion

        #region bonds

        /// <summary>
        /// The price per 100 of a bond that pays rate a year in frequency coupons, at yield yld.
        /// </summary>
        internal static object Price(DateTime settlement, DateTime maturity, double rate, double yld, int redemption, int frequency, int basis)
        {
            if (rate < 0 || yld < 0 || redemption <= 0 || !ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            return Finite(BondPrice(settlement, maturity, rate, yld, redemption, frequency, basis));
        }

        /// <summary>
        /// The yield of a bond that pays rate a year in frequency coupons, bought at pr.
        /// </summary>
        internal static object Yield(DateTime settlement, DateTime maturity, double rate, double pr, double redemption, int frequency, int basis)
        {
            if (rate < 0 || pr <= 0 || redemption <= 0 || !ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            DateTime previous;
            DateTime next;
            int count = CouponDates(settlement, maturity, frequency, out previous, out next);
            if (count <= 1)
            {
                double days = PeriodDays(settlement, maturity, frequency, basis);
                double accrued = DaysBefore(settlement, maturity, frequency, basis);
                double coupon = rate / frequency;
                double paid = pr / 100.0 + accrued / days * coupon;
                return (redemption / 100.0 + coupon - paid) / paid * frequency * days / (days - accrued);
            }
            return SolveYield(y => BondPrice(settlement, maturity, rate, y, redemption, frequency, basis), pr, frequency);
        }

        /// <summary>
        /// The Macaulay duration in years of a bond with an annual coupon rate at yield yld.
        /// </summary>
        internal static object Duration(DateTime settlement, DateTime maturity, double coupon, double yld, int frequency, int basis)
        {
            if (coupon < 0 || yld < 0 || !ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            return Finite(MacaulayDuration(settlement, maturity, coupon, yld, frequency, basis));
        }

        /// <summary>
        /// The modified duration: the Macaulay duration divided by 1 + yld / frequency.
        /// </summary>
        internal static object MDuration(DateTime settlement, DateTime maturity, double coupon, double yld, int frequency, int basis)
        {
            if (coupon < 0 || yld < 0 || !ValidCoupon(settlement, maturity, frequency, basis))
            {
                return ErrorValue.Num;
            }
            return Finite(MacaulayDuration(settlement, maturity, coupon, yld, frequency, basis) / (1.0 + yld / frequency));
        }

        /// <summary>
        /// The price per 100 of a bond whose first period (from issue to firstCoupon) is shorter
        /// or longer than the others.
        /// </summary>
        internal static object OddFPrice(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double yld, int redemption, int frequency, int basis)
        {
            object price = OddFirstPrice(settlement, maturity, issue, firstCoupon, rate, yld, redemption, frequency, basis);
            return price is double ? Finite((double)price) : price;
        }

        /// <summary>
        /// The price of an odd-first-period bond (see OddFPrice), checked, as a double that may
        /// be NaN for a yield past the function's domain; the yield solver's objective calls it
        /// through fl.StatisticsFunctions.Uu8rKkNar.
        /// </summary>
        internal static object OddFirstPrice(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double yld, int redemption, int frequency, int basis)
        {
            if (rate < 0 || yld < 0 || redemption <= 0 || !ValidFrequency(frequency) || !ValidBasis(basis)
                || !(issue < settlement && settlement < firstCoupon && firstCoupon < maturity))
            {
                return ErrorValue.Num;
            }
            return OddFirstPriceCore(settlement, maturity, issue, firstCoupon, rate, yld, redemption, frequency, basis);
        }

        /// <summary>
        /// The yield of a bond with an odd first period bought at pr, solved by Newton's method
        /// on its price.
        /// </summary>
        internal static object OddFYield(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double pr, int redemption, int frequency, int basis)
        {
            if (rate < 0 || pr <= 0 || redemption <= 0 || !ValidFrequency(frequency) || !ValidBasis(basis)
                || !(issue < settlement && settlement < firstCoupon && firstCoupon < maturity))
            {
                return ErrorValue.Num;
            }
            Finance.Yields.YieldObjective objective = new Finance.Yields.YieldObjective(settlement, maturity, issue, firstCoupon, rate, redemption, frequency, basis, pr, 1e-6);
            return objective.Solve(rate > 0 ? rate : 0.1);
        }

        /// <summary>
        /// The price per 100 of a bond whose last period (from lastInterest to maturity) is
        /// shorter or longer than the others.
        /// </summary>
        internal static object OddLPrice(DateTime settlement, DateTime maturity, DateTime lastInterest, double rate, double yld, int redemption, int frequency, int basis)
        {
            if (rate < 0 || yld < 0 || redemption <= 0 || !ValidFrequency(frequency) || !ValidBasis(basis)
                || !(lastInterest < settlement && settlement < maturity))
            {
                return ErrorValue.Num;
            }
            double counted;
            double accrued;
            double remaining;
            OddLastPeriods(settlement, maturity, lastInterest, frequency, basis, out counted, out accrued, out remaining);
            double coupon = 100.0 * rate / frequency;
            return Finite((redemption + counted * coupon) / (1.0 + remaining * yld / frequency) - accrued * coupon);
        }

        /// <summary>
        /// The yield of a bond with an odd last period bought at pr.
        /// </summary>
        internal static object OddLYield(DateTime settlement, DateTime maturity, DateTime lastInterest, double rate, double pr, int redemption, int frequency, int basis)
        {
            if (rate < 0 || pr <= 0 || redemption <= 0 || !ValidFrequency(frequency) || !ValidBasis(basis)
                || !(lastInterest < settlement && settlement < maturity))
            {
                return ErrorValue.Num;
            }
            double counted;
            double accrued;
            double remaining;
            OddLastPeriods(settlement, maturity, lastInterest, frequency, basis, out counted, out accrued, out remaining);
            double coupon = 100.0 * rate / frequency;
            double paid = pr + accrued * coupon;
            return Finite((redemption + counted * coupon - paid) / paid * frequency / remaining);
        }

        #endregion

        #region helpers

        private static bool ValidBasis(int basis)
        {
            return basis >= 0 && basis <= 4;
        }

        private static bool ValidFrequency(int frequency)
        {
            return frequency == 1 || frequency == 2 || frequency == 4;
        }

        private static bool ValidCoupon(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            return ValidFrequency(frequency) && ValidBasis(basis) && settlement.Date < maturity.Date;
        }

        private static object Finite(double value)
        {
            if (double.IsNaN(value) || double.IsInfinity(value))
            {
                return ErrorValue.Num;
            }
            return value;
        }

        private static bool IsLastDayOfMonth(DateTime date)
        {
            return date.Day == DateTime.DaysInMonth(date.Year, date.Month);
        }

        /// <summary>
        /// The days from start to end under the basis: 30-day months for 0 (US rules for the ends
        /// of February and of 31-day months) and 4 (European), actual days otherwise.
        /// </summary>
        internal static double DayCount(DateTime start, DateTime end, int basis)
        {
            start = start.Date;
            end = end.Date;
            if (basis != 0 && basis != 4)
            {
                return (end - start).TotalDays;
            }
            int startDay = start.Day;
            int endDay = end.Day;
            if (basis == 0)
            {
                if (start.Month == 2 && IsLastDayOfMonth(start))
                {
                    if (end.Month == 2 && IsLastDayOfMonth(end))
                    {
                        endDay = 30;
                    }
                    startDay = 30;
                }
                if (endDay == 31 && startDay >= 30)
                {
                    endDay = 30;
                }
                if (startDay == 31)
                {
                    startDay = 30;
                }
            }
            else
            {
                startDay = Math.Min(startDay, 30);
                endDay = Math.Min(endDay, 30);
            }
            return 360.0 * (end.Year - start.Year) + 30.0 * (end.Month - start.Month) + (endDay - startDay);
        }

        /// <summary>
        /// The part of a year from start to end under the basis.
        /// </summary>
        internal static double YearFraction(DateTime start, DateTime end, int basis)
        {
            start = start.Date;
            end = end.Date;
            double days = DayCount(start, end, basis);
            switch (basis)
            {
                case 1:
                    return days / ActualYearLength(start, end);
                case 3:
                    return days / 365.0;
                default:
                    return days / 360.0;
            }
        }

        private static double ActualYearLength(DateTime start, DateTime end)
        {
            if (end < start)
            {
                DateTime swap = start;
                start = end;
                end = swap;
            }
            if (start.Year == end.Year)
            {
                return DateTime.IsLeapYear(start.Year) ? 366.0 : 365.0;
            }
            if (end <= start.AddYears(1))
            {
                for (int year = start.Year; year <= end.Year; year++)
                {
                    if (DateTime.IsLeapYear(year))
                    {
                        DateTime leapDay = new DateTime(year, 2, 29);
                        if (leapDay >= start && leapDay <= end)
                        {
                            return 366.0;
                        }
                    }
                }
                return 365.0;
            }
            double total = 0.0;
            for (int year = start.Year; year <= end.Year; year++)
            {
                total += DateTime.IsLeapYear(year) ? 366.0 : 365.0;
            }
            return total / (end.Year - start.Year + 1);
        }

        /// <summary>
        /// The date months before (or, for a negative count, after) anchor, kept at the end of
        /// the month when anchor is.
        /// </summary>
        internal static DateTime ShiftMonths(DateTime anchor, int months)
        {
            DateTime date = anchor.Date.AddMonths(-months);
            if (IsLastDayOfMonth(anchor))
            {
                date = new DateTime(date.Year, date.Month, DateTime.DaysInMonth(date.Year, date.Month));
            }
            return date;
        }

        /// <summary>
        /// The coupon dates around settlement (counted back from maturity) and the number of
        /// coupons left.
        /// </summary>
        private static int CouponDates(DateTime settlement, DateTime maturity, int frequency, out DateTime previous, out DateTime next)
        {
            settlement = settlement.Date;
            int step = 12 / frequency;
            int months = (maturity.Year - settlement.Year) * 12 + maturity.Month - settlement.Month;
            int count = Math.Max(1, months / step);
            while (ShiftMonths(maturity, count * step) > settlement)
            {
                count++;
            }
            while (count > 1 && ShiftMonths(maturity, (count - 1) * step) <= settlement)
            {
                count--;
            }
            previous = ShiftMonths(maturity, count * step);
            next = ShiftMonths(maturity, (count - 1) * step);
            return count;
        }

        internal static double NormalPeriodDays(DateTime start, DateTime end, int frequency, int basis)
        {
            switch (basis)
            {
                case 1:
                    return (end.Date - start.Date).TotalDays;
                case 3:
                    return 365.0 / frequency;
                default:
                    return 360.0 / frequency;
            }
        }

        private static double PeriodDays(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            DateTime previous;
            DateTime next;
            CouponDates(settlement, maturity, frequency, out previous, out next);
            return NormalPeriodDays(previous, next, frequency, basis);
        }

        private static double DaysBefore(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            DateTime previous;
            DateTime next;
            CouponDates(settlement, maturity, frequency, out previous, out next);
            return DayCount(previous, settlement, basis);
        }

        private static double DaysAfter(DateTime settlement, DateTime maturity, int frequency, int basis)
        {
            DateTime previous;
            DateTime next;
            CouponDates(settlement, maturity, frequency, out previous, out next);
            if (basis == 0 || basis == 4)
            {
                return NormalPeriodDays(previous, next, frequency, basis) - DayCount(previous, settlement, basis);
            }
            return DayCount(settlement, next, basis);
        }

        private static double BondPrice(DateTime settlement, DateTime maturity, double rate, double yld, double redemption, int frequency, int basis)
        {
            DateTime previous;
            DateTime next;
            int count = CouponDates(settlement, maturity, frequency, out previous, out next);
            double days = NormalPeriodDays(previous, next, frequency, basis);
            double accrued = DayCount(previous, settlement, basis);
            double toNext = DaysAfter(settlement, maturity, frequency, basis);
            double coupon = 100.0 * rate / frequency;
            double y = yld / frequency;
            if (count == 1)
            {
                return (redemption + coupon) / (1.0 + toNext / days * y) - coupon * accrued / days;
            }
            double offset = toNext / days;
            double price = redemption / Math.Pow(1.0 + y, count - 1 + offset);
            for (int k = 1; k <= count; k++)
            {
                price += coupon / Math.Pow(1.0 + y, k - 1 + offset);
            }
            return price - coupon * accrued / days;
        }

        private static double MacaulayDuration(DateTime settlement, DateTime maturity, double coupon, double yld, int frequency, int basis)
        {
            DateTime previous;
            DateTime next;
            int count = CouponDates(settlement, maturity, frequency, out previous, out next);
            double offset = DaysAfter(settlement, maturity, frequency, basis) / NormalPeriodDays(previous, next, frequency, basis);
            double payment = 100.0 * coupon / frequency;
            double y = yld / frequency;
            double present = 0.0;
            double weighted = 0.0;
            for (int k = 1; k <= count; k++)
            {
                double time = k - 1 + offset;
                double flow = payment + (k == count ? 100.0 : 0.0);
                double value = flow / Math.Pow(1.0 + y, time);
                present += value;
                weighted += time * value;
            }
            return weighted / present / frequency;
        }

        /// <summary>
        /// The yield at which price gives target: the price falls as the yield rises, so the
        /// root is bracketed and halved.
        /// </summary>
        private static object SolveYield(Func<double, double> price, double target, int frequency)
        {
            double low = -frequency + 1e-9;
            double high = 1.0;
            while (price(high) > target)
            {
                high *= 2.0;
                if (high > 1e6)
                {
                    return ErrorValue.Num;
                }
            }
            if (!(price(low) >= target))
            {
                return ErrorValue.Num;
            }
            for (int i = 0; i < 300 && high - low > 1e-12; i++)
            {
                double middle = (low + high) / 2.0;
                if (price(middle) > target)
                {
                    low = middle;
                }
                else
                {
                    high = middle;
                }
            }
            return (low + high) / 2.0;
        }

        private static object CheckCumulative(double rate, double nper, double pv, double start, double end, double type)
        {
            if (rate <= 0 || nper <= 0 || pv <= 0 || start < 1 || end < 1 || start > end || end > nper || (type != 0 && type != 1))
            {
                return ErrorValue.Num;
            }
            return null;
        }

        /// <summary>
        /// The interest and principal parts of the payments of periods start to end, as cash
        /// flows of the borrower (negative for a positive loan).
        /// </summary>
        private static void Cumulative(double rate, double nper, double pv, int start, int end, int type, out double interest, out double principal)
        {
            double growth = Math.Pow(1.0 + rate, nper);
            double payment = -rate * pv * growth / ((1.0 + rate * type) * (growth - 1.0));
            double balance = pv;
            interest = 0.0;
            principal = 0.0;
            for (int period = 1; period <= end; period++)
            {
                double periodInterest;
                if (type == 1)
                {
                    periodInterest = period == 1 ? 0.0 : -balance * rate;
                }
                else
                {
                    periodInterest = -balance * rate;
                }
                double periodPrincipal = payment - periodInterest;
                if (period >= start)
                {
                    interest += periodInterest;
                    principal += periodPrincipal;
                }
                balance += periodPrincipal;
            }
        }

        private static object FractionScale(double fraction)
        {
            if (fraction < 0)
            {
                return ErrorValue.Num;
            }
            double whole = Math.Floor(fraction);
            if (whole < 1)
            {
                return ErrorValue.Div0;
            }
            return Math.Pow(10.0, Math.Ceiling(Math.Log10(whole)));
        }

        /// <summary>
        /// The quasi-coupon periods of an odd first period, counted back from firstCoupon until
        /// one starts at or before issue, and the price from them.
        /// </summary>
        private static double OddFirstPriceCore(DateTime settlement, DateTime maturity, DateTime issue, DateTime firstCoupon, double rate, double yld, int redemption, int frequency, int basis)
        {
            int step = 12 / frequency;
            double counted = 0.0;
            double accrued = 0.0;
            int wholeBefore = 0;
            double toNext = 0.0;
            double nextLength = 0.0;
            for (int j = 1; j < 1200; j++)
            {
                DateTime start = ShiftMonths(firstCoupon, j * step);
                DateTime end = ShiftMonths(firstCoupon, (j - 1) * step);
                double length = NormalPeriodDays(start, end, frequency, basis);
                DateTime from = start > issue ? start : issue;
                counted += DayCount(from, end, basis) / length;
                if (settlement > from)
                {
                    DateTime until = settlement < end ? settlement : end;
                    accrued += DayCount(from, until, basis) / length;
                }
                if (start >= settlement)
                {
                    wholeBefore++;
                }
                else if (settlement < end)
                {
                    toNext = DayCount(settlement, end, basis);
                    nextLength = length;
                }
                if (start <= issue)
                {
                    break;
                }
            }
            int regular = 0;
            while (ShiftMonths(maturity, regular * step) > firstCoupon.Date)
            {
                regular++;
            }
            double coupon = 100.0 * rate / frequency;
            double y = 1.0 + yld / frequency;
            double offset = wholeBefore + (nextLength > 0 ? toNext / nextLength : 0.0);
            double price = redemption / Math.Pow(y, regular + offset) + coupon * counted / Math.Pow(y, offset);
            for (int k = 1; k <= regular; k++)
            {
                price += coupon / Math.Pow(y, k + offset);
            }
            return price - coupon * accrued;
        }

        /// <summary>
        /// The quasi-coupon periods of an odd last period, counted on from lastInterest until one
        /// ends at or after maturity: the parts of them that the period counts, that settlement
        /// has accrued and that remain after settlement, each in normal periods.
        /// </summary>
        private static void OddLastPeriods(DateTime settlement, DateTime maturity, DateTime lastInterest, int frequency, int basis, out double counted, out double accrued, out double remaining)
        {
            int step = 12 / frequency;
            counted = 0.0;
            accrued = 0.0;
            remaining = 0.0;
            for (int j = 1; j < 1200; j++)
            {
                DateTime start = ShiftMonths(lastInterest, -(j - 1) * step);
                DateTime end = ShiftMonths(lastInterest, -j * step);
                double length = NormalPeriodDays(start, end, frequency, basis);
                DateTime until = end < maturity ? end : maturity;
                counted += DayCount(start, until, basis) / length;
                if (settlement > start)
                {
                    accrued += DayCount(start, settlement < until ? settlement : until, basis) / length;
                }
                if (until > settlement)
                {
                    remaining += DayCount(settlement > start ? settlement : start, until, basis) / length;
                }
                if (end >= maturity)
                {
                    break;
                }
            }
        }

        #endregion
    }
}
