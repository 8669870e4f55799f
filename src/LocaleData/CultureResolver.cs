/*
 * Maps culture name strings and country codes to integer identifiers, and then to name strings
 * held in two NameTable instances. The constructor fills two Hashtables with keys returned by
 * FeatureFlags.IUuZohKNx. One maps names to identifiers for GetCultureName, and the other maps
 * codes to small ids for LookupIsoCodeId. GetCultureOrDefault, GetCultureName and
 * GetCountryCulture all end in ResolveName. ResolveName uses a boolean flag to pick PrimaryData or
 * FallbackData, tries that table's group names as LcidClassifier directs, and for a few
 * identifiers reads a fixed slot of the table's Entries. An unmatched name gives -1 from the
 * lookups and null from the name-returning methods.
 */
using System;
using System.Collections;
using Aspose.Cells;
using Resources2;
using LocaleDateGroups;
using Lookup;

namespace LocaleData
{
	internal class CultureResolver
	{
		/// <summary>
		/// Table that ResolveName reads when its flag argument is true. It is created empty in the
		/// constructor and never reassigned inside this class.
		/// </summary>
		internal NameTable PrimaryData;

		/// <summary>
		/// Table that ResolveName reads when its flag argument is false. It is read the same way as
		/// PrimaryData: group names first, then Entries at a fixed index.
		/// </summary>
		internal NameTable FallbackData;

		/// <summary>
		/// Name-to-identifier map read by LookupLcid. Values are boxed ints, so a missing key reads
		/// back as null and is turned into -1.
		/// </summary>
		private Hashtable cultureLcids;

		/// <summary>
		/// Code-to-id map read by LookupIsoCodeId. Keys are looked up in upper case, and values are
		/// boxed ints from 1 to 136.
		/// </summary>
		private Hashtable isoCodeIds;

		/// <summary>
		/// Both maps must exist before the two Init methods run, because those methods call Add on
		/// them. Hashtable.Add throws ArgumentException on a repeated key, so construction fails if
		/// any two keys returned by FeatureFlags.IUuZohKNx within one map are equal.
		/// </summary>
		internal CultureResolver()
		{
			this.PrimaryData = new NameTable();
			this.FallbackData = new NameTable();
			this.cultureLcids = new Hashtable();
			this.isoCodeIds = new Hashtable();
			this.InitCultureLcids();
			this.InitIsoCodeIds();
		}

		/// <summary>
		/// Returns the identifier for a culture name, or -1 when the name is absent. The argument
		/// must not be null because ToLower is called on it; GetCultureName checks for null before
		/// calling this.
		/// </summary>
		private int LookupLcid(string a)
		{
			// The input is lower-cased before the lookup, so "AbC" and "abc" find the same entry.
			// A stored key that itself contains upper-case letters could never be matched.
			object b = this.cultureLcids[a.ToLower()];
			if (b == null)
			{
				return -1;
			}
			return (int)b;
		}

		/// <summary>
		/// Picks an identifier for a country from a fixed switch and resolves it through
		/// ResolveName, with b choosing PrimaryData or FallbackData. For example, Canada gives
		/// 4105, which is then resolved against the chosen table.
		/// </summary>
		internal string GetCountryCulture(CountryCode a, bool b)
		{
			// Default has no case of its own in GetCountryLcid, so it is replaced by USA first and
			// resolves exactly as USA does (1033).
			if (a == CountryCode.Default)
			{
				a = CountryCode.USA;
			}
			int c = CultureResolver.GetCountryLcid(a);
			return this.ResolveName(c, b);
		}

		/// <summary>
		/// Fixed mapping from CountryCode to an integer. UnitedKingdom and India both return 9. Any
		/// country not listed returns 0, not -1, so ResolveName does not exit early on 0; it goes
		/// on to the classifier checks, and GetFallbackIndex(0) is -1.
		/// </summary>
		private static int GetCountryLcid(CountryCode a)
		{
			switch (a)
			{
			case CountryCode.Russia:
				return 25;
			case CountryCode.USA:
				return 1033;
			case CountryCode.Canada:
				return 4105;
			default:
				// France is tested separately from the nested switch and returns 12 when it
				// matches.
				if (a != CountryCode.France)
				{
					switch (a)
					{
					case CountryCode.Spain:
						return 10;
					case CountryCode.Italy:
						return 16;
					case CountryCode.Germany:
						return 7;
					case CountryCode.UnitedKingdom:
						return 9;
					case CountryCode.India:
						return 9;
					case CountryCode.China:
						return 2052;
					case CountryCode.Australia:
						return 3081;
					}
					// Reached by every CountryCode that none of the cases above name, including
					// Default when this method is called directly.
					return 0;
				}
				return 12;
			}
		}

		/// <summary>
		/// Returns the id stored for a code, or -1 when the code is absent. The lookup is
		/// case-insensitive because the argument is upper-cased first, and a null argument throws
		/// NullReferenceException at ToUpper.
		/// </summary>
		internal int LookupIsoCodeId(string a)
		{
			object b = this.isoCodeIds[a.ToUpper()];
			if (b == null)
			{
				return -1;
			}
			return (int)b;
		}

		/// <summary>
		/// Gives the slot in a NameTable's Entries that ResolveName uses when no group name
		/// applies. 1028 maps to 42, 2052 maps to 41, and both 17 and 1041 map to 51. Every other
		/// value, including 0 and negatives, maps to -1.
		/// </summary>
		private int GetFallbackIndex(int a)
		{
			// For values up to 1028 only 1028 and 17 have slots. The value 17 falls out of this
			// branch to the shared return of 51 at the end.
			if (a <= 1028)
			{
				if (a == 1028)
				{
					return 42;
				}
				// Any value up to 1028 other than 1028 and 17 ends here, for example 9 or 1027.
				if (a != 17)
				{
					return -1;
				}
			}
			else if (a != 1041)
			{
				if (a == 2052)
				{
					return 41;
				}
				return -1;
			}
			// Shared result for 17, which leaves the first branch, and for 1041, which skips the
			// else-if body. Changing this value moves both identifiers together.
			return 51;
		}

		/// <summary>
		/// Fills the name-to-identifier map, one Add per name. Several distinct identifiers can
		/// appear as values, but each key may be added only once because Add rejects duplicates.
		/// </summary>
		private void InitCultureLcids()
		{
			// Each key comes from FeatureFlags.IUuZohKNx with an integer argument. LookupLcid
			// lower-cases its input, so only keys returned in lower case can ever be found.
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383026), 54);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383034), 1078);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383048), 28);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383056), 1052);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383070), 1);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383078), 5121);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383092), 15361);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383106), 3073);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383120), 2049);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383134), 11265);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383148), 13313);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383162), 12289);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383176), 4097);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383190), 6145);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383204), 8193);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383218), 16385);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383232), 1025);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383246), 10241);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383260), 7169);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383274), 14337);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383288), 9217);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383302), 43);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383310), 1067);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383324), 44);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383332), 2092);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383356), 1068);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383380), 45);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383388), 1069);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383402), 35);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383410), 1059);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383424), 2);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383432), 1026);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383446), 3);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383454), 1027);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383468), 3076);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383482), 5124);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383496), 2052);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383510), 4);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383526), 4100);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383540), 1028);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383554), 31748);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383570), 26);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383578), 1050);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383592), 5);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383600), 1029);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383614), 6);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383622), 1030);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383636), 101);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383646), 1125);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383662), 19);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383670), 2067);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383684), 1043);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383698), 9);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383706), 3081);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383720), 10249);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383734), 4105);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383748), 9225);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383762), 6153);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383776), 8201);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383790), 5129);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383804), 13321);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383818), 7177);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383832), 11273);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383846), 2057);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383860), 1033);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383874), 12297);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383888), 37);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383896), 1061);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383910), 56);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383918), 1080);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383932), 41);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383940), 1065);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383954), 11);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383962), 1035);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383976), 12);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383984), 2060);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(383998), 3084);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384012), 1036);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384026), 5132);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384040), 6156);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384054), 4108);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384068), 86);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384076), 1110);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384090), 55);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384098), 1079);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384112), 7);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384120), 3079);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384134), 1031);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384148), 5127);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384162), 4103);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384176), 2055);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384190), 8);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384198), 1032);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384212), 71);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384220), 1095);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384234), 13);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384242), 1037);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384256), 57);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384264), 1081);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384278), 14);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384286), 1038);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384300), 15);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384308), 1039);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384322), 33);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384330), 1057);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384344), 16);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384352), 1040);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384366), 2064);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384380), 17);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384388), 1041);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384402), 75);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384410), 1099);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384424), 63);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384432), 1087);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384446), 87);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384456), 1111);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384472), 18);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384480), 1042);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384494), 64);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384502), 1088);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384516), 38);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384524), 1062);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384538), 39);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384546), 1063);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384560), 47);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384568), 1071);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384582), 62);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384590), 2110);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384604), 1086);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384618), 78);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384626), 1102);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384640), 80);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384648), 1104);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384662), 20);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384670), 1044);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384684), 2068);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384698), 21);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384706), 1045);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384720), 22);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384728), 1046);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384742), 2070);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384756), 70);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384764), 1094);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384778), 24);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384786), 1048);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384800), 25);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384808), 1049);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384822), 79);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384830), 1103);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384844), 3098);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384868), 2074);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384892), 27);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384900), 1051);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384914), 36);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384922), 1060);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384936), 10);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384944), 11274);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384958), 16394);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384972), 13322);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(384986), 9226);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385000), 5130);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385014), 7178);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385028), 12298);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385042), 17418);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385056), 4106);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385070), 18442);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385084), 2058);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385098), 19466);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385112), 6154);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385126), 15370);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385140), 10250);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385154), 20490);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385168), 3082);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385182), 14346);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385196), 8202);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385210), 65);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385218), 1089);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385232), 29);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385240), 2077);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385254), 1053);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385268), 90);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385278), 1114);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385294), 73);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385302), 1097);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385316), 68);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385324), 1092);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385338), 74);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385346), 1098);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385360), 30);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385368), 1054);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385382), 31);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385390), 1055);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385404), 34);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385412), 1058);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385426), 32);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385434), 1056);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385448), 67);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385456), 2115);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385480), 1091);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385504), 42);
			this.cultureLcids.Add(FeatureFlags.IUuZohKNx(385512), 1066);
		}

		/// <summary>
		/// Fills the code-to-id map with ids that rise by one per line from 1 to 136, with 108
		/// absent. LookupIsoCodeId upper-cases its input, so only keys returned in upper case can
		/// be found.
		/// </summary>
		private void InitIsoCodeIds()
		{
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385526), 1);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385538), 2);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385550), 3);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385562), 4);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385574), 5);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385586), 6);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385598), 7);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385610), 8);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385622), 9);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385634), 10);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385646), 11);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385658), 12);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385670), 13);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385682), 14);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385694), 15);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385706), 16);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385718), 17);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385730), 18);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385742), 19);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385754), 20);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385766), 21);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385778), 22);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385790), 23);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385802), 24);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385814), 25);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385826), 26);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385838), 27);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385850), 28);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385862), 29);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385874), 30);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385886), 31);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385898), 32);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385910), 33);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385922), 34);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385934), 35);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385946), 36);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385958), 37);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385970), 38);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385982), 39);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(385994), 40);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386006), 41);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386018), 42);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386030), 43);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386042), 44);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386054), 45);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386066), 46);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386078), 47);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386090), 48);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386102), 49);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386114), 50);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386126), 51);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386138), 52);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386150), 53);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386162), 54);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386174), 55);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386186), 56);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386198), 57);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386210), 58);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386222), 59);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386234), 60);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386246), 61);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386258), 62);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386270), 63);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386282), 64);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386294), 65);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386306), 66);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386318), 67);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386330), 68);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386342), 69);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386354), 70);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386366), 71);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386378), 72);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386390), 73);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386402), 74);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386414), 75);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386426), 76);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386438), 77);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386450), 78);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386462), 79);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386474), 80);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386486), 81);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386498), 82);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386510), 83);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386522), 84);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386534), 85);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386546), 86);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386558), 87);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386570), 88);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386582), 89);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386594), 90);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386606), 91);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386618), 92);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386630), 93);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386642), 94);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386654), 95);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386666), 96);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386678), 97);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386690), 98);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386702), 99);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386714), 100);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386726), 101);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386738), 102);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386750), 103);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386762), 104);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386774), 105);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386786), 106);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386798), 107);
			// After 107 the next id is 109, so no key maps to 108, and code that treats ids as a
			// dense range must allow for this.
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386810), 109);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386822), 110);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386834), 111);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386846), 112);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386858), 113);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386870), 114);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386882), 115);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386894), 116);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386906), 117);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386918), 118);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386930), 119);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386942), 120);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386954), 121);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386966), 122);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386978), 123);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(386990), 124);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387002), 125);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387014), 126);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387026), 127);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387038), 128);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387050), 129);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387062), 130);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387074), 131);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387086), 132);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387098), 133);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387110), 134);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387122), 135);
			this.isoCodeIds.Add(FeatureFlags.IUuZohKNx(387134), 136);
		}

		/// <summary>
		/// Returns the resolved name for a, or for b when a is null. If a is non-null but unknown,
		/// b is not tried and the result is null. If both are null, the result is null.
		/// </summary>
		internal string GetCultureOrDefault(string a, string b, bool c)
		{
			string text = (a == null) ? b : a;
			return this.GetCultureName(text, c);
		}

		/// <summary>
		/// Turns a culture name into an identifier with LookupLcid and then into a name string with
		/// ResolveName. It returns null when the input is null or unknown, and b selects
		/// PrimaryData (true) or FallbackData (false).
		/// </summary>
		internal string GetCultureName(string a, bool b)
		{
			// This guard is what keeps LookupLcid from calling ToLower on null.
			if (a == null)
			{
				return null;
			}
			// A value of -1 here means the name was not in the map. Returning null at once also
			// keeps -1 out of ResolveName, which would return null for it anyway.
			int num = this.LookupLcid(a);
			if (num == -1)
			{
				return null;
			}
			return this.ResolveName(num, b);
		}

		/// <summary>
		/// Resolves an identifier to a name string in two stages. First, if LcidClassifier.bmv
		/// accepts the identifier, FirstGroupName is used; otherwise, if LcidClassifier.NHyZhewxM
		/// accepts it, SecondGroupName is used. Second, when that yields nothing, the string at
		/// Entries[GetFallbackIndex(a)] is used when the index is not -1. The result is null when
		/// both stages find nothing.
		/// </summary>
		private string ResolveName(int a, bool b)
		{
			string text = null;
			// -1 is the "not found" value used by the lookup methods, so it resolves to null
			// without touching either table.
			if (a == -1)
			{
				return null;
			}
			// Every read below, for both the group names and Entries, goes to the same table, so a
			// single call never mixes data from PrimaryData and FallbackData.
			NameTable table = b ? this.PrimaryData : this.FallbackData;
			text = null;
			// When bmv accepts the identifier, SecondGroupName is never considered, even if
			// NHyZhewxM would also accept it. If FirstGroupName is null here, control moves on to
			// the Entries slot.
			if (LcidClassifier.bmv(a))
			{
				if (table.FirstGroupName != null)
				{
					text = table.FirstGroupName;
				}
			}
			else if (LcidClassifier.NHyZhewxM(a) && table.SecondGroupName != null)
			{
				text = table.SecondGroupName;
			}
			if (text != null)
			{
				return text;
			}
			// Only reached when no group name applied. For example, 2052 gives index 41, so the
			// chosen table's Entries[41] is returned if it is set; 1033 gives -1, so the result
			// stays null.
			int num = this.GetFallbackIndex(a);
			if (num != -1)
			{
				// These two branches differ only in which table's Entries they read. The choice
				// matches the table picked earlier from b. A non-null entry is cast to string, so
				// the slot must hold a string or the cast throws InvalidCastException.
				if (b)
				{
					object obj = this.PrimaryData.Entries[num];
					if (obj != null)
					{
						text = (string)obj;
					}
				}
				else
				{
					object obj = this.FallbackData.Entries[num];
					if (obj != null)
					{
						text = (string)obj;
					}
				}
			}
			// Null here means neither a group name nor an Entries slot produced a value for this
			// identifier in the chosen table.
			return text;
		}
	}
}
