/*
 * Converts between enum values and strings taken from Resources2.StringTable, in both directions.
 * GetTextForKey and FormatLightRig go from an enum to text through one switch each, with each case
 * reading a fixed table entry. ParseLightRig and ParseSchemeKind go from text to an enum in two
 * stages. On first use each parser fills a string-to-index dictionary and stores it in a static
 * field of Caches.LookupCache, and every later call reuses it. A second switch then maps the index
 * to the enum member. A null or unmatched string gives a fixed fallback member instead of an
 * error.
 */
using System.Collections.Generic;

namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Picks one table string per named member Key0 through Key61, which is 62 cases. For
		/// example, Key3 reads entry 68108.
		/// </summary>
		internal static string GetTextForKey(TextKey value)
		{
			string result;
			switch (value)
			{
			case TextKey.Key0:
				result = Resources2.StringTable.GetString(67990);
				break;
			case TextKey.Key1:
				result = Resources2.StringTable.GetString(68032);
				break;
			case TextKey.Key2:
				result = Resources2.StringTable.GetString(68070);
				break;
			case TextKey.Key3:
				result = Resources2.StringTable.GetString(68108);
				break;
			case TextKey.Key4:
				result = Resources2.StringTable.GetString(68142);
				break;
			case TextKey.Key5:
				result = Resources2.StringTable.GetString(68188);
				break;
			case TextKey.Key6:
				result = Resources2.StringTable.GetString(68236);
				break;
			case TextKey.Key7:
				result = Resources2.StringTable.GetString(68280);
				break;
			case TextKey.Key8:
				result = Resources2.StringTable.GetString(68326);
				break;
			case TextKey.Key9:
				result = Resources2.StringTable.GetString(68374);
				break;
			case TextKey.Key10:
				result = Resources2.StringTable.GetString(68418);
				break;
			case TextKey.Key11:
				result = Resources2.StringTable.GetString(68468);
				break;
			case TextKey.Key12:
				result = Resources2.StringTable.GetString(68514);
				break;
			case TextKey.Key13:
				result = Resources2.StringTable.GetString(68562);
				break;
			case TextKey.Key14:
				result = Resources2.StringTable.GetString(68612);
				break;
			case TextKey.Key15:
				result = Resources2.StringTable.GetString(68658);
				break;
			case TextKey.Key16:
				result = Resources2.StringTable.GetString(68706);
				break;
			case TextKey.Key17:
				result = Resources2.StringTable.GetString(68746);
				break;
			case TextKey.Key18:
				result = Resources2.StringTable.GetString(68782);
				break;
			case TextKey.Key19:
				result = Resources2.StringTable.GetString(68818);
				break;
			case TextKey.Key20:
				result = Resources2.StringTable.GetString(68850);
				break;
			case TextKey.Key21:
				result = Resources2.StringTable.GetString(68892);
				break;
			case TextKey.Key22:
				result = Resources2.StringTable.GetString(68942);
				break;
			case TextKey.Key23:
				result = Resources2.StringTable.GetString(68994);
				break;
			case TextKey.Key24:
				result = Resources2.StringTable.GetString(69034);
				break;
			case TextKey.Key25:
				result = Resources2.StringTable.GetString(69072);
				break;
			case TextKey.Key26:
				result = Resources2.StringTable.GetString(69112);
				break;
			case TextKey.Key27:
				result = Resources2.StringTable.GetString(69148);
				break;
			case TextKey.Key28:
				result = Resources2.StringTable.GetString(69192);
				break;
			case TextKey.Key29:
				result = Resources2.StringTable.GetString(69238);
				break;
			case TextKey.Key30:
				result = Resources2.StringTable.GetString(69288);
				break;
			case TextKey.Key31:
				result = Resources2.StringTable.GetString(69346);
				break;
			case TextKey.Key32:
				result = Resources2.StringTable.GetString(69406);
				break;
			case TextKey.Key33:
				result = Resources2.StringTable.GetString(69454);
				break;
			case TextKey.Key34:
				result = Resources2.StringTable.GetString(69500);
				break;
			case TextKey.Key35:
				result = Resources2.StringTable.GetString(69548);
				break;
			case TextKey.Key36:
				result = Resources2.StringTable.GetString(69592);
				break;
			case TextKey.Key37:
				result = Resources2.StringTable.GetString(69644);
				break;
			case TextKey.Key38:
				result = Resources2.StringTable.GetString(69698);
				break;
			case TextKey.Key39:
				result = Resources2.StringTable.GetString(69728);
				break;
			case TextKey.Key40:
				result = Resources2.StringTable.GetString(69766);
				break;
			case TextKey.Key41:
				result = Resources2.StringTable.GetString(69806);
				break;
			case TextKey.Key42:
				result = Resources2.StringTable.GetString(69832);
				break;
			case TextKey.Key43:
				result = Resources2.StringTable.GetString(69860);
				break;
			case TextKey.Key44:
				result = Resources2.StringTable.GetString(69884);
				break;
			case TextKey.Key45:
				result = Resources2.StringTable.GetString(69916);
				break;
			case TextKey.Key46:
				result = Resources2.StringTable.GetString(69950);
				break;
			case TextKey.Key47:
				result = Resources2.StringTable.GetString(69988);
				break;
			case TextKey.Key48:
				result = Resources2.StringTable.GetString(70024);
				break;
			case TextKey.Key49:
				result = Resources2.StringTable.GetString(70080);
				break;
			case TextKey.Key50:
				result = Resources2.StringTable.GetString(70138);
				break;
			case TextKey.Key51:
				result = Resources2.StringTable.GetString(70174);
				break;
			case TextKey.Key52:
				result = Resources2.StringTable.GetString(70242);
				break;
			case TextKey.Key53:
				result = Resources2.StringTable.GetString(70312);
				break;
			case TextKey.Key54:
				result = Resources2.StringTable.GetString(70348);
				break;
			case TextKey.Key55:
				result = Resources2.StringTable.GetString(70420);
				break;
			case TextKey.Key56:
				result = Resources2.StringTable.GetString(70494);
				break;
			case TextKey.Key57:
				result = Resources2.StringTable.GetString(70552);
				break;
			case TextKey.Key58:
				result = Resources2.StringTable.GetString(70612);
				break;
			case TextKey.Key59:
				result = Resources2.StringTable.GetString(70646);
				break;
			case TextKey.Key60:
				result = Resources2.StringTable.GetString(70686);
				break;
			case TextKey.Key61:
				result = Resources2.StringTable.GetString(70746);
				break;
			// Any TextKey value outside Key0 to Key61, such as an integer cast to TextKey, lands
			// here and gets a separate fallback entry, so the method always returns some table
			// string.
			default:
				result = Resources2.StringTable.GetString(67952);
				break;
			}
			return result;
		}

		/// <summary>
		/// Turns text into a LightRigType by exact dictionary match. Text with a null value, or
		/// text that matches no key, yields ThreePoint. Matching uses the dictionary's default
		/// string comparer, so it is ordinal and case-sensitive: a key that differs only in letter
		/// case does not match.
		/// </summary>
		internal static Aspose.Cells.Drawing.LightRigType ParseLightRig(string a)
		{
			string text = a;
			// The null check must come before TryGetValue, because a Dictionary throws
			// ArgumentNullException when given a null key.
			if (text == null)
			{
				return Aspose.Cells.Drawing.LightRigType.ThreePoint;
			}
			// Lazy one-time build. The cache field stays null until the first non-null call, and
			// after that every call skips straight to the lookup.
			if (Caches.LookupCache.LightRigLookup == null)
			{
				// The capacity of 27 matches the 27 entries added below, so the dictionary does
				// not grow while it is being filled. Each value is an index from 0 to 26 that the
				// switch below translates. Dictionary.Add throws if two table strings are equal,
				// so every key string here must be distinct.
				Dictionary<string, int> dictionary = new Dictionary<string, int>(27);
				dictionary.Add(Resources2.StringTable.GetString(70782), 0);
				dictionary.Add(Resources2.StringTable.GetString(70808), 1);
				dictionary.Add(Resources2.StringTable.GetString(70834), 2);
				dictionary.Add(Resources2.StringTable.GetString(70860), 3);
				dictionary.Add(Resources2.StringTable.GetString(70886), 4);
				dictionary.Add(Resources2.StringTable.GetString(70916), 5);
				dictionary.Add(Resources2.StringTable.GetString(70946), 6);
				dictionary.Add(Resources2.StringTable.GetString(70976), 7);
				dictionary.Add(Resources2.StringTable.GetString(71006), 8);
				dictionary.Add(Resources2.StringTable.GetString(71034), 9);
				dictionary.Add(Resources2.StringTable.GetString(71062), 10);
				dictionary.Add(Resources2.StringTable.GetString(71090), 11);
				dictionary.Add(Resources2.StringTable.GetString(71118), 12);
				dictionary.Add(Resources2.StringTable.GetString(71136), 13);
				dictionary.Add(Resources2.StringTable.GetString(71156), 14);
				dictionary.Add(Resources2.StringTable.GetString(71168), 15);
				dictionary.Add(Resources2.StringTable.GetString(71182), 16);
				dictionary.Add(Resources2.StringTable.GetString(71196), 17);
				dictionary.Add(Resources2.StringTable.GetString(71222), 18);
				dictionary.Add(Resources2.StringTable.GetString(71240), 19);
				dictionary.Add(Resources2.StringTable.GetString(71258), 20);
				dictionary.Add(Resources2.StringTable.GetString(71274), 21);
				dictionary.Add(Resources2.StringTable.GetString(71290), 22);
				dictionary.Add(Resources2.StringTable.GetString(71310), 23);
				dictionary.Add(Resources2.StringTable.GetString(71322), 24);
				dictionary.Add(Resources2.StringTable.GetString(71336), 25);
				dictionary.Add(Resources2.StringTable.GetString(71348), 26);
				// The field is set only after all 27 entries are in place, so a lookup through it
				// uses the full table.
				Caches.LookupCache.LightRigLookup = dictionary;
			}
			int num;
			// A miss falls through to the ThreePoint return at the end of the method.
			if (Caches.LookupCache.LightRigLookup.TryGetValue(text, out num))
			{
				// Maps the stored index to an enum member rather than storing the enum in the
				// dictionary. Indexes 0 to 11 cover the twelve Legacy variants, in groups of four:
				// Flat, then Normal, then Harsh.
				switch (num)
				{
				case 0:
					return Aspose.Cells.Drawing.LightRigType.LegacyFlat1;
				case 1:
					return Aspose.Cells.Drawing.LightRigType.LegacyFlat2;
				case 2:
					return Aspose.Cells.Drawing.LightRigType.LegacyFlat3;
				case 3:
					return Aspose.Cells.Drawing.LightRigType.LegacyFlat4;
				case 4:
					return Aspose.Cells.Drawing.LightRigType.LegacyNormal1;
				case 5:
					return Aspose.Cells.Drawing.LightRigType.LegacyNormal2;
				case 6:
					return Aspose.Cells.Drawing.LightRigType.LegacyNormal3;
				case 7:
					return Aspose.Cells.Drawing.LightRigType.LegacyNormal4;
				case 8:
					return Aspose.Cells.Drawing.LightRigType.LegacyHarsh1;
				case 9:
					return Aspose.Cells.Drawing.LightRigType.LegacyHarsh2;
				case 10:
					return Aspose.Cells.Drawing.LightRigType.LegacyHarsh3;
				case 11:
					return Aspose.Cells.Drawing.LightRigType.LegacyHarsh4;
				// Index 12 gives ThreePoint, the same value as the null and no-match fallback. A
				// caller therefore cannot tell a matched ThreePoint key from unknown text by the
				// result alone.
				case 12:
					return Aspose.Cells.Drawing.LightRigType.ThreePoint;
				case 13:
					return Aspose.Cells.Drawing.LightRigType.Balanced;
				case 14:
					return Aspose.Cells.Drawing.LightRigType.Soft;
				case 15:
					return Aspose.Cells.Drawing.LightRigType.Harsh;
				case 16:
					return Aspose.Cells.Drawing.LightRigType.Flood;
				case 17:
					return Aspose.Cells.Drawing.LightRigType.Contrasting;
				case 18:
					return Aspose.Cells.Drawing.LightRigType.Morning;
				case 19:
					return Aspose.Cells.Drawing.LightRigType.Sunrise;
				case 20:
					return Aspose.Cells.Drawing.LightRigType.Sunset;
				case 21:
					return Aspose.Cells.Drawing.LightRigType.Chilly;
				case 22:
					return Aspose.Cells.Drawing.LightRigType.Freezing;
				case 23:
					return Aspose.Cells.Drawing.LightRigType.Flat;
				case 24:
					return Aspose.Cells.Drawing.LightRigType.TwoPoint;
				case 25:
					return Aspose.Cells.Drawing.LightRigType.Glow;
				case 26:
					return Aspose.Cells.Drawing.LightRigType.BrightRoom;
				}
			}
			// This is reached when TryGetValue fails. It would also be reached for an index
			// outside 0 to 26, though the dictionary above holds no such index.
			return Aspose.Cells.Drawing.LightRigType.ThreePoint;
		}

		/// <summary>
		/// The reverse of ParseLightRig for output. All 27 members that ParseLightRig can return
		/// have their own case here, each reading its own table entry. The entries read here have
		/// different numbers from the keys the parser adds, so nothing in this method ties the text
		/// written here to the keys ParseLightRig accepts.
		/// </summary>
		internal static string FormatLightRig(Aspose.Cells.Drawing.LightRigType value)
		{
			string result;
			switch (value)
			{
			// In C#, placing default first does not change matching: it is taken only when no
			// listed case equals the value. An example is a LightRigType made by casting an
			// integer that matches none of the listed members.
			default:
				result = Resources2.StringTable.GetString(71372);
				break;
			// The cases are listed alphabetically by member name, not in the index order used by
			// ParseLightRig.
			case Aspose.Cells.Drawing.LightRigType.Balanced:
				result = Resources2.StringTable.GetString(71390);
				break;
			case Aspose.Cells.Drawing.LightRigType.BrightRoom:
				result = Resources2.StringTable.GetString(71410);
				break;
			case Aspose.Cells.Drawing.LightRigType.Chilly:
				result = Resources2.StringTable.GetString(71434);
				break;
			case Aspose.Cells.Drawing.LightRigType.Contrasting:
				result = Resources2.StringTable.GetString(71450);
				break;
			case Aspose.Cells.Drawing.LightRigType.Flat:
				result = Resources2.StringTable.GetString(71476);
				break;
			case Aspose.Cells.Drawing.LightRigType.Flood:
				result = Resources2.StringTable.GetString(71488);
				break;
			case Aspose.Cells.Drawing.LightRigType.Freezing:
				result = Resources2.StringTable.GetString(71502);
				break;
			case Aspose.Cells.Drawing.LightRigType.Glow:
				result = Resources2.StringTable.GetString(71522);
				break;
			case Aspose.Cells.Drawing.LightRigType.Harsh:
				result = Resources2.StringTable.GetString(71534);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyFlat1:
				result = Resources2.StringTable.GetString(71548);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyFlat2:
				result = Resources2.StringTable.GetString(71574);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyFlat3:
				result = Resources2.StringTable.GetString(71600);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyFlat4:
				result = Resources2.StringTable.GetString(71626);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyHarsh1:
				result = Resources2.StringTable.GetString(71652);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyHarsh2:
				result = Resources2.StringTable.GetString(71680);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyHarsh3:
				result = Resources2.StringTable.GetString(71708);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyHarsh4:
				result = Resources2.StringTable.GetString(71736);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyNormal1:
				result = Resources2.StringTable.GetString(71764);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyNormal2:
				result = Resources2.StringTable.GetString(71794);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyNormal3:
				result = Resources2.StringTable.GetString(71824);
				break;
			case Aspose.Cells.Drawing.LightRigType.LegacyNormal4:
				result = Resources2.StringTable.GetString(71854);
				break;
			case Aspose.Cells.Drawing.LightRigType.Morning:
				result = Resources2.StringTable.GetString(71884);
				break;
			case Aspose.Cells.Drawing.LightRigType.Soft:
				result = Resources2.StringTable.GetString(71902);
				break;
			case Aspose.Cells.Drawing.LightRigType.Sunrise:
				result = Resources2.StringTable.GetString(71914);
				break;
			case Aspose.Cells.Drawing.LightRigType.Sunset:
				result = Resources2.StringTable.GetString(71932);
				break;
			case Aspose.Cells.Drawing.LightRigType.ThreePoint:
				result = Resources2.StringTable.GetString(71948);
				break;
			case Aspose.Cells.Drawing.LightRigType.TwoPoint:
				result = Resources2.StringTable.GetString(71966);
				break;
			}
			return result;
		}

		/// <summary>
		/// Same two-stage pattern as ParseLightRig, over eight strings. The result for null or
		/// unmatched text is Kind5.
		/// </summary>
		internal static SchemeKind ParseSchemeKind(string value)
		{
			string text = value;
			// This check has to run before the lookup, because a null key would make TryGetValue
			// throw.
			if (text == null)
			{
				return SchemeKind.Kind5;
			}
			// This cache is separate from the light-rig one and is filled on the first non-null
			// call. After that it is reused for every call.
			if (Caches.LookupCache.SchemeKindLookup == null)
			{
				// The capacity of eight equals the number of Add calls below, and the indexes run
				// from 0 to 7. Adding two equal table strings would make Add throw.
				Dictionary<string, int> dictionary = new Dictionary<string, int>(8);
				dictionary.Add(Resources2.StringTable.GetString(71980), 0);
				dictionary.Add(Resources2.StringTable.GetString(71988), 1);
				dictionary.Add(Resources2.StringTable.GetString(71994), 2);
				dictionary.Add(Resources2.StringTable.GetString(72002), 3);
				dictionary.Add(Resources2.StringTable.GetString(72008), 4);
				dictionary.Add(Resources2.StringTable.GetString(72014), 5);
				dictionary.Add(Resources2.StringTable.GetString(72022), 6);
				dictionary.Add(Resources2.StringTable.GetString(72028), 7);
				Caches.LookupCache.SchemeKindLookup = dictionary;
			}
			int num;
			// A miss skips the switch and returns Kind5 at the end.
			if (Caches.LookupCache.SchemeKindLookup.TryGetValue(text, out num))
			{
				// The index-to-member order is not sequential. For example, index 0 gives Kind6,
				// index 6 gives Kind0 and index 7 gives Kind2. When adding a string, keep its
				// index and its case here in step.
				switch (num)
				{
				case 0:
					return SchemeKind.Kind6;
				// Index 1 gives Kind5, the same value as the null and no-match fallback, so a
				// matched index-1 string and unknown text give the same result.
				case 1:
					return SchemeKind.Kind5;
				case 2:
					return SchemeKind.Kind7;
				case 3:
					return SchemeKind.Kind3;
				case 4:
					return SchemeKind.Kind4;
				case 5:
					return SchemeKind.Kind1;
				case 6:
					return SchemeKind.Kind0;
				case 7:
					return SchemeKind.Kind2;
				}
			}
			// Also returned for any index outside 0 to 7, although the dictionary built above
			// contains none.
			return SchemeKind.Kind5;
		}
	}
}
