/*
 * Builds three fixed pivot-table styles, each from one WorksheetCollection. Every builder makes
 * thirteen fresh Style objects in an array and sets each one by calls with hard-coded index,
 * integer and double arguments, plus values fetched by number through
 * Resources2.FeatureFlags.IUuZohKNx. It then creates a TableStyle named by one more fetched value
 * and hands each array entry to it for one TableStyleElementType. The builders share no state, so
 * they can be called in any order and each call returns a new TableStyle. The two last builders
 * follow one template; the first uses a different layout and element set.
 */
namespace TableStyles {
    internal partial class TableStyleFactory {
        
        /// <summary>
        /// Builds the style from thirteen Style objects and gives each to exactly one element type,
        /// slots 12 down to 0. Most calls pass integer 4 beside ColorType.Theme, with only a few
        /// passing 0 or 1. This element set differs from the other two builders: it includes
        /// FirstHeaderCell and FirstColumnSubheading and omits FirstSubtotalColumn and
        /// ThirdRowSubheading.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent1PivotStyle(Aspose.Cells.WorksheetCollection worksheets) {
            // Thirteen slots, one per element assigned at the end; adding an element means growing
            // this array and adding a matching t8kuVhJqd call, or the index will be out of range.
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[13];
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            // The entry is stored before it is configured; Style is a reference type, so the calls
            // that follow on style change the object held in the array slot.
            styles[0] = style;
            // Styles 0 and 1 get the same pair of calls (first arguments 5 then 0, integer 4, same
            // double) and differ only in the lookup numbers, yet stay separate objects.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(734804), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(734816), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(734828), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(734840), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            // Wherever a builder makes the paired GfdTZA9gU calls with first arguments 1 and 2,
            // the style's Pattern is set to Solid and both calls carry identical arguments; keep
            // the pair matched when editing a value.
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            // Unlike the rest of this style, this call passes 0d as the double.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(734852), Aspose.Cells.ColorType.Theme, 4, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            // Style 3 combines a GfdTZA9gU call with first argument 0 (integer 0, 0d), a Solid
            // pair at 0.3999755851924192, and two mwjY4uMHN calls whose doubles differ
            // (0.7999816888943144 for first argument 0, 0.3999755851924192 for 7).
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(734864), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(734876), Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            // Style 4 carries a single call, with the double 0.5999938962981048 that appears
            // nowhere else in this builder.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(734888), Aspose.Cells.ColorType.Theme, 4, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            // Font.IsBold is set directly on the style's Font; styles 5, 6, 7 and 10 here are
            // bold.
            style.Font.IsBold = true;
            // Styles 5 and 6 share the bold-plus-Solid shape but use different integers: style 5
            // uses 1 then 0 with the negative double -0.1499984740745262, style 6 uses 0 then 4
            // with 0.3999755851924192.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 0, -0.1499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            // Styles 8 through 11 all pass the double -0.249977111117893 with integer 4 to their
            // mwjY4uMHN calls; style 8 is the only one here using first arguments 3 and 4.
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(734900), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(734912), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(734924), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(734936), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(734948), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // Style 10 pairs bold and a GfdTZA9gU call using integer 1 with a single mwjY4uMHN
            // call at first argument 5.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(734960), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            // Style 11 has the same GfdTZA9gU/Solid shape as style 3 but with -0.249977111117893
            // everywhere, plus one call at first argument 7.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(734976), Aspose.Cells.ColorType.Theme, 4, -0.249977111117893);
            style = new Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // Style 12, given to WholeTable below, is the only style here using first argument 7
            // with the positive double 0.7999816888943144.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(7, Resources2.FeatureFlags.IUuZohKNx(734988), Aspose.Cells.ColorType.Theme, 4, 0.7999816888943144);
            // The TableStyle is built against worksheets.TableStyles and named by a fetched value;
            // a null worksheets argument fails at the latest on this property access.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(735000));
            // The second argument is 1 in every call in this file. Assignment runs from styles[12]
            // down to styles[0], so slot numbers count backwards from WholeTable to
            // PageFieldValues.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[9]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstHeaderCell, 1, styles[7]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnSubheading, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            // Only the new TableStyle is returned; the Style array is local and dropped here.
            return tableStyle;
        }
        
        /// <summary>
        /// Same thirteen-slot layout and reverse assignment as the first builder, but with a
        /// different element set: FirstSubtotalColumn and ThirdRowSubheading replace
        /// FirstHeaderCell and FirstColumnSubheading. Integer 1 (with 0d or 0.499984740745262) and
        /// integer 8 (with positive doubles) carry most settings, and styles 10 and 11 use
        /// SetBorderLineStyle rather than mwjY4uMHN.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent6PivotStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[13];
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            // Styles 0 and 1 repeat the first builder's shape (first arguments 5 then 0) but with
            // integer 1 and 0d.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735038), Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735050), Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735062), Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735074), Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            // Styles 2 to 5 are bold with one GfdTZA9gU call each, alternating 0d and
            // 0.499984740745262; 2 and 4 are alike, as are 3 and 5, but each is its own object.
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // Style 6 adds one mwjY4uMHN call with integer 8 and 0.5999938962981048 to the bold
            // setting.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735086), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Style 7 uses a Solid pair at 0.5999938962981048 and three calls (first arguments 3,
            // 4, 5) at the lower 0.3999755851924192.
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(735098), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(735110), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735122), Aspose.Cells.ColorType.Theme, 8, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            // Styles 8 and 9 share a Solid pair at 0.7999816888943144 and differ only in which
            // first arguments follow: 3 and 4 for style 8, 5 and 0 for style 9.
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(735134), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(735146), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735158), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735170), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            // Styles 10 and 11 are set identically, each with a GfdTZA9gU call using integer 0, a
            // Solid pair using integer 1 with 0d, and SetBorderLineStyle at 3, 4 and 8; only the
            // fetched values differ.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(735182));
            style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(735194));
            style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(735206));
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(735218));
            style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(735230));
            style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(735242));
            style = new Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // Style 12 repeats style 8's Solid pair and adds a third mwjY4uMHN call at first
            // argument 8, the only one in this builder.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 8, 0.7999816888943144);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(735254), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(735266), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(735278), Aspose.Cells.ColorType.Theme, 8, 0.5999938962981048);
            // Built the same way as in the first builder; the name comes from its own lookup
            // number.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(735290));
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[9]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            // This element list is shared with the next builder, which gives FirstSubtotalColumn
            // the style holding the three mwjY4uMHN calls at 0.3999755851924192.
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styles[7]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.ThirdRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            // Returns a new TableStyle on every call; nothing here is cached.
            return tableStyle;
        }
        
        /// <summary>
        /// Checked entry by entry, this matches the builder above except that integer 9 appears
        /// wherever that one passes 8, and the lookup numbers differ; element mapping, doubles and
        /// call order are the same. A change to one template usually needs the same change here.
        /// </summary>
        internal static Aspose.Cells.Tables.TableStyle CreateAccent5PivotStyle(Aspose.Cells.WorksheetCollection worksheets) {
            Aspose.Cells.Style[] styles = new Aspose.Cells.Style[13];
            Aspose.Cells.Style style = new Aspose.Cells.Style(worksheets);
            styles[0] = style;
            // Styles 0 to 5 match those of the previous builder exactly, since none of them uses
            // the integer that varies.
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735330), Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735342), Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[1] = style;
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735354), Aspose.Cells.ColorType.Theme, 1, 0d);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735366), Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[2] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[3] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            styles[4] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style = new Aspose.Cells.Style(worksheets);
            styles[5] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0.499984740745262);
            style = new Aspose.Cells.Style(worksheets);
            styles[6] = style;
            style.Font.IsBold = true;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            // From style 6 on, integer 9 marks each place where this builder departs from the
            // previous one.
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735378), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[7] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(735390), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(735402), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735414), Aspose.Cells.ColorType.Theme, 9, 0.3999755851924192);
            style = new Aspose.Cells.Style(worksheets);
            styles[8] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(735426), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(735438), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[9] = style;
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.mwjY4uMHN(5, Resources2.FeatureFlags.IUuZohKNx(735450), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(0, Resources2.FeatureFlags.IUuZohKNx(735462), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style = new Aspose.Cells.Style(worksheets);
            styles[10] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 1, 0d);
            // Styles 10 and 11 repeat the previous builder's border-setting styles with no change
            // but the fetched values.
            style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(735474));
            style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(735486));
            style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(735498));
            style = new Aspose.Cells.Style(worksheets);
            styles[11] = style;
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 0, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.SetBorderLineStyle(3, Resources2.FeatureFlags.IUuZohKNx(735510));
            style.SetBorderLineStyle(4, Resources2.FeatureFlags.IUuZohKNx(735522));
            style.SetBorderLineStyle(8, Resources2.FeatureFlags.IUuZohKNx(735534));
            style = new Aspose.Cells.Style(worksheets);
            styles[12] = style;
            // As before, WholeTable's style is the only one with a call at first argument 8.
            style.GfdTZA9gU(0, Aspose.Cells.ColorType.Theme, 1, 0d);
            style.Pattern = Aspose.Cells.BackgroundType.Solid;
            style.GfdTZA9gU(1, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.GfdTZA9gU(2, Aspose.Cells.ColorType.Theme, 9, 0.7999816888943144);
            style.mwjY4uMHN(3, Resources2.FeatureFlags.IUuZohKNx(735546), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(4, Resources2.FeatureFlags.IUuZohKNx(735558), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            style.mwjY4uMHN(8, Resources2.FeatureFlags.IUuZohKNx(735570), Aspose.Cells.ColorType.Theme, 9, 0.5999938962981048);
            // The TableStyle is named by a lookup number of its own, so each builder's result
            // carries a different fetched name.
            Aspose.Cells.Tables.TableStyle tableStyle = new Aspose.Cells.Tables.TableStyle(worksheets.TableStyles, Resources2.FeatureFlags.IUuZohKNx(735582));
            // Same element-to-slot mapping as the previous builder, from WholeTable to styles[12]
            // down to PageFieldValues to styles[0].
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.WholeTable, 1, styles[12]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.HeaderRow, 1, styles[11]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.GrandTotalRow, 1, styles[10]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowStripe, 1, styles[9]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstColumnStripe, 1, styles[8]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalColumn, 1, styles[7]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstSubtotalRow, 1, styles[6]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondSubtotalRow, 1, styles[5]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.FirstRowSubheading, 1, styles[4]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.SecondRowSubheading, 1, styles[3]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.ThirdRowSubheading, 1, styles[2]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldLabels, 1, styles[1]);
            tableStyle.t8kuVhJqd(Aspose.Cells.Tables.TableStyleElementType.PageFieldValues, 1, styles[0]);
            return tableStyle;
        }
    }
}
