using Resources2;
using MessageKind = Results.MessageKind;

namespace App.CellFormatting
{
    /// <summary>
    /// Holds the mapping from stored codes to MessageKind values. The pairing of each numeric key
    /// with its member exists only in the branches below, so keeping a code and its member in step
    /// means editing the matching branch here.
    /// </summary>
    internal partial class EnumConverters
    {
        /// <summary>
        /// Turns a stored text code into its MessageKind member by checking it against one
        /// StringTable entry per member, and falls back to Unknown when nothing matches. The cost
        /// grows with the position of the matching branch. A code near the end, or one that matches
        /// nothing, performs every lookup and comparison in the chain before returning, so in a
        /// loop over many rows the misses are the slowest inputs.
        /// </summary>
        internal static MessageKind MapCode(string code)
        {
            // Each branch fetches its string from StringTable on every call and compares it with
            // ==, which is ordinal and case-sensitive. A stored code only maps if its text matches
            // the table text exactly. Different letter case, a leading or trailing space, or
            // another Unicode form of the same characters all miss every branch and fall through
            // to the fallback. If the table text for a key is ever changed, codes saved earlier
            // with the old text stop matching and come back as Unknown, not as their former
            // member.
            if (code == StringTable.GetString(79092))
            {
                return MessageKind.TP28966;
            }
            if (code == StringTable.GetString(79104))
            {
                return MessageKind.D54FIJ340;
            }
            if (code == StringTable.GetString(79122))
            {
                return MessageKind.IU3421999am;
            }
            if (code == StringTable.GetString(79142))
            {
                return MessageKind.TB34299;
            }
            if (code == StringTable.GetString(79166))
            {
                return MessageKind.KC38239;
            }
            if (code == StringTable.GetString(79178))
            {
                return MessageKind.JJX343998;
            }
            if (code == StringTable.GetString(79196))
            {
                return MessageKind.MD36298;
            }
            if (code == StringTable.GetString(79226))
            {
                return MessageKind.AX37248;
            }
            if (code == StringTable.GetString(79248))
            {
                return MessageKind.JQ36389;
            }
            if (code == StringTable.GetString(79294))
            {
                return MessageKind.LQR3588089;
            }
            if (code == StringTable.GetString(79314))
            {
                return MessageKind.XD39298;
            }
            if (code == StringTable.GetString(79332))
            {
                return MessageKind.AMAz3399999998;
            }
            if (code == StringTable.GetString(79352))
            {
                return MessageKind.MX21999a;
            }
            if (code == StringTable.GetString(79370))
            {
                return MessageKind.HK41;
            }
            if (code == StringTable.GetString(79388))
            {
                return MessageKind.KX22;
            }
            if (code == StringTable.GetString(79410))
            {
                return MessageKind.BR56300;
            }
            if (code == StringTable.GetString(79424))
            {
                return MessageKind.TC47111;
            }
            if (code == StringTable.GetString(79438))
            {
                return MessageKind.LY41138;
            }
            if (code == StringTable.GetString(79452))
            {
                return MessageKind.AQ34278278;
            }
            if (code == StringTable.GetString(79466))
            {
                return MessageKind.DT42300;
            }
            if (code == StringTable.GetString(79480))
            {
                return MessageKind.IA27262;
            }
            if (code == StringTable.GetString(79496))
            {
                return MessageKind.AD41177;
            }
            if (code == StringTable.GetString(79512))
            {
                return MessageKind.UW28388a;
            }
            if (code == StringTable.GetString(79528))
            {
                return MessageKind.TA43288;
            }
            if (code == StringTable.GetString(79544))
            {
                return MessageKind.AB35a;
            }
            if (code == StringTable.GetString(79560))
            {
                return MessageKind.KQ7800;
            }
            if (code == StringTable.GetString(79582))
            {
                return MessageKind.UX29108108;
            }
            if (code == StringTable.GetString(79606))
            {
                return MessageKind.FV1212128;
            }
            if (code == StringTable.GetString(79638))
            {
                return MessageKind.GY40400;
            }
            if (code == StringTable.GetString(79670))
            {
                return MessageKind.LM41400;
            }
            if (code == StringTable.GetString(79700))
            {
                return MessageKind.HK28408;
            }
            if (code == StringTable.GetString(79722))
            {
                return MessageKind.UW21181;
            }
            if (code == StringTable.GetString(79752))
            {
                return MessageKind.AB25128;
            }
            if (code == StringTable.GetString(79782))
            {
                return MessageKind.KQa7135a;
            }
            if (code == StringTable.GetString(79798))
            {
                return MessageKind.KQ7P8028;
            }
            if (code == StringTable.GetString(79816))
            {
                return MessageKind.AW19183;
            }
            if (code == StringTable.GetString(79836))
            {
                return MessageKind.HY37337888;
            }
            if (code == StringTable.GetString(79858))
            {
                return MessageKind.PL486864;
            }
            if (code == StringTable.GetString(79876))
            {
                return MessageKind.ZX89890;
            }
            if (code == StringTable.GetString(79896))
            {
                return MessageKind.HA279;
            }
            if (code == StringTable.GetString(79906))
            {
                return MessageKind.PHU72495;
            }
            if (code == StringTable.GetString(79926))
            {
                return MessageKind.BR663935;
            }
            if (code == StringTable.GetString(79940))
            {
                return MessageKind.PW95991;
            }
            if (code == StringTable.GetString(79962))
            {
                return MessageKind.KM44999k;
            }
            if (code == StringTable.GetString(79986))
            {
                return MessageKind.L9WBD472359;
            }
            if (code == StringTable.GetString(80008))
            {
                return MessageKind.LMv4129999;
            }
            if (code == StringTable.GetString(80026))
            {
                return MessageKind.EL5504880;
            }
            if (code == StringTable.GetString(80048))
            {
                return MessageKind.DJ97884888188;
            }
            if (code == StringTable.GetString(80086))
            {
                return MessageKind.XV181829168;
            }
            if (code == StringTable.GetString(80124))
            {
                return MessageKind.TZ178786168;
            }
            if (code == StringTable.GetString(80150))
            {
                return MessageKind.JN96436889;
            }
            if (code == StringTable.GetString(80182))
            {
                return MessageKind.QZ69838818;
            }
            if (code == StringTable.GetString(80208))
            {
                return MessageKind.EJ2B384728;
            }
            if (code == StringTable.GetString(80234))
            {
                return MessageKind.VV1B746118;
            }
            if (code == StringTable.GetString(80270))
            {
                return MessageKind.TH4727448;
            }
            if (code == StringTable.GetString(80292))
            {
                return MessageKind.NX53847a;
            }
            if (code == StringTable.GetString(80328))
            {
                return MessageKind.Q3716942758;
            }
            if (code == StringTable.GetString(80366))
            {
                return MessageKind.TCHE3398888;
            }
            if (code == StringTable.GetString(80398))
            {
                return MessageKind.SYY45919182;
            }
            if (code == StringTable.GetString(80434))
            {
                return MessageKind.TG36981848;
            }
            if (code == StringTable.GetString(80480))
            {
                return MessageKind.SEH64827848;
            }
            if (code == StringTable.GetString(80520))
            {
                return MessageKind.YY52653838;
            }
            if (code == StringTable.GetString(80556))
            {
                return MessageKind.HP62643739;
            }
            if (code == StringTable.GetString(80578))
            {
                return MessageKind.DNH276;
            }
            if (code == StringTable.GetString(80602))
            {
                return MessageKind.ET581819a;
            }
            if (code == StringTable.GetString(80632))
            {
                return MessageKind.GC46618966;
            }
            if (code == StringTable.GetString(80670))
            {
                return MessageKind.HV268a6aa;
            }
            if (code == StringTable.GetString(80718))
            {
                return MessageKind.FG469991999;
            }
            if (code == StringTable.GetString(80754))
            {
                return MessageKind.QL78488888;
            }
            if (code == StringTable.GetString(80788))
            {
                return MessageKind.QZ888Z88888;
            }
            if (code == StringTable.GetString(80818))
            {
                return MessageKind.NX88880888;
            }
            if (code == StringTable.GetString(80852))
            {
                return MessageKind.QZ871028878;
            }
            if (code == StringTable.GetString(80878))
            {
                return MessageKind.THH47928587;
            }
            if (code == StringTable.GetString(80890))
            {
                return MessageKind.W8W48585858;
            }
            if (code == StringTable.GetString(80900))
            {
                return MessageKind.M4P48585858;
            }
            if (code == StringTable.GetString(80930))
            {
                return MessageKind.DVT54902828;
            }
            if (code == StringTable.GetString(80944))
            {
                return MessageKind.BV545218278;
            }
            if (code == StringTable.GetString(80954))
            {
                return MessageKind.PJ54888878;
            }
            if (code == StringTable.GetString(80966))
            {
                return MessageKind.M8m4667a7;
            }
            if (code == StringTable.GetString(80990))
            {
                return MessageKind.CZBF516869;
            }
            if (code == StringTable.GetString(81022))
            {
                return MessageKind.K9HhH46588888;
            }
            if (code == StringTable.GetString(81054))
            {
                return MessageKind.NN29378218218;
            }
            if (code == StringTable.GetString(81082))
            {
                return MessageKind.BW183181188;
            }
            if (code == StringTable.GetString(81096))
            {
                return MessageKind.EC61388;
            }
            if (code == StringTable.GetString(81110))
            {
                return MessageKind.VWa608528;
            }
            if (code == StringTable.GetString(81132))
            {
                return MessageKind.DVT527512868;
            }
            if (code == StringTable.GetString(81148))
            {
                return MessageKind.WL62148268;
            }
            if (code == StringTable.GetString(81172))
            {
                return MessageKind.XP598288878;
            }
            if (code == StringTable.GetString(81186))
            {
                return MessageKind.QX16488;
            }
            if (code == StringTable.GetString(81196))
            {
                return MessageKind.MQ6L688688;
            }
            if (code == StringTable.GetString(81222))
            {
                return MessageKind.CZ477638567;
            }
            if (code == StringTable.GetString(81250))
            {
                return MessageKind.BJ14484828;
            }
            if (code == StringTable.GetString(81272))
            {
                return MessageKind.UW388538555;
            }
            if (code == StringTable.GetString(81296))
            {
                return MessageKind.CC1B78688188;
            }
            if (code == StringTable.GetString(81322))
            {
                return MessageKind.WN834991299;
            }
            if (code == StringTable.GetString(81344))
            {
                return MessageKind.HC19288558;
            }
            if (code == StringTable.GetString(81384))
            {
                return MessageKind.JC174862378318;
            }
            if (code == StringTable.GetString(81416))
            {
                return MessageKind.XN1A980098858;
            }
            if (code == StringTable.GetString(81448))
            {
                return MessageKind.Z01761B88888;
            }
            if (code == StringTable.GetString(81480))
            {
                return MessageKind.Q1WJ80938a8;
            }
            if (code == StringTable.GetString(81512))
            {
                return MessageKind.QMJ1914948488;
            }
            if (code == StringTable.GetString(81548))
            {
                return MessageKind.Q2M137689128168f;
            }
            if (code == StringTable.GetString(81584))
            {
                return MessageKind.HEX36518888;
            }
            if (code == StringTable.GetString(81620))
            {
                return MessageKind.EXC3984k888;
            }
            if (code == StringTable.GetString(81656))
            {
                return MessageKind.EDX44925988;
            }
            if (code == StringTable.GetString(81676))
            {
                return MessageKind.WMf113838888;
            }
            if (code == StringTable.GetString(81696))
            {
                return MessageKind.JKJ177538818;
            }
            if (code == StringTable.GetString(81716))
            {
                return MessageKind.Z4Q232345568;
            }
            if (code == StringTable.GetString(81748))
            {
                return MessageKind.BHYS4151531518;
            }
            if (code == StringTable.GetString(81780))
            {
                return MessageKind.CJ57556360;
            }
            if (code == StringTable.GetString(81812))
            {
                return MessageKind.MZ1891883188;
            }
            if (code == StringTable.GetString(81844))
            {
                return MessageKind.ZZ7963888k88;
            }
            if (code == StringTable.GetString(81876))
            {
                return MessageKind.PXW968996586688;
            }
            if (code == StringTable.GetString(81908))
            {
                return MessageKind.MN10681318178168;
            }
            if (code == StringTable.GetString(81952))
            {
                return MessageKind.BC216588816188;
            }
            if (code == StringTable.GetString(81996))
            {
                return MessageKind.ND238Y11712188;
            }
            if (code == StringTable.GetString(82040))
            {
                return MessageKind.ZQ487344888;
            }
            if (code == StringTable.GetString(82076))
            {
                return MessageKind.YZ67593888a;
            }
            if (code == StringTable.GetString(82122))
            {
                return MessageKind.JGD101068886518;
            }
            if (code == StringTable.GetString(82164))
            {
                return MessageKind.PY831177317528;
            }
            if (code == StringTable.GetString(82192))
            {
                return MessageKind.MNR874168888;
            }
            if (code == StringTable.GetString(82206))
            {
                return MessageKind.K9P23176118;
            }
            if (code == StringTable.GetString(82222))
            {
                return MessageKind.UZ35796248;
            }
            if (code == StringTable.GetString(82240))
            {
                return MessageKind.ZZ8274888m;
            }
            if (code == StringTable.GetString(82270))
            {
                return MessageKind.CTF623538489;
            }
            if (code == StringTable.GetString(82302))
            {
                return MessageKind.EV555V91841888;
            }
            if (code == StringTable.GetString(82336))
            {
                return MessageKind.JNE7666868818;
            }
            if (code == StringTable.GetString(82368))
            {
                return MessageKind.XZ953797198888;
            }
            if (code == StringTable.GetString(82404))
            {
                return MessageKind.ZZZ99853868;
            }
            if (code == StringTable.GetString(82416))
            {
                return MessageKind.RMH21181277188668;
            }
            if (code == StringTable.GetString(82440))
            {
                return MessageKind.NPK713891388813;
            }
            if (code == StringTable.GetString(82452))
            {
                return MessageKind.MKV89632188888;
            }
            if (code == StringTable.GetString(82488))
            {
                return MessageKind.QMG37605179917883;
            }
            if (code == StringTable.GetString(82526))
            {
                return MessageKind.RHY23838638638638;
            }
            if (code == StringTable.GetString(82570))
            {
                return MessageKind.WJB356818838853;
            }
            // The branches from here to the end follow the same rule as those above. Each one
            // pairs a single StringTable key with a single member, tests it with the same exact
            // comparison, and returns on the first match. Adding a member means adding a branch
            // like these before the final return; a member with no branch can never come out of
            // this method.
            if (code == StringTable.GetString(82626))
            {
                return MessageKind.Code136;
            }
            if (code == StringTable.GetString(82678))
            {
                return MessageKind.Code137;
            }
            if (code == StringTable.GetString(82716))
            {
                return MessageKind.Code138;
            }
            if (code == StringTable.GetString(82764))
            {
                return MessageKind.Code139;
            }
            if (code == StringTable.GetString(82806))
            {
                return MessageKind.Code140;
            }
            if (code == StringTable.GetString(82850))
            {
                return MessageKind.Code141;
            }
            if (code == StringTable.GetString(82894))
            {
                return MessageKind.Code142;
            }
            if (code == StringTable.GetString(82946))
            {
                return MessageKind.Code143;
            }
            if (code == StringTable.GetString(82986))
            {
                return MessageKind.Code144;
            }
            if (code == StringTable.GetString(83030))
            {
                return MessageKind.Code145;
            }
            if (code == StringTable.GetString(83074))
            {
                return MessageKind.Code146;
            }
            if (code == StringTable.GetString(83126))
            {
                return MessageKind.Code147;
            }
            if (code == StringTable.GetString(83152))
            {
                return MessageKind.Code148;
            }
            if (code == StringTable.GetString(83188))
            {
                return MessageKind.Code149;
            }
            if (code == StringTable.GetString(83218))
            {
                return MessageKind.Code150;
            }
            if (code == StringTable.GetString(83254))
            {
                return MessageKind.Code151;
            }
            if (code == StringTable.GetString(83286))
            {
                return MessageKind.Code152;
            }
            if (code == StringTable.GetString(83336))
            {
                return MessageKind.Code153;
            }
            if (code == StringTable.GetString(83384))
            {
                return MessageKind.Code154;
            }
            if (code == StringTable.GetString(83430))
            {
                return MessageKind.Code155;
            }
            if (code == StringTable.GetString(83476))
            {
                return MessageKind.Code156;
            }
            if (code == StringTable.GetString(83522))
            {
                return MessageKind.Code157;
            }
            if (code == StringTable.GetString(83558))
            {
                return MessageKind.Code158;
            }
            if (code == StringTable.GetString(83590))
            {
                return MessageKind.Code159;
            }
            if (code == StringTable.GetString(83644))
            {
                return MessageKind.Code160;
            }
            if (code == StringTable.GetString(83698))
            {
                return MessageKind.Code161;
            }
            if (code == StringTable.GetString(83736))
            {
                return MessageKind.Code162;
            }
            if (code == StringTable.GetString(83772))
            {
                return MessageKind.Code163;
            }
            if (code == StringTable.GetString(83808))
            {
                return MessageKind.Code164;
            }
            if (code == StringTable.GetString(83858))
            {
                return MessageKind.Code165;
            }
            if (code == StringTable.GetString(83908))
            {
                return MessageKind.Code166;
            }
            if (code == StringTable.GetString(83960))
            {
                return MessageKind.Code167;
            }
            if (code == StringTable.GetString(83994))
            {
                return MessageKind.Code168;
            }
            if (code == StringTable.GetString(84040))
            {
                return MessageKind.Code169;
            }
            if (code == StringTable.GetString(84080))
            {
                return MessageKind.Code170;
            }
            if (code == StringTable.GetString(84124))
            {
                return MessageKind.Code171;
            }
            if (code == StringTable.GetString(84162))
            {
                return MessageKind.Code172;
            }
            if (code == StringTable.GetString(84200))
            {
                return MessageKind.Code173;
            }
            if (code == StringTable.GetString(84214))
            {
                return MessageKind.Code174;
            }
            if (code == StringTable.GetString(84228))
            {
                return MessageKind.Code175;
            }
            if (code == StringTable.GetString(84244))
            {
                return MessageKind.Code176;
            }
            if (code == StringTable.GetString(84264))
            {
                return MessageKind.Code177;
            }
            if (code == StringTable.GetString(84286))
            {
                return MessageKind.Code178;
            }
            if (code == StringTable.GetString(84314))
            {
                return MessageKind.Code179;
            }
            if (code == StringTable.GetString(84338))
            {
                return MessageKind.Code180;
            }
            if (code == StringTable.GetString(84360))
            {
                return MessageKind.Code181;
            }
            if (code == StringTable.GetString(84388))
            {
                return MessageKind.Code182;
            }
            if (code == StringTable.GetString(84412))
            {
                return MessageKind.Code183;
            }
            if (code == StringTable.GetString(84436))
            {
                return MessageKind.Code184;
            }
            if (code == StringTable.GetString(84460))
            {
                return MessageKind.Code185;
            }
            if (code == StringTable.GetString(84476))
            {
                return MessageKind.Code186;
            }
            // Last branch tested before the fallback. A code added after this point but below the
            // final return is still reached, as long as no earlier key yields the same text.
            if (code == StringTable.GetString(84498))
            {
                return MessageKind.Code187;
            }
            // Unknown is the only result that does not come from a matching branch. An empty
            // string, a code that no table entry matches, and anything else that misses every
            // comparison all land here, so callers cannot tell those cases apart from the return
            // value. A null code is compared like any other value. It only takes a branch if the
            // looked-up string for that key is also null; otherwise it reaches this line too.
            // Nothing in this method throws for an unmatched code, so a wrong or stale code shows
            // up only as Unknown further on.
            return MessageKind.Unknown;
        }
    }
}
