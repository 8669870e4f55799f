/*
 * Converts a stored text code into a PresetGeometry member by testing it in a fixed order against
 * 187 strings that StringTable.GetString returns for numeric keys, and returns the member paired
 * with the first equal string. The method holds no state of its own. Every call fetches the
 * entries again through StringTable, so a result depends on what that table returns at the time of
 * the call. Matching uses the string == operator, which compares ordinally and is case-sensitive.
 * A code that differs from an entry only in letter case or padding therefore reaches the Unknown
 * fallback.
 */
using Resources2;
using PresetGeometry = PresetGeometries.PresetGeometry;

namespace App.CellFormatting
{
    /// <summary>
    /// Holds the mapping from stored codes to PresetGeometry values. The pairing of each numeric key
    /// with its member exists only in the branches below, so keeping a code and its member in step
    /// means editing the matching branch here.
    /// </summary>
    internal partial class EnumConverters
    {
        /// <summary>
        /// Turns a stored text code into its PresetGeometry member by checking it against one
        /// StringTable entry per member, and falls back to Unknown when nothing matches. The cost
        /// grows with the position of the matching branch. A code near the end, or one that matches
        /// nothing, performs every lookup and comparison in the chain before returning, so in a
        /// loop over many rows the misses are the slowest inputs.
        /// </summary>
        internal static PresetGeometry MapCode(string code)
        {
            // A code equal to the entry for key 79092 returns after a single lookup and a single
            // comparison. The chain returns on the first hit, so if two keys ever yield the same
            // text, the earlier branch decides the result and the later one can never be reached.
            // The keys rise strictly from one branch to the next, so no key is checked twice.
            if (code == StringTable.GetString(79092))
            {
                // Returning here means none of the remaining 186 entries is fetched for this
                // input.
                return PresetGeometry.TP28966;
            }
            // A code that matches this second entry has already been compared against the entry
            // for key 79092. The work a hit costs equals the branch's position in the chain: here
            // it is two lookups and two comparisons.
            if (code == StringTable.GetString(79104))
            {
                return PresetGeometry.D54FIJ340;
            }
            // == compares character by character, with no culture rules and no case folding. If
            // the entry for key 79122 holds some text, the same text with one letter's case
            // changed fails this test and the later branches are tried. Nothing in this method
            // trims or folds the input, so any normalising has to happen before the call.
            if (code == StringTable.GetString(79122))
            {
                return PresetGeometry.IU3421999am;
            }
            // A null code does not throw at this comparison or any other, because == on strings
            // accepts null on either side. It equals an entry only when that lookup also gives
            // null. Otherwise a null code runs through the comparisons to the Unknown fallback,
            // like any other unmatched text.
            if (code == StringTable.GetString(79142))
            {
                return PresetGeometry.TB34299;
            }
            if (code == StringTable.GetString(79166))
            {
                return PresetGeometry.KC38239;
            }
            if (code == StringTable.GetString(79178))
            {
                return PresetGeometry.JJX343998;
            }
            if (code == StringTable.GetString(79196))
            {
                return PresetGeometry.MD36298;
            }
            if (code == StringTable.GetString(79226))
            {
                return PresetGeometry.AX37248;
            }
            if (code == StringTable.GetString(79248))
            {
                return PresetGeometry.JQ36389;
            }
            // The keys are not evenly spaced. The step from 79226 to 79248 is 22, and the step
            // from 79248 to this key, 79294, is 46. A branch's position cannot be worked out from
            // its key, so locate a pairing by searching for the key value itself.
            if (code == StringTable.GetString(79294))
            {
                return PresetGeometry.LQR3588089;
            }
            if (code == StringTable.GetString(79314))
            {
                return PresetGeometry.XD39298;
            }
            if (code == StringTable.GetString(79332))
            {
                return PresetGeometry.AMAz3399999998;
            }
            if (code == StringTable.GetString(79352))
            {
                return PresetGeometry.MX21999a;
            }
            if (code == StringTable.GetString(79370))
            {
                return PresetGeometry.HK41;
            }
            if (code == StringTable.GetString(79388))
            {
                return PresetGeometry.KX22;
            }
            if (code == StringTable.GetString(79410))
            {
                return PresetGeometry.BR56300;
            }
            if (code == StringTable.GetString(79424))
            {
                return PresetGeometry.TC47111;
            }
            if (code == StringTable.GetString(79438))
            {
                return PresetGeometry.LY41138;
            }
            if (code == StringTable.GetString(79452))
            {
                return PresetGeometry.AQ34278278;
            }
            // This is the 20th branch. A code matching here has cost 20 lookups, and a code that
            // matches nothing still has 167 more to go before the fallback.
            if (code == StringTable.GetString(79466))
            {
                return PresetGeometry.DT42300;
            }
            if (code == StringTable.GetString(79480))
            {
                return PresetGeometry.IA27262;
            }
            if (code == StringTable.GetString(79496))
            {
                return PresetGeometry.AD41177;
            }
            if (code == StringTable.GetString(79512))
            {
                return PresetGeometry.UW28388a;
            }
            if (code == StringTable.GetString(79528))
            {
                return PresetGeometry.TA43288;
            }
            if (code == StringTable.GetString(79544))
            {
                return PresetGeometry.AB35a;
            }
            if (code == StringTable.GetString(79560))
            {
                return PresetGeometry.KQ7800;
            }
            if (code == StringTable.GetString(79582))
            {
                return PresetGeometry.UX29108108;
            }
            if (code == StringTable.GetString(79606))
            {
                return PresetGeometry.FV1212128;
            }
            if (code == StringTable.GetString(79638))
            {
                return PresetGeometry.GY40400;
            }
            if (code == StringTable.GetString(79670))
            {
                return PresetGeometry.LM41400;
            }
            if (code == StringTable.GetString(79700))
            {
                return PresetGeometry.HK28408;
            }
            if (code == StringTable.GetString(79722))
            {
                return PresetGeometry.UW21181;
            }
            if (code == StringTable.GetString(79752))
            {
                return PresetGeometry.AB25128;
            }
            if (code == StringTable.GetString(79782))
            {
                return PresetGeometry.KQa7135a;
            }
            if (code == StringTable.GetString(79798))
            {
                return PresetGeometry.KQ7P8028;
            }
            // Moving a branch changes only how many lookups a code needs before it returns. The
            // results stay the same as long as every key yields distinct text, because each input
            // can then equal at most one entry.
            if (code == StringTable.GetString(79816))
            {
                return PresetGeometry.AW19183;
            }
            if (code == StringTable.GetString(79836))
            {
                return PresetGeometry.HY37337888;
            }
            if (code == StringTable.GetString(79858))
            {
                return PresetGeometry.PL486864;
            }
            if (code == StringTable.GetString(79876))
            {
                return PresetGeometry.ZX89890;
            }
            if (code == StringTable.GetString(79896))
            {
                return PresetGeometry.HA279;
            }
            if (code == StringTable.GetString(79906))
            {
                return PresetGeometry.PHU72495;
            }
            if (code == StringTable.GetString(79926))
            {
                return PresetGeometry.BR663935;
            }
            if (code == StringTable.GetString(79940))
            {
                return PresetGeometry.PW95991;
            }
            if (code == StringTable.GetString(79962))
            {
                return PresetGeometry.KM44999k;
            }
            // New pairings have to go before the final return of Unknown, or they are never
            // reached. Inserting a branch in the middle, for example before this 45th one, shifts
            // the position, and so the lookup count, of every branch after it by one.
            if (code == StringTable.GetString(79986))
            {
                return PresetGeometry.L9WBD472359;
            }
            if (code == StringTable.GetString(80008))
            {
                return PresetGeometry.LMv4129999;
            }
            if (code == StringTable.GetString(80026))
            {
                return PresetGeometry.EL5504880;
            }
            if (code == StringTable.GetString(80048))
            {
                return PresetGeometry.DJ97884888188;
            }
            if (code == StringTable.GetString(80086))
            {
                return PresetGeometry.XV181829168;
            }
            if (code == StringTable.GetString(80124))
            {
                return PresetGeometry.TZ178786168;
            }
            if (code == StringTable.GetString(80150))
            {
                return PresetGeometry.JN96436889;
            }
            if (code == StringTable.GetString(80182))
            {
                return PresetGeometry.QZ69838818;
            }
            // MapCode reads and writes no field. Concurrent calls therefore interact only through
            // StringTable, and converting the same code twice gives the same member as long as the
            // table's entries stay unchanged.
            if (code == StringTable.GetString(80208))
            {
                return PresetGeometry.EJ2B384728;
            }
            if (code == StringTable.GetString(80234))
            {
                return PresetGeometry.VV1B746118;
            }
            if (code == StringTable.GetString(80270))
            {
                return PresetGeometry.TH4727448;
            }
            if (code == StringTable.GetString(80292))
            {
                return PresetGeometry.NX53847a;
            }
            if (code == StringTable.GetString(80328))
            {
                return PresetGeometry.Q3716942758;
            }
            if (code == StringTable.GetString(80366))
            {
                return PresetGeometry.TCHE3398888;
            }
            if (code == StringTable.GetString(80398))
            {
                return PresetGeometry.SYY45919182;
            }
            if (code == StringTable.GetString(80434))
            {
                return PresetGeometry.TG36981848;
            }
            if (code == StringTable.GetString(80480))
            {
                return PresetGeometry.SEH64827848;
            }
            if (code == StringTable.GetString(80520))
            {
                return PresetGeometry.YY52653838;
            }
            if (code == StringTable.GetString(80556))
            {
                return PresetGeometry.HP62643739;
            }
            if (code == StringTable.GetString(80578))
            {
                return PresetGeometry.DNH276;
            }
            if (code == StringTable.GetString(80602))
            {
                return PresetGeometry.ET581819a;
            }
            if (code == StringTable.GetString(80632))
            {
                return PresetGeometry.GC46618966;
            }
            if (code == StringTable.GetString(80670))
            {
                return PresetGeometry.HV268a6aa;
            }
            if (code == StringTable.GetString(80718))
            {
                return PresetGeometry.FG469991999;
            }
            if (code == StringTable.GetString(80754))
            {
                return PresetGeometry.QL78488888;
            }
            // By this 70th branch a code has cost 70 lookups. Continuing to the fallback adds 117
            // more, so a miss costs about 2.7 times as much as a hit here (187 against 70).
            if (code == StringTable.GetString(80788))
            {
                return PresetGeometry.QZ888Z88888;
            }
            if (code == StringTable.GetString(80818))
            {
                return PresetGeometry.NX88880888;
            }
            if (code == StringTable.GetString(80852))
            {
                return PresetGeometry.QZ871028878;
            }
            if (code == StringTable.GetString(80878))
            {
                return PresetGeometry.THH47928587;
            }
            if (code == StringTable.GetString(80890))
            {
                return PresetGeometry.W8W48585858;
            }
            if (code == StringTable.GetString(80900))
            {
                return PresetGeometry.M4P48585858;
            }
            if (code == StringTable.GetString(80930))
            {
                return PresetGeometry.DVT54902828;
            }
            if (code == StringTable.GetString(80944))
            {
                return PresetGeometry.BV545218278;
            }
            if (code == StringTable.GetString(80954))
            {
                return PresetGeometry.PJ54888878;
            }
            if (code == StringTable.GetString(80966))
            {
                return PresetGeometry.M8m4667a7;
            }
            // Equal input always takes the same path. For example, every row holding the text of
            // the entry for key 80966 stops at this 80th branch and returns M8m4667a7, with the
            // same 80 lookups each time.
            if (code == StringTable.GetString(80990))
            {
                return PresetGeometry.CZBF516869;
            }
            if (code == StringTable.GetString(81022))
            {
                return PresetGeometry.K9HhH46588888;
            }
            if (code == StringTable.GetString(81054))
            {
                return PresetGeometry.NN29378218218;
            }
            if (code == StringTable.GetString(81082))
            {
                return PresetGeometry.BW183181188;
            }
            if (code == StringTable.GetString(81096))
            {
                return PresetGeometry.EC61388;
            }
            if (code == StringTable.GetString(81110))
            {
                return PresetGeometry.VWa608528;
            }
            if (code == StringTable.GetString(81132))
            {
                return PresetGeometry.DVT527512868;
            }
            if (code == StringTable.GetString(81148))
            {
                return PresetGeometry.WL62148268;
            }
            if (code == StringTable.GetString(81172))
            {
                return PresetGeometry.XP598288878;
            }
            if (code == StringTable.GetString(81186))
            {
                return PresetGeometry.QX16488;
            }
            if (code == StringTable.GetString(81196))
            {
                return PresetGeometry.MQ6L688688;
            }
            if (code == StringTable.GetString(81222))
            {
                return PresetGeometry.CZ477638567;
            }
            if (code == StringTable.GetString(81250))
            {
                return PresetGeometry.BJ14484828;
            }
            if (code == StringTable.GetString(81272))
            {
                return PresetGeometry.UW388538555;
            }
            // This is branch 94 of 187, the middle of the chain: 93 branches come before it and 93
            // after it. An input spread evenly over the known codes averages about this many
            // lookups per hit, while misses always cost the full 187.
            if (code == StringTable.GetString(81296))
            {
                return PresetGeometry.CC1B78688188;
            }
            if (code == StringTable.GetString(81322))
            {
                return PresetGeometry.WN834991299;
            }
            if (code == StringTable.GetString(81344))
            {
                return PresetGeometry.HC19288558;
            }
            if (code == StringTable.GetString(81384))
            {
                return PresetGeometry.JC174862378318;
            }
            if (code == StringTable.GetString(81416))
            {
                return PresetGeometry.XN1A980098858;
            }
            if (code == StringTable.GetString(81448))
            {
                return PresetGeometry.Z01761B88888;
            }
            if (code == StringTable.GetString(81480))
            {
                return PresetGeometry.Q1WJ80938a8;
            }
            if (code == StringTable.GetString(81512))
            {
                return PresetGeometry.QMJ1914948488;
            }
            if (code == StringTable.GetString(81548))
            {
                return PresetGeometry.Q2M137689128168f;
            }
            if (code == StringTable.GetString(81584))
            {
                return PresetGeometry.HEX36518888;
            }
            if (code == StringTable.GetString(81620))
            {
                return PresetGeometry.EXC3984k888;
            }
            if (code == StringTable.GetString(81656))
            {
                return PresetGeometry.EDX44925988;
            }
            if (code == StringTable.GetString(81676))
            {
                return PresetGeometry.WMf113838888;
            }
            if (code == StringTable.GetString(81696))
            {
                return PresetGeometry.JKJ177538818;
            }
            // Only the right-hand side of a branch refers to the enum. The text being compared
            // comes from the table entry for the key, never from the member's name. Renaming a
            // PresetGeometry member therefore changes just the return statement, and the codes
            // that map to it stay the same.
            if (code == StringTable.GetString(81716))
            {
                return PresetGeometry.Z4Q232345568;
            }
            if (code == StringTable.GetString(81748))
            {
                return PresetGeometry.BHYS4151531518;
            }
            if (code == StringTable.GetString(81780))
            {
                return PresetGeometry.CJ57556360;
            }
            if (code == StringTable.GetString(81812))
            {
                return PresetGeometry.MZ1891883188;
            }
            if (code == StringTable.GetString(81844))
            {
                return PresetGeometry.ZZ7963888k88;
            }
            if (code == StringTable.GetString(81876))
            {
                return PresetGeometry.PXW968996586688;
            }
            if (code == StringTable.GetString(81908))
            {
                return PresetGeometry.MN10681318178168;
            }
            if (code == StringTable.GetString(81952))
            {
                return PresetGeometry.BC216588816188;
            }
            if (code == StringTable.GetString(81996))
            {
                return PresetGeometry.ND238Y11712188;
            }
            if (code == StringTable.GetString(82040))
            {
                return PresetGeometry.ZQ487344888;
            }
            if (code == StringTable.GetString(82076))
            {
                return PresetGeometry.YZ67593888a;
            }
            if (code == StringTable.GetString(82122))
            {
                return PresetGeometry.JGD101068886518;
            }
            // From this 120th branch onward, every hit costs at least 120 lookups. A caller
            // converting many rows whose codes sit in this part of the chain pays that amount
            // again for each row.
            if (code == StringTable.GetString(82164))
            {
                return PresetGeometry.PY831177317528;
            }
            if (code == StringTable.GetString(82192))
            {
                return PresetGeometry.MNR874168888;
            }
            if (code == StringTable.GetString(82206))
            {
                return PresetGeometry.K9P23176118;
            }
            if (code == StringTable.GetString(82222))
            {
                return PresetGeometry.UZ35796248;
            }
            if (code == StringTable.GetString(82240))
            {
                return PresetGeometry.ZZ8274888m;
            }
            if (code == StringTable.GetString(82270))
            {
                return PresetGeometry.CTF623538489;
            }
            if (code == StringTable.GetString(82302))
            {
                return PresetGeometry.EV555V91841888;
            }
            if (code == StringTable.GetString(82336))
            {
                return PresetGeometry.JNE7666868818;
            }
            if (code == StringTable.GetString(82368))
            {
                return PresetGeometry.XZ953797198888;
            }
            if (code == StringTable.GetString(82404))
            {
                return PresetGeometry.ZZZ99853868;
            }
            // The compiler checks only that each returned member exists, not that it belongs with
            // its key. Swapping two return values, or giving a branch the wrong key, still builds,
            // and the mismatch shows up only in the results.
            if (code == StringTable.GetString(82416))
            {
                return PresetGeometry.RMH21181277188668;
            }
            if (code == StringTable.GetString(82440))
            {
                return PresetGeometry.NPK713891388813;
            }
            if (code == StringTable.GetString(82452))
            {
                return PresetGeometry.MKV89632188888;
            }
            if (code == StringTable.GetString(82488))
            {
                return PresetGeometry.QMG37605179917883;
            }
            if (code == StringTable.GetString(82526))
            {
                return PresetGeometry.RHY23838638638638;
            }
            if (code == StringTable.GetString(82570))
            {
                return PresetGeometry.WJB356818838853;
            }
            // From here to the last branch, each member is named Code followed by its position in
            // the chain, counting from one. This is the 136th comparison, and Code187 is the
            // 187th. Adding or removing a branch above this point makes those names and positions
            // disagree, but the names play no part in matching.
            if (code == StringTable.GetString(82626))
            {
                return PresetGeometry.Code136;
            }
            if (code == StringTable.GetString(82678))
            {
                return PresetGeometry.Code137;
            }
            if (code == StringTable.GetString(82716))
            {
                return PresetGeometry.Code138;
            }
            if (code == StringTable.GetString(82764))
            {
                return PresetGeometry.Code139;
            }
            if (code == StringTable.GetString(82806))
            {
                return PresetGeometry.Code140;
            }
            if (code == StringTable.GetString(82850))
            {
                return PresetGeometry.Code141;
            }
            if (code == StringTable.GetString(82894))
            {
                return PresetGeometry.Code142;
            }
            if (code == StringTable.GetString(82946))
            {
                return PresetGeometry.Code143;
            }
            if (code == StringTable.GetString(82986))
            {
                return PresetGeometry.Code144;
            }
            if (code == StringTable.GetString(83030))
            {
                return PresetGeometry.Code145;
            }
            if (code == StringTable.GetString(83074))
            {
                return PresetGeometry.Code146;
            }
            if (code == StringTable.GetString(83126))
            {
                return PresetGeometry.Code147;
            }
            // A code equal to the entry for key 83152 reaches this 148th branch after 147 failed
            // comparisons and returns Code148. The key and the member's number are unrelated
            // values joined only by this branch.
            if (code == StringTable.GetString(83152))
            {
                return PresetGeometry.Code148;
            }
            if (code == StringTable.GetString(83188))
            {
                return PresetGeometry.Code149;
            }
            if (code == StringTable.GetString(83218))
            {
                return PresetGeometry.Code150;
            }
            if (code == StringTable.GetString(83254))
            {
                return PresetGeometry.Code151;
            }
            if (code == StringTable.GetString(83286))
            {
                return PresetGeometry.Code152;
            }
            if (code == StringTable.GetString(83336))
            {
                return PresetGeometry.Code153;
            }
            if (code == StringTable.GetString(83384))
            {
                return PresetGeometry.Code154;
            }
            if (code == StringTable.GetString(83430))
            {
                return PresetGeometry.Code155;
            }
            if (code == StringTable.GetString(83476))
            {
                return PresetGeometry.Code156;
            }
            if (code == StringTable.GetString(83522))
            {
                return PresetGeometry.Code157;
            }
            if (code == StringTable.GetString(83558))
            {
                return PresetGeometry.Code158;
            }
            if (code == StringTable.GetString(83590))
            {
                return PresetGeometry.Code159;
            }
            if (code == StringTable.GetString(83644))
            {
                return PresetGeometry.Code160;
            }
            if (code == StringTable.GetString(83698))
            {
                return PresetGeometry.Code161;
            }
            if (code == StringTable.GetString(83736))
            {
                return PresetGeometry.Code162;
            }
            if (code == StringTable.GetString(83772))
            {
                return PresetGeometry.Code163;
            }
            if (code == StringTable.GetString(83808))
            {
                return PresetGeometry.Code164;
            }
            if (code == StringTable.GetString(83858))
            {
                return PresetGeometry.Code165;
            }
            if (code == StringTable.GetString(83908))
            {
                return PresetGeometry.Code166;
            }
            if (code == StringTable.GetString(83960))
            {
                return PresetGeometry.Code167;
            }
            if (code == StringTable.GetString(83994))
            {
                return PresetGeometry.Code168;
            }
            if (code == StringTable.GetString(84040))
            {
                return PresetGeometry.Code169;
            }
            if (code == StringTable.GetString(84080))
            {
                return PresetGeometry.Code170;
            }
            if (code == StringTable.GetString(84124))
            {
                return PresetGeometry.Code171;
            }
            if (code == StringTable.GetString(84162))
            {
                return PresetGeometry.Code172;
            }
            // A code equal to the entry for key 84200 makes 173 lookups and returns Code173. A
            // code that matches nothing makes 14 more after this one, reaching the total of 187
            // before the fallback.
            if (code == StringTable.GetString(84200))
            {
                return PresetGeometry.Code173;
            }
            if (code == StringTable.GetString(84214))
            {
                return PresetGeometry.Code174;
            }
            if (code == StringTable.GetString(84228))
            {
                return PresetGeometry.Code175;
            }
            if (code == StringTable.GetString(84244))
            {
                return PresetGeometry.Code176;
            }
            if (code == StringTable.GetString(84264))
            {
                return PresetGeometry.Code177;
            }
            if (code == StringTable.GetString(84286))
            {
                return PresetGeometry.Code178;
            }
            if (code == StringTable.GetString(84314))
            {
                return PresetGeometry.Code179;
            }
            if (code == StringTable.GetString(84338))
            {
                return PresetGeometry.Code180;
            }
            if (code == StringTable.GetString(84360))
            {
                return PresetGeometry.Code181;
            }
            if (code == StringTable.GetString(84388))
            {
                return PresetGeometry.Code182;
            }
            if (code == StringTable.GetString(84412))
            {
                return PresetGeometry.Code183;
            }
            if (code == StringTable.GetString(84436))
            {
                return PresetGeometry.Code184;
            }
            if (code == StringTable.GetString(84460))
            {
                return PresetGeometry.Code185;
            }
            if (code == StringTable.GetString(84476))
            {
                return PresetGeometry.Code186;
            }
            // This is the last keyed comparison. A hit here costs 187 lookups, the same as a miss,
            // so the final entry and an unmatched code take equal work and differ only in the
            // value returned.
            if (code == StringTable.GetString(84498))
            {
                return PresetGeometry.Code187;
            }
            // This is reached only after every comparison has failed. An empty code is treated
            // like any other text and lands here unless some entry equals it. Unknown is the only
            // sign this method gives that no entry matched, so callers have to check for it rather
            // than expect an error.
            return PresetGeometry.Unknown;
        }
    }
}
