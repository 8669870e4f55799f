/*
 * Converts between the Cells library's operator, fill pattern, border style, horizontal alignment,
 * vertical alignment and validation alert enums and their string forms, and joins lists of cell
 * areas into one string. Each Format method switches on an enum value and returns a string from
 * Resources2.StringTable, throwing a CellsException of type InvalidData for values it has no case
 * for. Four of the Parse methods build a string-to-int dictionary on first use and store it in a
 * static field of Caches.LookupCache, so later calls reuse it; they then switch on the int to pick
 * the enum member. The vertical alignment and validation alert parsers instead compare the input
 * with table strings one by one on every call. Every parser throws InvalidData for null or
 * unrecognised input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml;
using System.Text;
using System.Collections;
using Cells = Aspose.Cells;

namespace App.CellFormatting
{
    internal partial class EnumConverters
    {
        /// <summary>
        /// Maps a string to an OperatorType in two steps: the string is looked up in the cached
        /// dictionary to get a small integer, and that integer selects the enum member in the
        /// switch. For example, the string from table entry 38310 is stored with 1, and 1 returns
        /// Equal. Null input and strings missing from the dictionary both reach the exception at
        /// the end.
        /// </summary>
        internal static Cells.OperatorType ParseOperatorType(string val)
        {
            string sz = val;

            if (sz != null)
            {
                // The dictionary is built only while the shared cache field is null. The table
                // strings are therefore read once, and later calls go straight to the lookup.
                if (Caches.LookupCache.OperatorTypes == null)
                {
                    // The capacity of 8 matches the eight entries added below. Dictionary.Add
                    // throws on a duplicate key, so these table strings must be distinct. The
                    // cache field is assigned only after every Add succeeds, so a failed build
                    // leaves it null and the next call tries again.
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                    dictionary.Add(Resources2.StringTable.Get(38292), 0);
                    dictionary.Add(Resources2.StringTable.Get(38310), 1);
                    dictionary.Add(Resources2.StringTable.Get(38324), 2);
                    dictionary.Add(Resources2.StringTable.Get(38364), 3);
                    dictionary.Add(Resources2.StringTable.Get(38390), 4);
                    dictionary.Add(Resources2.StringTable.Get(38424), 5);
                    dictionary.Add(Resources2.StringTable.Get(38444), 6);
                    dictionary.Add(Resources2.StringTable.Get(38468), 7);
                    Caches.LookupCache.OperatorTypes = dictionary;
                }

                int num;

                // The integers stored above and the case labels below must change together;
                // renumbering one side alone silently changes which operator a string yields. The
                // default string comparer is used, so matching is ordinal and case-sensitive.
                if (Caches.LookupCache.OperatorTypes.TryGetValue(sz, out num))
                    switch (num)
                    {
                        case 7:
                            return Cells.OperatorType.NotEqual;

                        case 0:
                            return Cells.OperatorType.Between;

                        case 1:
                            return Cells.OperatorType.Equal;

                        case 2:
                            return Cells.OperatorType.GreaterOrEqual;

                        case 3:
                            return Cells.OperatorType.GreaterThan;

                        case 4:
                            return Cells.OperatorType.LessOrEqual;

                        case 5:
                            return Cells.OperatorType.LessThan;

                        case 6:
                            return Cells.OperatorType.NotBetween;
                    }
            }

            // Reached for null input, for a string with no dictionary entry, and for any stored
            // integer that has no case label.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(38488));
        }

        /// <summary>
        /// Joins the cell areas at indices fr up to but not including to, writing each one through
        /// CellAreaToRangeAddress with a table string between neighbours. With fr = 2 and to = 5,
        /// items 2, 3 and 4 are written with two separators. When fr is not less than to, the loop
        /// never runs and the result is empty.
        /// </summary>
        internal static string JoinCellAreas(ArrayList val, int fr, int to)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = fr; i < to; i++)
            {
                // The separator goes before every item except the first in the range, so none
                // appears at the start or the end.
                if (i > fr) stringBuilder.Append(Resources2.StringTable.Get(38554));
                // Each element must be a boxed CellArea; unboxing any other object throws
                // InvalidCastException. An index outside the list throws from the ArrayList
                // indexer.
                Cells.CellArea cellArea = (Cells.CellArea) val[i];
                stringBuilder.Append(CellAreaToRangeAddress(cellArea));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Runs the same loop as JoinCellAreas, but writes each area through CellAreaToReference
        /// and takes its separator from a separate table entry.
        /// </summary>
        internal static string JoinCellAreaNames(ArrayList val, int fr, int to)
        {
            StringBuilder stringBuilder = new StringBuilder();

            for (int i = fr; i < to; i++)
            {
                if (i > fr) stringBuilder.Append(Resources2.StringTable.Get(38560));
                Cells.CellArea cellArea = (Cells.CellArea) val[i];
                stringBuilder.Append(CellAreaToReference(cellArea));
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Returns the table string for a fill pattern. Any BackgroundType value without a case,
        /// including an integer cast to the enum that lies outside its members, reaches the default
        /// branch and throws InvalidData.
        /// </summary>
        internal static string FormatBackgroundType(Cells.BackgroundType val)
        {
            switch (val)
            {
                // The default label comes first, but its position does not affect matching,
                // because C# picks the matching case label whatever its order.
                default:
                    throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(38566));

                case Cells.BackgroundType.None:
                    return Resources2.StringTable.Get(38626);

                case Cells.BackgroundType.Solid:
                    return Resources2.StringTable.Get(38638);

                case Cells.BackgroundType.Gray50:
                    return Resources2.StringTable.Get(38652);

                case Cells.BackgroundType.Gray75:
                    return Resources2.StringTable.Get(38676);

                case Cells.BackgroundType.Gray25:
                    return Resources2.StringTable.Get(38696);

                case Cells.BackgroundType.HorizontalStripe:
                    return Resources2.StringTable.Get(38718);

                case Cells.BackgroundType.VerticalStripe:
                    return Resources2.StringTable.Get(38750);

                case Cells.BackgroundType.ReverseDiagonalStripe:
                    return Resources2.StringTable.Get(38778);

                case Cells.BackgroundType.DiagonalStripe:
                    return Resources2.StringTable.Get(38798);

                case Cells.BackgroundType.DiagonalCrosshatch:
                    return Resources2.StringTable.Get(38814);

                case Cells.BackgroundType.ThickDiagonalCrosshatch:
                    return Resources2.StringTable.Get(38834);

                case Cells.BackgroundType.ThinHorizontalStripe:
                    return Resources2.StringTable.Get(38860);

                case Cells.BackgroundType.ThinVerticalStripe:
                    return Resources2.StringTable.Get(38894);

                case Cells.BackgroundType.ThinReverseDiagonalStripe:
                    return Resources2.StringTable.Get(38924);

                case Cells.BackgroundType.ThinDiagonalStripe:
                    return Resources2.StringTable.Get(38946);

                case Cells.BackgroundType.ThinHorizontalCrosshatch:
                    return Resources2.StringTable.Get(38964);

                case Cells.BackgroundType.ThinDiagonalCrosshatch:
                    return Resources2.StringTable.Get(38986);

                case Cells.BackgroundType.Gray12:
                    return Resources2.StringTable.Get(39014);

                case Cells.BackgroundType.Gray6:
                    return Resources2.StringTable.Get(39032);
            }
        }

        /// <summary>
        /// Works in the opposite direction to FormatBackgroundType. The string is looked up in a
        /// 19-entry dictionary cached in Caches.LookupCache.BackgroundTypes, and the result is
        /// switched on. The integers follow their own order, not the order of the cases in
        /// FormatBackgroundType; for example, 2 gives Gray75 and 3 gives Gray50. The table entry
        /// paired with each integer therefore decides the result.
        /// </summary>
        internal static Cells.BackgroundType ParseBackgroundType(string val)
        {
            string sz = val;

            if (sz != null)
            {
                if (Caches.LookupCache.BackgroundTypes == null)
                {
                    // Every integer from 0 to 18 has a case below. Duplicate table strings would
                    // make Add throw, and because the cache is assigned only after the last Add,
                    // the field would stay null.
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(19);
                    dictionary.Add(Resources2.StringTable.Get(39052), 0);
                    dictionary.Add(Resources2.StringTable.Get(39064), 1);
                    dictionary.Add(Resources2.StringTable.Get(39078), 2);
                    dictionary.Add(Resources2.StringTable.Get(39098), 3);
                    dictionary.Add(Resources2.StringTable.Get(39122), 4);
                    dictionary.Add(Resources2.StringTable.Get(39144), 5);
                    dictionary.Add(Resources2.StringTable.Get(39162), 6);
                    dictionary.Add(Resources2.StringTable.Get(39182), 7);
                    dictionary.Add(Resources2.StringTable.Get(39214), 8);
                    dictionary.Add(Resources2.StringTable.Get(39242), 9);
                    dictionary.Add(Resources2.StringTable.Get(39262), 10);
                    dictionary.Add(Resources2.StringTable.Get(39278), 11);
                    dictionary.Add(Resources2.StringTable.Get(39298), 12);
                    dictionary.Add(Resources2.StringTable.Get(39324), 13);
                    dictionary.Add(Resources2.StringTable.Get(39358), 14);
                    dictionary.Add(Resources2.StringTable.Get(39388), 15);
                    dictionary.Add(Resources2.StringTable.Get(39410), 16);
                    dictionary.Add(Resources2.StringTable.Get(39428), 17);
                    dictionary.Add(Resources2.StringTable.Get(39450), 18);
                    Caches.LookupCache.BackgroundTypes = dictionary;
                }

                int num;

                // A string that is not a key skips the switch entirely and falls through to the
                // throw below.
                if (Caches.LookupCache.BackgroundTypes.TryGetValue(sz, out num))
                    switch (num)
                    {
                        case 18:
                            return Cells.BackgroundType.ThinDiagonalCrosshatch;

                        case 0:
                            return Cells.BackgroundType.None;

                        case 1:
                            return Cells.BackgroundType.Solid;

                        case 2:
                            return Cells.BackgroundType.Gray75;

                        case 3:
                            return Cells.BackgroundType.Gray50;

                        case 4:
                            return Cells.BackgroundType.Gray25;

                        case 5:
                            return Cells.BackgroundType.Gray12;

                        case 6:
                            return Cells.BackgroundType.Gray6;

                        case 7:
                            return Cells.BackgroundType.HorizontalStripe;

                        case 8:
                            return Cells.BackgroundType.VerticalStripe;

                        case 9:
                            return Cells.BackgroundType.ReverseDiagonalStripe;

                        case 10:
                            return Cells.BackgroundType.DiagonalStripe;

                        case 11:
                            return Cells.BackgroundType.DiagonalCrosshatch;

                        case 12:
                            return Cells.BackgroundType.ThickDiagonalCrosshatch;

                        case 13:
                            return Cells.BackgroundType.ThinHorizontalStripe;

                        case 14:
                            return Cells.BackgroundType.ThinVerticalStripe;

                        case 15:
                            return Cells.BackgroundType.ThinReverseDiagonalStripe;

                        case 16:
                            return Cells.BackgroundType.ThinDiagonalStripe;

                        case 17:
                            return Cells.BackgroundType.ThinHorizontalCrosshatch;
                    }
            }

            // Reached for null input or for a string that is not a key in the dictionary.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(39478));
        }

        /// <summary>
        /// Handles fourteen border styles, each returning its own table string. Any other value
        /// reaches the default branch and throws InvalidData.
        /// </summary>
        internal static string FormatCellBorderType(Cells.CellBorderType val)
        {
            switch (val)
            {
                default:
                    throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(39546));

                case Cells.CellBorderType.None:
                    return Resources2.StringTable.Get(39606);

                case Cells.CellBorderType.Thin:
                    return Resources2.StringTable.Get(39618);

                case Cells.CellBorderType.Medium:
                    return Resources2.StringTable.Get(39630);

                case Cells.CellBorderType.Dashed:
                    return Resources2.StringTable.Get(39646);

                case Cells.CellBorderType.Dotted:
                    return Resources2.StringTable.Get(39662);

                case Cells.CellBorderType.Thick:
                    return Resources2.StringTable.Get(39678);

                case Cells.CellBorderType.Double:
                    return Resources2.StringTable.Get(39692);

                case Cells.CellBorderType.Hair:
                    return Resources2.StringTable.Get(39708);

                case Cells.CellBorderType.MediumDashed:
                    return Resources2.StringTable.Get(39720);

                case Cells.CellBorderType.DashDot:
                    return Resources2.StringTable.Get(39748);

                case Cells.CellBorderType.MediumDashDot:
                    return Resources2.StringTable.Get(39766);

                case Cells.CellBorderType.DashDotDot:
                    return Resources2.StringTable.Get(39796);

                case Cells.CellBorderType.MediumDashDotDot:
                    return Resources2.StringTable.Get(39820);

                case Cells.CellBorderType.SlantedDashDot:
                    return Resources2.StringTable.Get(39856);
            }
        }

        /// <summary>
        /// Uses the same cached-dictionary scheme as the other parsers, with 14 entries. Integers 0
        /// to 12 return the member names in alphabetical order, from DashDot to Thick, and 13
        /// returns Thin. A new style needs both a dictionary entry and a matching case.
        /// </summary>
        internal static Cells.CellBorderType ParseCellBorderType(string val)
        {
            string sz = val;

            if (sz != null)
            {
                if (Caches.LookupCache.CellBorderTypes == null)
                {
                    // The capacity of 14 equals the number of Add calls below. The keys must be
                    // distinct, or Add throws before the cache is assigned.
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(14);
                    dictionary.Add(Resources2.StringTable.Get(39884), 0);
                    dictionary.Add(Resources2.StringTable.Get(39902), 1);
                    dictionary.Add(Resources2.StringTable.Get(39926), 2);
                    dictionary.Add(Resources2.StringTable.Get(39942), 3);
                    dictionary.Add(Resources2.StringTable.Get(39958), 4);
                    dictionary.Add(Resources2.StringTable.Get(39974), 5);
                    dictionary.Add(Resources2.StringTable.Get(39986), 6);
                    dictionary.Add(Resources2.StringTable.Get(40002), 7);
                    dictionary.Add(Resources2.StringTable.Get(40032), 8);
                    dictionary.Add(Resources2.StringTable.Get(40068), 9);
                    dictionary.Add(Resources2.StringTable.Get(40096), 10);
                    dictionary.Add(Resources2.StringTable.Get(40108), 11);
                    dictionary.Add(Resources2.StringTable.Get(40136), 12);
                    dictionary.Add(Resources2.StringTable.Get(40150), 13);
                    Caches.LookupCache.CellBorderTypes = dictionary;
                }

                int num;

                // The lookup is ordinal and case-sensitive. Null never gets here, because of the
                // check above.
                if (Caches.LookupCache.CellBorderTypes.TryGetValue(sz, out num))
                    switch (num)
                    {
                        case 13:
                            return Cells.CellBorderType.Thin;

                        case 0:
                            return Cells.CellBorderType.DashDot;

                        case 1:
                            return Cells.CellBorderType.DashDotDot;

                        case 2:
                            return Cells.CellBorderType.Dashed;

                        case 3:
                            return Cells.CellBorderType.Dotted;

                        case 4:
                            return Cells.CellBorderType.Double;

                        case 5:
                            return Cells.CellBorderType.Hair;

                        case 6:
                            return Cells.CellBorderType.Medium;

                        case 7:
                            return Cells.CellBorderType.MediumDashDot;

                        case 8:
                            return Cells.CellBorderType.MediumDashDotDot;

                        case 9:
                            return Cells.CellBorderType.MediumDashed;

                        case 10:
                            return Cells.CellBorderType.None;

                        case 11:
                            return Cells.CellBorderType.SlantedDashDot;

                        case 12:
                            return Cells.CellBorderType.Thick;
                    }
            }

            // Reached for null input or for a string that is not in the dictionary.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(40162));
        }

        /// <summary>
        /// Handles only the eight horizontal alignment members. Top and Bottom, which
        /// FormatVerticalAlignment handles, have no case here.
        /// </summary>
        internal static string FormatTextAlignment(Cells.TextAlignmentType val)
        {
            switch (val)
            {
                default:
                    throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(40236));

                case Cells.TextAlignmentType.Center:
                    return Resources2.StringTable.Get(40316);

                case Cells.TextAlignmentType.CenterAcross:
                    return Resources2.StringTable.Get(40332);

                case Cells.TextAlignmentType.Distributed:
                    return Resources2.StringTable.Get(40368);

                case Cells.TextAlignmentType.Fill:
                    return Resources2.StringTable.Get(40394);

                case Cells.TextAlignmentType.General:
                    return Resources2.StringTable.Get(40406);

                case Cells.TextAlignmentType.Justify:
                    return Resources2.StringTable.Get(40424);

                case Cells.TextAlignmentType.Left:
                    return Resources2.StringTable.Get(40442);

                case Cells.TextAlignmentType.Right:
                    return Resources2.StringTable.Get(40454);
            }
        }

        /// <summary>
        /// Parses a horizontal alignment string through a dictionary cached in
        /// Caches.LookupCache.TextAlignmentTypes. Integers 0 to 7 map to General, Left, Center,
        /// Right, Justify, CenterAcross, Distributed and Fill. The capacity of 8 matches the
        /// entries added.
        /// </summary>
        internal static Cells.TextAlignmentType ParseTextAlignment2(string val)
        {
            string sz = val;

            if (sz != null)
            {
                if (Caches.LookupCache.TextAlignmentTypes == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
                    dictionary.Add(Resources2.StringTable.Get(40468), 0);
                    dictionary.Add(Resources2.StringTable.Get(40486), 1);
                    dictionary.Add(Resources2.StringTable.Get(40498), 2);
                    dictionary.Add(Resources2.StringTable.Get(40514), 3);
                    dictionary.Add(Resources2.StringTable.Get(40528), 4);
                    dictionary.Add(Resources2.StringTable.Get(40546), 5);
                    dictionary.Add(Resources2.StringTable.Get(40582), 6);
                    dictionary.Add(Resources2.StringTable.Get(40608), 7);
                    Caches.LookupCache.TextAlignmentTypes = dictionary;
                }

                int num;

                // Matching is ordinal and case-sensitive, and a missing key skips the switch.
                if (Caches.LookupCache.TextAlignmentTypes.TryGetValue(sz, out num))
                    switch (num)
                    {
                        case 7:
                            return Cells.TextAlignmentType.Fill;

                        case 0:
                            return Cells.TextAlignmentType.General;

                        case 1:
                            return Cells.TextAlignmentType.Left;

                        case 2:
                            return Cells.TextAlignmentType.Center;

                        case 3:
                            return Cells.TextAlignmentType.Right;

                        case 4:
                            return Cells.TextAlignmentType.Justify;

                        case 5:
                            return Cells.TextAlignmentType.CenterAcross;

                        case 6:
                            return Cells.TextAlignmentType.Distributed;
                    }
            }

            // Reached for null input or for a string that is not in the dictionary.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(40620));
        }

        /// <summary>
        /// Returns the vertical alignment string. Bottom, Center, Distributed and Justify have case
        /// labels, and Top is matched inside the default branch. Every other value, including the
        /// horizontal-only members, ends at the throw after the switch.
        /// </summary>
        internal static string FormatVerticalAlignment(Cells.TextAlignmentType val)
        {
            Cells.TextAlignmentType p = val;

            switch (p)
            {
                default:
                    // Top has no case label, so it is tested here. Any other unmatched value
                    // breaks out to the throw.
                    if (p == Cells.TextAlignmentType.Top) return Resources2.StringTable.Get(40714);
                    break;

                case Cells.TextAlignmentType.Bottom:
                    return Resources2.StringTable.Get(40724);
                case Cells.TextAlignmentType.Center:
                    return Resources2.StringTable.Get(40740);
                case Cells.TextAlignmentType.Distributed:
                    return Resources2.StringTable.Get(40756);
                case Cells.TextAlignmentType.CenterAcross:
                // These horizontal-only members are listed so that they break straight to the
                // throw without going through the default branch's Top test.
                case Cells.TextAlignmentType.Fill:
                case Cells.TextAlignmentType.General:
                    break;

                case Cells.TextAlignmentType.Justify:
                    return Resources2.StringTable.Get(40858);
            }

            // Reached by every value that did not return above.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(40782));
        }

        /// <summary>
        /// Parses the five vertical alignment strings without a cache. It reads each table entry on
        /// every call and compares with string ==, which is ordinal and case-sensitive. The
        /// comparisons run in order and the first match wins: Top, Center, Bottom, Justify, then
        /// Distributed. These are the same five members that FormatVerticalAlignment handles.
        /// </summary>
        internal static Cells.TextAlignmentType ParseVerticalAlignment2(string sVal)
        {
            string sz;

            if ((sz = sVal) != null)
                if (sz == Resources2.StringTable.Get(40876))
                    return Cells.TextAlignmentType.Top;
                else if (sz == Resources2.StringTable.Get(40886))
                    return Cells.TextAlignmentType.Center;
                else if (sz == Resources2.StringTable.Get(40902))
                    return Cells.TextAlignmentType.Bottom;
                else if (sz == Resources2.StringTable.Get(40918))
                    return Cells.TextAlignmentType.Justify;
                else if (sz == Resources2.StringTable.Get(40936)) return Cells.TextAlignmentType.Distributed;
            // Reached for null input, since the null test skips all comparisons, and for any
            // string that matches none of the five.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(40962));
        }

        /// <summary>
        /// Reads one named attribute of the reader's current element; XmlTextReader.GetAttribute
        /// returns null when it is absent and does not move the reader. A missing attribute yields
        /// 0, so callers cannot tell it from an explicit zero. A present value goes to
        /// ParseInteger, whose handling of bad text decides what happens next.
        /// </summary>
        internal static int ReadIntAttribute(XmlTextReader read)
        {
            string attribute = read.GetAttribute(Resources2.StringTable.Get(41052));
            if (attribute != null) return ParseInteger(attribute);
            return 0;
        }

        /// <summary>
        /// Compares the input in order with three table strings, returning Information, Warning or
        /// Stop. Null skips every comparison, and null or any other string reaches the throw.
        /// </summary>
        internal static Cells.ValidationAlertType ParseValidationAlertType(string sVal)
        {
            string sz;

            if ((sz = sVal) != null)
                if (sz == Resources2.StringTable.Get(41066))
                    return Cells.ValidationAlertType.Information;
                else if (sz == Resources2.StringTable.Get(41092))
                    return Cells.ValidationAlertType.Warning;
                else if (sz == Resources2.StringTable.Get(41110)) return Cells.ValidationAlertType.Stop;
            // Raised as InvalidData for null or for a string that matches none of the three alert
            // kinds.
            throw new Cells.CellsException(Cells.ExceptionType.InvalidData, Resources2.StringTable.Get(41122));
        }
    }
}
