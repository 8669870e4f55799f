/*
 * Draws one fixed, formula-driven outline into the element's area on the shared canvas, but only
 * when a feature flag allows it. Paint picks five adjustment values, either stored or built-in
 * defaults, and pairs them with names. It hands them, with constant guide, connection, handle and
 * path tables, to a Glyphs.PathBuilder. The builder gets its render mode first, then returns GDI+
 * paths scaled to a rectangle made from Left, Top and the context's bounds size. Each path is
 * filled and stroked with anti-aliasing on, the element's text is drawn last, and the caller's
 * smoothing mode is then put back.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace AdjustableCircularArrows {
    /// <summary>
    /// Renders one preset adjustable shape. The adjustment, guide, connection, handle and path
    /// tables are all rebuilt on every Paint call, so no state is kept between calls.
    /// </summary>
    internal class CircularArrowShape : EngineCore.ShapeBase {
        /// <summary>
        /// Order of work: check the feature gate, pick the adjustment values, build the tables,
        /// turn them into GDI+ paths sized to the element's rectangle, fill then stroke each path,
        /// and finally draw the element's own text.
        /// </summary>
        internal override void Paint() {
            // When feature 12532 is off, nothing is drawn at all, including the text. The
            // smoothing mode is not touched on this path.
            if (!Resources2.FeatureFlags.IsEnabled(12532)) {
                // Returning here skips every later step. No adjustment values are read, no
                // builder, pen or paths are created, and the canvas is left as the caller handed
                // it over. The flag is queried on each call and never cached, so turning the
                // feature on or off changes the result of the very next Paint without any other
                // reset or invalidation in this class.
                return;
            }
            // Holds exactly five adjustment values, one for each named adjustment built below.
            // Both branches fill all five slots, so the array is never left partly defaulted.
            long[] array = new long[5];
            // Stored adjustment values replace the defaults they hold only when the collection
            // exists and is not empty. Each value goes through Convert.ToInt64, so it must be a
            // type that converter accepts.
            if (ShapeContext.AdjustmentValues != null && ShapeContext.AdjustmentValues.Values.Count > 0) {
                // Slot 0 is read with no fallback because the enclosing test has already proved
                // that Count is at least one. When the entry is a floating value, Convert.ToInt64
                // rounds it to the nearest whole number, with exact halves going to the even
                // neighbour: 12500.5 becomes 12500 and 12501.5 becomes 12502. A non-numeric string
                // throws FormatException, and a value outside the long range throws
                // OverflowException. Any such exception leaves Paint before the smoothing mode or
                // the canvas is touched.
                array[0] = Convert.ToInt64(ShapeContext.AdjustmentValues.Values[0]);
                // From slot 1 on, each slot checks Count on its own, so a short collection is
                // padded at the end with defaults. For example, with three stored values a, b and
                // c, the array becomes {a, b, c, 10800000, 12500}. Values are matched by position
                // only. A caller cannot supply slot 3 without also supplying slots 1 and 2, and
                // any entry past the fifth is ignored. The fallback 1142319 must match the literal
                // in the else branch, because the two branches keep separate copies of every
                // default.
                array[1] = ShapeContext.AdjustmentValues.Values.Count > 1 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[1]) : 1142319L;
                // Slot 2 falls back to 20457681 only when fewer than three values are stored. With
                // exactly two stored values x and y, the result is {x, y, 20457681, 10800000,
                // 12500}. Added to slot 1's default, 1142319 + 20457681 gives 21600000, the same
                // constant that appears as an operand in several guide entries. If only one of the
                // two defaults is edited, that sum no longer holds.
                array[2] = ShapeContext.AdjustmentValues.Values.Count > 2 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[2]) : 20457681L;
                // Slot 3 takes its stored value when at least four entries exist. Otherwise it
                // falls back to 10800000, which is exactly half of the 21600000 constant in the
                // guide table. Because Count is compared separately for each slot, a collection of
                // four values a, b, c and d leaves only slot 4 at its default, giving {a, b, c, d,
                // 12500}.
                array[3] = ShapeContext.AdjustmentValues.Values.Count > 3 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[3]) : 10800000L;
                // Slot 4 is the last slot the array holds, so the check Count > 4 is the only way
                // a fifth stored value is used. A collection of six or more entries still
                // contributes just its first five. The fallback, 12500, is the same value the else
                // branch writes into slot 0. A stored list with a single value v therefore yields
                // {v, 1142319, 20457681, 10800000, 12500}.
                array[4] = ShapeContext.AdjustmentValues.Values.Count > 4 ? Convert.ToInt64(ShapeContext.AdjustmentValues.Values[4]) : 12500L;
            }
            else {
                // Defaults used when the shape carries no adjustments of its own. Slots 0 and 4
                // share the same value (12500), while slots 1, 2 and 3 differ.
                array[0] = 12500L;
                // The else branch runs when the collection is null or holds zero values. It writes
                // every slot explicitly and does not rely on the zeros that new long[5] starts
                // with. These literals duplicate the ternary fallbacks above. Today, a shape with
                // no stored values and a shape with one stored value of 12500 produce the same
                // array. If only one copy of a default is changed, those two cases start to draw
                // differently.
                array[1] = 1142319L;
                // Slot 2's default pairs with slot 1's to make 21600000. The named parameters read
                // the array by index, so assigning a value to the wrong index here would pair it
                // with a different name, with no error raised anywhere in Paint.
                array[2] = 20457681L;
                // Slot 3's default, 10800000. Paint does no clamping or range check on this value
                // or on any stored one before building the named parameters. Whatever the array
                // holds is handed to the builder unchanged.
                array[3] = 10800000L;
                // 12500 is now written in three places: slot 0 and slot 4 in this branch, and slot
                // 4's fallback in the branch above. All three must be kept in step if the default
                // changes.
                array[4] = 12500L;
            }
            // Array position ties each name to its value: name i is paired with array[i]. Keep
            // both lists in the same order if either one changes.
            NamedValues.NamedParameter[] adjustments = new NamedValues.NamedParameter[] {
                new NamedValues.NamedParameter(Resources2.FeatureFlags.GetString(260574), array[0]),
                new NamedValues.NamedParameter(Resources2.FeatureFlags.GetString(260586), array[1]),
                new NamedValues.NamedParameter(Resources2.FeatureFlags.GetString(260598), array[2]),
                new NamedValues.NamedParameter(Resources2.FeatureFlags.GetString(260610), array[3]),
                new NamedValues.NamedParameter(Resources2.FeatureFlags.GetString(260622), array[4])
            };
            // Guide formulas. Each entry has a name, a rule kind and three operands. Large
            // negative operands sit where other entries hold plain constants such as 1, 2, 100000
            // or 21600000. The list is handed to the builder exactly as written. Only the last
            // four entries pass true as the final argument; every other entry passes false.
            ItemTemplates.ItemTemplate[] guides = new ItemTemplates.ItemTemplate[] {
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260634), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316905L, 25000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260642), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329612L, 2L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260660), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316901L, -27273042329613L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260668), j483CcucB0cdNM0uXjs.RuleKind.Pin, 1L, 27273042316903L, 21599999L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260682), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316904L, 21599999L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260696), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604L, -27273042329614L, 100000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260704), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329604L, -27273042329612L, 100000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260714), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329617L, 1L, 2L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260724), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329804L, -27273042329619L, -27273042329618L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260734), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329805L, -27273042329619L, -27273042329618L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260744), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329620L, 0L, -27273042329617L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260754), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329621L, 0L, -27273042329617L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260764), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329622L, -27273042329619L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260774), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329623L, -27273042329619L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260784), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329624L, -27273042329615L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260794), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329625L, -27273042329615L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260804), j483CcucB0cdNM0uXjs.RuleKind.CosArcTan, -27273042329624L, -27273042329627L, -27273042329626L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260814), j483CcucB0cdNM0uXjs.RuleKind.SinArcTan, -27273042329625L, -27273042329627L, -27273042329626L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260824), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329628L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260832), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329629L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260840), j483CcucB0cdNM0uXjs.RuleKind.Min, -27273042329622L, -27273042329623L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260848), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329628L, -27273042329628L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260856), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329629L, -27273042329629L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260864), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329632L, -27273042329632L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260872), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329633L, 0L, -27273042329635L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260880), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329634L, 0L, -27273042329635L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260888), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329636L, -27273042329637L, -27273042329633L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260896), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329638L, 1L, -27273042329634L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260904), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, 1L, 0L, -27273042329639L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260912), j483CcucB0cdNM0uXjs.RuleKind.Sqrt, -27273042329640L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260920), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329636L, 1L, -27273042329628L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260930), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329642L, 1L, -27273042329629L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260940), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, 1L, -27273042329641L, -27273042329643L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260950), j483CcucB0cdNM0uXjs.RuleKind.ArcTan, 1L, -27273042329644L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260960), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329645L, 21600000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260970), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329645L, -27273042329645L, -27273042329646L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260980), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329647L, 0L, -27273042329615L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(260990), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329648L, 21600000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261000), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329648L, -27273042329648L, -27273042329649L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261010), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329650L, 0L, -27273042329806L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261020), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329650L, 0L, 21600000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261030), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329651L, -27273042329652L, -27273042329650L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261040), j483CcucB0cdNM0uXjs.RuleKind.Abs, -27273042329653L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261056), j483CcucB0cdNM0uXjs.RuleKind.Pin, 0L, 27273042316902L, -27273042329654L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261068), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329615L, -27273042329655L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261082), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329624L, -27273042329656L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261092), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329625L, -27273042329656L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261102), j483CcucB0cdNM0uXjs.RuleKind.CosArcTan, -27273042329624L, -27273042329658L, -27273042329657L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261112), j483CcucB0cdNM0uXjs.RuleKind.SinArcTan, -27273042329625L, -27273042329658L, -27273042329657L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261122), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329659L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261130), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329660L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261138), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329620L, -27273042329616L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261148), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329621L, -27273042329616L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261158), j483CcucB0cdNM0uXjs.RuleKind.CosArcTan, -27273042329620L, -27273042329664L, -27273042329663L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261168), j483CcucB0cdNM0uXjs.RuleKind.SinArcTan, -27273042329621L, -27273042329664L, -27273042329663L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261178), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329665L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261186), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329666L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261194), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329618L, -27273042329656L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261204), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329618L, -27273042329656L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261214), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329630L, -27273042329669L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261222), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329631L, -27273042329670L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261230), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329618L, -27273042329656L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261240), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329618L, -27273042329656L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261250), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329630L, 0L, -27273042329673L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261258), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329631L, 0L, -27273042329674L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261266), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329675L, 0L, -27273042329606L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261276), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329676L, 0L, -27273042329607L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261286), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329671L, 0L, -27273042329606L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261296), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329672L, 0L, -27273042329607L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261306), j483CcucB0cdNM0uXjs.RuleKind.Min, -27273042329620L, -27273042329621L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261314), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329677L, -27273042329681L, -27273042329620L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261324), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329678L, -27273042329681L, -27273042329621L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261334), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329679L, -27273042329681L, -27273042329620L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261344), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329680L, -27273042329681L, -27273042329621L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261354), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329684L, 0L, -27273042329682L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261364), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329685L, 0L, -27273042329683L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261374), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329686L, -27273042329687L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261382), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329682L, -27273042329685L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261390), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329684L, -27273042329683L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261398), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329689L, 0L, -27273042329690L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261406), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329681L, -27273042329681L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261414), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329688L, -27273042329688L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261422), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329692L, -27273042329693L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261430), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329691L, -27273042329691L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261438), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329694L, 0L, -27273042329695L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261446), j483CcucB0cdNM0uXjs.RuleKind.Max, -27273042329696L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261454), j483CcucB0cdNM0uXjs.RuleKind.Sqrt, -27273042329697L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261468), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329687L, -1L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261480), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329699L, -1L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261492), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329700L, -27273042329686L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261500), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329701L, -27273042329698L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261510), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329691L, -27273042329687L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261520), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329703L, -27273042329702L, -27273042329693L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261532), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329703L, 0L, -27273042329702L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261542), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329705L, 1L, -27273042329693L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261554), j483CcucB0cdNM0uXjs.RuleKind.Abs, -27273042329687L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261566), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329707L, -27273042329698L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261576), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329691L, -27273042329686L, -1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261586), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329709L, -27273042329708L, -27273042329693L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261598), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329709L, 0L, -27273042329708L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261608), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329711L, 1L, -27273042329693L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261620), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329684L, 0L, -27273042329704L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261630), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329684L, 0L, -27273042329706L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261640), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329685L, 0L, -27273042329710L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261650), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329685L, 0L, -27273042329712L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261660), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329713L, -27273042329715L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261670), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329714L, -27273042329716L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261680), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329718L, 0L, -27273042329717L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261690), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329719L, -27273042329704L, -27273042329706L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261700), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329719L, -27273042329710L, -27273042329712L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261710), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329720L, -27273042329620L, -27273042329681L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261722), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329721L, -27273042329621L, -27273042329681L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261734), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329722L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261742), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329723L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261750), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329677L, -27273042329632L, -27273042329622L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261760), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329678L, -27273042329632L, -27273042329623L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261770), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329679L, -27273042329632L, -27273042329622L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261780), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329680L, -27273042329632L, -27273042329623L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261790), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329728L, 0L, -27273042329726L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261800), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329729L, 0L, -27273042329727L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261810), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329730L, -27273042329731L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261818), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329726L, -27273042329729L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261826), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329728L, -27273042329727L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261834), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329733L, 0L, -27273042329734L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261842), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329632L, -27273042329632L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261850), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329732L, -27273042329732L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261858), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329736L, -27273042329737L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261866), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329735L, -27273042329735L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261874), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329738L, 0L, -27273042329739L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261882), j483CcucB0cdNM0uXjs.RuleKind.Max, -27273042329740L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261890), j483CcucB0cdNM0uXjs.RuleKind.Sqrt, -27273042329741L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261904), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329700L, -27273042329730L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261912), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329743L, -27273042329742L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261922), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329735L, -27273042329731L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261932), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329745L, -27273042329744L, -27273042329737L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261944), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329745L, 0L, -27273042329744L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261954), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329747L, 1L, -27273042329737L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261966), j483CcucB0cdNM0uXjs.RuleKind.Abs, -27273042329731L, 0L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261978), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329749L, -27273042329742L, 1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261988), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329735L, -27273042329730L, -1L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(261998), j483CcucB0cdNM0uXjs.RuleKind.AddDivide, -27273042329751L, -27273042329750L, -27273042329737L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262010), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329751L, 0L, -27273042329750L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262020), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329753L, 1L, -27273042329737L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262032), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329726L, 0L, -27273042329746L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262042), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329726L, 0L, -27273042329748L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262052), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329727L, 0L, -27273042329752L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262062), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329727L, 0L, -27273042329754L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262072), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329755L, -27273042329757L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262082), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329756L, -27273042329758L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262092), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329760L, 0L, -27273042329759L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262102), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329761L, -27273042329746L, -27273042329748L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262112), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329761L, -27273042329752L, -27273042329754L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262122), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329762L, -27273042329622L, -27273042329632L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262134), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329763L, -27273042329623L, -27273042329632L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262146), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329764L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262154), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329765L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262162), j483CcucB0cdNM0uXjs.RuleKind.ArcTan, -27273042329764L, -27273042329765L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262174), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329768L, 21600000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262186), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329768L, -27273042329768L, -27273042329769L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262202), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329616L, 0L, -27273042329770L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262214), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329771L, 0L, 21600000L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262226), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329771L, -27273042329772L, -27273042329771L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262242), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329724L, 0L, -27273042329766L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262250), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329725L, 0L, -27273042329767L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262258), j483CcucB0cdNM0uXjs.RuleKind.Mod, -27273042329774L, -27273042329775L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262266), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329776L, 1L, 2L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262274), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329777L, 0L, -27273042329618L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262282), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329778L, -27273042329724L, -27273042329671L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262292), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329778L, -27273042329725L, -27273042329672L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262302), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329778L, -27273042329766L, -27273042329675L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262312), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329778L, -27273042329767L, -27273042329676L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262322), j483CcucB0cdNM0uXjs.RuleKind.ArcTan, -27273042329722L, -27273042329723L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262332), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329783L, 21600000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262342), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329783L, -27273042329783L, -27273042329784L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262352), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329785L, 0L, -27273042329616L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262362), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329786L, 21600000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262372), j483CcucB0cdNM0uXjs.RuleKind.IfElse, -27273042329786L, -27273042329786L, -27273042329787L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262386), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329624L, -27273042329616L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262396), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329625L, -27273042329616L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262406), j483CcucB0cdNM0uXjs.RuleKind.CosArcTan, -27273042329624L, -27273042329790L, -27273042329789L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262422), j483CcucB0cdNM0uXjs.RuleKind.SinArcTan, -27273042329625L, -27273042329790L, -27273042329789L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262438), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329730L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262446), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329731L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262454), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329616L, 0L, -27273042329807L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262462), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329656L, -27273042329807L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262470), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329656L, -27273042329806L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262478), j483CcucB0cdNM0uXjs.RuleKind.Cos, -27273042329620L, 2700000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262488), j483CcucB0cdNM0uXjs.RuleKind.Sin, -27273042329621L, 2700000L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262498), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, 0L, -27273042329798L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262506), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329606L, -27273042329798L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262514), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, 0L, -27273042329799L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262522), j483CcucB0cdNM0uXjs.RuleKind.AddSubtract, -27273042329607L, -27273042329799L, 0L, false),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262530), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329602L, 1L, 2L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262540), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329603L, 1L, 2L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262550), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601L, 1L, 2L, true),
                new ItemTemplates.ItemTemplate(Resources2.FeatureFlags.GetString(262560), j483CcucB0cdNM0uXjs.RuleKind.MultiplyDivide, -27273042329601L, 1L, 4L, true)
            };
            // Four connection records, each with three operands. They use the same operand
            // encoding as the guides above.
            Placements.WeightedPoint[] connections = new Placements.WeightedPoint[] {
                new Placements.WeightedPoint(-27273042329793L, -27273042329794L, -27273042329795L),
                new Placements.WeightedPoint(-27273042329779L, -27273042329780L, -27273042329656L),
                new Placements.WeightedPoint(-27273042329661L, -27273042329662L, -27273042329796L),
                new Placements.WeightedPoint(-27273042329781L, -27273042329782L, -27273042329797L)
            };
            // Four handle records. Each record has two triples of bounds plus a final pair of
            // operands. A triple filled with long.MaxValue marks an axis the handle does not use.
            // The first two handles constrain only the second triple, the last handle only the
            // first triple, and the third handle constrains both.
            Bounds.BoundsRecord[] handles = new Bounds.BoundsRecord[] {
                new Bounds.BoundsRecord(true, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316902L, 0L, -27273042329654L, -27273042329661L, -27273042329662L),
                new Bounds.BoundsRecord(true, long.MaxValue, long.MaxValue, long.MaxValue, 27273042316904L, 0L, 21599999L, -27273042329667L, -27273042329668L),
                new Bounds.BoundsRecord(true, 27273042316901L, 0L, -27273042329613L, 27273042316903L, 0L, 21599999L, -27273042329724L, -27273042329725L),
                new Bounds.BoundsRecord(true, 27273042316905L, 0L, 25000L, long.MaxValue, long.MaxValue, long.MaxValue, -27273042329675L, -27273042329676L)
            };
            // One path program. The operand list holds 18 values: MoveTo takes 2, each ArcTo takes
            // 4, each of the four LineTo commands takes 2, and Close takes none (2 + 4 + 8 + 4 =
            // 18). Adding or removing a command means changing this list by the matching count, or
            // the operands will no longer line up.
            PathOutline.PathProgram[] paths = new PathOutline.PathProgram[] {
                new PathOutline.PathProgram(new PathCommands.PathPointType[8] {
                    PathCommands.PathPointType.MoveTo,
                    PathCommands.PathPointType.ArcTo,
                    PathCommands.PathPointType.LineTo,
                    PathCommands.PathPointType.LineTo,
                    PathCommands.PathPointType.LineTo,
                    PathCommands.PathPointType.LineTo,
                    PathCommands.PathPointType.ArcTo,
                    PathCommands.PathPointType.Close
                }, new long[18] {
                    -27273042329667L, -27273042329668L, -27273042329620L, -27273042329621L, -27273042329616L, -27273042329788L, -27273042329779L, -27273042329780L, -27273042329661L, -27273042329662L,
                    -27273042329781L, -27273042329782L, -27273042329766L, -27273042329767L, -27273042329622L, -27273042329623L, -27273042329770L, -27273042329773L
                }, 0L, 0L, PathFillModes.PathFillKind.Normal, true, true)
            };
            // The two LongPoint arguments are passed in crossed order: the first point gets the
            // 800 and 802 operands, the second the 801 and 803 operands.
            Glyphs.PathBuilder builder = new Glyphs.PathBuilder(adjustments, guides, connections, handles, paths, new Coordinates.LongPoint(-27273042329800L, -27273042329802L), new Coordinates.LongPoint(-27273042329801L, -27273042329803L));
            // The render mode is set before any paths are built. BuildPaths below runs after this
            // call.
            builder.SetSource(PathStyle.RenderMode.Default);
            // The position comes from this element's Left and Top, while the size comes from
            // ShapeContext.GetBounds(). The drawn rectangle therefore sits at the element's own
            // origin no matter where those bounds are placed.
            float num2 = Left;
            // Left and Top are each read once into locals, so the origin is fixed for the whole
            // call. The builder gets the same X and Y that the rectangle holds. The fill and
            // stroke calls then draw the paths the builder placed at that origin.
            float num3 = Top;
            // This first GetBounds call is used only for its Width. Its X, Y and Height are
            // discarded, so wherever the context places its bounds, that location has no effect on
            // where the shape is drawn.
            RectangleF rectangleF = ShapeContext.GetBounds();
            // The width is taken as given, with no check for zero or negative values. RectangleF
            // accepts a negative width, so such a value passes unchanged through the rectangle
            // into BuildPaths below.
            float width = rectangleF.Width;
            // A second, separate GetBounds call supplies the height. Because width and height come
            // from two calls, the rectangle mixes the two results if the context reports different
            // bounds on consecutive calls. If the context returns the same bounds each time, the
            // outcome matches a single call.
            RectangleF rectangleF2 = ShapeContext.GetBounds();
            // For example, with Left = 10, Top = 20 and bounds reported as X = 100, Y = 200, Width
            // = 50, Height = 30, the rectangle is (10, 20, 50, 30). The bounds' 100 and 200 are
            // ignored, and BuildPaths receives X 10, Y 20, width 50 and height 30.
            RectangleF rectangleF3 = new RectangleF(num2, num3, width, rectangleF2.Height);
            // The caller's smoothing mode is saved here and put back after the text is drawn.
            // Anti-aliasing therefore covers both the shape and its text.
            SmoothingMode smoothingMode = GraphicsCanvas.GetSmoothingMode();
            // AntiAlias is switched on only after the current mode has been read into
            // smoothingMode. If these two calls were swapped, AntiAlias itself would be saved and
            // the restore would not bring back the caller's setting. The mode stays in force
            // through pen and brush creation, every FillPath and DrawPath, and the DrawText call.
            GraphicsCanvas.SetSmoothingMode(SmoothingMode.AntiAlias);
            // One pen is built from the outline settings and shared by every path in the loop. It
            // is created even when the outline turns out to be empty and no stroke is drawn.
            Pen pen = Annotations.Rendering.AnnotationRenderer.CreatePen(ShapeContext.GetOutline());
            // The paths are scaled to the rectangle's size and placed at its X and Y. With a zero
            // width or height, the geometry collapses.
            GraphicsPath[] array10 = builder.BuildPaths(rectangleF3.X, rectangleF3.Y, rectangleF3.Width, rectangleF3.Height);
            // If no paths come back, the method returns before the text is drawn and before the
            // smoothing mode is put back.
            if (array10.Length == 0) {
                // An empty path array ends Paint after setup but before any drawing, and the pen
                // built above is not used. The check reads Length directly, so a null result from
                // BuildPaths would throw NullReferenceException here instead of taking this
                // branch.
                return;
            }
            // Paths are drawn in the order the builder returns them, so a later path paints over
            // an earlier one.
            for (int i = 0; i < array10.Length; i++) {
                // Fill comes before stroke so the outline stays visible on top of the fill. An
                // empty fill skips filling but still allows the stroke.
                if (!ShapeContext.GetFill().IsEmpty()) {
                    // A new brush is built for each path because the path itself is passed in
                    // along with the fill settings.
                    Brush brush = Annotations.Rendering.AnnotationRenderer.CreatePathBrush(ShapeContext.GetFill(), array10[i]);
                    // The brush built for this path is used only for this FillPath call. The path
                    // program above uses PathFillKind.Normal and ends with a Close command.
                    // Because the fill test calls GetFill again for each path, the fill settings
                    // are re-read on every pass of the loop rather than captured once.
                    GraphicsCanvas.FillPath(brush, array10[i]);
                }
                // An empty outline means the pen is never used, leaving a fill-only shape.
                if (!ShapeContext.GetOutline().IsEmpty()) {
                    // Every path is stroked with the single pen created before the loop, so all
                    // paths share the same pen settings derived from GetOutline. The emptiness
                    // test runs again for each path. When the outline stays non-empty, each path
                    // is stroked right after it is filled, so path i's outline is drawn before
                    // path i + 1 is filled and can be partly covered by it.
                    GraphicsCanvas.DrawPath(pen, array10[i]);
                }
            }
            // The text is drawn after the shape so that it lies on top of the fill and outline.
            base.DrawText();
            // Runs only when at least one path was built. It restores the mode saved before
            // drawing began.
            GraphicsCanvas.SetSmoothingMode(smoothingMode);
        }
    }
}
