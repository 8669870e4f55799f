/*
 * Converts between display text and enum values for a status code, preset material types and bevel
 * preset types. The format methods map each enum member to an entry fetched by numeric id from
 * Resources2.StringTable. The parse methods build a string-to-index dictionary once and store it
 * in Caches.LookupCache. They then turn the found index into an enum member through a switch.
 * These cached dictionaries are shared static state: the first parse call builds them, later calls
 * reuse them, and text that matches no key gets a fixed default member.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Aspose.Cells.Drawing;

namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Each listed status code has its own string-table entry; any other value, including an
		/// integer cast outside the enum, takes the default branch's entry.
		/// </summary>
		internal static string GetStatusText(Status.StatusCode status)
		{
			switch (status)
			{
			default:
				return Resources2.StringTable.Get(72036);
			case Status.StatusCode.Idle:
				return Resources2.StringTable.Get(72042);
			case Status.StatusCode.Running:
				return Resources2.StringTable.Get(72048);
			case Status.StatusCode.Paused:
				return Resources2.StringTable.Get(72056);
			case Status.StatusCode.Stopped:
				return Resources2.StringTable.Get(72064);
			case Status.StatusCode.Completed:
				return Resources2.StringTable.Get(72070);
			case Status.StatusCode.Failed:
				return Resources2.StringTable.Get(72076);
			case Status.StatusCode.Cancelled:
				return Resources2.StringTable.Get(72082);
			case Status.StatusCode.Timeout:
				return Resources2.StringTable.Get(72090);
			}
		}

		/// <summary>
		/// Returns WarmMatte both for null text and for text that is not a key in the cached index,
		/// so callers cannot tell a failed parse from a real WarmMatte.
		/// </summary>
		internal static PresetMaterialType ParseMaterialPreset(string text)
		{
			// key is assigned only inside the block below, so it keeps this null when the
			// StringTable.IsSet(2384) check is true.
			string key = null;
			if (!Resources2.StringTable.IsSet(2384))
			{
				if ((key = text) == null)
				{
					return PresetMaterialType.WarmMatte;
				}
				// The index is built on the first call that reaches here and is reused afterwards;
				// the capacity of 15 matches the fifteen entries added.
				if (Caches.LookupCache.MaterialPresetIndex == null)
				{
					// The integers are positions, not enum values, and the switch below turns each
					// one into a PresetMaterialType. Adding a key here therefore also needs a
					// matching case there. Dictionary.Add throws on a duplicate key, so the
					// fifteen string-table entries must stay distinct.
					Dictionary<string, int> dictionary = new Dictionary<string, int>(15);
					dictionary.Add(Resources2.StringTable.Get(72098), 0);
					dictionary.Add(Resources2.StringTable.Get(72124), 1);
					dictionary.Add(Resources2.StringTable.Get(72154), 2);
					dictionary.Add(Resources2.StringTable.Get(72180), 3);
					dictionary.Add(Resources2.StringTable.Get(72214), 4);
					dictionary.Add(Resources2.StringTable.Get(72228), 5);
					dictionary.Add(Resources2.StringTable.Get(72246), 6);
					dictionary.Add(Resources2.StringTable.Get(72260), 7);
					dictionary.Add(Resources2.StringTable.Get(72282), 8);
					dictionary.Add(Resources2.StringTable.Get(72320), 9);
					dictionary.Add(Resources2.StringTable.Get(72336), 10);
					dictionary.Add(Resources2.StringTable.Get(72352), 11);
					dictionary.Add(Resources2.StringTable.Get(72372), 12);
					dictionary.Add(Resources2.StringTable.Get(72386), 13);
					dictionary.Add(Resources2.StringTable.Get(72398), 14);
					Caches.LookupCache.MaterialPresetIndex = dictionary;
				}
			}
			// The dictionary was built with the default string comparer, so matching is exact and
			// case-sensitive. For example, text equal to the entry with id 72260 finds index 7 and
			// returns WarmMatte.
			if (Caches.LookupCache.MaterialPresetIndex.TryGetValue(key, out int value))
			{
				// An index with no case here falls out of the switch to the default below.
				switch (value)
				{
				case 0:
					return PresetMaterialType.LegacyMatte;
				case 1:
					return PresetMaterialType.LegacyPlastic;
				case 2:
					return PresetMaterialType.LegacyMetal;
				case 3:
					return PresetMaterialType.LegacyWireframe;
				case 4:
					return PresetMaterialType.Matte;
				case 5:
					return PresetMaterialType.Plastic;
				case 6:
					return PresetMaterialType.Metal;
				case 7:
					return PresetMaterialType.WarmMatte;
				case 8:
					return PresetMaterialType.TranslucentPowder;
				case 9:
					return PresetMaterialType.Powder;
				case 10:
					return PresetMaterialType.DarkEdge;
				case 11:
					return PresetMaterialType.SoftEdge;
				case 12:
					return PresetMaterialType.Clear;
				case 13:
					return PresetMaterialType.Flat;
				case 14:
					return PresetMaterialType.SoftMetal;
				}
			}
			return PresetMaterialType.WarmMatte;
		}

		/// <summary>
		/// Members without their own case, or values outside the enum, take the default branch's
		/// entry.
		/// </summary>
		internal static string FormatMaterialPreset(PresetMaterialType preset)
		{
			switch (preset)
			{
			default:
				return Resources2.StringTable.Get(72420);
			case PresetMaterialType.Clear:
				return Resources2.StringTable.Get(72442);
			case PresetMaterialType.DarkEdge:
				return Resources2.StringTable.Get(72456);
			case PresetMaterialType.Flat:
				return Resources2.StringTable.Get(72472);
			case PresetMaterialType.LegacyMatte:
				return Resources2.StringTable.Get(72484);
			case PresetMaterialType.LegacyMetal:
				return Resources2.StringTable.Get(72510);
			case PresetMaterialType.LegacyPlastic:
				return Resources2.StringTable.Get(72536);
			case PresetMaterialType.LegacyWireframe:
				return Resources2.StringTable.Get(72566);
			case PresetMaterialType.Matte:
				return Resources2.StringTable.Get(72600);
			case PresetMaterialType.Metal:
				return Resources2.StringTable.Get(72614);
			case PresetMaterialType.Plastic:
				return Resources2.StringTable.Get(72628);
			case PresetMaterialType.Powder:
				return Resources2.StringTable.Get(72646);
			case PresetMaterialType.SoftEdge:
				return Resources2.StringTable.Get(72662);
			case PresetMaterialType.SoftMetal:
				return Resources2.StringTable.Get(72682);
			case PresetMaterialType.TranslucentPowder:
				return Resources2.StringTable.Get(72704);
			case PresetMaterialType.WarmMatte:
				return Resources2.StringTable.Get(72742);
			}
		}

		/// <summary>
		/// Mirrors ParseMaterialPreset with a separate cached index. Null or unmatched text yields
		/// Circle, the same member that index 1 maps to.
		/// </summary>
		internal static BevelPresetType ParseBevelPreset(string text)
		{
			// As in the material parser, key stays null when the StringTable.IsSet(2388) check is
			// true.
			string key = null;
			if (!Resources2.StringTable.IsSet(2388))
			{
				if ((key = text) == null)
				{
					return BevelPresetType.Circle;
				}
				// Built once with room for exactly the twelve entries added below, then kept in
				// Caches.LookupCache for every later call.
				if (Caches.LookupCache.BevelPresetIndex == null)
				{
					// Positions 0 to 11 are translated by the switch below. For example, the entry
					// with id 72764 maps to 0 and returns RelaxedInset. Keys must be distinct or
					// Add throws.
					Dictionary<string, int> dictionary = new Dictionary<string, int>(12);
					dictionary.Add(Resources2.StringTable.Get(72764), 0);
					dictionary.Add(Resources2.StringTable.Get(72792), 1);
					dictionary.Add(Resources2.StringTable.Get(72808), 2);
					dictionary.Add(Resources2.StringTable.Get(72822), 3);
					dictionary.Add(Resources2.StringTable.Get(72836), 4);
					dictionary.Add(Resources2.StringTable.Get(72850), 5);
					dictionary.Add(Resources2.StringTable.Get(72872), 6);
					dictionary.Add(Resources2.StringTable.Get(72888), 7);
					dictionary.Add(Resources2.StringTable.Get(72910), 8);
					dictionary.Add(Resources2.StringTable.Get(72924), 9);
					dictionary.Add(Resources2.StringTable.Get(72940), 10);
					dictionary.Add(Resources2.StringTable.Get(72960), 11);
					Caches.LookupCache.BevelPresetIndex = dictionary;
				}
			}
			// Lookup is exact and case-sensitive, because the dictionary uses the default
			// comparer.
			if (Caches.LookupCache.BevelPresetIndex.TryGetValue(key, out int value))
			{
				switch (value)
				{
				case 0:
					return BevelPresetType.RelaxedInset;
				case 1:
					return BevelPresetType.Circle;
				case 2:
					return BevelPresetType.Slope;
				case 3:
					return BevelPresetType.Cross;
				case 4:
					return BevelPresetType.Angle;
				case 5:
					return BevelPresetType.SoftRound;
				case 6:
					return BevelPresetType.Convex;
				case 7:
					return BevelPresetType.CoolSlant;
				case 8:
					return BevelPresetType.Divot;
				case 9:
					return BevelPresetType.Riblet;
				case 10:
					return BevelPresetType.HardEdge;
				case 11:
					return BevelPresetType.ArtDeco;
				}
			}
			return BevelPresetType.Circle;
		}

		/// <summary>
		/// Each bevel member reads its own string-table entry, and values without a case fall to
		/// the default entry.
		/// </summary>
		internal static string FormatBevelPreset(BevelPresetType preset)
		{
			switch (preset)
			{
			default:
				return Resources2.StringTable.Get(72978);
			case BevelPresetType.Angle:
				return Resources2.StringTable.Get(72994);
			case BevelPresetType.ArtDeco:
				return Resources2.StringTable.Get(73008);
			case BevelPresetType.Circle:
				return Resources2.StringTable.Get(73026);
			case BevelPresetType.Convex:
				return Resources2.StringTable.Get(73042);
			case BevelPresetType.CoolSlant:
				return Resources2.StringTable.Get(73058);
			case BevelPresetType.Cross:
				return Resources2.StringTable.Get(73080);
			case BevelPresetType.Divot:
				return Resources2.StringTable.Get(73094);
			case BevelPresetType.HardEdge:
				return Resources2.StringTable.Get(73108);
			case BevelPresetType.RelaxedInset:
				return Resources2.StringTable.Get(73128);
			case BevelPresetType.Riblet:
				return Resources2.StringTable.Get(73156);
			case BevelPresetType.Slope:
				return Resources2.StringTable.Get(73172);
			case BevelPresetType.SoftRound:
				return Resources2.StringTable.Get(73186);
			}
		}
	}
}
