/*
 * Maps a name string to an opaque System.Drawing.Color through a static lookup table that is
 * filled lazily on the first call with a non-null name. Each key comes from Resources2.StringTable
 * by numeric index and is paired with fixed red, green and blue components. Lookup is an exact,
 * case-sensitive dictionary match. A null name and an unmatched name both fall back to opaque
 * black, so a lookup miss gives a Color instead of an error. The table is static state shared by
 * every caller of EnumConverters, and it is not rebuilt once the field has been set.
 */
using System.Collections.Generic;
using System.Drawing;

namespace App.CellFormatting
{
    internal partial class EnumConverters
    {
        /// <summary>
        /// Cache of key-to-color pairs. It stays null until the first ParseNamedColor call with a
        /// non-null name, and it is set only after every entry has been added. Because it is
        /// static, one table serves every caller in the process.
        /// </summary>
        private static Dictionary<string, System.Drawing.Color> namedColors;

        /// <summary>
        /// Returns the table's color for name, or opaque black when name is null or is not a key. A
        /// miss looks exactly like a hit on a key whose entry is itself (0, 0, 0), so callers
        /// cannot tell an unknown name from that entry by the result alone.
        /// </summary>
        internal static System.Drawing.Color ParseNamedColor(string name) {
            // Tested before both the table build and TryGetValue, because Dictionary.TryGetValue
            // throws ArgumentNullException for a null key. A null name therefore never triggers
            // the build and never reaches the lookup.
            if (name == null) {
                // The three-argument FromArgb sets alpha to 255, so ToArgb() on this value gives
                // 0xFF000000. The result is not == Color.Black, because Color equality also
                // compares the known-color identity; compare through ToArgb() when checking for
                // this fallback.
                return System.Drawing.Color.FromArgb(0, 0, 0);
            }
            // Lazy build on first use. There is no lock, so two threads making their first call at
            // the same time can each build a table, and the later assignment to namedColors
            // replaces the earlier one.
            if (namedColors == null) {
                // The capacity of 140 equals the number of Add calls below, so the dictionary does
                // not grow while it is being filled. No comparer is passed, so keys use default
                // ordinal, case-sensitive string equality, and names are neither trimmed nor
                // case-folded before lookup.
                Dictionary<string, System.Drawing.Color> colors = new Dictionary<string, System.Drawing.Color>(140);
                // Each entry pairs the string returned for a StringTable index with red, green and
                // blue components in 0..255. Dictionary.Add throws ArgumentException on a repeated
                // key, so every returned string must be distinct. A throw part-way through leaves
                // namedColors null, and the next call starts the whole build again. Worked value:
                // FromArgb(240, 248, 255).ToArgb() is 0xFFF0F8FF, with alpha in the top byte, then
                // red, green and blue.
                colors.Add(Resources2.StringTable.IUuZohKNx(73208), System.Drawing.Color.FromArgb(240, 248, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(73230), System.Drawing.Color.FromArgb(250, 235, 215));
                // This RGB value appears again further down the table. Values may repeat and only
                // keys must differ, so mapping a color back to a single key is not unique.
                colors.Add(Resources2.StringTable.IUuZohKNx(73258), System.Drawing.Color.FromArgb(0, 255, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(73270), System.Drawing.Color.FromArgb(127, 255, 212));
                colors.Add(Resources2.StringTable.IUuZohKNx(73294), System.Drawing.Color.FromArgb(240, 255, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(73308), System.Drawing.Color.FromArgb(245, 245, 220));
                colors.Add(Resources2.StringTable.IUuZohKNx(73322), System.Drawing.Color.FromArgb(255, 228, 196));
                // This entry's value equals the fallback returned for null and unknown names.
                colors.Add(Resources2.StringTable.IUuZohKNx(73338), System.Drawing.Color.FromArgb(0, 0, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(73352), System.Drawing.Color.FromArgb(255, 235, 205));
                colors.Add(Resources2.StringTable.IUuZohKNx(73384), System.Drawing.Color.FromArgb(0, 0, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(73396), System.Drawing.Color.FromArgb(138, 43, 226));
                colors.Add(Resources2.StringTable.IUuZohKNx(73420), System.Drawing.Color.FromArgb(165, 42, 42));
                colors.Add(Resources2.StringTable.IUuZohKNx(73434), System.Drawing.Color.FromArgb(222, 184, 135));
                colors.Add(Resources2.StringTable.IUuZohKNx(73456), System.Drawing.Color.FromArgb(95, 158, 160));
                colors.Add(Resources2.StringTable.IUuZohKNx(73478), System.Drawing.Color.FromArgb(127, 255, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(73502), System.Drawing.Color.FromArgb(210, 105, 30));
                colors.Add(Resources2.StringTable.IUuZohKNx(73524), System.Drawing.Color.FromArgb(255, 127, 80));
                colors.Add(Resources2.StringTable.IUuZohKNx(73538), System.Drawing.Color.FromArgb(100, 149, 237));
                colors.Add(Resources2.StringTable.IUuZohKNx(73570), System.Drawing.Color.FromArgb(255, 248, 220));
                colors.Add(Resources2.StringTable.IUuZohKNx(73590), System.Drawing.Color.FromArgb(220, 20, 60));
                // Same components as an earlier entry, (0, 255, 255); both keys resolve to equal
                // colors.
                colors.Add(Resources2.StringTable.IUuZohKNx(73608), System.Drawing.Color.FromArgb(0, 255, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(73620), System.Drawing.Color.FromArgb(255, 20, 147));
                colors.Add(Resources2.StringTable.IUuZohKNx(73640), System.Drawing.Color.FromArgb(0, 191, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(73666), System.Drawing.Color.FromArgb(105, 105, 105));
                colors.Add(Resources2.StringTable.IUuZohKNx(73684), System.Drawing.Color.FromArgb(0, 0, 139));
                colors.Add(Resources2.StringTable.IUuZohKNx(73700), System.Drawing.Color.FromArgb(0, 139, 139));
                colors.Add(Resources2.StringTable.IUuZohKNx(73716), System.Drawing.Color.FromArgb(184, 134, 11));
                colors.Add(Resources2.StringTable.IUuZohKNx(73742), System.Drawing.Color.FromArgb(169, 169, 169));
                colors.Add(Resources2.StringTable.IUuZohKNx(73758), System.Drawing.Color.FromArgb(0, 100, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(73776), System.Drawing.Color.FromArgb(189, 183, 107));
                colors.Add(Resources2.StringTable.IUuZohKNx(73794), System.Drawing.Color.FromArgb(139, 0, 139));
                colors.Add(Resources2.StringTable.IUuZohKNx(73816), System.Drawing.Color.FromArgb(85, 107, 47));
                colors.Add(Resources2.StringTable.IUuZohKNx(73844), System.Drawing.Color.FromArgb(255, 140, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(73864), System.Drawing.Color.FromArgb(153, 50, 204));
                colors.Add(Resources2.StringTable.IUuZohKNx(73884), System.Drawing.Color.FromArgb(139, 0, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(73898), System.Drawing.Color.FromArgb(233, 150, 122));
                colors.Add(Resources2.StringTable.IUuZohKNx(73918), System.Drawing.Color.FromArgb(143, 188, 139));
                colors.Add(Resources2.StringTable.IUuZohKNx(73942), System.Drawing.Color.FromArgb(72, 61, 139));
                colors.Add(Resources2.StringTable.IUuZohKNx(73968), System.Drawing.Color.FromArgb(47, 79, 79));
                colors.Add(Resources2.StringTable.IUuZohKNx(73994), System.Drawing.Color.FromArgb(0, 206, 209));
                colors.Add(Resources2.StringTable.IUuZohKNx(74020), System.Drawing.Color.FromArgb(148, 0, 211));
                colors.Add(Resources2.StringTable.IUuZohKNx(74040), System.Drawing.Color.FromArgb(30, 144, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(74064), System.Drawing.Color.FromArgb(178, 34, 34));
                colors.Add(Resources2.StringTable.IUuZohKNx(74086), System.Drawing.Color.FromArgb(255, 250, 240));
                colors.Add(Resources2.StringTable.IUuZohKNx(74112), System.Drawing.Color.FromArgb(34, 139, 34));
                // (255, 0, 255) is repeated later under a different key, which is another value
                // shared by two keys.
                colors.Add(Resources2.StringTable.IUuZohKNx(74138), System.Drawing.Color.FromArgb(255, 0, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(74156), System.Drawing.Color.FromArgb(220, 220, 220));
                colors.Add(Resources2.StringTable.IUuZohKNx(74178), System.Drawing.Color.FromArgb(248, 248, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(74202), System.Drawing.Color.FromArgb(255, 215, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(74214), System.Drawing.Color.FromArgb(218, 165, 32));
                colors.Add(Resources2.StringTable.IUuZohKNx(74236), System.Drawing.Color.FromArgb(128, 128, 128));
                colors.Add(Resources2.StringTable.IUuZohKNx(74248), System.Drawing.Color.FromArgb(0, 128, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(74262), System.Drawing.Color.FromArgb(173, 255, 47));
                colors.Add(Resources2.StringTable.IUuZohKNx(74288), System.Drawing.Color.FromArgb(240, 255, 240));
                colors.Add(Resources2.StringTable.IUuZohKNx(74308), System.Drawing.Color.FromArgb(255, 105, 180));
                colors.Add(Resources2.StringTable.IUuZohKNx(74326), System.Drawing.Color.FromArgb(205, 92, 92));
                colors.Add(Resources2.StringTable.IUuZohKNx(74348), System.Drawing.Color.FromArgb(75, 0, 130));
                colors.Add(Resources2.StringTable.IUuZohKNx(74364), System.Drawing.Color.FromArgb(255, 255, 240));
                colors.Add(Resources2.StringTable.IUuZohKNx(74378), System.Drawing.Color.FromArgb(240, 230, 140));
                colors.Add(Resources2.StringTable.IUuZohKNx(74392), System.Drawing.Color.FromArgb(230, 230, 250));
                colors.Add(Resources2.StringTable.IUuZohKNx(74412), System.Drawing.Color.FromArgb(255, 240, 245));
                colors.Add(Resources2.StringTable.IUuZohKNx(74442), System.Drawing.Color.FromArgb(124, 252, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(74464), System.Drawing.Color.FromArgb(255, 250, 205));
                colors.Add(Resources2.StringTable.IUuZohKNx(74492), System.Drawing.Color.FromArgb(0, 255, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(74504), System.Drawing.Color.FromArgb(50, 205, 50));
                colors.Add(Resources2.StringTable.IUuZohKNx(74526), System.Drawing.Color.FromArgb(250, 240, 230));
                colors.Add(Resources2.StringTable.IUuZohKNx(74540), System.Drawing.Color.FromArgb(173, 216, 230));
                colors.Add(Resources2.StringTable.IUuZohKNx(74556), System.Drawing.Color.FromArgb(240, 128, 128));
                colors.Add(Resources2.StringTable.IUuZohKNx(74574), System.Drawing.Color.FromArgb(224, 255, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(74590), System.Drawing.Color.FromArgb(250, 250, 210));
                colors.Add(Resources2.StringTable.IUuZohKNx(74628), System.Drawing.Color.FromArgb(211, 211, 211));
                colors.Add(Resources2.StringTable.IUuZohKNx(74644), System.Drawing.Color.FromArgb(144, 238, 144));
                colors.Add(Resources2.StringTable.IUuZohKNx(74662), System.Drawing.Color.FromArgb(255, 182, 193));
                colors.Add(Resources2.StringTable.IUuZohKNx(74678), System.Drawing.Color.FromArgb(255, 160, 122));
                colors.Add(Resources2.StringTable.IUuZohKNx(74698), System.Drawing.Color.FromArgb(32, 178, 170));
                colors.Add(Resources2.StringTable.IUuZohKNx(74722), System.Drawing.Color.FromArgb(135, 206, 250));
                colors.Add(Resources2.StringTable.IUuZohKNx(74744), System.Drawing.Color.FromArgb(119, 136, 153));
                colors.Add(Resources2.StringTable.IUuZohKNx(74770), System.Drawing.Color.FromArgb(176, 196, 222));
                colors.Add(Resources2.StringTable.IUuZohKNx(74796), System.Drawing.Color.FromArgb(255, 255, 224));
                // Same components as the earlier (255, 0, 255) entry, so either key gives an equal
                // Color.
                colors.Add(Resources2.StringTable.IUuZohKNx(74816), System.Drawing.Color.FromArgb(255, 0, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(74834), System.Drawing.Color.FromArgb(128, 0, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(74850), System.Drawing.Color.FromArgb(102, 205, 170));
                colors.Add(Resources2.StringTable.IUuZohKNx(74880), System.Drawing.Color.FromArgb(0, 0, 205));
                colors.Add(Resources2.StringTable.IUuZohKNx(74898), System.Drawing.Color.FromArgb(186, 85, 211));
                colors.Add(Resources2.StringTable.IUuZohKNx(74920), System.Drawing.Color.FromArgb(147, 112, 219));
                colors.Add(Resources2.StringTable.IUuZohKNx(74942), System.Drawing.Color.FromArgb(60, 179, 113));
                colors.Add(Resources2.StringTable.IUuZohKNx(74968), System.Drawing.Color.FromArgb(123, 104, 238));
                colors.Add(Resources2.StringTable.IUuZohKNx(74996), System.Drawing.Color.FromArgb(0, 250, 154));
                colors.Add(Resources2.StringTable.IUuZohKNx(75028), System.Drawing.Color.FromArgb(72, 209, 204));
                colors.Add(Resources2.StringTable.IUuZohKNx(75056), System.Drawing.Color.FromArgb(199, 21, 133));
                colors.Add(Resources2.StringTable.IUuZohKNx(75084), System.Drawing.Color.FromArgb(25, 25, 112));
                colors.Add(Resources2.StringTable.IUuZohKNx(75112), System.Drawing.Color.FromArgb(245, 255, 250));
                colors.Add(Resources2.StringTable.IUuZohKNx(75134), System.Drawing.Color.FromArgb(255, 228, 225));
                colors.Add(Resources2.StringTable.IUuZohKNx(75156), System.Drawing.Color.FromArgb(255, 228, 181));
                colors.Add(Resources2.StringTable.IUuZohKNx(75176), System.Drawing.Color.FromArgb(255, 222, 173));
                // Worked value: FromArgb(0, 0, 128).ToArgb() is 0xFF000080, since only the blue
                // byte is non-zero under the opaque alpha.
                colors.Add(Resources2.StringTable.IUuZohKNx(75202), System.Drawing.Color.FromArgb(0, 0, 128));
                colors.Add(Resources2.StringTable.IUuZohKNx(75214), System.Drawing.Color.FromArgb(253, 245, 230));
                colors.Add(Resources2.StringTable.IUuZohKNx(75232), System.Drawing.Color.FromArgb(128, 128, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(75246), System.Drawing.Color.FromArgb(107, 142, 35));
                colors.Add(Resources2.StringTable.IUuZohKNx(75268), System.Drawing.Color.FromArgb(255, 165, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(75284), System.Drawing.Color.FromArgb(255, 69, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(75306), System.Drawing.Color.FromArgb(218, 112, 214));
                colors.Add(Resources2.StringTable.IUuZohKNx(75322), System.Drawing.Color.FromArgb(238, 232, 170));
                colors.Add(Resources2.StringTable.IUuZohKNx(75352), System.Drawing.Color.FromArgb(152, 251, 152));
                colors.Add(Resources2.StringTable.IUuZohKNx(75374), System.Drawing.Color.FromArgb(175, 238, 238));
                colors.Add(Resources2.StringTable.IUuZohKNx(75404), System.Drawing.Color.FromArgb(219, 112, 147));
                colors.Add(Resources2.StringTable.IUuZohKNx(75434), System.Drawing.Color.FromArgb(255, 239, 213));
                colors.Add(Resources2.StringTable.IUuZohKNx(75458), System.Drawing.Color.FromArgb(255, 218, 185));
                colors.Add(Resources2.StringTable.IUuZohKNx(75480), System.Drawing.Color.FromArgb(205, 133, 63));
                colors.Add(Resources2.StringTable.IUuZohKNx(75492), System.Drawing.Color.FromArgb(255, 192, 203));
                colors.Add(Resources2.StringTable.IUuZohKNx(75504), System.Drawing.Color.FromArgb(221, 160, 221));
                colors.Add(Resources2.StringTable.IUuZohKNx(75516), System.Drawing.Color.FromArgb(176, 224, 230));
                colors.Add(Resources2.StringTable.IUuZohKNx(75540), System.Drawing.Color.FromArgb(128, 0, 128));
                colors.Add(Resources2.StringTable.IUuZohKNx(75556), System.Drawing.Color.FromArgb(255, 0, 0));
                colors.Add(Resources2.StringTable.IUuZohKNx(75566), System.Drawing.Color.FromArgb(188, 143, 143));
                colors.Add(Resources2.StringTable.IUuZohKNx(75588), System.Drawing.Color.FromArgb(65, 105, 225));
                colors.Add(Resources2.StringTable.IUuZohKNx(75610), System.Drawing.Color.FromArgb(139, 69, 19));
                colors.Add(Resources2.StringTable.IUuZohKNx(75636), System.Drawing.Color.FromArgb(250, 128, 114));
                colors.Add(Resources2.StringTable.IUuZohKNx(75652), System.Drawing.Color.FromArgb(244, 164, 96));
                colors.Add(Resources2.StringTable.IUuZohKNx(75676), System.Drawing.Color.FromArgb(46, 139, 87));
                colors.Add(Resources2.StringTable.IUuZohKNx(75696), System.Drawing.Color.FromArgb(255, 245, 238));
                colors.Add(Resources2.StringTable.IUuZohKNx(75716), System.Drawing.Color.FromArgb(160, 82, 45));
                colors.Add(Resources2.StringTable.IUuZohKNx(75732), System.Drawing.Color.FromArgb(192, 192, 192));
                colors.Add(Resources2.StringTable.IUuZohKNx(75748), System.Drawing.Color.FromArgb(135, 206, 235));
                colors.Add(Resources2.StringTable.IUuZohKNx(75766), System.Drawing.Color.FromArgb(106, 90, 205));
                colors.Add(Resources2.StringTable.IUuZohKNx(75788), System.Drawing.Color.FromArgb(112, 128, 144));
                colors.Add(Resources2.StringTable.IUuZohKNx(75810), System.Drawing.Color.FromArgb(255, 250, 250));
                colors.Add(Resources2.StringTable.IUuZohKNx(75822), System.Drawing.Color.FromArgb(0, 255, 127));
                colors.Add(Resources2.StringTable.IUuZohKNx(75848), System.Drawing.Color.FromArgb(70, 130, 180));
                colors.Add(Resources2.StringTable.IUuZohKNx(75870), System.Drawing.Color.FromArgb(210, 180, 140));
                colors.Add(Resources2.StringTable.IUuZohKNx(75880), System.Drawing.Color.FromArgb(0, 128, 128));
                colors.Add(Resources2.StringTable.IUuZohKNx(75892), System.Drawing.Color.FromArgb(216, 191, 216));
                colors.Add(Resources2.StringTable.IUuZohKNx(75910), System.Drawing.Color.FromArgb(255, 99, 71));
                colors.Add(Resources2.StringTable.IUuZohKNx(75926), System.Drawing.Color.FromArgb(64, 224, 208));
                colors.Add(Resources2.StringTable.IUuZohKNx(75948), System.Drawing.Color.FromArgb(238, 130, 238));
                colors.Add(Resources2.StringTable.IUuZohKNx(75964), System.Drawing.Color.FromArgb(245, 222, 179));
                // Worked value: all three components at 255 with alpha 255 give ToArgb() == -1 as
                // a signed int, i.e. 0xFFFFFFFF.
                colors.Add(Resources2.StringTable.IUuZohKNx(75978), System.Drawing.Color.FromArgb(255, 255, 255));
                colors.Add(Resources2.StringTable.IUuZohKNx(75992), System.Drawing.Color.FromArgb(245, 245, 245));
                colors.Add(Resources2.StringTable.IUuZohKNx(76016), System.Drawing.Color.FromArgb(255, 255, 0));
                // The final Add; after it the local holds all 140 entries, with no count check
                // before publishing.
                colors.Add(Resources2.StringTable.IUuZohKNx(76032), System.Drawing.Color.FromArgb(154, 205, 50));
                // Assigned only after every Add has succeeded, so the field goes from null
                // straight to the complete table, and later calls skip the build and go to the
                // lookup.
                namedColors = colors;
            }
            // On a miss, TryGetValue leaves this as default(Color), which is Color.Empty with all
            // ARGB bytes zero. That is why the miss path returns a new opaque black instead of
            // this variable.
            System.Drawing.Color color;
            // A single hash lookup on the exact string. An empty string reaches this point like
            // any other non-null name and is looked up unchanged.
            if (namedColors.TryGetValue(name, out color)) {
                return color;
            }
            // Covers every non-null name that is not a key, such as one that differs only in
            // letter case or has surrounding spaces. It gives the same opaque black as the null
            // case.
            return System.Drawing.Color.FromArgb(0, 0, 0);
        }
    }
}
