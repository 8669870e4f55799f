/*
 * Converts between integer codes, sparkline enum values and strings, taking every string from
 * Resources2.StringTable by a fixed integer index instead of writing it inline. ColorToName maps
 * an int to a string through one large switch that has a fallback driven by the table. The two
 * Parse methods turn text into Aspose.Cells.Charts sparkline enums, and the two ToName methods
 * turn those enums back into text. None of the methods keeps state or depends on the order of
 * calls; each one looks up its result in the string table when it is called. Every path in every
 * method ends in a return, and none of the methods contains a throw of its own.
 */
namespace App.CellFormatting
{
    internal partial class EnumConverters
    {
        /// <summary>
        /// Returns the table string at the index paired with a in the switch, or entry 78830 when
        /// no case matches. For example, a = -1 gives entry 78844, a = -65536 gives entry 78284,
        /// and a = 0 has no case, so it gives entry 78830. C# requires every case label to be
        /// unique, so each input has exactly one result.
        /// </summary>
        internal static string ColorToName(int a)
        {
            // This check runs before the switch on every call. When iew(2396) returns true, the
            // switch is skipped and the result is entry 78830, the same string as the default
            // case, so every value of a then yields that one string. Its argument is fixed, so the
            // outcome of the check never depends on a.
            if (Resources2.StringTable.iew(2396))
            {
                return Resources2.StringTable.IUuZohKNx(78830);
            }
            else
            {
                // The cases are listed in ascending order of value, from -16777216 up to -1. C#
                // matches a switch by value, not by position, so a case can be added anywhere
                // without affecting the others. Keep each label unique, because a duplicate label
                // will not compile.
                switch (a)
                {
                    // The default case is written first, but it is taken only when no label equals
                    // a. All labels here are negative, so zero and every positive input always
                    // land here. It returns entry 78830, the same as the early return, so a caller
                    // cannot tell an unlisted value from a skipped lookup.
                    default:
                        return Resources2.StringTable.IUuZohKNx(78830);
                    // This is the smallest label, so any input below it, down to int.MinValue,
                    // falls to the default case.
                    case -16777216:
                        return Resources2.StringTable.IUuZohKNx(76070);
                    // String indexes do not rise with the case values. Here -16777216 takes entry
                    // 76070 while this larger value takes 76058, so an index cannot be worked out
                    // from a case's position. Each label and its index have to be edited as a
                    // pair.
                    case -16777088:
                        return Resources2.StringTable.IUuZohKNx(76058);
                    case -16777077:
                        return Resources2.StringTable.IUuZohKNx(76102);
                    case -16777011:
                        return Resources2.StringTable.IUuZohKNx(76084);
                    case -16776961:
                        return Resources2.StringTable.IUuZohKNx(76136);
                    case -16751616:
                        return Resources2.StringTable.IUuZohKNx(76118);
                    case -16744448:
                        return Resources2.StringTable.IUuZohKNx(76160);
                    case -16744320:
                        return Resources2.StringTable.IUuZohKNx(76148);
                    case -16741493:
                        return Resources2.StringTable.IUuZohKNx(76200);
                    case -16728065:
                        return Resources2.StringTable.IUuZohKNx(76174);
                    case -16724271:
                        return Resources2.StringTable.IUuZohKNx(76248);
                    case -16713062:
                        return Resources2.StringTable.IUuZohKNx(76216);
                    case -16711936:
                        return Resources2.StringTable.IUuZohKNx(76300);
                    case -16711809:
                        return Resources2.StringTable.IUuZohKNx(76274);
                    case -16711681:
                        return Resources2.StringTable.IUuZohKNx(76364);
                    case -15132304:
                        return Resources2.StringTable.IUuZohKNx(76336);
                    case -14774017:
                        return Resources2.StringTable.IUuZohKNx(76312);
                    case -14634326:
                        return Resources2.StringTable.IUuZohKNx(76402);
                    case -14513374:
                        return Resources2.StringTable.IUuZohKNx(76376);
                    case -13726889:
                        return Resources2.StringTable.IUuZohKNx(76452);
                    case -13676721:
                        return Resources2.StringTable.IUuZohKNx(76426);
                    case -13447886:
                        return Resources2.StringTable.IUuZohKNx(76498);
                    case -12799119:
                        return Resources2.StringTable.IUuZohKNx(76472);
                    case -12525360:
                        return Resources2.StringTable.IUuZohKNx(76542);
                    case -12490271:
                        return Resources2.StringTable.IUuZohKNx(76520);
                    case -12156236:
                        return Resources2.StringTable.IUuZohKNx(76590);
                    case -12042869:
                        return Resources2.StringTable.IUuZohKNx(76564);
                    case -12004916:
                        return Resources2.StringTable.IUuZohKNx(76628);
                    case -11861886:
                        return Resources2.StringTable.IUuZohKNx(76612);
                    case -11179217:
                        return Resources2.StringTable.IUuZohKNx(76678);
                    case -10510688:
                        return Resources2.StringTable.IUuZohKNx(76656);
                    case -10185235:
                        return Resources2.StringTable.IUuZohKNx(76754);
                    case -10039894:
                        return Resources2.StringTable.IUuZohKNx(76724);
                    case -9868951:
                        return Resources2.StringTable.IUuZohKNx(76706);
                    case -9807155:
                        return Resources2.StringTable.IUuZohKNx(76808);
                    case -9728477:
                        return Resources2.StringTable.IUuZohKNx(76786);
                    case -9404272:
                        return Resources2.StringTable.IUuZohKNx(76856);
                    case -8943463:
                        return Resources2.StringTable.IUuZohKNx(76830);
                    case -8689426:
                        return Resources2.StringTable.IUuZohKNx(76900);
                    case -8586240:
                        return Resources2.StringTable.IUuZohKNx(76878);
                    case -8388864:
                        return Resources2.StringTable.IUuZohKNx(76952);
                    case -8388652:
                        return Resources2.StringTable.IUuZohKNx(76928);
                    case -8388608:
                        return Resources2.StringTable.IUuZohKNx(76992);
                    case -8388480:
                        return Resources2.StringTable.IUuZohKNx(76976);
                    case -8355840:
                        return Resources2.StringTable.IUuZohKNx(77020);
                    case -8355712:
                        return Resources2.StringTable.IUuZohKNx(77008);
                    case -7876885:
                        return Resources2.StringTable.IUuZohKNx(77056);
                    case -7876870:
                        return Resources2.StringTable.IUuZohKNx(77034);
                    case -7722014:
                        return Resources2.StringTable.IUuZohKNx(77110);
                    case -7667712:
                        return Resources2.StringTable.IUuZohKNx(77096);
                    case -7667573:
                        return Resources2.StringTable.IUuZohKNx(77074);
                    case -7650029:
                        return Resources2.StringTable.IUuZohKNx(77158);
                    case -7357301:
                        return Resources2.StringTable.IUuZohKNx(77134);
                    case -7278960:
                        return Resources2.StringTable.IUuZohKNx(77206);
                    case -7114533:
                        return Resources2.StringTable.IUuZohKNx(77184);
                    case -7077677:
                        return Resources2.StringTable.IUuZohKNx(77246);
                    case -6751336:
                        return Resources2.StringTable.IUuZohKNx(77224);
                    case -6737204:
                        return Resources2.StringTable.IUuZohKNx(77308);
                    case -6632142:
                        return Resources2.StringTable.IUuZohKNx(77282);
                    case -6270419:
                        return Resources2.StringTable.IUuZohKNx(77266);
                    case -5952982:
                        return Resources2.StringTable.IUuZohKNx(77344);
                    case -5658199:
                        return Resources2.StringTable.IUuZohKNx(77328);
                    case -5383962:
                        return Resources2.StringTable.IUuZohKNx(77384);
                    case -5374161:
                        return Resources2.StringTable.IUuZohKNx(77358);
                    case -5247250:
                        return Resources2.StringTable.IUuZohKNx(77426);
                    case -5192482:
                        return Resources2.StringTable.IUuZohKNx(77400);
                    case -5185306:
                        return Resources2.StringTable.IUuZohKNx(77504);
                    case -5103070:
                        return Resources2.StringTable.IUuZohKNx(77482);
                    case -4684277:
                        return Resources2.StringTable.IUuZohKNx(77456);
                    case -4565549:
                        return Resources2.StringTable.IUuZohKNx(77550);
                    case -4419697:
                        return Resources2.StringTable.IUuZohKNx(77528);
                    case -4343957:
                        return Resources2.StringTable.IUuZohKNx(77588);
                    case -4144960:
                        return Resources2.StringTable.IUuZohKNx(77572);
                    case -3730043:
                        return Resources2.StringTable.IUuZohKNx(77628);
                    case -3318692:
                        return Resources2.StringTable.IUuZohKNx(77606);
                    case -3308225:
                        return Resources2.StringTable.IUuZohKNx(77678);
                    case -2987746:
                        return Resources2.StringTable.IUuZohKNx(77656);
                    case -2968436:
                        return Resources2.StringTable.IUuZohKNx(77706);
                    case -2894893:
                        return Resources2.StringTable.IUuZohKNx(77690);
                    case -2572328:
                        return Resources2.StringTable.IUuZohKNx(77732);
                    case -2461482:
                        return Resources2.StringTable.IUuZohKNx(77716);
                    case -2448096:
                        return Resources2.StringTable.IUuZohKNx(77780);
                    case -2396013:
                        return Resources2.StringTable.IUuZohKNx(77750);
                    case -2354116:
                        return Resources2.StringTable.IUuZohKNx(77836);
                    case -2302756:
                        return Resources2.StringTable.IUuZohKNx(77814);
                    case -2252579:
                        return Resources2.StringTable.IUuZohKNx(77802);
                    case -2180985:
                        return Resources2.StringTable.IUuZohKNx(77870);
                    case -2031617:
                        return Resources2.StringTable.IUuZohKNx(77854);
                    case -1644806:
                        return Resources2.StringTable.IUuZohKNx(77912);
                    case -1468806:
                        return Resources2.StringTable.IUuZohKNx(77892);
                    case -1146130:
                        return Resources2.StringTable.IUuZohKNx(77962);
                    case -1120086:
                        return Resources2.StringTable.IUuZohKNx(77932);
                    case -1015680:
                        return Resources2.StringTable.IUuZohKNx(77992);
                    case -989556:
                        return Resources2.StringTable.IUuZohKNx(77978);
                    case -984833:
                        return Resources2.StringTable.IUuZohKNx(78030);
                    case -983056:
                        return Resources2.StringTable.IUuZohKNx(78010);
                    case -983041:
                        return Resources2.StringTable.IUuZohKNx(78076);
                    case -744352:
                        return Resources2.StringTable.IUuZohKNx(78052);
                    case -663885:
                        return Resources2.StringTable.IUuZohKNx(78104);
                    case -657956:
                        return Resources2.StringTable.IUuZohKNx(78090);
                    case -657931:
                        return Resources2.StringTable.IUuZohKNx(78164);
                    case -655366:
                        return Resources2.StringTable.IUuZohKNx(78142);
                    case -460545:
                        return Resources2.StringTable.IUuZohKNx(78118);
                    case -360334:
                        return Resources2.StringTable.IUuZohKNx(78216);
                    case -332841:
                        return Resources2.StringTable.IUuZohKNx(78188);
                    case -331546:
                        return Resources2.StringTable.IUuZohKNx(78270);
                    case -329096:
                        return Resources2.StringTable.IUuZohKNx(78232);
                    case -133658:
                        return Resources2.StringTable.IUuZohKNx(78294);
                    case -65536:
                        return Resources2.StringTable.IUuZohKNx(78284);
                    case -65281:
                        return Resources2.StringTable.IUuZohKNx(78332);
                    case -60269:
                        return Resources2.StringTable.IUuZohKNx(78312);
                    case -47872:
                        return Resources2.StringTable.IUuZohKNx(78366);
                    case -40121:
                        return Resources2.StringTable.IUuZohKNx(78350);
                    case -38476:
                        return Resources2.StringTable.IUuZohKNx(78402);
                    case -32944:
                        return Resources2.StringTable.IUuZohKNx(78388);
                    case -29696:
                        return Resources2.StringTable.IUuZohKNx(78440);
                    case -24454:
                        return Resources2.StringTable.IUuZohKNx(78420);
                    case -23296:
                        return Resources2.StringTable.IUuZohKNx(78488);
                    case -18751:
                        return Resources2.StringTable.IUuZohKNx(78472);
                    case -16181:
                        return Resources2.StringTable.IUuZohKNx(78460);
                    case -10496:
                        return Resources2.StringTable.IUuZohKNx(78526);
                    case -9543:
                        return Resources2.StringTable.IUuZohKNx(78504);
                    case -8531:
                        return Resources2.StringTable.IUuZohKNx(78558);
                    case -6987:
                        return Resources2.StringTable.IUuZohKNx(78538);
                    case -6972:
                        return Resources2.StringTable.IUuZohKNx(78606);
                    case -6943:
                        return Resources2.StringTable.IUuZohKNx(78584);
                    case -5171:
                        return Resources2.StringTable.IUuZohKNx(78676);
                    case -4139:
                        return Resources2.StringTable.IUuZohKNx(78652);
                    case -3851:
                        return Resources2.StringTable.IUuZohKNx(78622);
                    case -2578:
                        return Resources2.StringTable.IUuZohKNx(78728);
                    case -1828:
                        return Resources2.StringTable.IUuZohKNx(78708);
                    case -1331:
                        return Resources2.StringTable.IUuZohKNx(78774);
                    case -1296:
                        return Resources2.StringTable.IUuZohKNx(78748);
                    case -1286:
                        return Resources2.StringTable.IUuZohKNx(78818);
                    case -256:
                        return Resources2.StringTable.IUuZohKNx(78802);
                    case -32:
                        return Resources2.StringTable.IUuZohKNx(78872);
                    case -16:
                        return Resources2.StringTable.IUuZohKNx(78858);
                    // This is the largest label; every input above it, starting at 0, goes to the
                    // default case.
                    case -1:
                        return Resources2.StringTable.IUuZohKNx(78844);
                }
            }
        }

        /// <summary>
        /// Compares value first with entry 78892 and then with entry 78908, using string ==. That
        /// comparison is ordinal and case-sensitive, so text that differs only in letter case or
        /// surrounding spaces matches neither entry. For example, a value matching neither, such as
        /// "abc", falls through to Line. Bad input is therefore never reported; it is quietly
        /// treated as Line.
        /// </summary>
        internal static Aspose.Cells.Charts.SparklineType ParseSparklineType(string value)
        {
            // The first matching test wins. If entries 78892 and 78908 ever held the same text,
            // that text would give Column and Stacked could not be reached.
            if (value == Resources2.StringTable.IUuZohKNx(78892))
            {
                return Aspose.Cells.Charts.SparklineType.Column;
            }
            if (value == Resources2.StringTable.IUuZohKNx(78908))
            {
                return Aspose.Cells.Charts.SparklineType.Stacked;
            }
            // Line is the result for every string that matched neither comparison above, so
            // callers always get a defined enum value back.
            return Aspose.Cells.Charts.SparklineType.Line;
        }

        /// <summary>
        /// Returns entry 78938 for Line, 78950 for Column and 78966 for Stacked. A value outside
        /// these three, such as an int cast to SparklineType, skips every case and reaches the
        /// final return. These indexes differ from the 78892 and 78908 that ParseSparklineType
        /// compares against, so a change to one group of entries does not touch the other method.
        /// </summary>
        internal static string SparklineTypeToName(Aspose.Cells.Charts.SparklineType a)
        {
            switch (a)
            {
                case Aspose.Cells.Charts.SparklineType.Line:
                    return Resources2.StringTable.IUuZohKNx(78938);
                case Aspose.Cells.Charts.SparklineType.Column:
                    return Resources2.StringTable.IUuZohKNx(78950);
                case Aspose.Cells.Charts.SparklineType.Stacked:
                    return Resources2.StringTable.IUuZohKNx(78966);
            }
            // The fallback reuses the index for Line, so an undefined enum value and Line produce
            // the same string.
            return Resources2.StringTable.IUuZohKNx(78938);
        }

        /// <summary>
        /// Tests value against entry 78984 for Group and then against entry 78998 for Custom, using
        /// ordinal, case-sensitive ==. Anything else becomes AutoIndividual. For example, text
        /// equal to entry 78998 gives Custom, while text that differs from it only in letter case
        /// gives AutoIndividual.
        /// </summary>
        internal static Aspose.Cells.Charts.SparklineAxisMinMaxType ParseAxisMinMaxType(string value)
        {
            if (value == Resources2.StringTable.IUuZohKNx(78984))
            {
                return Aspose.Cells.Charts.SparklineAxisMinMaxType.Group;
            }
            if (value == Resources2.StringTable.IUuZohKNx(78998))
            {
                return Aspose.Cells.Charts.SparklineAxisMinMaxType.Custom;
            }
            // AutoIndividual is the fallback, so an unrecognised string is read as the automatic
            // per-sparkline setting rather than rejected.
            return Aspose.Cells.Charts.SparklineAxisMinMaxType.AutoIndividual;
        }

        /// <summary>
        /// Returns entry 79038 for AutoIndividual, 79062 for Group and 79076 for Custom. Any other
        /// value, such as a cast integer, reaches the final return. As with the sparkline type,
        /// these indexes are separate from the 78984 and 78998 that ParseAxisMinMaxType compares
        /// against.
        /// </summary>
        internal static string AxisMinMaxTypeToName(Aspose.Cells.Charts.SparklineAxisMinMaxType value)
        {
            switch (value)
            {
                case Aspose.Cells.Charts.SparklineAxisMinMaxType.AutoIndividual:
                    return Resources2.StringTable.IUuZohKNx(79038);
                case Aspose.Cells.Charts.SparklineAxisMinMaxType.Group:
                    return Resources2.StringTable.IUuZohKNx(79062);
                case Aspose.Cells.Charts.SparklineAxisMinMaxType.Custom:
                    return Resources2.StringTable.IUuZohKNx(79076);
            }
            // The fallback shares AutoIndividual's index 79038, so an unlisted enum value is named
            // the same as AutoIndividual.
            return Resources2.StringTable.IUuZohKNx(79038);
        }
    }
}
