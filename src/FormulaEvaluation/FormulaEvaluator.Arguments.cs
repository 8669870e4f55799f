/*
 * Evaluates one parsed function call for a cell. The function name is looked up in a
 * name-to-position table, built once from the ids in FunctionNameIds and cached in
 * LookupCache.FunctionIndex, and that position selects a handler or a fixed value in one large
 * switch. A name that is null, missing from the table or without a case goes instead to the custom
 * function object, if there is one. CollectArguments evaluates each argument for that object and,
 * through GetArgumentArea, turns reference tokens to this workbook's sheets into Range objects and
 * referred areas. The custom result is then normalized: parsed error text, int, flat arrays and
 * Range values are each converted. The small handlers at the end return ErrorValue.Name for their
 * positions.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using Aspose.Cells;

using Caches;
using ErrorValues;
using ErrorValues2;
using FormulaTokens3;
using Resources2;
using FunctionDispatch;

namespace FormulaEvaluation
{
    partial class FormulaEvaluator
    {
        /// <summary>
        /// Order matters here: the index of each id is the number the switch in EvaluateFormula
        /// matches on. Inserting, removing or reordering an id moves every later position onto a
        /// different handler. Each id becomes a name through FeatureFlags.GetString when the lookup
        /// table is built. The 354 entries give positions 0 to 353, which is the range the switch
        /// covers.
        /// </summary>
        private static readonly int[] FunctionNameIds =
        {
            344346, 344356, 344374, 344394, 344412, 344422, 344434, 344448, 344470, 344490,
            344504, 344516, 344530, 344542, 344556, 344570, 344586, 344604, 344624, 344646,
            344680, 344704, 344740, 344758, 344776, 344794, 344812, 344830, 344848, 344866,
            344884, 344902, 344920, 344940, 344958, 344980, 344992, 345010, 345022, 345040,
            345056, 345074, 345090, 345104, 345116, 345132, 345142, 345160, 345172, 345188,
            345206, 345232, 345256, 345274, 345290, 345300, 345312, 345326, 345342, 345366,
            345384, 345404, 345436, 345458, 345478, 345502, 345520, 345538, 345556, 345574,
            345594, 345608, 345630, 345648, 345668, 345684, 345696, 345708, 345720, 345740,
            345756, 345774, 345786, 345798, 345812, 345834, 345852, 345864, 345874, 345892,
            345900, 345918, 345932, 345946, 345956, 345968, 345984, 346004, 346024, 346044,
            346064, 346078, 346094, 346112, 346122, 346134, 346158, 346172, 346182, 346204,
            346216, 346228, 346252, 346266, 346280, 346302, 346314, 346328, 346340, 346356,
            346378, 346392, 346406, 346426, 346434, 346458, 346480, 346500, 346518, 346528,
            346556, 346574, 346590, 346606, 346624, 346642, 346660, 346678, 346696, 346718,
            346744, 346752, 346766, 346788, 346812, 346838, 346852, 346866, 346880, 346892,
            346910, 346926, 346944, 346960, 346974, 346990, 347004, 347026, 347040, 347054,
            347074, 347084, 347106, 347124, 347136, 347146, 347160, 347176, 347194, 347212,
            347242, 347254, 347276, 347298, 347318, 347336, 347350, 347364, 347378, 347394,
            347406, 347420, 347430, 347442, 347456, 347466, 347478, 347494, 347502, 347512,
            347526, 347542, 347558, 347584, 347600, 347614, 347628, 347638, 347650, 347670,
            347688, 347710, 347720, 347732, 347742, 347754, 347774, 347786, 347800, 347810,
            347822, 347836, 347852, 347868, 347894, 347900, 347908, 347936, 347962, 347998,
            348008, 348018, 348036, 348054, 348074, 348094, 348116, 348128, 348138, 348156,
            348174, 348192, 348202, 348224, 348246, 348268, 348290, 348306, 348314, 348332,
            348358, 348382, 348398, 348406, 348424, 348438, 348452, 348474, 348494, 348506,
            348524, 348540, 348550, 348562, 348570, 348590, 348610, 348628, 348640, 348666,
            348678, 348690, 348710, 348730, 348748, 348768, 348780, 348794, 348810, 348824,
            348838, 348860, 348878, 348888, 348904, 348922, 348944, 348956, 348966, 348978,
            348990, 349000, 349014, 349028, 349040, 349056, 349082, 349096, 349114, 349144,
            349160, 349176, 349194, 349224, 349242, 349256, 349280, 349300, 349310, 349324,
            349340, 349368, 349392, 349406, 349426, 349446, 349464, 349474, 349480, 349498,
            349522, 349546, 349556, 349568, 349582, 349594, 349606, 349628, 349640, 349662,
            349674, 349694, 349708, 349720, 349734, 349748, 349762, 349774, 349790, 349806,
            349818, 349832, 349846, 349856, 349868, 349880, 349894, 349904, 349922, 349940,
            349958, 349976, 350004, 350016, 350044, 350056, 350084, 350096, 350110, 350132,
            350152, 350178, 350198, 350216
        };

        /// <summary>
        /// Returns the value of a function node evaluated for cell b. A name found in the cached
        /// table goes to its handler, and anything else goes to the custom function path below. The
        /// result can be a boolean, double, date, error value, array or whatever a handler returns.
        /// It is null when the feature check stops evaluation or when a custom function returns
        /// null.
        /// </summary>
        private object EvaluateFormula(FormulaNode a, Cell b)
        {
            // value stays null unless the custom function path assigns it, so the early return
            // below yields null.
            object value = null;
            // When FeatureFlags reports this id as disabled, no evaluation happens and the caller
            // gets null rather than an error value.
            if (FeatureFlags.IsFeatureDisabled(15696)) return value;
            // A null name skips the table lookup entirely and falls through to the custom function
            // path.
            string name = a.GetFunctionName();
            if (name != null)
            {
                // The table is built on first use and then shared by every later call that reads
                // LookupCache.FunctionIndex; this method never rebuilds a non-null cache.
                if (LookupCache.FunctionIndex == null)
                {
                    // The capacity is set to the id count, so the dictionary does not resize while
                    // it is being filled.
                    var names = new Dictionary<string, int>(FunctionNameIds.Length);
                    // Each name maps to its array position, so the string for the first id maps to
                    // 0 and the string for the last maps to 353. Dictionary.Add throws if two ids
                    // give the same string or if GetString returns null.
                    for (int i = 0; i < FunctionNameIds.Length; i++)
                        names.Add(FeatureFlags.GetString(FunctionNameIds[i]), i);
                    // The field is assigned only after the loop completes, so it receives only a
                    // complete dictionary. If Add throws, the cache stays null and the next call
                    // attempts the whole build again.
                    LookupCache.FunctionIndex = names;
                }
                // index receives the position of the name in FunctionNameIds, which is the value
                // the switch below matches.
                int index;
                // The dictionary uses the default string comparer, which is ordinal and
                // case-sensitive, so the name must match the stored text exactly. A miss continues
                // to the custom function path.
                if (LookupCache.FunctionIndex.TryGetValue(name, out index))
                {
                    // Several positions share a handler. Handlers that take only the node and
                    // cell, such as EvaluateFunction and DispatchByName, can tell those positions
                    // apart only from the node itself. Where a handler takes an extra argument,
                    // that argument is the only difference between the calls for its positions.
                    switch (index)
                    {
                        case 0:
                            return EvaluateUnaryNumber(a, b);
                        case 1:
                        case 2:
                            return EvaluateDateFunction(a, b);
                        case 3:
                            return CalcAddress(a, b);
                        case 4:
                            return EvaluateAnd2(a, b);
                        case 5:
                            return EvaluateAcos(a, b);
                        case 6:
                            return CalcAcosh(a, b);
                        case 7:
                        case 8:
                            // Positions 7 and 8 both go to EvaluateFunction with nothing else
                            // passed, so any difference between them must come from the node.
                            return EvaluateFunction(a, b);
                        case 9:
                            return CountOrValue(a, b);
                        case 10:
                            return EvaluateAsin(a, b);
                        case 11:
                            return CalcAsinh(a, b);
                        case 12:
                            return CalcAtan(a, b);
                        case 13:
                            return CalcAtan2(a, b);
                        case 14:
                            return CalcAtanh(a, b);
                        case 15:
                            // EvaluateNamedStatistic is reached from many positions with four
                            // flags. This position passes all four as false, while others pass
                            // true, true, true, false or false, false, true, false.
                            return EvaluateNamedStatistic(a, b, false, false, false, false);
                        case 16:
                        case 17:
                            return EvaluateAverage(a, b);
                        case 18:
                        case 19:
                            return EvaluateCriteriaFunction2(a, b);
                        case 20:
                        case 21:
                            return EvaluateCriteriaFunction(a, b);
                        case 22:
                        case 23:
                        case 24:
                        case 25:
                        case 26:
                        case 27:
                        case 28:
                        case 29:
                        case 30:
                        case 31:
                            // Ten consecutive positions, 22 to 31, share this generic handler.
                            return EvaluateFunction(a, b);
                        case 32:
                            return EvaluateLoanSchedule(a, b);
                        case 33:
                            return EvaluateAmortization(a, b);
                        case 34:
                            return EvaluateDayCountValue(a, b);
                        case 35:
                            return EvaluateCellInfo(a, b);
                        case 36:
                            return EvaluateCeiling(a, b);
                        case 37:
                            return EvaluateChar(a, b);
                        case 38:
                            return EvaluateCombinations(a, b);
                        case 39:
                            return EvaluatePermutations(a, b);
                        case 40:
                            // DispatchMatrixFunction receives 2 here and at position 207, and 1 at
                            // positions 199 and 205.
                            return DispatchMatrixFunction(a, b, 2);
                        case 41:
                            return EvaluateChoose(a, b);
                        case 42:
                            return EvaluateAlternateUnaryValue(a, b);
                        case 43:
                            return EvaluateTextCode(a, b);
                        case 44:
                        case 45:
                            return EvaluateRowOrColumn(a, b);
                        case 46:
                        case 47:
                            return EvaluateCountOrLength(a, b);
                        case 48:
                            return EvaluateFunction(a, b);
                        case 49:
                            return EvaluateNumberTextFunction(a, b);
                        case 50:
                            return EvaluateConcatenate(a, b);
                        case 51:
                            return EvaluateFunction(a, b);
                        case 52:
                            return EvaluateTextFunction(a, b);
                        case 53:
                            return EvaluatePairedArrays(a, b);
                        case 54:
                            return EvaluateCos(a, b);
                        case 55:
                            return EvaluateCosh(a, b);
                        case 56:
                            return EvaluateWeightedSum(a, b);
                        case 57:
                            return EvaluateWeightedTotal(a, b);
                        case 58:
                            return EvaluateEmptyTest(a, b);
                        case 59:
                            return EvaluateLookupPair(a, b);
                        case 60:
                        case 61:
                            return EvaluateMultiCriteria(a, b);
                        case 62:
                        case 63:
                        case 64:
                        case 65:
                        case 66:
                        case 67:
                        case 68:
                        case 69:
                            return EvaluateFunction(a, b);
                        case 70:
                            // EvaluateDistributionFunction receives 2 here and at positions 294
                            // and 303 to 305, and 1 at positions 206, 239, 320 and 353.
                            return EvaluateDistributionFunction(a, b, 2);
                        case 71:
                            return EvaluateFunction(a, b);
                        case 72:
                            // LookupValue receives true only for position 72; the eleven positions
                            // 73 to 83 below pass false.
                            return LookupValue(a, b, true);
                        case 73:
                        case 74:
                        case 75:
                        case 76:
                        case 77:
                        case 78:
                        case 79:
                        case 80:
                        case 81:
                        case 82:
                        case 83:
                            return LookupValue(a, b, false);
                        case 84:
                            return ToDateSerial(a, b);
                        case 85:
                            return FormatNumberText(a, b);
                        case 86:
                            return CombineArrays(a, b);
                        case 87:
                            // EvaluateArrayArgument receives a different small integer from each
                            // of its positions: 0 here, 1 for 210, 2 for 346, and 3, 4 and 5 for
                            // 327 to 329.
                            return EvaluateArrayArgument(a, b, 0);
                        case 88:
                            return ComputeRateWithFlag(a, b);
                        case 89:
                            return EvaluateFourPointFunction(a, b);
                        case 90:
                        case 91:
                            return EvaluateFunction(a, b);
                        case 92:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 93:
                            return EvaluateDepreciation(a, b);
                        case 94:
                            return EvaluateFunction(a, b);
                        case 95:
                        case 96:
                            return RoundToDigits(a, b);
                        case 97:
                        case 98:
                            return EvaluateFunction(a, b);
                        case 99:
                            return EvaluateFunction(a, b);
                        case 100:
                            // The node's own name is passed on here, while positions 340 and 341
                            // pass fixed strings read by id; EvaluateByFunctionName does not read
                            // the name.
                            return EvaluateByFunctionName(a, b, a.GetFunctionName());
                        case 101:
                            return EvaluateFunction(a, b);
                        case 102:
                            return EvaluateEdate(a, b);
                        case 103:
                        case 104:
                            return EvaluateFunction(a, b);
                        case 105:
                            return DispatchByName(a, b);
                        case 106:
                            return EvaluateComparison2(a, b);
                        case 107:
                            return CalcExp(a, b);
                        case 108:
                            return EvaluateFlaggedPair(a, b);
                        case 109:
                        case 110:
                        case 111:
                            return EvaluateFunction(a, b);
                        case 112:
                            // Returns the boolean false without reading any argument or the cell.
                            return false;
                        case 113:
                            return EvaluateNumericThree(a, b);
                        case 114:
                            return EvaluatePairStatistic(a, b);
                        case 115:
                            // EvaluateFind is shared by positions 115 and 116, which differ only
                            // in this flag.
                            return EvaluateFind(a, b, false);
                        case 116:
                            return EvaluateFind(a, b, true);
                        case 117:
                            return EvaluateNumericThreeChecked(a, b);
                        case 118:
                        case 119:
                            return EvaluateFunction(a, b);
                        case 120:
                            return EvaluateFixed(a, b);
                        case 121:
                            return EvaluateMod(a, b);
                        case 122:
                            return EvaluateDistribution(a, b);
                        case 123:
                            return EvaluatePmt(a, b);
                        case 124:
                            return EvaluatePercentRank(a, b);
                        case 125:
                            return EvaluatePresentValue(a, b);
                        case 126:
                            return EvaluateDiscount(a, b);
                        case 127:
                            return EvaluateFunction(a, b);
                        case 128:
                            return AggregateStatistic(a, b);
                        case 129:
                            return EvaluatePivotTableData(a, b);
                        case 130:
                            return EvaluateGeometricMean(a, b);
                        case 131:
                            return EvaluateFunction(a, b);
                        case 132:
                            return EvaluateGrowth(a, b);
                        case 133:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 134:
                        case 135:
                        case 136:
                            // DispatchNamedFunction receives 1 for positions 134 to 136, 141 to
                            // 145 and 147 to 154, and 2 for positions 146 and 155.
                            return DispatchNamedFunction(a, b, 1);
                        case 137:
                            // The evaluator itself is passed along with the node and cell, so the
                            // dispatcher can call back into it.
                            return FunctionDispatcher.Evaluate(this, a, b);
                        case 138:
                            return EvaluateFirstText(a, b);
                        case 139:
                            return EvaluateFunction(a, b);
                        case 140:
                            return EvaluateArrayIf(a, b);
                        case 141:
                        case 142:
                        case 143:
                        case 144:
                        case 145:
                            return DispatchNamedFunction(a, b, 1);
                        case 146:
                            return DispatchNamedFunction(a, b, 2);
                        case 147:
                        case 148:
                        case 149:
                        case 150:
                        case 151:
                        case 152:
                        case 153:
                        case 154:
                            return DispatchNamedFunction(a, b, 1);
                        case 155:
                            return DispatchNamedFunction(a, b, 2);
                        case 156:
                        case 157:
                            // Positions 156 and 157 share EvaluateStringArray with the same
                            // constant, so only the node separates them.
                            return EvaluateStringArray(a, b, 255);
                        case 158:
                            // This two-argument EvaluateIndex overload differs from the calls at
                            // positions 180 and 282, which pass false and true.
                            return EvaluateIndex(a, b);
                        case 159:
                            return EvaluateByType(a, b);
                        case 160:
                            return EvaluateAsDate(a, b);
                        case 161:
                            return EvaluateTwoArrayStatistic(a, b, 2);
                        case 162:
                            return EvaluateFunction(a, b);
                        case 163:
                            return EvaluateSeriesIntercept(a, b);
                        case 164:
                            return EvaluateNumericArrayStatistic(a, b);
                        case 165:
                            return HasErrorResult(a, b);
                        case 166:
                            return DispatchByName(a, b);
                        case 167:
                            return ConvertToBooleanMatrix(a, b);
                        case 168:
                        case 169:
                            // Positions 168 and 169 share one handler with no extra argument.
                            return EvaluateIfErrorAlternative(a, b);
                        case 170:
                            return IsNaError(a, b);
                        case 171:
                        case 172:
                            return DispatchByName(a, b);
                        case 173:
                            return IsNumericResult(a, b);
                        case 174:
                            return IsEmptyArg(a, b);
                        case 175:
                            return DispatchByName(a, b);
                        case 176:
                            return EvaluateFunction(a, b);
                        case 177:
                            return IsReferenceResult(a, b);
                        case 178:
                            return DispatchByName(a, b);
                        case 179:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 180:
                            return EvaluateIndex(a, b, false);
                        case 181:
                            return AggregateStatistic(a, b);
                        case 182:
                            // EvaluateLeft is shared by positions 182 and 183, which differ only
                            // in the flag; EvaluateMid, EvaluateRight, EvaluateReplace,
                            // EvaluateTextLength and EvaluateCase pair their positions the same
                            // way.
                            return EvaluateLeft(a, b, false);
                        case 183:
                            return EvaluateLeft(a, b, true);
                        case 184:
                            return EvaluateTextLength(a, b, false);
                        case 185:
                            return EvaluateTextLength(a, b, true);
                        case 186:
                            return ForecastTable(a, b);
                        case 187:
                            return CalcLn(a, b);
                        case 188:
                            return EvaluateFunction(a, b);
                        case 189:
                            return CalcLog10(a, b);
                        case 190:
                            return ExponentialGrowthFit(a, b);
                        case 191:
                        case 192:
                            return EvaluateFunction(a, b);
                        case 193:
                            return EvaluateLookupMatch(a, b);
                        case 194:
                            return EvaluateCase(a, b, false);
                        case 195:
                            return EvaluateRangeFunction(a, b);
                        case 196:
                            return EvaluateMax(a, b);
                        case 197:
                            return EvaluateMax2(a, b);
                        case 198:
                            return ToMatrixResult(a, b);
                        case 199:
                            return DispatchMatrixFunction(a, b, 1);
                        case 200:
                            return EvaluateFunction(a, b);
                        case 201:
                            return EvaluateMid(a, b, false);
                        case 202:
                            return EvaluateMid(a, b, true);
                        case 203:
                            return EvaluateMinDirect(a, b);
                        case 204:
                            return EvaluateMin(a, b);
                        case 205:
                            return DispatchMatrixFunction(a, b, 1);
                        case 206:
                            return EvaluateDistributionFunction(a, b, 1);
                        case 207:
                            return DispatchMatrixFunction(a, b, 2);
                        case 208:
                            return EvaluateMod2(a, b);
                        case 209:
                            return EvaluateUnaryValue(a, b);
                        case 210:
                            return EvaluateArrayArgument(a, b, 1);
                        case 211:
                            return AggregateStatistic(a, b);
                        case 212:
                            return EvaluateMultipleRound(a, b);
                        case 213:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 214:
                            return DispatchByName(a, b);
                        case 215:
                            // Always returns ErrorValue.NotAvailable, whatever the arguments.
                            return ErrorValue.NotAvailable;
                        case 216:
                            return EvaluateFunction(a, b);
                        case 217:
                            return EvaluateTypeCheck(a, b);
                        case 218:
                            return EvaluateTypeCheck(a, b);
                        case 219:
                            return EvaluateArrayOrValue(a, b);
                        case 220:
                            // DateTime.Now is read at each evaluation, so every recalculation
                            // gives the current local date and time rather than a stored value.
                            return System.DateTime.Now;
                        case 221:
                            return EvaluateFunction(a, b);
                        case 222:
                            return EvaluateFinancialDateFunction(a, b);
                        case 223:
                            return EvaluateNumericDateFunction(a, b);
                        case 224:
                            return EvaluateFinancialPeriodFunction(a, b);
                        case 225:
                            return EvaluateDateSerialFunction(a, b);
                        case 226:
                            return EvaluateFivePointAverage(a, b);
                        case 227:
                            return EvaluateNetPresentValue(a, b);
                        case 228:
                        case 229:
                        case 230:
                        case 231:
                            return EvaluateFunction(a, b);
                        case 232:
                        case 233:
                        case 234:
                        case 235:
                            return EvaluateFunction(a, b);
                        case 236:
                            return EvaluateOffset(a, b);
                        case 237:
                            return EvaluateAnd(a, b);
                        case 238:
                            return VectorPairOperation(a, b);
                        case 239:
                            return EvaluateDistributionFunction(a, b, 1);
                        case 240:
                            return CompareValues(a, b);
                        case 241:
                            return EvaluateFunction(a, b);
                        case 242:
                            // Math.PI is boxed as a double; no argument is read.
                            return (object)Math.PI;
                        case 243:
                            return EvaluateFinancialIntervalFunction(a, b);
                        case 244:
                            return EvaluateAddition(a, b);
                        case 245:
                        case 246:
                        case 247:
                            return EvaluateFunction(a, b);
                        case 248:
                            return LinearRegressionFit(a, b);
                        case 249:
                            return ProductOfValues(a, b);
                        case 250:
                            return EvaluateProper(a, b);
                        case 251:
                            return EvaluateGuardedSummary(a, b);
                        case 252:
                            return ComputeDistribution2(a, b);
                        case 253:
                            return EvaluateFivePointFunction2(a, b);
                        case 254:
                            return EvaluateFunction(a, b);
                        case 255:
                            return CompareOperands(a, b);
                        case 256:
                            return EvaluateFunction(a, b);
                        case 257:
                            // All calls draw from one shared Random.
                            lock (sharedRandomGenerator)
                            {
                                // NextDouble returns a value in the range [0, 1). System.Random is
                                // not designed for concurrent calls, so without the lock,
                                // simultaneous evaluations could corrupt its state.
                                return sharedRandomGenerator.NextDouble();
                            }
                        case 258:
                            return EvaluateFunction(a, b);
                        case 259:
                            return RankValue(a, b);
                        case 260:
                            return ComputeDistribution(a, b);
                        case 261:
                            return EvaluateFunction(a, b);
                        case 262:
                            return BuildRegressionTable(a, b);
                        case 263:
                            return EvaluateReplace(a, b, false);
                        case 264:
                            return EvaluateReplace(a, b, true);
                        case 265:
                            return EvaluateRepeat(a, b);
                        case 266:
                            return EvaluateRight(a, b, false);
                        case 267:
                            return EvaluateRight(a, b, true);
                        case 268:
                            return EvaluateFunction(a, b);
                        case 269:
                            // EvaluateLookupComparison is shared by positions 269 to 271, which
                            // pass 0, -1 and 1.
                            return EvaluateLookupComparison(a, b, 0);
                        case 270:
                            return EvaluateLookupComparison(a, b, -1);
                        case 271:
                            return EvaluateLookupComparison(a, b, 1);
                        case 272:
                            return SumOfSquaredDifferences(a, b);
                        case 273:
                            return EvaluateLookup(a, b, false);
                        case 274:
                            return EvaluateLookup(a, b, true);
                        case 275:
                            return EvaluateCashFlow(a, b);
                        case 276:
                            return CalcSign(a, b);
                        case 277:
                            return EvaluateSin(a, b);
                        case 278:
                            return EvaluateSinh(a, b);
                        case 279:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 280:
                            return EvaluateDifferenceRatio(a, b);
                        case 281:
                            return EvaluateTwoArrayStatistic(a, b, 2);
                        case 282:
                            return EvaluateIndex(a, b, true);
                        case 283:
                            return CalcSqrt(a, b);
                        case 284:
                            return EvaluateFunction(a, b);
                        case 285:
                            return EvaluateFunction(a, b);
                        case 286:
                        case 287:
                        case 288:
                            // Three positions, 286 to 288, share this handler, and 290 to 292
                            // share the one below.
                            return EvaluateSampleStdDev(a, b);
                        case 289:
                            return EvaluateNamedStatistic(a, b, false, false, true, false);
                        case 290:
                        case 291:
                        case 292:
                            return EvaluatePopulationStdDev(a, b);
                        case 293:
                            return EvaluateNamedStatistic(a, b, false, false, true, false);
                        case 294:
                            return EvaluateDistributionFunction(a, b, 2);
                        case 295:
                            return EvaluateSubstitute(a, b);
                        case 296:
                            return EvaluateSubtotal(a, b);
                        case 297:
                            return EvaluateSum(a, b);
                        case 298:
                            return EvaluateCriteriaFunction2(a, b);
                        case 299:
                        case 300:
                            // Positions 299 and 300 share EvaluateCriteriaPairs with no extra
                            // argument.
                            return EvaluateCriteriaPairs(a, b);
                        case 301:
                            return StackArrays(a, b);
                        case 302:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 303:
                        case 304:
                        case 305:
                            return EvaluateDistributionFunction(a, b, 2);
                        case 306:
                            return EvaluateWeightedSeries(a, b);
                        case 307:
                            return EvaluateFirstAsText(a, b);
                        case 308:
                        case 309:
                        case 310:
                            return EvaluateFunction(a, b);
                        case 311:
                            return CalcTan(a, b);
                        case 312:
                            return CalcTanh(a, b);
                        case 313:
                            return EvaluateDepreciation2(a, b);
                        case 314:
                            return EvaluateFormattedText(a, b);
                        case 315:
                            return EvaluateTime(a, b);
                        case 316:
                            return ToTimeFraction(a, b);
                        case 317:
                            return EvaluateTwoValues(a, b);
                        case 318:
                            return NormalizeArrayValue(a, b);
                        case 319:
                            return EvaluateTrim(a, b);
                        case 320:
                            return EvaluateDistributionFunction(a, b, 1);
                        case 321:
                            return EvaluateTrend(a, b);
                        case 322:
                            // Returns the boolean true without reading any argument.
                            return true;
                        case 323:
                            return EvaluateTruncate(a, b);
                        case 324:
                            return ComputeByMode(a, b);
                        case 325:
                            // DateTime.Today carries the current local date with its time set to
                            // midnight, unlike DateTime.Now at position 220.
                            return System.DateTime.Today;
                        case 326:
                            return DispatchByName(a, b);
                        case 327:
                            return EvaluateArrayArgument(a, b, 3);
                        case 328:
                            return EvaluateArrayArgument(a, b, 4);
                        case 329:
                            return EvaluateArrayArgument(a, b, 5);
                        case 330:
                            return EvaluateCase(a, b, true);
                        case 331:
                            return EvaluateValue(a, b);
                        case 332:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 333:
                            return EvaluateNamedStatistic(a, b, false, false, true, false);
                        case 334:
                            return EvaluateNamedStatistic(a, b, true, true, true, false);
                        case 335:
                            return EvaluateNamedStatistic(a, b, false, false, true, false);
                        case 336:
                            return EvaluateFivePointFunction(a, b);
                        case 337:
                            // Like position 137, this hands the whole call, including the
                            // evaluator, to a separate dispatcher.
                            return ExtraFunctionDispatcher.Evaluate(this, a, b);
                        case 338:
                            return EvaluateWeekValue(a, b);
                        case 339:
                            return EvaluateCalendarFunction(a, b);
                        case 340:
                            // The name passed is a fixed string read through FeatureFlags by id,
                            // not the node's name.
                            return EvaluateByFunctionName(a, b, FeatureFlags.GetString(350230));
                        case 341:
                            return EvaluateByFunctionName(a, b, FeatureFlags.GetString(350248));
                        case 342:
                        case 343:
                            return EvaluateDatePart(a, b);
                        case 344:
                        case 345:
                            return EvaluateYieldValue(a, b);
                        case 346:
                            return EvaluateArrayArgument(a, b, 2);
                        case 347:
                        case 348:
                        case 349:
                            return EvaluateFunction(a, b);
                        case 350:
                        case 351:
                            // Positions 350 and 351 share this handler, which returns
                            // ErrorValue.Name.
                            return EvaluateSampleTest(a, b);
                        case 352:
                            return EvaluateFunction(a, b);
                        case 353:
                            return EvaluateDistributionFunction(a, b, 1);
                    }
                }
            }
            // Reached when the name is null, is not in the table, or its position has no case.
            // Without a custom function object, the call ends with ErrorValue.Name.
            if (this.customFunction == null) return ErrorValue.Name;
            // Holds one evaluated value per child node, in argument order.
            var arrayList = new System.Collections.ArrayList();
            // Context list whose positions the custom function reads: 0 is the workbook, 1 is the
            // cell's worksheet and 2 is the cell, with 3 and 4 added below. b must be non-null
            // here because its worksheet is read from it.
            var arrayList2 = new System.Collections.ArrayList();
            arrayList2.Add(this.workbook);
            arrayList2.Add(b.GetCells().GetWorksheet());
            arrayList2.Add(b);
            // Runs parallel to arrayList: for each argument it holds a Range when the argument
            // refers to cells of this workbook, and otherwise the same value.
            var arrayList3 = new System.Collections.ArrayList();
            // Receives one ReferredArea for each argument that resolves to an area, so it can be
            // shorter than the other two lists.
            var referredAreaCollection = new ReferredAreaCollection(false);
            // Fills all three collections in one pass over the children, so they are complete
            // before they are attached to the context.
            this.CollectArguments(a, b, arrayList, arrayList3, referredAreaCollection);
            // These are added after the workbook, sheet and cell so they land at positions 3 and
            // 4. Moving these lines would change the positions the custom function reads.
            arrayList2.Add(arrayList3);
            arrayList2.Add(referredAreaCollection);
            // The name is read from the node again. arrayList carries the evaluated arguments and
            // arrayList2 the context built above.
            value = this.customFunction.CalculateCustomFunction(a.GetFunctionName(), arrayList, arrayList2);
            // A null result skips every conversion and is returned as null.
            if (value != null)
            {
                if (value is string)
                {
                    // isNum is written by TryParseError. When it comes back true, the returned
                    // value replaces the text; otherwise the original string is returned
                    // unchanged.
                    bool isNum = false;
                    var val = AlignmentConverter.TryParseError((string)value, out isNum);
                    if (isNum) return val;
                }
                else if(value is int)
                {
                    // A boxed int becomes a boxed double, so 7 becomes 7.0. Other numeric types
                    // such as long or float are not converted here.
                    value = (double)(int)value;
                }
                else if (value is object[])
                {
                    // A flat object[] becomes the single element of a new object[], so {1, 2, 3}
                    // turns into an array whose one element is {1, 2, 3}. An object[][] also
                    // passes the outer object[] test through array covariance, so this inner check
                    // keeps jagged arrays from being wrapped again.
                    if (!(value is object[][])) value = new object[] { value };
                }
                else if (value is Range)
                {
                    // A returned Range is not handed back as is: its cell area is evaluated on its
                    // own worksheet.
                    var range = (Range)value;
                    var na = range.GetCellArea();
                    // The area's four bounds go to EvaluateCore. The array flag is true only when
                    // b exists and lies inside an array formula, and the final argument is always
                    // true here.
                    value = EvaluateCore(a, range.Worksheet, b, na.StartRow, na.EndRow, na.StartColumn, na.EndColumn, b != null && b.IsInArray, true);
                }
            }
            // Either the converted custom result or null.
            return value;
        }
            /// <summary>
        /// Evaluates the arguments of a function that a custom function calculates: each value
        /// goes to arguments; argumentValues gets a Range for an argument that refers to cells of
        /// this workbook and the value for any other; areas gets the cells each reference covers.
        /// </summary>
        private void CollectArguments(FormulaNode node, Cell cell, System.Collections.ArrayList arguments, System.Collections.ArrayList argumentValues, ReferredAreaCollection areas)
        {
            // A node without children yields no arguments, so all three lists stay empty.
            System.Collections.ArrayList children = node.GetChildren();
            if (children == null)
            {
                return;
            }
            for (int i = 0; i < children.Count; i++)
            {
                FormulaNode child = (FormulaNode)children[i];
                // Each child is evaluated for the same cell before its area is read, so arguments
                // always receives a value, even for a reference.
                object value = EvaluateFormula2(child, cell);
                arguments.Add(value);
                int[] area = GetArgumentArea(child, cell);
                // Non-reference arguments, references to other books, sheet indexes outside the
                // workbook and relative forms without a cell all keep their plain value here.
                if (area == null)
                {
                    argumentValues.Add(value);
                    continue;
                }
                // area[0] indexes this.tXQulkerJN.Worksheets; GetArgumentArea has already checked
                // it against Count.
                Worksheet sheet = this.tXQulkerJN.Worksheets[area[0]];
                // Range takes the first row, first column, row count and column count. For rows 2
                // to 4 and columns 1 to 3 that is Range(2, 1, 3, 3). Both counts are at least 1
                // because GetArgumentArea orders the corners.
                argumentValues.Add(new Range(area[1], area[2], area[3] - area[1] + 1, area[4] - area[2] + 1, sheet.Cells));
                // Only resolved references reach this line, so areas grows only for them and its
                // indexes do not line up with the other two lists.
                areas.Add(new ReferredArea(false, null, sheet.Name, area[1], area[2], area[3], area[4]));
            }
        }

        /// <summary>
        /// The sheet, first row, first column, last row and last column of a reference token of
        /// this workbook; null for any other node.
        /// </summary>
        private int[] GetArgumentArea(FormulaNode node, Cell cell)
        {
            // A null or empty token cannot be a reference, so the argument keeps its plain value.
            byte[] token = node.GetToken();
            if (token == null || token.Length == 0)
            {
                return null;
            }
            // The formula cell's sheet is used for tokens that carry no sheet. It is -1 without a
            // cell, and the bounds check below then rejects the result.
            int sheetIndex = cell != null ? cell.GetCells().GetWorksheet().Index : -1;
            int[] area;
            // The three codes in each group differ only above the low five bits, and each group is
            // read the same way.
            switch (token[0])
            {
                case 0x24:
                case 0x44:
                case 0x64:
                    // Single-cell form: the row is an Int32 at byte 1 and the column is read from
                    // byte 5. That one cell is copied into both corners.
                    area = new int[] { sheetIndex, BitConverter.ToInt32(token, 1), Codecs.ByteReader.ReadColumn(token, 5), 0, 0 };
                    area[3] = area[1];
                    area[4] = area[2];
                    break;
                case 0x25:
                case 0x45:
                case 0x65:
                    // Two-corner form: the first row is at byte 1, the last row at byte 5, the
                    // first column at byte 9 and the last column at byte 11.
                    area = new int[] { sheetIndex, BitConverter.ToInt32(token, 1), Codecs.ByteReader.ReadColumn(token, 9), BitConverter.ToInt32(token, 5), Codecs.ByteReader.ReadColumn(token, 11) };
                    break;
                case 0x2c:
                case 0x4c:
                case 0x6c:
                    // Relative forms are resolved against cell.Row and cell.Column, so they cannot
                    // be placed without a cell.
                    if (cell == null)
                    {
                        return null;
                    }
                    // The row is read from byte 1 and the column from byte 5, each resolved
                    // against the formula cell, with byte 6 passed as the last argument to both
                    // reads.
                    area = new int[] { sheetIndex, Codecs.ByteReader.ReadRelativeRow(token, 1, cell.Row, token[6]), Codecs.ByteReader.ReadRelativeColumn(token, 5, cell.Column, token[6]), 0, 0 };
                    area[3] = area[1];
                    area[4] = area[2];
                    break;
                case 0x2d:
                case 0x4d:
                case 0x6d:
                    if (cell == null)
                    {
                        return null;
                    }
                    // The first corner comes from bytes 1 and 9 with byte 10 passed to both reads.
                    // The second corner comes from bytes 5 and 11 with byte 12.
                    area = new int[] { sheetIndex, Codecs.ByteReader.ReadRelativeRow(token, 1, cell.Row, token[10]), Codecs.ByteReader.ReadRelativeColumn(token, 9, cell.Column, token[10]), Codecs.ByteReader.ReadRelativeRow(token, 5, cell.Row, token[12]), Codecs.ByteReader.ReadRelativeColumn(token, 11, cell.Column, token[12]) };
                    break;
                case 0x3a:
                case 0x5a:
                case 0x7a:
                case 0x3b:
                case 0x5b:
                case 0x7b:
                    {
                        // The UInt16 at byte 1 selects an extern sheet entry. The reference is
                        // kept only when that entry's Flags equals GetSelfBookIndex, and then
                        // entry.Length becomes the sheet index.
                        Protocol.Headers.PacketHeader entry = this.tXQulkerJN.Worksheets.GetExternSheets().GetEntry(BitConverter.ToUInt16(token, 1));
                        if (entry == null || entry.Flags != this.tXQulkerJN.Worksheets.GetSelfBookIndex())
                        {
                            return null;
                        }
                        sheetIndex = entry.Length;
                        // The low five bits are 0x1a for 0x3a, 0x5a and 0x7a, which give a single
                        // cell. Codes ending in 0x1b, for example 0x5b & 0x1f = 0x1b, take the
                        // two-corner branch.
                        if ((token[0] & 0x1f) == 0x1a)
                        {
                            // Here the sheet reference takes bytes 1 and 2, so the row is at byte
                            // 3 and the column at byte 7.
                            area = new int[] { sheetIndex, BitConverter.ToInt32(token, 3), Codecs.ByteReader.ReadColumn(token, 7), 0, 0 };
                            area[3] = area[1];
                            area[4] = area[2];
                        }
                        else
                        {
                            // First row at byte 3, last row at byte 7, first column at byte 11,
                            // last column at byte 13.
                            area = new int[] { sheetIndex, BitConverter.ToInt32(token, 3), Codecs.ByteReader.ReadColumn(token, 11), BitConverter.ToInt32(token, 7), Codecs.ByteReader.ReadColumn(token, 13) };
                        }
                        break;
                    }
                default:
                    // Any other token, such as a constant or an operator, is not a cell reference.
                    return null;
            }
            // Rejects any sheet index outside the workbook, including -1 from a missing cell and
            // an extern entry that points past the last sheet.
            if (area[0] < 0 || area[0] >= this.tXQulkerJN.Worksheets.Count)
            {
                return null;
            }
            // Orders the corners so that area[1] <= area[3] and area[2] <= area[4]. For example,
            // rows 7 and 3 become 3 and 7, which keeps the counts computed in CollectArguments
            // positive.
            if (area[1] > area[3])
            {
                int row = area[1];
                area[1] = area[3];
                area[3] = row;
            }
            if (area[2] > area[4])
            {
                int column = area[2];
                area[2] = area[4];
                area[4] = column;
            }
            return area;
        }
    
        // The handlers below serve table positions whose functions the evaluator knows only by
        // hidden names: which function each is rests on a hidden name, so each gives the value
        // of a function the evaluator cannot evaluate (as EvaluateFormula does for an unknown
        // name).

        private object EvaluateTypeCheck(FormulaNode a, Cell b)
        {
            // Positions 217 and 218 both land here; the node and cell are not read.
            return ErrorValue.Name;
        }

        private object EvaluateFormattedText(FormulaNode a, Cell b)
        {
            // Position 314 lands here, and its arguments are not evaluated.
            return ErrorValue.Name;
        }

        private object EvaluateWeekValue(FormulaNode a, Cell b)
        {
            // Position 338 lands here; nothing from the node is read.
            return ErrorValue.Name;
        }

        private object EvaluateByFunctionName(FormulaNode a, Cell b, string name)
        {
            // name is not read, so positions 100, 340 and 341 give the same result whatever string
            // they pass.
            return ErrorValue.Name;
        }

        private object EvaluateDatePart(FormulaNode a, Cell b)
        {
            // Shared by positions 342 and 343.
            return ErrorValue.Name;
        }

        private object EvaluateYieldValue(FormulaNode a, Cell b)
        {
            // Shared by positions 344 and 345.
            return ErrorValue.Name;
        }

        private object EvaluateSampleTest(FormulaNode a, Cell b)
        {
            // Shared by positions 350 and 351.
            return ErrorValue.Name;
        }
}
}
