/*
 * Chooses tick steps, tick lists and axis bounds for chart value axes, and fills the labels for
 * category axes. Step sizes move through 1, 2 and 5 values: ShrinkNiceValue moves a step up one
 * rung, GrowNiceValue moves it down one, and CalculateNiceBounds works out a step and a rounded
 * bound by reading the decimal digits of a raw size. UpdateAxisScaling picks a layout mode (1, 2
 * or 3) from where zero sits among the current ticks. RefineMajorUnit then adjusts the step
 * against label height in pixels, and BuildTickValues rewrites the tick list for that mode before
 * UpdateAxisScaling copies the end ticks into the axis bounds. PopulateCategoryAxis either passes
 * scatter and bubble data to the value-axis layout or builds 1-based category labels and point X
 * positions.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using ChartType2 = ChartEnums.ChartType2;
using ChartAxisModel;
using ChartSeriesLists;
using DataPoint = Trees.DataPoint;
using K4Ld4pbvwoO4Bpf2Sna;
using ChartRenderModels;
using AxisLayoutMath;

namespace ChartLayout
{
    internal partial class AxisLayout
    {
        /// <summary>
        /// Returns a rounded step in big and a rounded-up value in small for a signed input, with
        /// the same sign as the input. Sizes above 1 go straight to CalculateNiceStep. Fractions
        /// are first scaled by a power of ten so that CalculateNiceStep sees digits in front of the
        /// separator.
        /// </summary>
        private static void CalculateNiceBounds(double input, out double big, out double small)
        {
            // The sign is set aside here so that the digit parsing below only ever sees a
            // non-negative value.
            bool plusflag = true;
            if (input < 0)
            {
                plusflag = false;
            }

            input = System.Math.Abs(input);
            big = 0;
            small = 0;
            if (input > 1)
            {
                CalculateNiceStep(input, out big, out small);
            }
            else
            {
                // Zero has no leading digit to parse, so big and small stay 0.
                if (input == 0)
                {
                    return;
                }

                // The same exponent n scales the value up here and scales both outputs back down
                // below, so the results are in the caller's units.
                int n = AxisMath.GetinitforI(input);

                double inputtemp = input * System.Math.Pow(10, n);

                CalculateNiceStep(inputtemp, out big, out small);

                big = big / System.Math.Pow(10, n);
                small = small / System.Math.Pow(10, n);
            }

            // The original sign is put back on both outputs.
            if (!plusflag)
            {
                big = -big;
                small = -small;
            }
        }

        /// <summary>
        /// Rounds a positive value up using its two leading digits. For example, 347 gives n=3 and
        /// xs=4; 4 is not a multiple of 5, so n becomes 4 and xs becomes 0 with big=5. With x=3
        /// integer digits the results are big=50 and small=400.
        /// </summary>
        private static void CalculateNiceStep(double input, out double big, out double small)
        {
            // double.ToString below also formats with the current culture, so this separator
            // matches the one that can appear at str[1].
            char del = Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            input = System.Math.Abs(input);
            big = 1;
            small = 1;
            string str = input.ToString();
            string expstr = "";
            // Very large or very small doubles format as mantissa plus exponent. Only the mantissa
            // is parsed, and the exponent text is added back onto both results at the end.
            if (str.IndexOf("E") > 0)
            {
                string[] tempstr;
                tempstr = str.Split(new char[] { 'E' });
                str = tempstr[0];
                expstr = "E" + tempstr[1];
            }

            // n is the leading digit and xs is the next digit, skipping a separator, so "3.7"
            // gives n=3 and xs=7. A single-digit string leaves xs at 0.
            char ch = str[0];
            int n = int.Parse(ch + "");
            int xs = 0;
            if (str.Length > 1)
            {
                if (str[1] != del)
                    xs = int.Parse(str[1] + "");
                else
                    xs = int.Parse(str[2] + "");
            }
            // A leading 1 rounds xs up to the next even digit, with a step of 2: 123 gives xs=4,
            // small=140 and big=20. For xs=8 the result is 10, so small becomes 20 times the
            // scale.
            if (n == 1)
            {
                int m = xs / 2;
                m++;
                xs = m * 2;
                big = 2;
            }
            else if (n < 5)
            {
                // Leading digits 2 to 4 use a step of 5. A second digit of 0 or 5 gives xs=5, and
                // any other digit carries into n, so 347 becomes 400.
                if (xs % 5 > 0)
                {
                    n++;
                    xs = 0;
                }
                else
                    xs = 5;
                big = 5;
            }
            else
            {
                // Leading digits 5 to 9 round up to the next whole leading digit with a step of
                // 10. For example, 7.3 gives n=8, and with x=1 the results are small=8 and big=1.
                n++;
                big = 10;
                xs = 0;
            }

            // x counts the digits before the separator. The two kept digits (n and xs) are then
            // scaled by 10^(x-2) to restore the magnitude.
            int x = str.Length;
            int index = str.IndexOf(del, 0);
            if (index > 0)
                x = index;

            if (expstr == "")
            {
                big = big * System.Math.Pow(10, x - 2);
                small = (n * 10 + xs) * System.Math.Pow(10, x - 2);

                return;
            }

            // The exponent form goes through the same scaling on the mantissa. The formatted
            // result with expstr appended is then parsed back with the current culture.
            big = big * System.Math.Pow(10, x - 2);
            small = (n * 10 + xs) * System.Math.Pow(10, x - 2);
            big = Convert.ToDouble(big.ToString() + expstr);
            small = Convert.ToDouble(small.ToString() + expstr);
        }

        /// <summary>
        /// Replaces a step with the next larger value in the 1, 2, 5 series, keeping its sign: 1→2,
        /// 2→5, 5→10 and 0.2→0.5. A leading digit outside 1, 2 and 5 is multiplied by 2.5, so 3
        /// becomes 7.5.
        /// </summary>
        private static void ShrinkNiceValue(ref double input)
        {
            char del = Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            bool plusflag = true;
            if (input < 0)
            {
                plusflag = false;
            }

            input = System.Math.Abs(input);

            // n starts at 1, so an input of exactly 1 (neither above nor below 1) is treated as
            // leading digit 1 and doubles to 2.
            int n = 1;
            if (input > 1)
            {
                string str = input.ToString();

                n = int.Parse(str[0] + "");
            }
            else if (input == 0)
            {
                input = 0;
                return;
            }

            // For fractions the first character that is neither '0' nor the separator is the
            // leading significant digit, so "0.05" gives n=5.
            if (input < 1)
            {
                string tstr = input.ToString();
                int i = 0;
                for (; i < tstr.Length; i++)
                {
                    if (tstr[i] != '0' && tstr[i] != del) break;
                }

                if (i < tstr.Length)
                    n = int.Parse(tstr[i] + "");
            }

            // Multiplying by 2.5 turns a leading 2 into 5, and doubling turns 1 into 2 and 5 into
            // 10.
            if (n != 1 && n != 5)
            {
                input = input * 5 / 2;
            }
            else
            {
                input = 2 * input;
            }

            if (!plusflag)
                input = -input;
        }

        /// <summary>
        /// The reverse of ShrinkNiceValue: moves a step down one rung in the 1, 2, 5 series,
        /// keeping its sign, so 10→5, 5→2 and 2→1. Growing and then shrinking a series value gives
        /// back the value it started with.
        /// </summary>
        private static void GrowNiceValue(ref double input)
        {
            char del = Convert.ToChar(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator);

            bool plusflag = true;
            if (input < 0)
            {
                plusflag = false;
            }

            input = System.Math.Abs(input);

            int n = 1;
            if (input > 1)
            {
                string str = input.ToString();

                n = int.Parse(str[0] + "");
            }
            else if (input == 0)
            {
                input = 0;
                return;
            }

            if (input < 1)
            {
                string tstr = input.ToString();
                int i = 0;
                for (; i < tstr.Length; i++)
                {
                    if (tstr[i] != '0' && tstr[i] != del) break;
                }

                if (i < tstr.Length)
                    n = int.Parse(tstr[i] + "");
            }

            // A leading 1 or 2 is halved, and other leading digits are multiplied by 0.4, which
            // turns 5 into 2. Zero returned earlier unchanged.
            if (n != 1 && n != 2)
            {
                input = input * 2 / 5;
            }
            else
            {
                input = input / 2;
            }

            if (!plusflag)
                input = -input;
        }

        /// <summary>
        /// Returns true only for the fourteen 100-percent-stacked types listed in the switch.
        /// UpdateAxisScaling uses the result to pin 100 and -100 bounds and to allow end ticks to
        /// be trimmed.
        /// </summary>
        internal static bool IsDateAxisType(ChartType2 t)
        {
            switch (t)
            {
                case ChartType2.Area100PercentStacked:
                case ChartType2.Area3D100PercentStacked:
                case ChartType2.Bar100PercentStacked:
                case ChartType2.Bar3D100PercentStacked:
                case ChartType2.Column100PercentStacked:
                case ChartType2.Column3D100PercentStacked:
                case ChartType2.Cone100PercentStacked:
                case ChartType2.PyramidBar100PercentStacked:
                case ChartType2.ConicalBar100PercentStacked:
                case ChartType2.Cylinder100PercentStacked:
                case ChartType2.CylindricalBar100PercentStacked:
                case ChartType2.Line100PercentStacked:
                case ChartType2.Line100PercentStackedWithDataMarkers:
                case ChartType2.Pyramid100PercentStacked:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the five scatter variants, Bubble and Bubble3D, and false for every
        /// other type. PopulateCategoryAxis uses this to send such charts to value-style layout.
        /// </summary>
        internal static bool IsNonAxisChartType(ChartType2 t)
        {
            ChartType2 kind = t;

            if (kind != ChartType2.ScatterConnectedByLinesWithoutDataMarker)
            {
                if (kind != ChartType2.ScatterConnectedByLinesWithDataMarker)
                {
                    if (kind != ChartType2.ScatterConnectedByCurvesWithoutDataMarker)
                    {
                        if (kind != ChartType2.ScatterConnectedByCurvesWithDataMarker)
                        {
                            if (kind != ChartType2.Scatter)
                            {
                                if (kind != ChartType2.Bubble3D)
                                {
                                    if (kind != ChartType2.Bubble)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only for the stacked (not 100-percent) area, bar, column, cone, pyramid,
        /// cylinder and line types listed.
        /// </summary>
        private static bool IsValueAxisType(ChartType2 t)
        {
            switch (t)
            {
                case ChartType2.AreaStacked:
                case ChartType2.Area3DStacked:
                case ChartType2.BarStacked:
                case ChartType2.Bar3DStacked:
                case ChartType2.ColumnStacked:
                case ChartType2.Column3DStacked:
                case ChartType2.ConeStacked:
                case ChartType2.PyramidBarStacked:
                case ChartType2.ConicalBarStacked:
                case ChartType2.CylinderStacked:
                case ChartType2.CylindricalBarStacked:
                case ChartType2.LineStacked:
                case ChartType2.LineStackedWithDataMarkers:
                case ChartType2.PyramidStacked:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for Bubble and Bubble3D. AdjustMajorUnit uses it both for valCheck and to
        /// lower its tick-count limit from 11 to 10.
        /// </summary>
        private static bool IsBarLikeType(ChartType2 t)
        {
            if (t == ChartType2.Bubble || t == ChartType2.Bubble3D)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true for the three radar types listed.
        /// </summary>
        private static bool IsSurfaceLikeType(ChartType2 t)
        {
            if (t == ChartType2.Radar || t == ChartType2.RadarWithDataMarkers || t == ChartType2.RadarFilled)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Reworks eachSpace in place by first finding the axis end values the step would produce,
        /// then widening or narrowing the step depending on how many steps fit. direction selects
        /// which end is worked out: 1 works from tempMinValue, 2 works from tempMaxValue, and any
        /// other value builds both ends outward from zero. An axis bound that is not automatic is
        /// used as it stands instead of being searched for.
        /// </summary>
        internal static void AdjustMajorUnit(Axis2 axis, double tempMaxValue, double tempMinValue, ref double eachSpace, int direction, double autoMinValue, double autoMaxValue, bool hasMaxValue, bool hasMinValue, bool setValByAxisNots)
        {
            double maxValue = tempMaxValue;
            double minValue = tempMinValue;
            // valCheck lets zero count as a real end value for bubble charts whose axis allows
            // zero. This changes the zero tests in the threshold checks below.
            bool valCheck = IsBarLikeType(axis.GetChart().Type) && axis.AllowsZeroValue();
            double eachGrap = eachSpace;
            // powSmbol is worked out once from the incoming step and reused for every GetValF2
            // call, including those applied after eachSpace has been stepped.
            int powSmbol = AxisMath.GetinitforI(eachGrap);
            if (direction == 1)
            {
                double tempFirstValue = tempMinValue;
                if (!axis.IsMinValueAuto())
                {
                    maxValue = axis.MinValue;
                }
                else
                {
                    // Steps from tempFirstValue until it is below tempMaxValue by at least one
                    // eachSpace. maxValue keeps the last value that still met the loop condition.
                    // If the start already meets that gap, the loop does not run and maxValue
                    // stays tempMaxValue.
                    while (tempFirstValue >= tempMaxValue || tempMaxValue - tempFirstValue < eachSpace)
                    {
                        tempFirstValue = AxisMath.GetValF2(tempFirstValue, powSmbol);
                        maxValue = tempFirstValue;
                        eachGrap = eachSpace;

                        tempFirstValue = AxisMath.GetValF1(tempFirstValue, eachGrap);
                    }

                    eachGrap = eachSpace;

                    // Category-like axes, or callers that set setValByAxisNots, push a non-zero
                    // end one more step outward, but only when a minimum value is present.
                    if (setValByAxisNots || IsCategoryLikeAxis(axis.GetChart()))
                        if (maxValue <= AxisMath.GetValF1(autoMaxValue, eachGrap) && maxValue != 0)
                        {
                            if (hasMinValue)
                            {
                                eachGrap = eachSpace;
                                maxValue = AxisMath.AddValues(maxValue, eachGrap);
                                eachGrap = eachSpace;
                            }
                        }

                    // When the end sits within one step of autoMaxValue, or is zero without
                    // valCheck, it is pulled back one step. This happens only if the data range
                    // still fills more than 0.9523809523809523 of the range to that end.
                    if ((!(AxisMath.GetValF1(autoMaxValue, maxValue) > eachSpace) || (maxValue == 0 && !valCheck)) && (autoMaxValue - tempMinValue) / (maxValue - tempMinValue) > 0.9523809523809523 && (maxValue != 0 || valCheck))
                        maxValue = AxisMath.GetValF2(maxValue - eachSpace, powSmbol);
                }
            }
            else if (direction == 2)
            {
                // Mirror of the direction 1 case: works upward from tempMaxValue until it clears
                // tempMinValue by a step, adjusting against autoMinValue and hasMaxValue.
                double _tempFirstValue = tempMaxValue;
                if (!axis.IsMaxValueAuto())
                {
                    minValue = axis.MaxValue;
                }
                else
                {
                    eachGrap = eachSpace;
                    while (_tempFirstValue <= tempMinValue || _tempFirstValue < tempMinValue + eachSpace)
                    {
                        _tempFirstValue = AxisMath.GetValF2(_tempFirstValue, powSmbol);
                        minValue = _tempFirstValue;
                        _tempFirstValue = AxisMath.AddValues(_tempFirstValue, eachGrap);
                    }

                    if (setValByAxisNots || IsCategoryLikeAxis(axis.GetChart()))
                        if (minValue >= autoMinValue + eachSpace && minValue != 0)
                        {
                            if (hasMaxValue)
                                minValue = AxisMath.GetValF1(minValue, eachGrap);
                        }

                    if ((!(AxisMath.GetValF1(minValue, autoMinValue) > eachSpace) || (minValue == 0 && !valCheck)) && (autoMinValue - tempMaxValue) / (minValue - tempMaxValue) > 0.9523809523809523 && (minValue != 0 || valCheck))
                        minValue = AxisMath.GetValF2(minValue + eachSpace, powSmbol);
                }
            }
            else
            {
                // Both ends start their search at zero, so zero is the start of both walks here.
                // The upper and lower ends are each handled independently, in the same way as
                // directions 1 and 2.
                double _tempFirstValue = 0;

                if (!axis.IsMinValueAuto())
                {
                    maxValue = axis.MinValue;
                }
                else
                {
                    eachGrap = eachSpace;
                    while (_tempFirstValue >= tempMaxValue || tempMaxValue - _tempFirstValue < eachSpace)
                    {
                        _tempFirstValue = AxisMath.GetValF2(_tempFirstValue, powSmbol);
                        maxValue = _tempFirstValue;

                        _tempFirstValue = AxisMath.GetValF1(_tempFirstValue, eachGrap);
                    }
                    eachGrap = eachSpace;
                    if (setValByAxisNots || IsCategoryLikeAxis(axis.GetChart()))
                        if (maxValue <= AxisMath.GetValF1(autoMaxValue, eachGrap) && maxValue != 0)
                        {
                            if (hasMinValue)
                                maxValue = AxisMath.AddValues(maxValue, eachGrap);
                        }

                    if (!(AxisMath.GetValF1(autoMaxValue, maxValue) > eachSpace) || maxValue == 0)
                        if ((autoMaxValue - tempMinValue) / (maxValue - tempMinValue) > 0.9523809523809523 && maxValue != 0)
                            maxValue = AxisMath.GetValF2(maxValue - eachSpace, powSmbol);
                }
                _tempFirstValue = 0;

                if (!axis.IsMaxValueAuto())
                {
                    minValue = axis.MaxValue;
                }
                else
                {
                    eachGrap = eachSpace;
                    while (_tempFirstValue <= tempMinValue || _tempFirstValue < tempMinValue + eachSpace)
                    {
                        _tempFirstValue = AxisMath.GetValF2(_tempFirstValue, powSmbol);
                        minValue = _tempFirstValue;

                        _tempFirstValue = AxisMath.AddValues(_tempFirstValue, eachGrap);
                    }

                    if (setValByAxisNots || IsCategoryLikeAxis(axis.GetChart()))
                        if (minValue >= autoMinValue + eachSpace && minValue != 0)
                        {
                            if (hasMaxValue)
                                minValue = AxisMath.GetValF1(minValue, eachGrap);
                        }

                    if (!(AxisMath.GetValF1(minValue, autoMinValue) > eachSpace) || minValue == 0)
                        if ((autoMinValue - tempMaxValue) / (minValue - tempMaxValue) > 0.9523809523809523 && minValue != 0)
                            minValue = AxisMath.GetValF2(minValue + eachSpace, powSmbol);
                }
            }

            // eachGrap keeps the incoming step so that GrowNiceValue can be undone below.
            eachGrap = eachSpace;
            double length = (minValue - maxValue) / eachSpace;
            // Bubble charts allow 10 steps across the range, and every other type allows 11.
            int count = IsBarLikeType(axis.GetChart().Type) ? 10 : 11;

            // Too many steps means a larger step is needed. For example, a span of 100 with step 5
            // gives length 20, so the step becomes 10.
            if (length >= count)
            {
                ShrinkNiceValue(ref eachSpace);

                return;
            }

            // Too few steps tries a smaller step but keeps it only if the span then takes no more
            // than 10 of them. For example, a span of 100 with step 20 becomes step 10 (100 is not
            // above 100). A span of 100 with step 10 tries 5, sees 100 > 50, and goes back to 10.
            GrowNiceValue(ref eachSpace);

            if (minValue - maxValue > 10 * eachSpace)
                eachSpace = eachGrap;
        }

        /// <summary>
        /// Rescales a value axis that has more than two ticks and visible tick labels, and only
        /// when both Aboluataloweraxistick and haveValueTransfer are set. The first tick is read as
        /// maxLabelValue and the last as minLabelValue. The layout mode they imply is passed to
        /// RefineMajorUnit, and afterwards the first and last ticks become axis.MaxValue and
        /// axis.MinValue.
        /// </summary>
        internal static void UpdateAxisScaling(Axis2 axis, double Aboluatalwaysautomin, double Aboluatalwaysautomax, ChartType2 type, float pixes, bool Aboluataloweraxistick, ChartSeries series, bool valBoo, bool larBoo, bool haveValueTransfer)
        {
            System.Collections.ArrayList tickValues = axis.TickValues;

            if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
                return;

            if (tickValues.Count <= 2)
                return;

            double autoMinValue = Aboluatalwaysautomin;
            double autoMaxValue = Aboluatalwaysautomax;

            // An all-zero auto range is replaced by a 0 to 1 axis with both flags cleared. As a
            // result only mode 2 can be chosen below.
            if (Aboluatalwaysautomin == Aboluatalwaysautomax && Aboluatalwaysautomin == 0)
            {
                axis.MaxValue = 1;
                Aboluatalwaysautomin = 1;
                autoMinValue = 1;
                axis.MinValue = 0;

                valBoo = false;
                larBoo = false;
            }

            if (Aboluataloweraxistick)
            {
                if (haveValueTransfer)
                {
                    bool isNation = IsDateAxisType(type);

                    // For 100-percent-stacked types an auto value of exactly 100 or -100 is
                    // written straight into the axis bound when the matching flag is set.
                    if (isNation)
                    {
                        if (Aboluatalwaysautomin == 100)
                        {
                            if (valBoo)
                                axis.MaxValue = 100;
                        }

                        if (Aboluatalwaysautomax == -100)
                        {
                            if (larBoo)
                                axis.MinValue = -100;
                        }
                    }

                    // The mode is 3 when both flags are set, unless a zero end tick picks 1 or 2;
                    // a zero first tick wins because it is checked last. The mode is 1 when only
                    // larBoo is set, and 2 in every other case.
                    int Leveltype = 1;

                    double maxLabelValue = (double)axis.TickValues[axis.TickValues.Count - 1];
                    double minLabelValue = (double)axis.TickValues[0];

                    if (valBoo && larBoo != false)
                    {
                        Leveltype = 3;

                        if (maxLabelValue == 0)
                            Leveltype = 2;

                        if (minLabelValue == 0)
                            Leveltype = 1;
                    }
                    else if (!valBoo && larBoo != false)
                        Leveltype = 1;
                    else
                        Leveltype = 2;

                    double mjauto = axis.MajorUnit;
                    // mjauto starts from the axis's current major unit and comes back refined. It
                    // is written to the axis only in the block below.
                    RefineMajorUnit(ref mjauto, axis, series, pixes, Leveltype, maxLabelValue, minLabelValue, autoMinValue, autoMaxValue, valBoo, larBoo, isNation);

                    // Indexing the first and last entries needs at least two ticks. The minor unit
                    // follows at one fifth of the major unit only when it is automatic.
                    if (tickValues.Count >= 2)
                    {
                        axis.MaxValue = (double)tickValues[0];
                        axis.MinValue = (double)tickValues[tickValues.Count - 1];
                        axis.MajorUnit = mjauto;
                        if (axis.IsMinorUnitAuto())
                            axis.MinorUnit = axis.MajorUnit / 5;
                    }
                }
            }
        }

        /// <summary>
        /// Adjusts eachSpace against how much vertical room each label has: space is the pixels per
        /// tick interval and labelHeight is the tick label text height. Intervals more than 9 label
        /// heights tall try a smaller step. Intervals under 3 label heights move to a larger step
        /// and call this method again, rebuilding the ticks each time.
        /// </summary>
        private static void RefineMajorUnit(ref double eachSpace, Axis2 axis, ChartSeries series, float pixels, int direction, double maxLabelValue, double minLabelValue, double autoMinValue, double autoMaxValue, bool valBoo, bool larBoo, bool isNation)
        {
            ChartModel type = axis.GetChart();
            System.Collections.ArrayList arry = axis.TickValues;
            if (axis.TickLabelPosition == Enums.TickLabelPosition.None)
                return;

            if (arry.Count <= 2)
                return;
            float labelHeight = 0;
            labelHeight = axis.GetTickLabels().GetTextHeight();
            // For example, 200 pixels over 11 ticks gives 20 pixels per interval. With 10-pixel
            // labels the ratio is 2, which is below 3, so the step is enlarged.
            float space = pixels / (axis.TickValues.Count - 1);
            if ((space / labelHeight) > 9)
            {
                // The smaller step is tried only for category-like axes or when either flag is
                // clear. Otherwise nothing changes here, because the ratio is also not below 3.
                if ((IsCategoryLikeAxis(type) || !valBoo || !larBoo))
                {
                    GrowNiceValue(ref eachSpace);

                    // If the current span would need more than 11 of the smaller steps,
                    // ShrinkNiceValue undoes the growth and the ticks are left as they were.
                    if (((double)arry[0] - (double)arry[arry.Count - 1]) > 11 * eachSpace)
                    {
                        ShrinkNiceValue(ref eachSpace);
                        return;
                    }

                    double tempEachSpace = eachSpace;

                    BuildTickValues(axis, direction, tempEachSpace, maxLabelValue, minLabelValue, arry, autoMinValue, autoMaxValue, valBoo, larBoo, isNation);
                    return;
                }
            }

            if (space / labelHeight < 3)
            {
                ShrinkNiceValue(ref eachSpace);
                double tempEachSpace = eachSpace;
                BuildTickValues(axis, direction, tempEachSpace, maxLabelValue, minLabelValue, arry, autoMinValue, autoMaxValue, valBoo, larBoo, isNation);
                // The recursive call recomputes space from the current tick count. It stops once
                // the ratio reaches 3 or the count falls to two or fewer.
                RefineMajorUnit(ref eachSpace, axis, series, pixels, direction, maxLabelValue, minLabelValue, autoMinValue, autoMaxValue, valBoo, larBoo, isNation);
            }
        }

        /// <summary>
        /// Clears tickValues and refills it with steps of eachSpace in descending order, according
        /// to direction (the mode from UpdateAxisScaling). Afterwards the two end entries may be
        /// trimmed or extended.
        /// </summary>
        private static void BuildTickValues(Axis2 axis, int direction, double eachSpace, double maxLabelValue, double minLabelValue, System.Collections.ArrayList tickValues, double autoMinValue, double autoMaxValue, bool valBoo, bool larBoo, bool isNation)
        {
            ChartModel type = axis.GetChart();

            tickValues.Clear();
            if (direction == 1)
            {
                // Mode 1 walks down from the first tick until the last entry reaches or passes
                // maxLabelValue by less than one step. For example, 0 down to -100 with step 30
                // adds 0, -30, -60, -90 and -120, before GetValF2 adjustments.
                double arrValue = minLabelValue;
                int powSmbol = AxisMath.GetinitforI(eachSpace);
                while (arrValue >= maxLabelValue || maxLabelValue - arrValue < eachSpace)
                {
                    arrValue = AxisMath.GetValF2(arrValue, powSmbol);

                    // Without larBoo, values below axis.MinValue are replaced by axis.MinValue, so
                    // the list does not run past the fixed minimum.
                    if (!larBoo && arrValue < axis.MinValue)
                        tickValues.Add(axis.MinValue);
                    else
                        tickValues.Add(arrValue);

                    arrValue -= eachSpace;
                }

                if (larBoo)
                {
                    // int.MaxValue stands in for the last entry when the list is empty.
                    double tempvalue = int.MaxValue;
                    if (tickValues.Count > 0)
                        tempvalue = (double)tickValues[tickValues.Count - 1];

                    // A last entry more than a step away from autoMaxValue is removed if one more
                    // step would leave the data filling no more than 0.9523809523809523 of the
                    // range. Otherwise, when the fill ratio is above that threshold, an extra step
                    // is appended.
                    if (autoMaxValue - tempvalue > eachSpace && tempvalue != 0)
                    {
                        tempvalue = tempvalue + eachSpace;
                        if ((autoMaxValue - minLabelValue) / (tempvalue - minLabelValue) <= 0.9523809523809523)
                            tickValues.RemoveAt(tickValues.Count - 1);
                    }
                    else if (((autoMaxValue - minLabelValue) / (tempvalue - minLabelValue) > 0.9523809523809523) && tempvalue != 0)
                    {
                        arrValue = AxisMath.GetValF2(tempvalue - eachSpace, powSmbol);

                        tickValues.Add(arrValue);
                    }
                }
            }
            else if (direction == 2)
            {
                // Mode 2 mirrors mode 1, walking upward from maxLabelValue past minLabelValue and
                // clamping to axis.MaxValue without valBoo.
                double arrValue = maxLabelValue;
                int powSmbol = AxisMath.GetinitforI(eachSpace);
                while (arrValue <= minLabelValue || arrValue < minLabelValue + eachSpace)
                {
                    arrValue = AxisMath.GetValF2(arrValue, powSmbol);
                    if (!valBoo && arrValue > axis.MaxValue)
                        tickValues.Add(axis.MaxValue);
                    else
                        tickValues.Add(arrValue);

                    arrValue += eachSpace;
                }

                if (valBoo)
                {
                    double previousValue = int.MinValue;
                    if (tickValues.Count > 0)
                        previousValue = (double)tickValues[tickValues.Count - 1];
                    if (previousValue - autoMinValue > eachSpace && previousValue != 0)
                    {
                        previousValue = previousValue - eachSpace;
                        if ((autoMinValue - maxLabelValue) / (previousValue - maxLabelValue) <= 0.9523809523809523)
                            tickValues.RemoveAt(tickValues.Count - 1);
                    }
                    else if ((((autoMinValue - maxLabelValue) / (previousValue - maxLabelValue)) > 0.9523809523809523) && previousValue != 0)
                    {
                        arrValue = AxisMath.GetValF2(previousValue + eachSpace, powSmbol);
                        tickValues.Add(arrValue);
                    }
                }

                // The list was built in ascending order, so reversing it restores the descending
                // order the other modes produce.
                tickValues.Reverse();
            }
            else
            {
                // Mode 3 builds the positive side upward from zero, trims or extends its top under
                // valBoo, and reverses it so that it ends at the lowest value.
                double arrValue = 0;
                int powSmbol = AxisMath.GetinitforI(eachSpace);
                while (arrValue <= minLabelValue || arrValue - minLabelValue < eachSpace)
                {
                    arrValue = AxisMath.GetValF2(arrValue, powSmbol);
                    tickValues.Add(arrValue);

                    arrValue += eachSpace;
                }

                if (valBoo)
                {
                    double previousValue = int.MinValue;
                    if (tickValues.Count > 0)
                        previousValue = (double)tickValues[tickValues.Count - 1];
                    if (previousValue - autoMinValue > eachSpace)
                    {
                        previousValue = previousValue - eachSpace;
                        if (((autoMinValue - autoMaxValue) / (previousValue - autoMaxValue)) <= 0.9523809523809523)
                            tickValues.RemoveAt(tickValues.Count - 1);
                    }
                    else if ((((autoMinValue - autoMaxValue) / (previousValue - autoMaxValue)) > 0.9523809523809523))
                    {
                        arrValue = AxisMath.GetValF2(previousValue + eachSpace, powSmbol);
                        tickValues.Add(arrValue);
                    }
                }

                tickValues.Reverse();

                // The negative side then continues downward from one step below zero and is
                // appended after the positive side, so the whole list descends.
                arrValue = 0 - eachSpace;

                while (arrValue >= maxLabelValue || maxLabelValue - arrValue < eachSpace)
                {
                    arrValue = AxisMath.GetValF2(arrValue, powSmbol);
                    tickValues.Add(arrValue);

                    arrValue -= eachSpace;
                }

                if (larBoo)
                {
                    double previousValue = int.MaxValue;
                    if (tickValues.Count > 0)
                        previousValue = (double)tickValues[tickValues.Count - 1];

                    if (autoMaxValue - previousValue > eachSpace)
                    {
                        previousValue = previousValue + eachSpace;
                        if ((autoMaxValue - autoMinValue) / (previousValue - autoMinValue) <= 0.9523809523809523)
                            tickValues.RemoveAt(tickValues.Count - 1);
                    }
                    else if ((((autoMaxValue - autoMinValue) / (previousValue - autoMinValue)) > 0.9523809523809523))
                    {
                        arrValue = AxisMath.GetValF2(previousValue - eachSpace, powSmbol);
                        tickValues.Add(arrValue);
                    }
                }
            }

            // For 100-percent-stacked or category-like axes, a non-zero end entry that lies a full
            // step beyond its auto value is dropped, for the first entry under valBoo and the last
            // under larBoo. Requiring more than 3 entries leaves at least 3 after each removal.
            if (tickValues.Count >= 2)
            {
                if (isNation || IsCategoryLikeAxis(type))
                    if ((double)tickValues[0] >= autoMinValue + eachSpace && (double)tickValues[0] != 0)
                    {
                        if (valBoo && tickValues.Count > 3)
                            tickValues.RemoveAt(0);
                    }

                if (isNation || IsCategoryLikeAxis(type))
                    if ((double)tickValues[tickValues.Count - 1] <= autoMaxValue - eachSpace && (double)tickValues[tickValues.Count - 1] != 0)
                    {
                        if (larBoo && tickValues.Count > 3)
                            tickValues.RemoveAt(tickValues.Count - 1);
                    }
            }
        }

        /// <summary>
        /// Fills labels for a category axis and sets its scale to whole steps from 1. Scatter and
        /// bubble charts without mixed series go to LayoutAxis with a computed data range, and
        /// time-scale axes go to LayoutAxisTicks. In every other case labels come from the category
        /// data or from 1-based numbers, and each point in the non-scatter series gets its 1-based
        /// position as XValue.
        /// </summary>
        internal static void PopulateCategoryAxis(RenderTargets.RenderContext context, Axis2 axis, ArrayList labels, Rectangle plotArea, ChartType2 chartType, ChartSeriesList seriesCollection, bool drawAxis)
        {
            labels.Clear();

            ChartModel type = axis.GetChart();

            // clientWidth limits how many category labels are taken and sets the default axis
            // maximum.
            int clientWidth = GetMaxPointCount(seriesCollection.GetSeriesList());

            if (IsNonAxisChartType(chartType) && !axis.HasMixedSeries)
            {
                double minValue, maxValue;

                bool Mark = ComputeSeriesRange(seriesCollection.GetSeriesList(), out minValue, out maxValue, axis);

                LayoutAxis(context, axis, maxValue, minValue, Mark, labels, chartType, plotArea, true, seriesCollection.GetSeries(0));
                return;
            }

            ChartSeriesList nationFirstCollection = new ChartSeriesList(type);
            ChartSeriesList nationSecondCollection = new ChartSeriesList(type);

            double labelCount = 0;
            // With mixed series, Scatter-type series are separated out so that only the others get
            // category positions. Their range sets labelCount.
            if (axis.HasMixedSeries)
            {
                foreach (ChartSeries ser in seriesCollection)
                {
                    if (ser.GetSeriesType() == ChartType2.Scatter)
                        nationFirstCollection.Add(ser);
                    else
                        nationSecondCollection.Add(ser);
                }

                double maxValue = 0;

                // labelCount receives the second out value of ComputeSeriesRange, the one the
                // earlier call names maxValue. It is rounded up, so 7.2 becomes 8.
                ComputeSeriesRange(nationFirstCollection.GetSeriesList(), out maxValue, out labelCount, axis);
                labelCount = System.Math.Ceiling(labelCount);
            }
            else nationSecondCollection = seriesCollection;

            // PromoteToDateAxis runs before CategoryType is checked, so a change it makes to the
            // category type is seen by the test below.
            PromoteToDateAxis(axis);

            if (axis.CategoryType == AxisKind.AxisCategoryType.TimeScale)
            {
                LayoutAxisTicks(context, axis, plotArea, chartType, nationSecondCollection, drawAxis);
                return;
            }

            ArrayList categories = new ArrayList();
            // Axis group 0 reads the primary categories, and any other group reads the secondary
            // ones.
            if (axis.GetAxisGroup() == 0)
                categories = type.GetCategoryData().GetPrimaryCategories();
            else
                categories = type.GetCategoryData().GetSecondaryCategories();

            if (categories.Count > 0)
            {
                // Labels are category values, cut off after clientWidth entries. Point XValues are
                // set by index whatever the number of categories.
                for (int i = 0; i < categories.Count; i++)
                {
                    if (i >= clientWidth)
                    {
                        break;
                    }

                    DataPoint categoryPoint = (DataPoint)categories[i];
                    labels.Add(categoryPoint.GetValue());
                }

                for (int i = 0; i < nationSecondCollection.Count; i++)
                {
                    ChartSeries ser = nationSecondCollection.GetSeries(i);

                    for (int j = 0; j < ser.GetPointList().Count; j++)
                        ser.GetPointList().GetPoint(j).XValue = j + 1;
                }
            }
            else if (chartType == ChartType2.Pie)
            {
                // Pie charts without categories are numbered from the first series' points, so at
                // least one series must be present. This branch does not assign XValue.
                for (int i = 1; i <= nationSecondCollection[0].Points.Count; i++)
                {
                    labels.Add(i);

                    DataPoint categoryPoint = new DataPoint(null, i);

                    categories.Add(categoryPoint);
                }
            }
            else
            {
                // With no categories, labels run 1 to clientWidth. With mixed series they continue
                // up to labelCount; for example, clientWidth 5 and labelCount 8 gives 1 to 8.
                for (int i = 1; i <= clientWidth; i++)
                {
                    labels.Add(i);

                    DataPoint categoryPoint = new DataPoint(null, i);

                    categories.Add(categoryPoint);
                }

                if (axis.HasMixedSeries)
                {
                    for (int i = clientWidth + 1; i <= labelCount; i++)
                    {
                        labels.Add(i);

                        DataPoint categoryPoint = new DataPoint(null, i);

                        categories.Add(categoryPoint);
                    }
                }

                for (int i = 0; i < nationSecondCollection.Count; i++)
                {
                    ChartSeries ser = nationSecondCollection.GetSeries(i);

                    for (int j = 0; j < ser.GetPointList().Count; j++)
                        ser.GetPointList().GetPoint(j).XValue = j + 1;
                }
            }

            // The maximum covers the larger of the category count and the scatter range, so
            // scatter points beyond the last category stay on the axis.
            if (axis.HasMixedSeries)
            {
                axis.MinValue = 1;
                axis.MaxValue = clientWidth > labelCount ? clientWidth : labelCount;
            }
            else
            {
                axis.MinValue = 1;
                axis.MaxValue = clientWidth;
            }

            // Categories are one unit apart, and minor ticks fall halfway between them.
            axis.MajorUnit = 1;
            axis.MinorUnit = axis.MajorUnit / 2;
        }
    }
}
