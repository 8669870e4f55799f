/*
 * Converts Aspose.Cells chart option enums to and from text values, in both directions, where each
 * text value is fetched from a resource string table by numeric key. The parse methods compare the
 * input against those strings in a fixed order. They return the first match, fall back to a
 * default, or throw a CellsException with InvalidData. The to-string and name methods switch on
 * the enum and throw for any member they don't list. GetChartElementNames splits a bar-family
 * ChartType into a direction string and a grouping string, and ResolveChartType rebuilds a
 * ChartType from such strings plus a 3D flag and a shape, with IndexOfShape turning the shape into
 * a position among eight keys. Every method is static and nothing is kept between calls.
 */
using System;

using Aspose.Cells.Charts;
using Aspose.Cells;

namespace App.CellFormatting
{
	/// <summary>
	/// Provides methods for converting chart options.
	/// </summary>
	internal partial class EnumConverters
	{
		/// <summary>
		/// Tests value with string equality, which is ordinal and case-sensitive, against three
		/// table strings in order; a null or unmatched value reaches the throw.
		/// </summary>
		internal static ErrorBarDisplayType ParseErrorBarDisplayType(string value)
		{
			if (value == Resources2.StringTable.IUuZohKNx(49154))
				return ErrorBarDisplayType.Both;
			if (value == Resources2.StringTable.IUuZohKNx(49166))
				return ErrorBarDisplayType.Minus;
			if (value == Resources2.StringTable.IUuZohKNx(49180))
				return ErrorBarDisplayType.Plus;
			throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(49192));
		}

		/// <summary>
		/// Maps each of the five listed ErrorBarType members to its table string; any other value,
		/// such as an out-of-range integer cast to the enum, throws.
		/// </summary>
		internal static string ErrorBarTypeToString(ErrorBarType type)
		{
			switch (type)
			{
				case ErrorBarType.Custom:
					return Resources2.StringTable.IUuZohKNx(49324);
				case ErrorBarType.FixedValue:
					return Resources2.StringTable.IUuZohKNx(49336);
				case ErrorBarType.Percent:
					return Resources2.StringTable.IUuZohKNx(49356);
				case ErrorBarType.StDev:
					return Resources2.StringTable.IUuZohKNx(49380);
				case ErrorBarType.StError:
					return Resources2.StringTable.IUuZohKNx(49396);
				default:
					throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(49272));
			}
		}

		/// <summary>
		/// Reverses ErrorBarTypeToString but reads a separate key range, so text written by that
		/// method parses back only if the table holds equal strings under both sets of keys.
		/// </summary>
		internal static ErrorBarType ParseErrorBarType(string value)
		{
			if (value == Resources2.StringTable.IUuZohKNx(49412))
				return ErrorBarType.FixedValue;
			if (value == Resources2.StringTable.IUuZohKNx(49432))
				return ErrorBarType.Percent;
			if (value == Resources2.StringTable.IUuZohKNx(49456))
				return ErrorBarType.StDev;
			if (value == Resources2.StringTable.IUuZohKNx(49472))
				return ErrorBarType.StError;
			if (value == Resources2.StringTable.IUuZohKNx(49488))
				return ErrorBarType.Custom;
			throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(49500));
		}

		/// <summary>
		/// Maps six separator members to six table strings; any unlisted value throws.
		/// </summary>
		internal static string DataLabelSeparatorToString(DataLablesSeparatorType separator)
		{
			switch (separator)
			{
				case DataLablesSeparatorType.Auto:
					return Resources2.StringTable.IUuZohKNx(49640);
				case DataLablesSeparatorType.Space:
					return Resources2.StringTable.IUuZohKNx(49646);
				case DataLablesSeparatorType.Comma:
					return Resources2.StringTable.IUuZohKNx(49652);
				case DataLablesSeparatorType.Semicolon:
					return Resources2.StringTable.IUuZohKNx(49658);
				case DataLablesSeparatorType.Period:
					return Resources2.StringTable.IUuZohKNx(49664);
				case DataLablesSeparatorType.NewLine:
					return Resources2.StringTable.IUuZohKNx(49670);
				default:
					throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(49566));
			}
		}

		/// <summary>
		/// Uses substring search, not equality, so the first key found anywhere in value wins,
		/// checked in the order Comma, Period, Semicolon, Space, NewLine. For example, a value
		/// containing both the Period and Space strings yields Period. No match returns Comma
		/// instead of throwing, Auto is never returned, and a null value throws from IndexOf.
		/// </summary>
		internal static DataLablesSeparatorType ParseDataLabelSeparator(string value)
		{
			if (value.IndexOf(Resources2.StringTable.IUuZohKNx(49676)) != -1)
				return DataLablesSeparatorType.Comma;
			if (value.IndexOf(Resources2.StringTable.IUuZohKNx(49682)) != -1)
				return DataLablesSeparatorType.Period;
			if (value.IndexOf(Resources2.StringTable.IUuZohKNx(49688)) != -1)
				return DataLablesSeparatorType.Semicolon;
			if (value.IndexOf(Resources2.StringTable.IUuZohKNx(49694)) != -1)
				return DataLablesSeparatorType.Space;
			if (value.IndexOf(Resources2.StringTable.IUuZohKNx(49700)) != -1)
				return DataLablesSeparatorType.NewLine;
			return DataLablesSeparatorType.Comma;
		}

		/// <summary>
		/// Sorts bar and column ChartTypes into seven case blocks, and every block assigns both out
		/// strings before returning. Any other type, such as Line, throws, so callers must pass
		/// only these types; the throwing default also keeps the outs definitely assigned.
		/// </summary>
		internal static void GetChartElementNames(ChartType type, out string barDirection, out string grouping)
		{
			switch (type)
			{
				case ChartType.Column:
				case ChartType.Column3DClustered:
				case ChartType.Cone:
				case ChartType.Cylinder:
				case ChartType.Pyramid:
					barDirection = Resources2.StringTable.IUuZohKNx(49760);
					grouping = Resources2.StringTable.IUuZohKNx(49770);
					return;
				case ChartType.ColumnStacked:
				case ChartType.Column3DStacked:
				case ChartType.ConeStacked:
				case ChartType.CylinderStacked:
				case ChartType.PyramidStacked:
					barDirection = Resources2.StringTable.IUuZohKNx(49792);
					grouping = Resources2.StringTable.IUuZohKNx(49802);
					return;
				case ChartType.Column100PercentStacked:
				case ChartType.Column3D100PercentStacked:
				case ChartType.Cone100PercentStacked:
				case ChartType.Cylinder100PercentStacked:
				case ChartType.Pyramid100PercentStacked:
					barDirection = Resources2.StringTable.IUuZohKNx(49820);
					grouping = Resources2.StringTable.IUuZohKNx(49830);
					return;
				case ChartType.Bar:
				case ChartType.Bar3DClustered:
				case ChartType.ConicalBar:
				case ChartType.CylindricalBar:
				case ChartType.PyramidBar:
					barDirection = Resources2.StringTable.IUuZohKNx(49862);
					grouping = Resources2.StringTable.IUuZohKNx(49872);
					return;
				case ChartType.BarStacked:
				case ChartType.Bar3DStacked:
				case ChartType.ConicalBarStacked:
				case ChartType.CylindricalBarStacked:
				case ChartType.PyramidBarStacked:
					barDirection = Resources2.StringTable.IUuZohKNx(49894);
					grouping = Resources2.StringTable.IUuZohKNx(49904);
					return;
				case ChartType.Bar100PercentStacked:
				case ChartType.Bar3D100PercentStacked:
				case ChartType.ConicalBar100PercentStacked:
				case ChartType.CylindricalBar100PercentStacked:
				case ChartType.PyramidBar100PercentStacked:
					barDirection = Resources2.StringTable.IUuZohKNx(49922);
					grouping = Resources2.StringTable.IUuZohKNx(49932);
					return;
				case ChartType.Column3D:
				case ChartType.ConicalColumn3D:
				case ChartType.CylindricalColumn3D:
				case ChartType.PyramidColumn3D:
					barDirection = Resources2.StringTable.IUuZohKNx(49964);
					grouping = Resources2.StringTable.IUuZohKNx(49974);
					return;
				default:
					throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(49706));
			}
		}

		internal static ChartType ResolveChartType(string barDirection, string grouping, bool is3D, string shape)
		{
			// Only an exact match with this one table string counts as a column; any other
			// direction, null included, produces bar types.
			bool isColumn = barDirection == Resources2.StringTable.IUuZohKNx(49994);

			// Without the 3D flag the shape is ignored, and an unrecognised grouping falls back to
			// Bar rather than throwing.
			if (!is3D)
			{
				if (grouping == Resources2.StringTable.IUuZohKNx(50004))
					return isColumn ? ChartType.Column : ChartType.Bar;
				if (grouping == Resources2.StringTable.IUuZohKNx(50026))
					return isColumn ? ChartType.Column100PercentStacked : ChartType.Bar100PercentStacked;
				if (grouping == Resources2.StringTable.IUuZohKNx(50058))
					return isColumn ? ChartType.ColumnStacked : ChartType.BarStacked;
				return ChartType.Bar;
			}

			// Each 3D grouping looks up the shape among eight keys: index 0 picks the box form, 1
			// to 3 the cone form, 4 the cylinder and 5 to 7 the pyramid. For example, a shape
			// equal to the string at key 50140 gives index 3 and therefore ConicalColumn3D. This
			// first grouping returns column types whatever isColumn is.
			if (grouping == Resources2.StringTable.IUuZohKNx(50076))
			{
				switch (IndexOfShape(shape, 50096, 50106, 50118, 50140, 50166, 50186, 50204, 50232))
				{
					case 0:
						return ChartType.Column3D;
					case 1:
					case 2:
					case 3:
						return ChartType.ConicalColumn3D;
					case 4:
						return ChartType.CylindricalColumn3D;
					case 5:
					case 6:
					case 7:
						return ChartType.PyramidColumn3D;
					default:
						return ChartType.Bar;
				}
			}

			// Uses the same index mapping, now choosing between the column and bar forms through
			// isColumn; an unmatched or null shape gives Bar.
			if (grouping == Resources2.StringTable.IUuZohKNx(50264))
			{
				switch (IndexOfShape(shape, 50286, 50296, 50308, 50330, 50356, 50376, 50394, 50422))
				{
					case 0:
						return isColumn ? ChartType.Column3DClustered : ChartType.Bar3DClustered;
					case 1:
					case 2:
					case 3:
						return isColumn ? ChartType.Cone : ChartType.ConicalBar;
					case 4:
						return isColumn ? ChartType.Cylinder : ChartType.CylindricalBar;
					case 5:
					case 6:
					case 7:
						return isColumn ? ChartType.Pyramid : ChartType.PyramidBar;
					default:
						return ChartType.Bar;
				}
			}

			// Uses the same eight-way mapping with this grouping's own keys.
			if (grouping == Resources2.StringTable.IUuZohKNx(50454))
			{
				switch (IndexOfShape(shape, 50486, 50496, 50508, 50530, 50556, 50576, 50594, 50622))
				{
					case 0:
						return isColumn ? ChartType.Column3D100PercentStacked : ChartType.Bar3D100PercentStacked;
					case 1:
					case 2:
					case 3:
						return isColumn ? ChartType.Cone100PercentStacked : ChartType.ConicalBar100PercentStacked;
					case 4:
						return isColumn ? ChartType.Cylinder100PercentStacked : ChartType.CylindricalBar100PercentStacked;
					case 5:
					case 6:
					case 7:
						return isColumn ? ChartType.Pyramid100PercentStacked : ChartType.PyramidBar100PercentStacked;
					default:
						return ChartType.Bar;
				}
			}

			// This switch has no default, so an unmatched shape falls through to the final return
			// of Bar, as happens when no grouping matches.
			if (grouping == Resources2.StringTable.IUuZohKNx(50654))
			{
				switch (IndexOfShape(shape, 50672, 50682, 50694, 50716, 50742, 50762, 50780, 50808))
				{
					case 0:
						return isColumn ? ChartType.Column3DStacked : ChartType.Bar3DStacked;
					case 1:
					case 2:
					case 3:
						return isColumn ? ChartType.ConeStacked : ChartType.ConicalBarStacked;
					case 4:
						return isColumn ? ChartType.CylinderStacked : ChartType.CylindricalBarStacked;
					case 5:
					case 6:
					case 7:
						return isColumn ? ChartType.PyramidStacked : ChartType.PyramidBarStacked;
				}
			}

			return ChartType.Bar;
		}

		/// <summary>
		/// Returns the position of the first key whose table string equals shape, or -1 for null or
		/// no match, so with eight keys the result ranges from -1 to 7. The order of keyIds
		/// therefore fixes the case numbers ResolveChartType switches on.
		/// </summary>
		private static int IndexOfShape(string shape, params int[] keyIds)
		{
			if (shape == null)
				return -1;
			for (int i = 0; i < keyIds.Length; i++)
			{
				if (shape == Resources2.StringTable.IUuZohKNx(keyIds[i]))
					return i;
			}
			return -1;
		}

		/// <summary>
		/// The 2D and 3D variants of each area grouping map to the same string, so the name alone
		/// loses the 3D flag; ParseAreaChartType takes it back as a separate argument.
		/// </summary>
		internal static string GetAreaChartGroupName(ChartType type)
		{
			switch (type)
			{
				case ChartType.Area:
				case ChartType.Area3D:
					return Resources2.StringTable.IUuZohKNx(50896);
				case ChartType.AreaStacked:
				case ChartType.Area3DStacked:
					return Resources2.StringTable.IUuZohKNx(50916);
				case ChartType.Area100PercentStacked:
				case ChartType.Area3D100PercentStacked:
					return Resources2.StringTable.IUuZohKNx(50934);
				default:
					throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(50840));
			}
		}

		/// <summary>
		/// Tests exact equality against three strings, and an unknown grouping throws, unlike
		/// ResolveChartType, which falls back to Bar.
		/// </summary>
		internal static ChartType ParseAreaChartType(string grouping, bool is3D)
		{
			if (grouping == Resources2.StringTable.IUuZohKNx(50966))
				return is3D ? ChartType.Area3D : ChartType.Area;
			if (grouping == Resources2.StringTable.IUuZohKNx(50986))
				return is3D ? ChartType.Area3DStacked : ChartType.AreaStacked;
			if (grouping == Resources2.StringTable.IUuZohKNx(51004))
				return is3D ? ChartType.Area3D100PercentStacked : ChartType.Area100PercentStacked;
			throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(51036));
		}

		/// <summary>
		/// Line3D shares its string with Line and LineWithDataMarkers, and each marker variant
		/// shares with its plain form, so the returned name cannot tell these apart; any other type
		/// throws.
		/// </summary>
		internal static string GetLineChartGroupName(ChartType type)
		{
			switch (type)
			{
				case ChartType.LineStacked:
				case ChartType.LineStackedWithDataMarkers:
					return Resources2.StringTable.IUuZohKNx(51146);
				case ChartType.Line100PercentStacked:
				case ChartType.Line100PercentStackedWithDataMarkers:
					return Resources2.StringTable.IUuZohKNx(51164);
				case ChartType.Line:
				case ChartType.LineWithDataMarkers:
				case ChartType.Line3D:
					return Resources2.StringTable.IUuZohKNx(51196);
				default:
					throw new CellsException(ExceptionType.InvalidData, Resources2.StringTable.IUuZohKNx(51090));
			}
		}
	}
}
