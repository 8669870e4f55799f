/*
 * Converts pivot-field enums and TextAlignmentType to and from strings read from
 * Resources2.StringTable by numeric id. Each ...ToString method is a plain switch from enum value
 * to one table string. Each Parse method builds a name-to-index Dictionary on its first call with
 * a non-null argument, stores it in a Caches.LookupCache field so later calls reuse it, and then
 * switches that index onto an enum value. Matching is exact and case-sensitive, because the
 * dictionaries and string.Equals compare ordinally. Null or unknown names make three parsers throw
 * CellsException, while ParseTextAlignment returns General and ParseNameToIndex returns 11.
 */
using System.Collections.Generic;

using Aspose.Cells;
using Aspose.Cells.Pivot;

namespace App.CellFormatting
{
    internal partial class EnumConverters
    {
        /// <summary>
        /// Returns the table string for a subtotal type, or null for any value without a case.
        /// Callers must handle a null result. The parser below reads a different set of table ids,
        /// so this output may not be accepted by ParseSubtotalType.
        /// </summary>
        internal static string SubtotalTypeToString(PivotFieldSubtotalType value)
        {
            switch (value)
            {
                case PivotFieldSubtotalType.Average:
                    return Resources2.StringTable.Get(56854);
                case PivotFieldSubtotalType.Automatic:
                    return Resources2.StringTable.Get(56864);
                case PivotFieldSubtotalType.Sum:
                    return Resources2.StringTable.Get(56882);
                case PivotFieldSubtotalType.Count:
                    return Resources2.StringTable.Get(56892);
                case PivotFieldSubtotalType.Max:
                    return Resources2.StringTable.Get(56934);
                case PivotFieldSubtotalType.Min:
                    return Resources2.StringTable.Get(56924);
                case PivotFieldSubtotalType.Product:
                    return Resources2.StringTable.Get(56906);
                case PivotFieldSubtotalType.Stdev:
                    return Resources2.StringTable.Get(56944);
                case PivotFieldSubtotalType.CountNums:
                    return Resources2.StringTable.Get(56960);
                case PivotFieldSubtotalType.Varp:
                    return Resources2.StringTable.Get(56976);
                case PivotFieldSubtotalType.Var:
                    return Resources2.StringTable.Get(56988);
                case PivotFieldSubtotalType.Stdevp:
                    return Resources2.StringTable.Get(56998);
                // Any enum value not listed above, including values added to the enum later,
                // produces null rather than an exception.
                default:
                    return null;
            }
        }

        /// <summary>
        /// Maps a subtotal name to PivotFieldSubtotalType, or throws CellsException with
        /// ExceptionType.InvalidData when the argument is null or not in the table. For example,
        /// the string stored under id 57066 gives index 4, and case 4 returns Min.
        /// </summary>
        internal static PivotFieldSubtotalType ParseSubtotalType(string a)
        {
            if (a != null)
            {
                // The dictionary is built once and shared through LookupCache. A null argument
                // skips this block and goes straight to the throw, so the cache is only filled by
                // a call with a real name.
                if (Caches.LookupCache.SubtotalTypeNames == null)
                {
                    // The capacity of 15 equals the number of Add calls below. Dictionary.Add
                    // throws ArgumentException on a duplicate key, so every id here must resolve
                    // to a distinct string.
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(15);
                    dictionary.Add(Resources2.StringTable.Get(57016), 0);
                    dictionary.Add(Resources2.StringTable.Get(57026), 1);
                    dictionary.Add(Resources2.StringTable.Get(57040), 2);
                    dictionary.Add(Resources2.StringTable.Get(57056), 3);
                    dictionary.Add(Resources2.StringTable.Get(57066), 4);
                    dictionary.Add(Resources2.StringTable.Get(57076), 5);
                    dictionary.Add(Resources2.StringTable.Get(57094), 6);
                    dictionary.Add(Resources2.StringTable.Get(57110), 7);
                    dictionary.Add(Resources2.StringTable.Get(57128), 8);
                    dictionary.Add(Resources2.StringTable.Get(57138), 9);
                    dictionary.Add(Resources2.StringTable.Get(57148), 10);
                    dictionary.Add(Resources2.StringTable.Get(57160), 11);
                    dictionary.Add(Resources2.StringTable.Get(57178), 12);
                    dictionary.Add(Resources2.StringTable.Get(57192), 13);
                    dictionary.Add(Resources2.StringTable.Get(57206), 14);
                    // The cache field is assigned only after all entries are added, so a later
                    // call never sees a half-filled dictionary from the same thread.
                    Caches.LookupCache.SubtotalTypeNames = dictionary;
                }
                int num;
                // TryGetValue uses the default string comparer, so a name that differs only in
                // letter case or surrounding spaces is not found and falls through to the throw.
                if (Caches.LookupCache.SubtotalTypeNames.TryGetValue(a, out num))
                {
                    // Each index added above has a case here. A new dictionary entry needs a
                    // matching case, or its name falls through to the throw as if it were unknown.
                    switch (num)
                    {
                        case 0:
                            return PivotFieldSubtotalType.Average;
                        case 1:
                            return PivotFieldSubtotalType.Count;
                        case 2:
                            return PivotFieldSubtotalType.CountNums;
                        case 3:
                            return PivotFieldSubtotalType.Max;
                        case 4:
                            return PivotFieldSubtotalType.Min;
                        case 5:
                            return PivotFieldSubtotalType.Product;
                        case 6:
                            return PivotFieldSubtotalType.Stdev;
                        case 7:
                            return PivotFieldSubtotalType.Stdevp;
                        case 8:
                            return PivotFieldSubtotalType.Sum;
                        case 9:
                            return PivotFieldSubtotalType.Var;
                        case 10:
                            return PivotFieldSubtotalType.Varp;
                        // Four different table names, with indices 11 to 14, all parse to
                        // Automatic. Several spellings are therefore accepted for that one value.
                        case 11:
                        case 12:
                        case 13:
                        case 14:
                            return PivotFieldSubtotalType.Automatic;
                    }
                }
            }
            // This is reached when the argument is null or when no dictionary entry matches it.
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.Get(57218));
        }

        /// <summary>
        /// Returns the table string for a consolidation function. It never returns null, because
        /// Sum and every unlisted value share the default branch.
        /// </summary>
        internal static string ConsolidationFunctionToString(ConsolidationFunction value)
        {
            switch (value)
            {
                case ConsolidationFunction.Count:
                    return Resources2.StringTable.Get(57300);
                case ConsolidationFunction.Average:
                    return Resources2.StringTable.Get(57314);
                case ConsolidationFunction.Max:
                    return Resources2.StringTable.Get(57332);
                case ConsolidationFunction.Min:
                    return Resources2.StringTable.Get(57342);
                case ConsolidationFunction.Product:
                    return Resources2.StringTable.Get(57352);
                case ConsolidationFunction.CountNums:
                    return Resources2.StringTable.Get(57370);
                case ConsolidationFunction.StdDev:
                    return Resources2.StringTable.Get(57392);
                case ConsolidationFunction.StdDevp:
                    return Resources2.StringTable.Get(57408);
                case ConsolidationFunction.Var:
                    return Resources2.StringTable.Get(57426);
                case ConsolidationFunction.Varp:
                    return Resources2.StringTable.Get(57436);
                // Sum has no case of its own and shares the default string, so an out-of-range
                // enum value is written as if it were Sum.
                case ConsolidationFunction.Sum:
                default:
                    return Resources2.StringTable.Get(57290);
            }
        }

        /// <summary>
        /// Maps a consolidation-function name to ConsolidationFunction through a cached dictionary
        /// of 11 names, indices 0 to 10. A null or unmatched name throws CellsException with
        /// InvalidData. For example, the string under id 57596 maps to index 10 and returns Sum.
        /// </summary>
        internal static ConsolidationFunction ParseConsolidationFunction(string value)
        {
            if (value != null)
            {
                // The cache is filled the same way as in ParseSubtotalType: on the first call with
                // a non-null value, with a capacity equal to the 11 entries added.
                if (Caches.LookupCache.ConsolidationFunctionNames == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(11);
                    dictionary.Add(Resources2.StringTable.Get(57448), 0);
                    dictionary.Add(Resources2.StringTable.Get(57466), 1);
                    dictionary.Add(Resources2.StringTable.Get(57480), 2);
                    dictionary.Add(Resources2.StringTable.Get(57502), 3);
                    dictionary.Add(Resources2.StringTable.Get(57512), 4);
                    dictionary.Add(Resources2.StringTable.Get(57522), 5);
                    dictionary.Add(Resources2.StringTable.Get(57540), 6);
                    dictionary.Add(Resources2.StringTable.Get(57556), 7);
                    dictionary.Add(Resources2.StringTable.Get(57574), 8);
                    dictionary.Add(Resources2.StringTable.Get(57584), 9);
                    dictionary.Add(Resources2.StringTable.Get(57596), 10);
                    Caches.LookupCache.ConsolidationFunctionNames = dictionary;
                }
                int num;
                // Every index from 0 to 10 has a case, so after a successful lookup the switch
                // always returns.
                if (Caches.LookupCache.ConsolidationFunctionNames.TryGetValue(value, out num))
                {
                    switch (num)
                    {
                        case 0:
                            return ConsolidationFunction.Average;
                        case 1:
                            return ConsolidationFunction.Count;
                        case 2:
                            return ConsolidationFunction.CountNums;
                        case 3:
                            return ConsolidationFunction.Max;
                        case 4:
                            return ConsolidationFunction.Min;
                        case 5:
                            return ConsolidationFunction.Product;
                        case 6:
                            return ConsolidationFunction.StdDev;
                        case 7:
                            return ConsolidationFunction.StdDevp;
                        case 8:
                            return ConsolidationFunction.Var;
                        case 9:
                            return ConsolidationFunction.Varp;
                        case 10:
                            return ConsolidationFunction.Sum;
                    }
                }
            }
            // Null input and unmatched names both end here, using their own message id, 58548 in
            // the display-format parser and 57606 here.
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.Get(57606));
        }

        /// <summary>
        /// Returns the table string for a data display format. Unlike the subtotal converter, it
        /// never returns null, because unlisted values get the default string.
        /// </summary>
        internal static string DataDisplayFormatToString(PivotFieldDataDisplayFormat value)
        {
            switch (value)
            {
                // The default branch comes first in the source but is still chosen only when no
                // case matches. Its string, id 57676, is different from the string for Normal.
                default:
                    return Resources2.StringTable.Get(57676);
                case PivotFieldDataDisplayFormat.Normal:
                    return Resources2.StringTable.Get(57692);
                case PivotFieldDataDisplayFormat.DifferenceFrom:
                    return Resources2.StringTable.Get(57708);
                case PivotFieldDataDisplayFormat.PercentageOf:
                    return Resources2.StringTable.Get(57732);
                case PivotFieldDataDisplayFormat.PercentageDifferenceFrom:
                    return Resources2.StringTable.Get(57750);
                case PivotFieldDataDisplayFormat.RunningTotalIn:
                    return Resources2.StringTable.Get(57776);
                case PivotFieldDataDisplayFormat.PercentageOfRow:
                    return Resources2.StringTable.Get(57796);
                case PivotFieldDataDisplayFormat.PercentageOfColumn:
                    return Resources2.StringTable.Get(57824);
                case PivotFieldDataDisplayFormat.PercentageOfTotal:
                    return Resources2.StringTable.Get(57852);
                case PivotFieldDataDisplayFormat.Index:
                    return Resources2.StringTable.Get(57884);
                case PivotFieldDataDisplayFormat.PercentageOfParentRowTotal:
                    return Resources2.StringTable.Get(57898);
                case PivotFieldDataDisplayFormat.PercentageOfParentColumnTotal:
                    return Resources2.StringTable.Get(57938);
                case PivotFieldDataDisplayFormat.PercentageOfParentTotal:
                    return Resources2.StringTable.Get(57978);
                case PivotFieldDataDisplayFormat.PercentageOfRunningTotalIn:
                    return Resources2.StringTable.Get(58012);
                case PivotFieldDataDisplayFormat.RankSmallestToLargest:
                    return Resources2.StringTable.Get(58058);
                case PivotFieldDataDisplayFormat.RankLargestToSmallest:
                    return Resources2.StringTable.Get(58088);
            }
        }

        /// <summary>
        /// Maps a display-format name to PivotFieldDataDisplayFormat using a cached dictionary of
        /// 15 names, indices 0 to 14. A null or unknown name throws CellsException with
        /// InvalidData.
        /// </summary>
        internal static PivotFieldDataDisplayFormat ParseDataDisplayFormat(string value)
        {
            if (value != null)
            {
                // The dictionary is built on the first non-null call and kept in
                // LookupCache.DataDisplayFormatNames. Adding a format means adding a dictionary
                // entry, raising the capacity, and adding a switch case.
                if (Caches.LookupCache.DataDisplayFormatNames == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(15);
                    dictionary.Add(Resources2.StringTable.Get(58120), 0);
                    dictionary.Add(Resources2.StringTable.Get(58144), 1);
                    dictionary.Add(Resources2.StringTable.Get(58158), 2);
                    dictionary.Add(Resources2.StringTable.Get(58174), 3);
                    dictionary.Add(Resources2.StringTable.Get(58200), 4);
                    dictionary.Add(Resources2.StringTable.Get(58218), 5);
                    dictionary.Add(Resources2.StringTable.Get(58246), 6);
                    dictionary.Add(Resources2.StringTable.Get(58274), 7);
                    dictionary.Add(Resources2.StringTable.Get(58306), 8);
                    dictionary.Add(Resources2.StringTable.Get(58326), 9);
                    dictionary.Add(Resources2.StringTable.Get(58366), 10);
                    dictionary.Add(Resources2.StringTable.Get(58406), 11);
                    dictionary.Add(Resources2.StringTable.Get(58440), 12);
                    dictionary.Add(Resources2.StringTable.Get(58470), 13);
                    dictionary.Add(Resources2.StringTable.Get(58502), 14);
                    Caches.LookupCache.DataDisplayFormatNames = dictionary;
                }
                int num;
                // Index 14 maps to PercentageOfRunningTotalIn, which is listed last even though it
                // is not last in ToString. The index order follows the dictionary, not the enum.
                if (Caches.LookupCache.DataDisplayFormatNames.TryGetValue(value, out num))
                {
                    switch (num)
                    {
                        case 0:
                            return PivotFieldDataDisplayFormat.DifferenceFrom;
                        case 1:
                            return PivotFieldDataDisplayFormat.Index;
                        case 2:
                            return PivotFieldDataDisplayFormat.Normal;
                        case 3:
                            return PivotFieldDataDisplayFormat.PercentageDifferenceFrom;
                        case 4:
                            return PivotFieldDataDisplayFormat.PercentageOf;
                        case 5:
                            return PivotFieldDataDisplayFormat.PercentageOfColumn;
                        case 6:
                            return PivotFieldDataDisplayFormat.PercentageOfRow;
                        case 7:
                            return PivotFieldDataDisplayFormat.PercentageOfTotal;
                        case 8:
                            return PivotFieldDataDisplayFormat.RunningTotalIn;
                        case 9:
                            return PivotFieldDataDisplayFormat.PercentageOfParentRowTotal;
                        case 10:
                            return PivotFieldDataDisplayFormat.PercentageOfParentColumnTotal;
                        case 11:
                            return PivotFieldDataDisplayFormat.PercentageOfParentTotal;
                        case 12:
                            return PivotFieldDataDisplayFormat.RankSmallestToLargest;
                        case 13:
                            return PivotFieldDataDisplayFormat.RankLargestToSmallest;
                        case 14:
                            return PivotFieldDataDisplayFormat.PercentageOfRunningTotalIn;
                    }
                }
            }
            // This is reached only when the argument is null or missing from the dictionary,
            // because every stored index 0 to 14 returns above.
            throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.Get(58548));
        }

        /// <summary>
        /// Returns the table string for a text alignment, or null for CenterAcross, Fill, General
        /// and any unlisted value.
        /// </summary>
        internal static string TextAlignmentToString(TextAlignmentType value)
        {
            switch (value)
            {
                default:
                    return null;
                case TextAlignmentType.Bottom:
                    return Resources2.StringTable.Get(58630);
                case TextAlignmentType.Center:
                    return Resources2.StringTable.Get(58646);
                case TextAlignmentType.Distributed:
                    return Resources2.StringTable.Get(58662);
                // These three alignments have no string, so they give null, the same as the
                // default branch. A caller that writes only non-null results leaves them out.
                case TextAlignmentType.CenterAcross:
                case TextAlignmentType.Fill:
                case TextAlignmentType.General:
                    return null;
                case TextAlignmentType.Justify:
                    return Resources2.StringTable.Get(58688);
                case TextAlignmentType.Left:
                    return Resources2.StringTable.Get(58706);
                case TextAlignmentType.Right:
                    return Resources2.StringTable.Get(58718);
                case TextAlignmentType.Top:
                    return Resources2.StringTable.Get(58732);
            }
        }

        /// <summary>
        /// Maps an alignment name to TextAlignmentType through a cached seven-entry dictionary.
        /// Unlike the pivot parsers, it never throws: null or unknown input returns General. For
        /// example, the string under id 58838 gives index 6, which returns Bottom, and an unmatched
        /// string gives General.
        /// </summary>
        internal static TextAlignmentType ParseTextAlignment(string a)
        {
            if (a != null)
            {
                // The dictionary is built once, on the first non-null argument, and reused from
                // LookupCache.TextAlignmentNames. Its capacity of 7 equals the number of names
                // added.
                if (Caches.LookupCache.TextAlignmentNames == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(7);
                    dictionary.Add(Resources2.StringTable.Get(58742), 0);
                    dictionary.Add(Resources2.StringTable.Get(58754), 1);
                    dictionary.Add(Resources2.StringTable.Get(58770), 2);
                    dictionary.Add(Resources2.StringTable.Get(58784), 3);
                    dictionary.Add(Resources2.StringTable.Get(58802), 4);
                    dictionary.Add(Resources2.StringTable.Get(58828), 5);
                    dictionary.Add(Resources2.StringTable.Get(58838), 6);
                    Caches.LookupCache.TextAlignmentNames = dictionary;
                }
                int num;
                // A failed lookup is not an error here. Control falls out of the if and reaches
                // the General fallback.
                if (Caches.LookupCache.TextAlignmentNames.TryGetValue(a, out num))
                {
                    switch (num)
                    {
                        case 0:
                            return TextAlignmentType.Left;
                        case 1:
                            return TextAlignmentType.Center;
                        case 2:
                            return TextAlignmentType.Right;
                        case 3:
                            return TextAlignmentType.Justify;
                        case 4:
                            return TextAlignmentType.Distributed;
                        case 5:
                            return TextAlignmentType.Top;
                        case 6:
                            return TextAlignmentType.Bottom;
                    }
                }
            }
            // General is the fallback for a null argument, for a name not in the dictionary, and
            // for any stored index without a case.
            return TextAlignmentType.General;
        }

        /// <summary>
        /// Maps a name to an integer from 0 to 11 by comparing it in order against table strings.
        /// The value must not be null, because value.Equals on a null reference throws
        /// NullReferenceException before any comparison.
        /// </summary>
        internal static int ParseNameToIndex(string value)
        {
            int num;
            // Indices 0 to 3 each accept either of two table strings, so two spellings map to the
            // same index. Indices 4 to 11 accept one string each.
            if (value.Equals(Resources2.StringTable.Get(58854)) || value.Equals(Resources2.StringTable.Get(58864)))
            {
                num = 0;
            }
            else if (value.Equals(Resources2.StringTable.Get(58874)) || value.Equals(Resources2.StringTable.Get(58884)))
            {
                num = 1;
            }
            else if (value.Equals(Resources2.StringTable.Get(58894)) || value.Equals(Resources2.StringTable.Get(58904)))
            {
                num = 2;
            }
            else if (value.Equals(Resources2.StringTable.Get(58914)) || value.Equals(Resources2.StringTable.Get(58924)))
            {
                num = 3;
            }
            else if (value.Equals(Resources2.StringTable.Get(58934)))
            {
                num = 4;
            }
            else if (value.Equals(Resources2.StringTable.Get(58952)))
            {
                num = 5;
            }
            else if (value.Equals(Resources2.StringTable.Get(58970)))
            {
                num = 6;
            }
            else if (value.Equals(Resources2.StringTable.Get(58988)))
            {
                num = 7;
            }
            else if (value.Equals(Resources2.StringTable.Get(59006)))
            {
                num = 8;
            }
            else if (value.Equals(Resources2.StringTable.Get(59024)))
            {
                num = 9;
            }
            else if (value.Equals(Resources2.StringTable.Get(59042)))
            {
                num = 10;
            }
            else if (value.Equals(Resources2.StringTable.Get(59056)))
            {
                num = 11;
            }
            else
            {
                num = 11;
            }
            // The chain never throws for a non-null value, and every branch assigns num, so the
            // result is always in the range 0 to 11.
            return num;
        }
    }
}
