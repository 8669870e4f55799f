/*
 * Evaluates a call to one of a fixed set of named worksheet functions whose arguments are all
 * numeric. Each argument node is first reduced to a number through EvaluateToNumber, and the first
 * error value met is returned at once. The function's text is then looked up in a name-to-index
 * dictionary that is built on first use and kept in the static LookupCache.aph. That index picks a
 * switch case, which validates arguments, turns date serials into DateTime values through the
 * workbook's date system, and either calls a library routine or computes the result inline. A null
 * result means the name was null or not in the table.
 */
using System;
using System.Collections.Generic;
using Aspose.Cells;
using Caches;
using ConversionLibrary;
using ErrorValues2;
using FormulaTokens3;
using Resources2;
using FormulaTextFunctions;

namespace FormulaEvaluation
{
    internal partial class FormulaEvaluator
    {
        /// <summary>
        /// Static, so every evaluator instance draws from the same generator. Case 64 locks on it
        /// because a Random instance is not safe for concurrent use.
        /// </summary>
        private static readonly Random sharedRandomGenerator = new Random();

        /// <summary>
        /// Returns a boxed double or int, an ErrorValue, whatever the called routine returns, or
        /// null. Arguments are evaluated before the name is checked, so an error in an argument is
        /// returned even when the name turns out to be unknown.
        /// </summary>
        private object EvaluateFunction(FormulaNode node, Cell cell)
        {
            // One slot per child node, in order. The switch reads positions by index, so a call
            // with fewer arguments than a case reads throws IndexOutOfRangeException rather than
            // returning an error value.
            double[] args = new double[node.method_7().Count];
            for (int index = 0; index < node.method_7().Count; index++)
            {
                var value = EvaluateToNumber((FormulaNode) node.method_7()[index], cell);
                // Stops at the first error from left to right, and later arguments are not
                // evaluated at all.
                if (value is ErrorValue)
                {
                    return value;
                }

                // This is an unboxing cast: any non-error result must be a boxed double, or this
                // line throws InvalidCastException.
                args[index] = (double) value;
            }

            string functionName;
            // The name text is read only after every argument has reduced to a number.
            if ((functionName = node.GetText()) == null)
            {
                return null;
            }

            // Built once and shared through a static field, so later calls reuse it. The
            // dictionary uses the default string comparer, so lookups are exact and
            // case-sensitive. Add throws ArgumentException if two entries ever yield the same key.
            if (LookupCache.aph == null)
            {
                // Capacity matches the 76 entries. Each value from 0 to 75 is the case number used
                // by the switch below, so adding a function means adding both an entry here and a
                // matching case.
                var map = new Dictionary<string, int>(76);
                map.Add(FeatureFlags.IUuZohKNx(356204), 0);
                map.Add(FeatureFlags.IUuZohKNx(356226), 1);
                map.Add(FeatureFlags.IUuZohKNx(356246), 2);
                map.Add(FeatureFlags.IUuZohKNx(356264), 3);
                map.Add(FeatureFlags.IUuZohKNx(356282), 4);
                map.Add(FeatureFlags.IUuZohKNx(356300), 5);
                map.Add(FeatureFlags.IUuZohKNx(356318), 6);
                map.Add(FeatureFlags.IUuZohKNx(356336), 7);
                map.Add(FeatureFlags.IUuZohKNx(356354), 8);
                map.Add(FeatureFlags.IUuZohKNx(356372), 9);
                map.Add(FeatureFlags.IUuZohKNx(356390), 10);
                map.Add(FeatureFlags.IUuZohKNx(356408), 11);
                map.Add(FeatureFlags.IUuZohKNx(356426), 12);
                map.Add(FeatureFlags.IUuZohKNx(356442), 13);
                map.Add(FeatureFlags.IUuZohKNx(356466), 14);
                map.Add(FeatureFlags.IUuZohKNx(356488), 15);
                map.Add(FeatureFlags.IUuZohKNx(356508), 16);
                map.Add(FeatureFlags.IUuZohKNx(356532), 17);
                map.Add(FeatureFlags.IUuZohKNx(356550), 18);
                map.Add(FeatureFlags.IUuZohKNx(356568), 19);
                map.Add(FeatureFlags.IUuZohKNx(356586), 20);
                map.Add(FeatureFlags.IUuZohKNx(356604), 21);
                map.Add(FeatureFlags.IUuZohKNx(356624), 22);
                map.Add(FeatureFlags.IUuZohKNx(356646), 23);
                map.Add(FeatureFlags.IUuZohKNx(356664), 24);
                map.Add(FeatureFlags.IUuZohKNx(356678), 25);
                map.Add(FeatureFlags.IUuZohKNx(356690), 26);
                map.Add(FeatureFlags.IUuZohKNx(356710), 27);
                map.Add(FeatureFlags.IUuZohKNx(356730), 28);
                map.Add(FeatureFlags.IUuZohKNx(356750), 29);
                map.Add(FeatureFlags.IUuZohKNx(356762), 30);
                map.Add(FeatureFlags.IUuZohKNx(356778), 31);
                map.Add(FeatureFlags.IUuZohKNx(356788), 32);
                map.Add(FeatureFlags.IUuZohKNx(356800), 33);
                map.Add(FeatureFlags.IUuZohKNx(356812), 34);
                map.Add(FeatureFlags.IUuZohKNx(356836), 35);
                map.Add(FeatureFlags.IUuZohKNx(356852), 36);
                map.Add(FeatureFlags.IUuZohKNx(356874), 37);
                map.Add(FeatureFlags.IUuZohKNx(356892), 38);
                map.Add(FeatureFlags.IUuZohKNx(356902), 39);
                map.Add(FeatureFlags.IUuZohKNx(356918), 40);
                map.Add(FeatureFlags.IUuZohKNx(356944), 41);
                map.Add(FeatureFlags.IUuZohKNx(356962), 42);
                map.Add(FeatureFlags.IUuZohKNx(356976), 43);
                map.Add(FeatureFlags.IUuZohKNx(356986), 44);
                map.Add(FeatureFlags.IUuZohKNx(356996), 45);
                map.Add(FeatureFlags.IUuZohKNx(357012), 46);
                map.Add(FeatureFlags.IUuZohKNx(357038), 47);
                map.Add(FeatureFlags.IUuZohKNx(357060), 48);
                map.Add(FeatureFlags.IUuZohKNx(357088), 49);
                map.Add(FeatureFlags.IUuZohKNx(357106), 50);
                map.Add(FeatureFlags.IUuZohKNx(357124), 51);
                map.Add(FeatureFlags.IUuZohKNx(357142), 52);
                map.Add(FeatureFlags.IUuZohKNx(357160), 53);
                map.Add(FeatureFlags.IUuZohKNx(357170), 54);
                map.Add(FeatureFlags.IUuZohKNx(357192), 55);
                map.Add(FeatureFlags.IUuZohKNx(357214), 56);
                map.Add(FeatureFlags.IUuZohKNx(357236), 57);
                map.Add(FeatureFlags.IUuZohKNx(357258), 58);
                map.Add(FeatureFlags.IUuZohKNx(357274), 59);
                map.Add(FeatureFlags.IUuZohKNx(357288), 60);
                map.Add(FeatureFlags.IUuZohKNx(357310), 61);
                map.Add(FeatureFlags.IUuZohKNx(357330), 62);
                map.Add(FeatureFlags.IUuZohKNx(357350), 63);
                map.Add(FeatureFlags.IUuZohKNx(357368), 64);
                map.Add(FeatureFlags.IUuZohKNx(357394), 65);
                map.Add(FeatureFlags.IUuZohKNx(357414), 66);
                map.Add(FeatureFlags.IUuZohKNx(357428), 67);
                map.Add(FeatureFlags.IUuZohKNx(357444), 68);
                map.Add(FeatureFlags.IUuZohKNx(357470), 69);
                map.Add(FeatureFlags.IUuZohKNx(357488), 70);
                map.Add(FeatureFlags.IUuZohKNx(357512), 71);
                map.Add(FeatureFlags.IUuZohKNx(357536), 72);
                map.Add(FeatureFlags.IUuZohKNx(357554), 73);
                map.Add(FeatureFlags.IUuZohKNx(357568), 74);
                map.Add(FeatureFlags.IUuZohKNx(357590), 75);
                // Assigned only after every entry is added, so the static field never holds a
                // partly filled map built by this code.
                LookupCache.aph = map;
            }

            // An unrecognised name gives null rather than an error value.
            if (!LookupCache.aph.TryGetValue(functionName, out var functionIndex))
            {
                return null;
            }

            // Converts the argument at a given position from a serial number to a DateTime, using
            // the workbook's 1904 date-system setting, so the same serial maps to different dates
            // in the two systems. It is invoked only for the positions a case treats as dates.
            Func<int, DateTime> dateAt = position => CellsHelper.GetDateTimeFromDouble(args[position], tXQulkerJN.Settings.Date1904);

            switch (functionIndex)
            {
                case 0:
                    // Trailing optional arguments are read only when present and otherwise default
                    // to 0. With six arguments the last parameter is 0; with seven it is the
                    // truncated seventh value. The same pattern recurs in the cases below.
                    return FormulaStatistics.StatisticsFunctions.qVUmkAiba(args[0], dateAt(1), dateAt(2), args[3], args[4], args[5], args.Length > 6 ? (int) args[6] : 0);
                case 1:
                    return FormulaStatistics.StatisticsFunctions.GeJUdGGfl(args[0], dateAt(1), dateAt(2), args[3], args[4], args[5], args.Length > 6 ? (int) args[6] : 0);
                case 2:
                    // The (int) casts truncate toward zero, so 2.9 passes 2 and -1.5 passes -1.
                    return TextFunctions.cDmM7j3DJ(args[0], (int) args[1]);
                case 3:
                    return TextFunctions.fprceJdUN(args[0], (int) args[1]);
                case 4:
                    return TextFunctions.QUk2j4kSU(args[0], (int) args[1]);
                case 5:
                    return TextFunctions.ewn(args[0], (int) args[1]);
                case 6:
                    // The integer argument is truncated to long before the call.
                    return TextFunctions.WAZEUKMhl((long) args[0]);
                case 7:
                    // The argument count chooses between two routines. One value goes to the
                    // single-argument routine; two values go to the two-argument routine, with the
                    // second truncated to int. Cases 8 to 11, 50 and 52 follow the same shape.
                    if (args.Length > 1) return TextFunctions.ewf((long) args[0], (int) args[1]);
                    return TextFunctions.rcW5bZuPK((long) args[0]);
                case 8:
                    if (args.Length > 1) return TextFunctions.xBoWrNQKp((long) args[0], (int) args[1]);
                    return TextFunctions.vKlVkYcWb((long) args[0]);
                case 9:
                    if (args.Length > 1) return TextFunctions.ewg((long) args[0], (int) args[1]);
                    return TextFunctions.o6QFEKcxp((long) args[0]);
                case 10:
                    if (args.Length > 1) return TextFunctions.ewh((long) args[0], (int) args[1]);
                    return TextFunctions.ejNxXe95H((long) args[0]);
                case 11:
                    if (args.Length > 1) return TextFunctions.tHj9st5tD((long) args[0], (int) args[1]);
                    return TextFunctions.J4yDYrasx((long) args[0]);
                case 12:
                    return ConversionFunctions.eya(args[0], args[1]);
                case 13:
                    return StatisticsLibrary.StatisticsFunctions.gVYUQY4CB(args[0], args[1], (int) args[2]);
                case 14:
                    // The first two arguments are dates and the third is required and truncated to
                    // int. A fourth is optional and defaults to 0.
                    return FormulaStatistics.StatisticsFunctions.WZAta847P(dateAt(0), dateAt(1), (int) args[2], args.Length > 3 ? (int) args[3] : 0);
                case 15:
                    return FormulaStatistics.StatisticsFunctions.TTBsurCXi(dateAt(0), dateAt(1), (int) args[2], args.Length > 3 ? (int) args[3] : 0);
                case 16:
                    return FormulaStatistics.StatisticsFunctions.C3t52hPnd(dateAt(0), dateAt(1), (int) args[2], args.Length > 3 ? (int) args[3] : 0);
                case 17:
                    return FormulaStatistics.StatisticsFunctions.VKGx4Tb49(dateAt(0), dateAt(1), (int) args[2], args.Length > 3 ? (int) args[3] : 0);
                case 18:
                    return FormulaStatistics.StatisticsFunctions.PbAWMQvL4(dateAt(0), dateAt(1), (int) args[2], args.Length > 3 ? (int) args[3] : 0);
                case 19:
                    return FormulaStatistics.StatisticsFunctions.bbc(dateAt(0), dateAt(1), (int) args[2], args.Length > 3 ? (int) args[3] : 0);
                case 20:
                    // Validation happens before the call. The first three arguments must be
                    // positive, and the fourth and fifth must each be at least 1, with the fourth
                    // not above the fifth. For example, 3 and 2 in those positions give #NUM!.
                    if (!(args[0] <= 0) && !(args[1] <= 0) && args[2] > 0)
                    {
                        if (!(args[3] < 1) && !(args[4] < 1) && args[3] <= args[4]) return FormulaStatistics.StatisticsFunctions.aM5NEXuGJ5(args[0], args[1], args[2], args[3], args[4], args[5]);
                    }
                    return ErrorValue.Num;
                case 21:
                    return FormulaStatistics.StatisticsFunctions.tHaNDRIvp1(args[0], args[1], args[2], args[3], args[4], args[5]);
                case 22:
                    return StatisticsLibrary.StatisticsFunctions.SmKCSvwWP((int) args[0], args[1], args[2]);
                case 23:
                    // Converts radians to degrees, so Math.PI gives 180.
                    return args[0] * 180d / Math.PI;
                case 24:
                    if (args.Length > 1) return TextFunctions.Lh5iRBIxQ(args[0], args[1]);
                    return TextFunctions.ewe(args[0]);
                case 25:
                    return FormulaStatistics.StatisticsFunctions.IISNKiUvuR(dateAt(0), dateAt(1), args[2], args[3], args.Length > 4 ? (int) args[4] : 0);
                case 26:
                    return FormulaStatistics.StatisticsFunctions.M6RNMpWdFC(args[0], args[1]);
                case 27:
                    return FormulaStatistics.StatisticsFunctions.xw0No4FDp5(args[0], args[1]);
                case 28:
                    // Positions 0 and 1 are dates and position 4 is truncated to int. A sixth
                    // argument is optional and defaults to 0.
                    return FormulaStatistics.StatisticsFunctions.ktNwBCTUC(dateAt(0), dateAt(1), args[2], args[3], (int) args[4], args.Length > 5 ? (int) args[5] : 0);
                case 29:
                    return ConversionFunctions.EYiP5KyOP(args[0]);
                case 30:
                    return FormulaStatistics.StatisticsFunctions.xahNdtkvkH(args[0], (int) args[1]);
                case 31:
                    if (args.Length > 1) return TextFunctions.Otanm0WEK(args[0], args[1]);
                    return TextFunctions.YlJXa3cN2(args[0]);
                case 32:
                    return TextFunctions.ewm(args[0]);
                case 33:
                    // Negative input gives #NUM!. Otherwise the value is truncated to int, so 5.8
                    // passes 5. Case 34 applies the same rule.
                    if (args[0] < 0) return ErrorValue.Num;
                    return ConversionFunctions.uhlvpC0ok((int) args[0]);
                case 34:
                    if (args[0] < 0) return ErrorValue.Num;
                    return ConversionFunctions.soP3LMELq((int) args[0]);
                case 35:
                    return StatisticsLibrary.StatisticsFunctions.QUk2j4kSU(args[0]);
                case 36:
                    return StatisticsLibrary.StatisticsFunctions.gswsLZgt5(args[0]);
                case 37:
                    return StatisticsLibrary.StatisticsFunctions.eyp(args[0]);
                case 38:
                    // Both arguments must be non-negative, or the result is #NUM!. Each is
                    // truncated to int before the call, so 4.9 and 2.2 pass 4 and 2.
                    if (!(args[0] < 0) && args[1] >= 0) return ConversionFunctions.P6Dj1TbrM((int) args[0], (int) args[1]);
                    return ErrorValue.Num;
                case 39:
                    if (args.Length > 1) return TextFunctions.XrB1ek0Tu(args[0], args[1]);
                    return TextFunctions.koW4CFhpo(args[0]);
                case 40:
                    return StatisticsLibrary.StatisticsFunctions.i50NNmWB00(args[0], args[1], args[2], args[3]);
                case 41:
                    return FormulaStatistics.StatisticsFunctions.Ef9NGMEksv(dateAt(0), dateAt(1), args[2], args[3], args.Length > 4 ? (int) args[4] : 0);
                case 42:
                    return FormulaStatistics.StatisticsFunctions.uPENCH7YCJ(args[0], args[1], args[2], args[3]);
                case 43:
                    // Same non-negative check and truncation as case 38, with a different routine.
                    if (!(args[0] < 0) && args[1] >= 0) return ConversionFunctions.JIhYoaMJN((int) args[0], (int) args[1]);
                    return ErrorValue.Num;
                case 44:
                    // Logarithm. The value must be positive and, when given, the base must be
                    // positive and not 1; otherwise the result is #NUM!. With one argument the base is
                    // 10, so 1000 gives 3. With two arguments, 8 and 2 give 3.
                    if (args[0] > 0 && (args.Length < 2 || (args[1] > 0 && args[1] != 1)))
                    {
                        if (args.Length >= 2) return Math.Log(args[0], args[1]);
                        return Math.Log(args[0], 10d);
                    }
                    return ErrorValue.Num;
                case 45:
                    return StatisticsLibrary.StatisticsFunctions.BQvfnv2Y6(args[0], args[1], args[2]);
                case 46:
                    return StatisticsLibrary.StatisticsFunctions.fprceJdUN(args[0], args[1], args[2]);
                case 47:
                    return FormulaStatistics.StatisticsFunctions.YZI6jj2Tu(dateAt(0), dateAt(1), args[2], args[3], (int) args[4], args.Length > 5 ? (int) args[5] : 0);
                case 48:
                    return StatisticsLibrary.StatisticsFunctions.JSINZS4xKD(args[0], args[1], args[2]);
                case 49:
                    return FormulaStatistics.StatisticsFunctions.bbe(args[0], (int) args[1]);
                case 50:
                    if (args.Length > 1) return TextFunctions.bVvO4O8Bu((long) args[0], (int) args[1]);
                    return TextFunctions.rYdr5N98y((long) args[0]);
                case 51:
                    return TextFunctions.ewk((long) args[0]);
                case 52:
                    if (args.Length > 1) return TextFunctions.upEeP0tXd((long) args[0], (int) args[1]);
                    return TextFunctions.ewl((long) args[0]);
                case 53:
                    return ConversionFunctions.fx3HAF3jb(args[0]);
                case 54:
                    // The first four arguments are dates and positions 6 and 7 are truncated to
                    // int. A ninth argument is optional and defaults to 0.
                    return FormulaStatistics.StatisticsFunctions.Uu8rKkNar(dateAt(0), dateAt(1), dateAt(2), dateAt(3), args[4], args[5], (int) args[6], (int) args[7], args.Length > 8 ? (int) args[8] : 0);
                case 55:
                    return FormulaStatistics.StatisticsFunctions.NAw1QHR1Q(dateAt(0), dateAt(1), dateAt(2), dateAt(3), args[4], args[5], (int) args[6], (int) args[7], args.Length > 8 ? (int) args[8] : 0);
                case 56:
                    // Three leading dates, two plain numbers and two truncated ints are passed,
                    // then an optional eighth argument defaulting to 0.
                    return FormulaStatistics.StatisticsFunctions.pflk5GPsl(dateAt(0), dateAt(1), dateAt(2), args[3], args[4], (int) args[5], (int) args[6], args.Length > 7 ? (int) args[7] : 0);
                case 57:
                    return FormulaStatistics.StatisticsFunctions.YIQ0XgTSM(dateAt(0), dateAt(1), dateAt(2), args[3], args[4], (int) args[5], (int) args[6], args.Length > 7 ? (int) args[7] : 0);
                case 58:
                    return StatisticsLibrary.StatisticsFunctions.BQJLZj16s(args[0], args[1]);
                case 59:
                    return FormulaStatistics.StatisticsFunctions.u93q6pyjN(dateAt(0), dateAt(1), args[2], args[3], (int) args[4], (int) args[5], args.Length > 6 ? (int) args[6] : 0);
                case 60:
                    return FormulaStatistics.StatisticsFunctions.QfXgbZJ3Z(dateAt(0), dateAt(1), args[2], args[3], args.Length > 4 ? (int) args[4] : 0);
                case 61:
                    return FormulaStatistics.StatisticsFunctions.bba(dateAt(0), dateAt(1), dateAt(2), args[3], args[4], args.Length > 5 ? (int) args[5] : 0);
                case 62:
                    // Divides and truncates toward zero. For example, 7 and 2 give 3, and -7 and 2
                    // give -3. The result is boxed as an int, not a double. A zero divisor gives
                    // #DIV/0!.
                    if (args[1] == 0) return ErrorValue.Div0;
                    return (int)(args[0] / args[1]);
                case 63:
                    // Converts degrees to radians, so 180 gives Math.PI.
                    return args[0] * Math.PI / 180d;
                case 64:
                {
                    // All calls draw from one shared Random.
                    // A lower bound greater than the upper bound gives #NUM!. Both bounds are
                    // truncated to int before the draw.
                    if (args[0] > args[1]) return ErrorValue.Num;
                    lock (sharedRandomGenerator)
                    {
                        // Random.Next excludes its upper bound, so truncated bounds 1 and 3 give 1
                        // or 2, and equal bounds give that value. Truncation keeps the order
                        // already checked, so the lower bound never exceeds the upper here and
                        // Next does not throw. The result is boxed as a double.
                        return (double) sharedRandomGenerator.Next((int) args[0], (int) args[1]);
                    }
                }
                case 65:
                    return FormulaStatistics.StatisticsFunctions.haMNiCRtuo(dateAt(0), dateAt(1), args[2], args[3], args.Length > 4 ? (int) args[4] : 0);
                case 66:
                {
                    // Truncation comes first, so the range check applies to the int. For example,
                    // 3999.7 becomes 3999 and is accepted, while 4000 or -1 gives #VALUE!. The
                    // second argument is optional and defaults to 0.
                    int number = (int) args[0];
                    int form = 0;
                    if (args.Length > 1) form = (int) args[1];
                    if (number >= 0 && number <= 3999) return ConversionFunctions.a5GSiQIxO(number, form);
                    return ErrorValue.Value;
                }
                case 67:
                    if (args[0] < 0) return ErrorValue.Value;
                    // Negative input gives #VALUE!. Otherwise the result is the square root of the
                    // value times pi, so 1 gives about 1.7725.
                    return Math.Sqrt(args[0] * Math.PI);
                case 68:
                    return StatisticsLibrary.StatisticsFunctions.eyh(args[0], args[1], args[2]);
                case 69:
                    // Two dates and a plain number are passed, with no optional arguments. Cases
                    // 70 and 71 take the same shape.
                    return FormulaStatistics.StatisticsFunctions.adCHRc9yb(dateAt(0), dateAt(1), args[2]);
                case 70:
                    return FormulaStatistics.StatisticsFunctions.yKXliJYa2(dateAt(0), dateAt(1), args[2]);
                case 71:
                    return FormulaStatistics.StatisticsFunctions.JabXEqIVU(dateAt(0), dateAt(1), args[2]);
                case 72:
                    // The fourth argument acts as a flag: any nonzero value, including 0.5 or -1,
                    // passes true.
                    return StatisticsLibrary.StatisticsFunctions.eyg(args[0], args[1], args[2], args[3] != 0);
                case 73:
                    return FormulaStatistics.StatisticsFunctions.bbb(dateAt(0), dateAt(1), args[2], args[3], args[4], (int) args[5], args.Length > 6 ? (int) args[6] : 0);
                case 74:
                    return FormulaStatistics.StatisticsFunctions.aNfIGOhxt(dateAt(0), dateAt(1), args[2], args[3], args.Length > 4 ? (int) args[4] : 0);
                case 75:
                    return FormulaStatistics.StatisticsFunctions.r84nU0ivc(dateAt(0), dateAt(1), dateAt(2), args[3], args[4], args.Length > 5 ? (int) args[5] : 0);
                // Every index the map can hold has a case above, so this is reached only if the
                // map and the switch fall out of step.
                default:
                    return null;
            }
        }
    }
}
