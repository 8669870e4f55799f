/*
 * Holds 230 static Dictionary<string, int> fields, TokenMap001 through TokenMap230, and nothing
 * else: there are no initializers, no constructor and no methods. Because the fields are static,
 * each map is a single instance shared across the whole application domain. Because they are
 * reference-typed and never initialized here, each one starts as null. A reader must therefore
 * have the map assigned before indexing it, or it gets a NullReferenceException. The fields are
 * neither readonly nor private, so code in the assembly can replace any map, and every later
 * reader sees the replacement.
 */
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Resources;
using System.Runtime.CompilerServices;

namespace Tokens
{
    /// <summary>
    /// The class is non-static but has only static members, so an instance carries no state and
    /// members are reached as LookupCache.TokenMapNNN.
    /// </summary>
    internal class LookupCache
    {
        /// <summary>
        /// If a map is built without a comparer, keys are compared ordinally and case-sensitively,
        /// so "Abc" and "abc" are separate keys. The indexer throws KeyNotFoundException for a
        /// missing key, while TryGetValue returns false and sets its out value to 0. A null key
        /// throws ArgumentNullException, and Add with an existing key throws ArgumentException.
        /// </summary>
        internal static Dictionary<string, int> TokenMap001;

        /// <summary>
        /// Each map is independent: assigning or clearing one field leaves the other 229 untouched,
        /// so code that needs several maps must see each of them populated.
        /// </summary>
        internal static Dictionary<string, int> TokenMap002;

        internal static Dictionary<string, int> TokenMap003;

        internal static Dictionary<string, int> TokenMap004;

        internal static Dictionary<string, int> TokenMap005;

        internal static Dictionary<string, int> TokenMap006;

        internal static Dictionary<string, int> TokenMap007;

        internal static Dictionary<string, int> TokenMap008;

        internal static Dictionary<string, int> TokenMap009;

        internal static Dictionary<string, int> TokenMap010;

        internal static Dictionary<string, int> TokenMap011;

        internal static Dictionary<string, int> TokenMap012;

        internal static Dictionary<string, int> TokenMap013;

        internal static Dictionary<string, int> TokenMap014;

        internal static Dictionary<string, int> TokenMap015;

        internal static Dictionary<string, int> TokenMap016;

        internal static Dictionary<string, int> TokenMap017;

        internal static Dictionary<string, int> TokenMap018;

        internal static Dictionary<string, int> TokenMap019;

        internal static Dictionary<string, int> TokenMap020;

        internal static Dictionary<string, int> TokenMap021;

        internal static Dictionary<string, int> TokenMap022;

        internal static Dictionary<string, int> TokenMap023;

        internal static Dictionary<string, int> TokenMap024;

        internal static Dictionary<string, int> TokenMap025;

        internal static Dictionary<string, int> TokenMap026;

        internal static Dictionary<string, int> TokenMap027;

        internal static Dictionary<string, int> TokenMap028;

        internal static Dictionary<string, int> TokenMap029;

        /// <summary>
        /// A Dictionary&lt;string, int&gt; supports concurrent reads only while no thread is
        /// writing to it. Filling a shared map while other threads read it therefore needs outside
        /// locking, or the map must be fully built before its reference is stored here.
        /// </summary>
        internal static Dictionary<string, int> TokenMap030;

        internal static Dictionary<string, int> TokenMap031;

        internal static Dictionary<string, int> TokenMap032;

        internal static Dictionary<string, int> TokenMap033;

        internal static Dictionary<string, int> TokenMap034;

        internal static Dictionary<string, int> TokenMap035;

        internal static Dictionary<string, int> TokenMap036;

        internal static Dictionary<string, int> TokenMap037;

        internal static Dictionary<string, int> TokenMap038;

        internal static Dictionary<string, int> TokenMap039;

        internal static Dictionary<string, int> TokenMap040;

        internal static Dictionary<string, int> TokenMap041;

        internal static Dictionary<string, int> TokenMap042;

        internal static Dictionary<string, int> TokenMap043;

        internal static Dictionary<string, int> TokenMap044;

        internal static Dictionary<string, int> TokenMap045;

        internal static Dictionary<string, int> TokenMap046;

        internal static Dictionary<string, int> TokenMap047;

        internal static Dictionary<string, int> TokenMap048;

        internal static Dictionary<string, int> TokenMap049;

        internal static Dictionary<string, int> TokenMap050;

        internal static Dictionary<string, int> TokenMap051;

        internal static Dictionary<string, int> TokenMap052;

        internal static Dictionary<string, int> TokenMap053;

        internal static Dictionary<string, int> TokenMap054;

        /// <summary>
        /// Once assigned, a map stays reachable through its static field for as long as the
        /// application domain lives, unless the field is set back to null.
        /// </summary>
        internal static Dictionary<string, int> TokenMap055;

        internal static Dictionary<string, int> TokenMap056;

        internal static Dictionary<string, int> TokenMap057;

        internal static Dictionary<string, int> TokenMap058;

        internal static Dictionary<string, int> TokenMap059;

        internal static Dictionary<string, int> TokenMap060;

        internal static Dictionary<string, int> TokenMap061;

        internal static Dictionary<string, int> TokenMap062;

        internal static Dictionary<string, int> TokenMap063;

        internal static Dictionary<string, int> TokenMap064;

        internal static Dictionary<string, int> TokenMap065;

        internal static Dictionary<string, int> TokenMap066;

        internal static Dictionary<string, int> TokenMap067;

        internal static Dictionary<string, int> TokenMap068;

        internal static Dictionary<string, int> TokenMap069;

        internal static Dictionary<string, int> TokenMap070;

        internal static Dictionary<string, int> TokenMap071;

        internal static Dictionary<string, int> TokenMap072;

        internal static Dictionary<string, int> TokenMap073;

        internal static Dictionary<string, int> TokenMap074;

        internal static Dictionary<string, int> TokenMap075;

        internal static Dictionary<string, int> TokenMap076;

        internal static Dictionary<string, int> TokenMap077;

        internal static Dictionary<string, int> TokenMap078;

        internal static Dictionary<string, int> TokenMap079;

        /// <summary>
        /// Storing a new reference in a field is a single reference write. A reader that already
        /// copied the old reference keeps using the old map, so storing a fully built replacement
        /// keeps readers from seeing a half-filled map.
        /// </summary>
        internal static Dictionary<string, int> TokenMap080;

        internal static Dictionary<string, int> TokenMap081;

        internal static Dictionary<string, int> TokenMap082;

        internal static Dictionary<string, int> TokenMap083;

        internal static Dictionary<string, int> TokenMap084;

        internal static Dictionary<string, int> TokenMap085;

        internal static Dictionary<string, int> TokenMap086;

        internal static Dictionary<string, int> TokenMap087;

        internal static Dictionary<string, int> TokenMap088;

        internal static Dictionary<string, int> TokenMap089;

        internal static Dictionary<string, int> TokenMap090;

        internal static Dictionary<string, int> TokenMap091;

        internal static Dictionary<string, int> TokenMap092;

        internal static Dictionary<string, int> TokenMap093;

        internal static Dictionary<string, int> TokenMap094;

        internal static Dictionary<string, int> TokenMap095;

        internal static Dictionary<string, int> TokenMap096;

        internal static Dictionary<string, int> TokenMap097;

        internal static Dictionary<string, int> TokenMap098;

        internal static Dictionary<string, int> TokenMap099;

        internal static Dictionary<string, int> TokenMap100;

        internal static Dictionary<string, int> TokenMap101;

        internal static Dictionary<string, int> TokenMap102;

        internal static Dictionary<string, int> TokenMap103;

        internal static Dictionary<string, int> TokenMap104;

        /// <summary>
        /// An empty map and a null field behave differently: the empty map reports Count 0 and
        /// fails lookups normally, while the null field throws on any member access.
        /// </summary>
        internal static Dictionary<string, int> TokenMap105;

        internal static Dictionary<string, int> TokenMap106;

        internal static Dictionary<string, int> TokenMap107;

        internal static Dictionary<string, int> TokenMap108;

        internal static Dictionary<string, int> TokenMap109;

        internal static Dictionary<string, int> TokenMap110;

        internal static Dictionary<string, int> TokenMap111;

        internal static Dictionary<string, int> TokenMap112;

        internal static Dictionary<string, int> TokenMap113;

        internal static Dictionary<string, int> TokenMap114;

        internal static Dictionary<string, int> TokenMap115;

        internal static Dictionary<string, int> TokenMap116;

        internal static Dictionary<string, int> TokenMap117;

        internal static Dictionary<string, int> TokenMap118;

        internal static Dictionary<string, int> TokenMap119;

        internal static Dictionary<string, int> TokenMap120;

        internal static Dictionary<string, int> TokenMap121;

        internal static Dictionary<string, int> TokenMap122;

        internal static Dictionary<string, int> TokenMap123;

        internal static Dictionary<string, int> TokenMap124;

        internal static Dictionary<string, int> TokenMap125;

        internal static Dictionary<string, int> TokenMap126;

        internal static Dictionary<string, int> TokenMap127;

        internal static Dictionary<string, int> TokenMap128;

        internal static Dictionary<string, int> TokenMap129;

        /// <summary>
        /// Checking a field for null and then assigning it is not atomic, so two threads can both
        /// see null and both build a map, with the last write kept.
        /// </summary>
        internal static Dictionary<string, int> TokenMap130;

        internal static Dictionary<string, int> TokenMap131;

        internal static Dictionary<string, int> TokenMap132;

        internal static Dictionary<string, int> TokenMap133;

        internal static Dictionary<string, int> TokenMap134;

        internal static Dictionary<string, int> TokenMap135;

        internal static Dictionary<string, int> TokenMap136;

        internal static Dictionary<string, int> TokenMap137;

        internal static Dictionary<string, int> TokenMap138;

        internal static Dictionary<string, int> TokenMap139;

        internal static Dictionary<string, int> TokenMap140;

        internal static Dictionary<string, int> TokenMap141;

        internal static Dictionary<string, int> TokenMap142;

        internal static Dictionary<string, int> TokenMap143;

        internal static Dictionary<string, int> TokenMap144;

        internal static Dictionary<string, int> TokenMap145;

        internal static Dictionary<string, int> TokenMap146;

        internal static Dictionary<string, int> TokenMap147;

        internal static Dictionary<string, int> TokenMap148;

        internal static Dictionary<string, int> TokenMap149;

        internal static Dictionary<string, int> TokenMap150;

        internal static Dictionary<string, int> TokenMap151;

        internal static Dictionary<string, int> TokenMap152;

        internal static Dictionary<string, int> TokenMap153;

        internal static Dictionary<string, int> TokenMap154;

        internal static Dictionary<string, int> TokenMap155;

        internal static Dictionary<string, int> TokenMap156;

        internal static Dictionary<string, int> TokenMap157;

        internal static Dictionary<string, int> TokenMap158;

        internal static Dictionary<string, int> TokenMap159;

        internal static Dictionary<string, int> TokenMap160;

        internal static Dictionary<string, int> TokenMap161;

        internal static Dictionary<string, int> TokenMap162;

        internal static Dictionary<string, int> TokenMap163;

        internal static Dictionary<string, int> TokenMap164;

        internal static Dictionary<string, int> TokenMap165;

        internal static Dictionary<string, int> TokenMap166;

        internal static Dictionary<string, int> TokenMap167;

        internal static Dictionary<string, int> TokenMap168;

        internal static Dictionary<string, int> TokenMap169;

        internal static Dictionary<string, int> TokenMap170;

        internal static Dictionary<string, int> TokenMap171;

        internal static Dictionary<string, int> TokenMap172;

        internal static Dictionary<string, int> TokenMap173;

        internal static Dictionary<string, int> TokenMap174;

        internal static Dictionary<string, int> TokenMap175;

        internal static Dictionary<string, int> TokenMap176;

        internal static Dictionary<string, int> TokenMap177;

        internal static Dictionary<string, int> TokenMap178;

        internal static Dictionary<string, int> TokenMap179;

        /// <summary>
        /// Values are int, so telling a missing key apart from a stored 0 needs TryGetValue's bool
        /// result or ContainsKey, not the value alone.
        /// </summary>
        internal static Dictionary<string, int> TokenMap180;

        internal static Dictionary<string, int> TokenMap181;

        internal static Dictionary<string, int> TokenMap182;

        internal static Dictionary<string, int> TokenMap183;

        internal static Dictionary<string, int> TokenMap184;

        internal static Dictionary<string, int> TokenMap185;

        internal static Dictionary<string, int> TokenMap186;

        internal static Dictionary<string, int> TokenMap187;

        internal static Dictionary<string, int> TokenMap188;

        internal static Dictionary<string, int> TokenMap189;

        internal static Dictionary<string, int> TokenMap190;

        internal static Dictionary<string, int> TokenMap191;

        internal static Dictionary<string, int> TokenMap192;

        internal static Dictionary<string, int> TokenMap193;

        internal static Dictionary<string, int> TokenMap194;

        internal static Dictionary<string, int> TokenMap195;

        internal static Dictionary<string, int> TokenMap196;

        internal static Dictionary<string, int> TokenMap197;

        internal static Dictionary<string, int> TokenMap198;

        internal static Dictionary<string, int> TokenMap199;

        internal static Dictionary<string, int> TokenMap200;

        internal static Dictionary<string, int> TokenMap201;

        internal static Dictionary<string, int> TokenMap202;

        internal static Dictionary<string, int> TokenMap203;

        internal static Dictionary<string, int> TokenMap204;

        internal static Dictionary<string, int> TokenMap205;

        internal static Dictionary<string, int> TokenMap206;

        internal static Dictionary<string, int> TokenMap207;

        internal static Dictionary<string, int> TokenMap208;

        internal static Dictionary<string, int> TokenMap209;

        internal static Dictionary<string, int> TokenMap210;

        internal static Dictionary<string, int> TokenMap211;

        internal static Dictionary<string, int> TokenMap212;

        internal static Dictionary<string, int> TokenMap213;

        internal static Dictionary<string, int> TokenMap214;

        internal static Dictionary<string, int> TokenMap215;

        internal static Dictionary<string, int> TokenMap216;

        internal static Dictionary<string, int> TokenMap217;

        internal static Dictionary<string, int> TokenMap218;

        internal static Dictionary<string, int> TokenMap219;

        internal static Dictionary<string, int> TokenMap220;

        internal static Dictionary<string, int> TokenMap221;

        internal static Dictionary<string, int> TokenMap222;

        internal static Dictionary<string, int> TokenMap223;

        internal static Dictionary<string, int> TokenMap224;

        internal static Dictionary<string, int> TokenMap225;

        internal static Dictionary<string, int> TokenMap226;

        internal static Dictionary<string, int> TokenMap227;

        internal static Dictionary<string, int> TokenMap228;

        internal static Dictionary<string, int> TokenMap229;

        /// <summary>
        /// All fields are internal, so only this assembly, plus any assembly it grants internal
        /// access, can reach them. Renaming or removing one breaks those references at compile
        /// time.
        /// </summary>
        internal static Dictionary<string, int> TokenMap230;
    }
}
