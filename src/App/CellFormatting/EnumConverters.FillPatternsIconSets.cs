/*
 * Converts Aspose.Cells fill-pattern values to and from their names, and maps icon-set types to
 * Chinese display labels. FillPatternToName and ParseFillPattern are near inverses. The first
 * writes the enum member's own name. The second reads that name back through a string-to-index
 * dictionary that is built on first use and kept in LookupCache.FillPatternIndex. The round trip
 * does not hold for every value: an unlisted pattern is written as "None", which the parser does
 * not know, so it comes back as Gray10. IconSetToName works one way only and gives null for any
 * icon set it has no label for.
 */
using System.Collections.Generic;

using Aspose.Cells;
using Aspose.Cells.Drawing;

using Caches;

namespace App.CellFormatting
{
	internal partial class EnumConverters
	{
		/// <summary>
		/// Returns the member name of the given pattern as text by testing each listed value in
		/// turn. Each listed pattern returns exactly the text ParseFillPattern uses as a dictionary
		/// key, so those values survive a name-and-parse round trip unchanged.
		/// </summary>
		internal static string FillPatternToName(FillPattern pattern)
		{
			FillPattern fillPattern = pattern;
			string result;
			// The tests run one after another, so the order only affects speed, not the result. A
			// pattern added here also needs a key and a switch case in ParseFillPattern to read
			// back.
			if (fillPattern == FillPattern.Gray5)
			{
				result = "Gray5";
			}
			else if (fillPattern == FillPattern.Gray10)
			{
				result = "Gray10";
			}
			else if (fillPattern == FillPattern.Gray20)
			{
				result = "Gray20";
			}
			else if (fillPattern == FillPattern.Gray30)
			{
				result = "Gray30";
			}
			else if (fillPattern == FillPattern.Gray40)
			{
				result = "Gray40";
			}
			else if (fillPattern == FillPattern.Gray50)
			{
				result = "Gray50";
			}
			else if (fillPattern == FillPattern.Gray60)
			{
				result = "Gray60";
			}
			else if (fillPattern == FillPattern.Gray70)
			{
				result = "Gray70";
			}
			else if (fillPattern == FillPattern.Gray75)
			{
				result = "Gray75";
			}
			else if (fillPattern == FillPattern.Gray80)
			{
				result = "Gray80";
			}
			else if (fillPattern == FillPattern.Gray90)
			{
				result = "Gray90";
			}
			else if (fillPattern == FillPattern.Gray25)
			{
				result = "Gray25";
			}
			else if (fillPattern == FillPattern.LightDownwardDiagonal)
			{
				result = "LightDownwardDiagonal";
			}
			else if (fillPattern == FillPattern.LightUpwardDiagonal)
			{
				result = "LightUpwardDiagonal";
			}
			else if (fillPattern == FillPattern.DarkDownwardDiagonal)
			{
				result = "DarkDownwardDiagonal";
			}
			else if (fillPattern == FillPattern.DarkUpwardDiagonal)
			{
				result = "DarkUpwardDiagonal";
			}
			else if (fillPattern == FillPattern.WideDownwardDiagonal)
			{
				result = "WideDownwardDiagonal";
			}
			else if (fillPattern == FillPattern.WideUpwardDiagonal)
			{
				result = "WideUpwardDiagonal";
			}
			else if (fillPattern == FillPattern.LightVertical)
			{
				result = "LightVertical";
			}
			else if (fillPattern == FillPattern.LightHorizontal)
			{
				result = "LightHorizontal";
			}
			else if (fillPattern == FillPattern.NarrowVertical)
			{
				result = "NarrowVertical";
			}
			else if (fillPattern == FillPattern.NarrowHorizontal)
			{
				result = "NarrowHorizontal";
			}
			else if (fillPattern == FillPattern.DarkVertical)
			{
				result = "DarkVertical";
			}
			else if (fillPattern == FillPattern.DarkHorizontal)
			{
				result = "DarkHorizontal";
			}
			else if (fillPattern == FillPattern.DashedDownwardDiagonal)
			{
				result = "DashedDownwardDiagonal";
			}
			else if (fillPattern == FillPattern.DashedUpwardDiagonal)
			{
				result = "DashedUpwardDiagonal";
			}
			else if (fillPattern == FillPattern.DashedVertical)
			{
				result = "DashedVertical";
			}
			else if (fillPattern == FillPattern.DashedHorizontal)
			{
				result = "DashedHorizontal";
			}
			else if (fillPattern == FillPattern.SmallConfetti)
			{
				result = "SmallConfetti";
			}
			else if (fillPattern == FillPattern.LargeConfetti)
			{
				result = "LargeConfetti";
			}
			else if (fillPattern == FillPattern.ZigZag)
			{
				result = "ZigZag";
			}
			else if (fillPattern == FillPattern.Wave)
			{
				result = "Wave";
			}
			else if (fillPattern == FillPattern.DiagonalBrick)
			{
				result = "DiagonalBrick";
			}
			else if (fillPattern == FillPattern.HorizontalBrick)
			{
				result = "HorizontalBrick";
			}
			else if (fillPattern == FillPattern.Weave)
			{
				result = "Weave";
			}
			else if (fillPattern == FillPattern.Plaid)
			{
				result = "Plaid";
			}
			else if (fillPattern == FillPattern.Divot)
			{
				result = "Divot";
			}
			else if (fillPattern == FillPattern.DottedGrid)
			{
				result = "DottedGrid";
			}
			else if (fillPattern == FillPattern.DottedDiamond)
			{
				result = "DottedDiamond";
			}
			else if (fillPattern == FillPattern.Shingle)
			{
				result = "Shingle";
			}
			else if (fillPattern == FillPattern.Trellis)
			{
				result = "Trellis";
			}
			else if (fillPattern == FillPattern.Sphere)
			{
				result = "Sphere";
			}
			else if (fillPattern == FillPattern.SmallGrid)
			{
				result = "SmallGrid";
			}
			else if (fillPattern == FillPattern.LargeGrid)
			{
				result = "LargeGrid";
			}
			else if (fillPattern == FillPattern.SmallCheckerBoard)
			{
				result = "SmallCheckerBoard";
			}
			else if (fillPattern == FillPattern.LargeCheckerBoard)
			{
				result = "LargeCheckerBoard";
			}
			else if (fillPattern == FillPattern.OutlinedDiamond)
			{
				result = "OutlinedDiamond";
			}
			else if (fillPattern == FillPattern.SolidDiamond)
			{
				result = "SolidDiamond";
			}
			else
			{
				result = "None";
			}
			return result;
		}

		/// <summary>
		/// Turns a pattern name back into a FillPattern in two steps: a dictionary lookup gives an
		/// index, then a switch turns the index into the enum value. A null, unknown or differently
		/// cased name falls through to the Gray10 default. For example, "Plaid" finds 34 and
		/// returns FillPattern.Plaid, while "plaid" is missing because the default string comparer
		/// is case-sensitive, so it returns Gray10.
		/// </summary>
		internal static FillPattern ParseFillPattern(string name)
		{
			string text = name;
			FillPattern result;
			// A null name skips the lookup entirely, because Dictionary.TryGetValue throws on a
			// null key.
			if (text != null)
			{
				Dictionary<string, int> dictionary;
				// Reuses the shared table once it exists, so the table is built only on the first
				// call that finds the cache field empty.
				if ((dictionary = LookupCache.FillPatternIndex) == null)
				{
					// The capacity of 48 matches the 48 entries added below. Each key must be
					// unique, because Add throws on a duplicate key. Each index must also have a
					// matching case in the switch further down, otherwise the name silently parses
					// as Gray10.
					Dictionary<string, int> dictionary2 = new Dictionary<string, int>(48);
					dictionary2.Add("DashedDownwardDiagonal", 0);
					dictionary2.Add("DashedHorizontal", 1);
					dictionary2.Add("DashedUpwardDiagonal", 2);
					dictionary2.Add("DashedVertical", 3);
					dictionary2.Add("DiagonalBrick", 4);
					dictionary2.Add("Divot", 5);
					dictionary2.Add("DarkDownwardDiagonal", 6);
					dictionary2.Add("DarkHorizontal", 7);
					dictionary2.Add("DarkUpwardDiagonal", 8);
					dictionary2.Add("DarkVertical", 9);
					dictionary2.Add("DottedDiamond", 10);
					dictionary2.Add("DottedGrid", 11);
					dictionary2.Add("HorizontalBrick", 12);
					dictionary2.Add("LargeCheckerBoard", 13);
					dictionary2.Add("LargeConfetti", 14);
					dictionary2.Add("LargeGrid", 15);
					dictionary2.Add("LightDownwardDiagonal", 16);
					dictionary2.Add("LightHorizontal", 17);
					dictionary2.Add("LightUpwardDiagonal", 18);
					dictionary2.Add("LightVertical", 19);
					dictionary2.Add("NarrowHorizontal", 20);
					dictionary2.Add("NarrowVertical", 21);
					dictionary2.Add("Gray10", 22);
					dictionary2.Add("Gray20", 23);
					dictionary2.Add("Gray25", 24);
					dictionary2.Add("Gray30", 25);
					dictionary2.Add("Gray40", 26);
					dictionary2.Add("Gray5", 27);
					dictionary2.Add("Gray50", 28);
					dictionary2.Add("Gray60", 29);
					dictionary2.Add("Gray70", 30);
					dictionary2.Add("Gray75", 31);
					dictionary2.Add("Gray80", 32);
					dictionary2.Add("Gray90", 33);
					dictionary2.Add("Plaid", 34);
					dictionary2.Add("Shingle", 35);
					dictionary2.Add("SmallCheckerBoard", 36);
					dictionary2.Add("SmallConfetti", 37);
					dictionary2.Add("SmallGrid", 38);
					dictionary2.Add("SolidDiamond", 39);
					dictionary2.Add("Sphere", 40);
					dictionary2.Add("Trellis", 41);
					dictionary2.Add("Wave", 42);
					dictionary2.Add("WideDownwardDiagonal", 43);
					dictionary2.Add("WideUpwardDiagonal", 44);
					dictionary2.Add("Weave", 45);
					dictionary2.Add("ZigZag", 46);
					dictionary2.Add("OutlinedDiamond", 47);
					// Stores the finished table in the cache and uses it at once for this call's
					// lookup.
					dictionary = (LookupCache.FillPatternIndex = dictionary2);
				}
				int num;
				// A name that is not a key leaves num unset and skips the switch, ending at the
				// Gray10 default below.
				if (dictionary.TryGetValue(text, out num))
				{
					// Maps the dictionary index to the enum value. The numbers have no meaning of
					// their own; they only link a key above to a case here. For example, "Gray5"
					// is stored as 27, and case 27 returns FillPattern.Gray5. An index with no
					// case falls out of the switch to the default.
					switch (num)
					{
					case 0:
						result = FillPattern.DashedDownwardDiagonal;
						return result;
					case 1:
						result = FillPattern.DashedHorizontal;
						return result;
					case 2:
						result = FillPattern.DashedUpwardDiagonal;
						return result;
					case 3:
						result = FillPattern.DashedVertical;
						return result;
					case 4:
						result = FillPattern.DiagonalBrick;
						return result;
					case 5:
						result = FillPattern.Divot;
						return result;
					case 6:
						result = FillPattern.DarkDownwardDiagonal;
						return result;
					case 7:
						result = FillPattern.DarkHorizontal;
						return result;
					case 8:
						result = FillPattern.DarkUpwardDiagonal;
						return result;
					case 9:
						result = FillPattern.DarkVertical;
						return result;
					case 10:
						result = FillPattern.DottedDiamond;
						return result;
					case 11:
						result = FillPattern.DottedGrid;
						return result;
					case 12:
						result = FillPattern.HorizontalBrick;
						return result;
					case 13:
						result = FillPattern.LargeCheckerBoard;
						return result;
					case 14:
						result = FillPattern.LargeConfetti;
						return result;
					case 15:
						result = FillPattern.LargeGrid;
						return result;
					case 16:
						result = FillPattern.LightDownwardDiagonal;
						return result;
					case 17:
						result = FillPattern.LightHorizontal;
						return result;
					case 18:
						result = FillPattern.LightUpwardDiagonal;
						return result;
					case 19:
						result = FillPattern.LightVertical;
						return result;
					case 20:
						result = FillPattern.NarrowHorizontal;
						return result;
					case 21:
						result = FillPattern.NarrowVertical;
						return result;
					case 22:
						result = FillPattern.Gray10;
						return result;
					case 23:
						result = FillPattern.Gray20;
						return result;
					case 24:
						result = FillPattern.Gray25;
						return result;
					case 25:
						result = FillPattern.Gray30;
						return result;
					case 26:
						result = FillPattern.Gray40;
						return result;
					case 27:
						result = FillPattern.Gray5;
						return result;
					case 28:
						result = FillPattern.Gray50;
						return result;
					case 29:
						result = FillPattern.Gray60;
						return result;
					case 30:
						result = FillPattern.Gray70;
						return result;
					case 31:
						result = FillPattern.Gray75;
						return result;
					case 32:
						result = FillPattern.Gray80;
						return result;
					case 33:
						result = FillPattern.Gray90;
						return result;
					case 34:
						result = FillPattern.Plaid;
						return result;
					case 35:
						result = FillPattern.Shingle;
						return result;
					case 36:
						result = FillPattern.SmallCheckerBoard;
						return result;
					case 37:
						result = FillPattern.SmallConfetti;
						return result;
					case 38:
						result = FillPattern.SmallGrid;
						return result;
					case 39:
						result = FillPattern.SolidDiamond;
						return result;
					case 40:
						result = FillPattern.Sphere;
						return result;
					case 41:
						result = FillPattern.Trellis;
						return result;
					case 42:
						result = FillPattern.Wave;
						return result;
					case 43:
						result = FillPattern.WideDownwardDiagonal;
						return result;
					case 44:
						result = FillPattern.WideUpwardDiagonal;
						return result;
					case 45:
						result = FillPattern.Weave;
						return result;
					case 46:
						result = FillPattern.ZigZag;
						return result;
					case 47:
						result = FillPattern.OutlinedDiamond;
						return result;
					}
				}
			}
			// This default is reached for a null name, an unknown name, and "None". Because Gray10
			// is also a real pattern, the result alone cannot tell a real "Gray10" apart from a
			// failed parse.
			result = FillPattern.Gray10;
			return result;
		}

		/// <summary>
		/// Returns a Chinese display label for an icon-set type by testing each listed value in
		/// turn. The labels are only meant for display; no parser in this class turns them back
		/// into IconSetType.
		/// </summary>
		internal static string IconSetToName(IconSetType iconSet)
		{
			IconSetType iconSetType = iconSet;
			string result;
			// The icon-set types are grouped roughly by icon count, but each test is independent,
			// so adding or reordering branches changes no other mapping.
			if (iconSetType == IconSetType.Arrows3)
			{
				result = "三个箭头(彩色)";
			}
			else if (iconSetType == IconSetType.ArrowsGray3)
			{
				result = "三个箭头(灰色)";
			}
			else if (iconSetType == IconSetType.Flags3)
			{
				result = "三面旗帜";
			}
			else if (iconSetType == IconSetType.Signs3)
			{
				result = "三信号灯(无边框)";
			}
			else if (iconSetType == IconSetType.Symbols3)
			{
				result = "三个符号(有圆圈)";
			}
			else if (iconSetType == IconSetType.Symbols32)
			{
				result = "三个符号(无圆圈)";
			}
			else if (iconSetType == IconSetType.TrafficLights31)
			{
				result = "三色灯(无边框)";
			}
			else if (iconSetType == IconSetType.TrafficLights32)
			{
				result = "三色灯";
			}
			else if (iconSetType == IconSetType.Arrows4)
			{
				result = "四个箭头(彩色)";
			}
			else if (iconSetType == IconSetType.ArrowsGray4)
			{
				result = "四个箭头(灰色)";
			}
			else if (iconSetType == IconSetType.Rating4)
			{
				result = "四个红绿灯";
			}
			else if (iconSetType == IconSetType.RedToBlack4)
			{
				result = "黑色梯度的红色";
			}
			else if (iconSetType == IconSetType.TrafficLights4)
			{
				result = "四色灯";
			}
			else if (iconSetType == IconSetType.Arrows5)
			{
				result = "五个箭头(彩色)";
			}
			else if (iconSetType == IconSetType.ArrowsGray5)
			{
				result = "五个箭头(灰色)";
			}
			else if (iconSetType == IconSetType.Quarters5)
			{
				result = "五个图表";
			}
			else if (iconSetType == IconSetType.Rating5)
			{
				result = "五个评级";
			}
			else if (iconSetType == IconSetType.Stars3)
			{
				result = "三星";
			}
			else if (iconSetType == IconSetType.Boxes5)
			{
				result = "五框";
			}
			else if (iconSetType == IconSetType.Triangles3)
			{
				result = "三角形";
			}
			else if (iconSetType == IconSetType.None)
			{
				result = "无";
			}
			else
			{
				// Any icon-set type without a branch gets null rather than a label, so callers
				// must handle a null result before displaying or comparing it.
				result = null;
			}
			return result;
		}
	}
}
