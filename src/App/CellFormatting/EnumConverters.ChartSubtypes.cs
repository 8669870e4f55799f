/*
 * Converts chart-related Aspose.Cells enum values to and from text names kept in StringTable, and
 * assigns font indexes. The ToString-style methods switch on the enum and either throw a
 * CellsException with InvalidData or return null for values they do not cover. The Parse-style
 * methods compare the input with table strings and throw on no match, except ParseBar3DShape,
 * which falls back to Box. ParseMarkerType and ParseBar3DShape build their name-to-number
 * dictionaries on first use, store them in LookupCache fields and reuse them on later calls.
 * CreateFontIndex builds a font from a FontState and passes it to FindOrAddFontIndex, which reuses
 * an equal font's index or appends the new font.
 */
namespace App.CellFormatting
{
    using Aspose.Cells;
    using Aspose.Cells.Charts;
    using Caches;
    using ChartGroups;
    using FontStateTracking;
    using Model;
    using Resources2;
    using System.Collections;
    using System.Collections.Generic;

    internal partial class EnumConverters
    {
        /// <summary>
        /// Maps a line chart name to one of six line ChartType values. withMarkers decides which
        /// three names are checked, so a name from the other group, an unknown name or null all
        /// fall through to the InvalidData exception.
        /// </summary>
        internal static Aspose.Cells.Charts.ChartType GetChartType(bool withMarkers, string name)
        {
            string str;
            if (withMarkers)
            {
                if ((str = name) != null)
                {
                    // String == compares by value with ordinal rules, so the match is
                    // case-sensitive.
                    if (str == StringTable.GetString(0xC810))
                    {
                        return Aspose.Cells.Charts.ChartType.LineWithDataMarkers;
                    }
                    if (str == StringTable.GetString(0xC824))
                    {
                        return Aspose.Cells.Charts.ChartType.LineStackedWithDataMarkers;
                    }
                    if (str == StringTable.GetString(0xC836))
                    {
                        return Aspose.Cells.Charts.ChartType.Line100PercentStackedWithDataMarkers;
                    }
                }
            }
            else if ((str = name) != null)
            {
                if (str == StringTable.GetString(0xC856))
                {
                    return Aspose.Cells.Charts.ChartType.Line;
                }
                if (str == StringTable.GetString(0xC86A))
                {
                    return Aspose.Cells.Charts.ChartType.LineStacked;
                }
                if (str == StringTable.GetString(0xC87C))
                {
                    return Aspose.Cells.Charts.ChartType.Line100PercentStacked;
                }
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xC89C));
        }

        /// <summary>
        /// Turns a marker type into its table name. Only ten members have cases, so any other
        /// value, Automatic among them, reaches the throw.
        /// </summary>
        internal static string MarkerTypeToString(Aspose.Cells.Charts.ChartMarkerType markerType)
        {
            switch (markerType)
            {
                case Aspose.Cells.Charts.ChartMarkerType.Circle:
                    return StringTable.GetString(0xC938);

                case Aspose.Cells.Charts.ChartMarkerType.Dash:
                    return StringTable.GetString(0xC948);

                case Aspose.Cells.Charts.ChartMarkerType.Diamond:
                    return StringTable.GetString(0xC954);

                case Aspose.Cells.Charts.ChartMarkerType.Dot:
                    return StringTable.GetString(0xC966);

                case Aspose.Cells.Charts.ChartMarkerType.None:
                    return StringTable.GetString(0xC970);

                case Aspose.Cells.Charts.ChartMarkerType.SquarePlus:
                    return StringTable.GetString(0xC97C);

                case Aspose.Cells.Charts.ChartMarkerType.Square:
                    return StringTable.GetString(0xC988);

                case Aspose.Cells.Charts.ChartMarkerType.SquareStar:
                    return StringTable.GetString(0xC998);

                case Aspose.Cells.Charts.ChartMarkerType.Triangle:
                    return StringTable.GetString(0xC9A4);

                case Aspose.Cells.Charts.ChartMarkerType.SquareX:
                    return StringTable.GetString(0xC9B8);
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xC8FE));
        }

        /// <summary>
        /// Resolves a marker name in two steps. The cached dictionary turns the text into a number
        /// from 0 to 10, and the switch turns that number into the enum, so a new marker needs an
        /// entry in both places. Null, or a name not in the dictionary, throws InvalidData.
        /// </summary>
        internal static Aspose.Cells.Charts.ChartMarkerType ParseMarkerType(string name)
        {
            string s = null;
            if ((s = name) != null)
            {
                // The dictionary is built on the first call that has a non-null name and is stored
                // in LookupCache.MarkerTypeMap; later calls skip this block and reuse it. The
                // collection initializer calls Add, which throws ArgumentException if two of the
                // table strings are equal.
                if (LookupCache.MarkerTypeMap == null)
                {
                    Dictionary<string, int> dictionary = new Dictionary<string, int>(11) {
                        { 
                            StringTable.GetString(0xC9BE),
                            0
                        },
                        { 
                            StringTable.GetString(0xC9CE),
                            1
                        },
                        { 
                            StringTable.GetString(0xC9E0),
                            2
                        },
                        { 
                            StringTable.GetString(0xC9F4),
                            3
                        },
                        { 
                            StringTable.GetString(0xC9FA),
                            4
                        },
                        { 
                            StringTable.GetString(0xCA06),
                            5
                        },
                        { 
                            StringTable.GetString(0xCA10),
                            6
                        },
                        { 
                            StringTable.GetString(0xCA1C),
                            7
                        },
                        { 
                            StringTable.GetString(0xCA2C),
                            8
                        },
                        { 
                            StringTable.GetString(0xCA38),
                            9
                        },
                        { 
                            StringTable.GetString(0xCA44),
                            10
                        }
                    };
                    LookupCache.MarkerTypeMap = dictionary;
                }
                int num;
                // TryGetValue uses the default string comparer, which is ordinal and
                // case-sensitive, so a name that differs only in letter case misses and ends at
                // the throw.
                if (LookupCache.MarkerTypeMap.TryGetValue(s, out num))
                {
                    // A number with no case in this switch would leave it and reach the throw
                    // below.
                    switch (num)
                    {
                        case 0:
                            return Aspose.Cells.Charts.ChartMarkerType.Square;

                        case 1:
                            return Aspose.Cells.Charts.ChartMarkerType.Diamond;

                        case 2:
                            return Aspose.Cells.Charts.ChartMarkerType.Triangle;

                        case 3:
                            return Aspose.Cells.Charts.ChartMarkerType.SquareX;

                        case 4:
                            return Aspose.Cells.Charts.ChartMarkerType.SquareStar;

                        case 5:
                            return Aspose.Cells.Charts.ChartMarkerType.Dot;

                        case 6:
                            return Aspose.Cells.Charts.ChartMarkerType.Dash;

                        case 7:
                            return Aspose.Cells.Charts.ChartMarkerType.Circle;

                        case 8:
                            return Aspose.Cells.Charts.ChartMarkerType.SquarePlus;

                        case 9:
                            return Aspose.Cells.Charts.ChartMarkerType.None;

                        // Number 10 yields Automatic, which MarkerTypeToString has no case for, so
                        // this value cannot be turned back into text through that method.
                        case 10:
                            return Aspose.Cells.Charts.ChartMarkerType.Automatic;
                    }
                }
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCA56));
        }

        /// <summary>
        /// Returns the index of a font that IsSameAs reports equal to aFont. It scans the list from
        /// GetFonts in order, so the first match wins. If no font matches, it gives aFont a new
        /// index and appends it. When a match is found, aFont is neither changed nor added.
        /// </summary>
        internal static int FindOrAddFontIndex(Aspose.Cells.Font aFont, WorksheetCollection worksheets)
        {
            ArrayList list = worksheets.GetFonts();
            for (int i = 0; i < list.Count; i++)
            {
                Aspose.Cells.Font font = (Aspose.Cells.Font) list[i];
                if (font.IsSameAs(aFont))
                {
                    return font.GetIndex();
                }
            }
            // New indexes equal the list length up to four entries and then run one ahead of it.
            // With 3 fonts the new font gets 3; with 10 it gets 11. No font added here ever
            // receives index 4.
            if (list.Count > 3)
            {
                aFont.SetIndex(list.Count + 1);
            }
            else
            {
                aFont.SetIndex(list.Count);
            }
            // The font is appended after its index is set, so the count used above is the length
            // before the add.
            list.Add(aFont);
            // Returns the index just given to the new font: with 4 fonts before, this is 5. A
            // matching font found earlier instead returns that font's own stored index.
            return aFont.GetIndex();
        }

        /// <summary>
        /// Builds a fresh Font tied to worksheets and copies the tracked state onto it. It then
        /// goes through FindOrAddFontIndex, so repeated equal states share one font entry rather
        /// than each adding a new one.
        /// </summary>
        internal static int CreateFontIndex(FontState fontState, WorksheetCollection worksheets)
        {
            Aspose.Cells.Font aFont = new Aspose.Cells.Font(worksheets, null, false);
            fontState.ApplyToFont(aFont);
            return FindOrAddFontIndex(aFont, worksheets);
        }

        /// <summary>
        /// Only the four split types shown have names; any other value throws InvalidData.
        /// </summary>
        internal static string SplitTypeToString(Aspose.Cells.Charts.ChartSplitType splitType)
        {
            switch (splitType)
            {
                case Aspose.Cells.Charts.ChartSplitType.Position:
                    return StringTable.GetString(0xCADA);

                case Aspose.Cells.Charts.ChartSplitType.Value:
                    return StringTable.GetString(0xCAE4);

                case Aspose.Cells.Charts.ChartSplitType.PercentValue:
                    return StringTable.GetString(0xCAEE);

                case Aspose.Cells.Charts.ChartSplitType.Custom:
                    return StringTable.GetString(0xCB00);
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCAA2));
        }

        /// <summary>
        /// Checks five table entries in order and returns on the first match. Two separate entries
        /// both yield Position, while SplitTypeToString writes only one entry for it. Null, or text
        /// matching none of the five, throws.
        /// </summary>
        internal static Aspose.Cells.Charts.ChartSplitType ParseSplitType(string name)
        {
            string str;
            if ((str = name) != null)
            {
                if (str == StringTable.GetString(0xCB0C))
                {
                    return Aspose.Cells.Charts.ChartSplitType.Position;
                }
                if (str == StringTable.GetString(0xCB18))
                {
                    return Aspose.Cells.Charts.ChartSplitType.Custom;
                }
                if (str == StringTable.GetString(0xCB24))
                {
                    return Aspose.Cells.Charts.ChartSplitType.PercentValue;
                }
                if (str == StringTable.GetString(0xCB36))
                {
                    return Aspose.Cells.Charts.ChartSplitType.Position;
                }
                if (str == StringTable.GetString(0xCB40))
                {
                    return Aspose.Cells.Charts.ChartSplitType.Value;
                }
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCB4A));
        }

        /// <summary>
        /// Returns true for every chart type, so AreAllSeriesSupported returns true for any chart
        /// whose groups it can read.
        /// </summary>
        internal static bool IsChartTypeSupported(Aspose.Cells.Charts.ChartType chartType)
        {
            return true;
        }

        /// <summary>
        /// Walks the chart's series groups by index and stops at the first group whose chart type
        /// IsChartTypeSupported rejects. A chart with zero groups returns true.
        /// </summary>
        internal static bool AreAllSeriesSupported(Aspose.Cells.Charts.Chart chart)
        {
            ChartGroupCollection groups = chart.GetSeriesGroups();
            for (int num = 0; num < groups.Count; num++)
            {
                ChartGroup group = groups.GetGroup(num);
                Aspose.Cells.Charts.ChartType type = group.GetChartType();
                if (!IsChartTypeSupported(type))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Names the five scatter variants. Any non-scatter chart type throws InvalidData rather
        /// than returning null.
        /// </summary>
        internal static string ScatterTypeToString(Aspose.Cells.Charts.ChartType chartType)
        {
            switch (chartType)
            {
                case Aspose.Cells.Charts.ChartType.Scatter:
                    return StringTable.GetString(0xCBD0);

                case Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithDataMarker:
                    return StringTable.GetString(0xCBE8);

                case Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithoutDataMarker:
                    return StringTable.GetString(0xCC04);

                case Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithDataMarker:
                    return StringTable.GetString(0xCC14);

                case Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithoutDataMarker:
                    return StringTable.GetString(0xCC2C);
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCB92));
        }

        /// <summary>
        /// Reads a scatter name back into one of the same five chart types, checking separate table
        /// entries in order. Null or any other text throws InvalidData.
        /// </summary>
        internal static Aspose.Cells.Charts.ChartType ParseScatterType(string name)
        {
            string str;
            if ((str = name) != null)
            {
                if (str == StringTable.GetString(0xCC38))
                {
                    return Aspose.Cells.Charts.ChartType.Scatter;
                }
                if (str == StringTable.GetString(0xCC44))
                {
                    return Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithDataMarker;
                }
                if (str == StringTable.GetString(0xCC5C))
                {
                    return Aspose.Cells.Charts.ChartType.ScatterConnectedByLinesWithoutDataMarker;
                }
                if (str == StringTable.GetString(0xCC68))
                {
                    return Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithDataMarker;
                }
                if (str == StringTable.GetString(0xCC84))
                {
                    return Aspose.Cells.Charts.ChartType.ScatterConnectedByCurvesWithoutDataMarker;
                }
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCC94));
        }

        /// <summary>
        /// True only for the three radar types that RadarTypeToString can name, so checking with it
        /// first keeps a RadarTypeToString call from throwing.
        /// </summary>
        internal static bool IsRadarType(Aspose.Cells.Charts.ChartType chartType)
        {
            switch (chartType)
            {
                case Aspose.Cells.Charts.ChartType.Radar:
                    return true;

                case Aspose.Cells.Charts.ChartType.RadarWithDataMarkers:
                    return true;

                case Aspose.Cells.Charts.ChartType.RadarFilled:
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Throws InvalidData for every type that IsRadarType rejects.
        /// </summary>
        internal static string RadarTypeToString(Aspose.Cells.Charts.ChartType chartType)
        {
            switch (chartType)
            {
                case Aspose.Cells.Charts.ChartType.Radar:
                    return StringTable.GetString(0xCD04);

                case Aspose.Cells.Charts.ChartType.RadarWithDataMarkers:
                    return StringTable.GetString(0xCD18);

                case Aspose.Cells.Charts.ChartType.RadarFilled:
                    return StringTable.GetString(0xCD28);
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCCCA));
        }

        /// <summary>
        /// Null or unmatched text throws. The first matching entry wins, so the order of the three
        /// checks matters only if two table entries were equal.
        /// </summary>
        internal static Aspose.Cells.Charts.ChartType ParseRadarType(string name)
        {
            string str;
            if ((str = name) != null)
            {
                if (str == StringTable.GetString(0xCD38))
                {
                    return Aspose.Cells.Charts.ChartType.RadarWithDataMarkers;
                }
                if (str == StringTable.GetString(0xCD48))
                {
                    return Aspose.Cells.Charts.ChartType.Radar;
                }
                if (str == StringTable.GetString(0xCD5C))
                {
                    return Aspose.Cells.Charts.ChartType.RadarFilled;
                }
            }
            throw new CellsException(ExceptionType.InvalidData, StringTable.GetString(0xCD6C));
        }

        /// <summary>
        /// Sorts 3D bar and column types into four families using switch fall-through, and each
        /// family shares one table name. Any other chart type, plain 2D types included, yields null
        /// rather than an exception, so callers must handle null.
        /// </summary>
        internal static string GetShapeFamilyName(Aspose.Cells.Charts.ChartType chartType)
        {
            switch (chartType)
            {
                case Aspose.Cells.Charts.ChartType.Bar3DClustered:
                case Aspose.Cells.Charts.ChartType.Bar3DStacked:
                case Aspose.Cells.Charts.ChartType.Bar3D100PercentStacked:
                case Aspose.Cells.Charts.ChartType.Column3D:
                case Aspose.Cells.Charts.ChartType.Column3DClustered:
                case Aspose.Cells.Charts.ChartType.Column3DStacked:
                case Aspose.Cells.Charts.ChartType.Column3D100PercentStacked:
                    return StringTable.GetString(0xCD9E);

                case Aspose.Cells.Charts.ChartType.Cone:
                case Aspose.Cells.Charts.ChartType.ConeStacked:
                case Aspose.Cells.Charts.ChartType.Cone100PercentStacked:
                case Aspose.Cells.Charts.ChartType.ConicalBar:
                case Aspose.Cells.Charts.ChartType.ConicalBarStacked:
                case Aspose.Cells.Charts.ChartType.ConicalBar100PercentStacked:
                case Aspose.Cells.Charts.ChartType.ConicalColumn3D:
                    return StringTable.GetString(0xCDA8);

                case Aspose.Cells.Charts.ChartType.Cylinder:
                case Aspose.Cells.Charts.ChartType.CylinderStacked:
                case Aspose.Cells.Charts.ChartType.Cylinder100PercentStacked:
                case Aspose.Cells.Charts.ChartType.CylindricalBar:
                case Aspose.Cells.Charts.ChartType.CylindricalBarStacked:
                case Aspose.Cells.Charts.ChartType.CylindricalBar100PercentStacked:
                case Aspose.Cells.Charts.ChartType.CylindricalColumn3D:
                    return StringTable.GetString(0xCDB4);

                case Aspose.Cells.Charts.ChartType.Pyramid:
                case Aspose.Cells.Charts.ChartType.PyramidStacked:
                case Aspose.Cells.Charts.ChartType.Pyramid100PercentStacked:
                case Aspose.Cells.Charts.ChartType.PyramidBar:
                case Aspose.Cells.Charts.ChartType.PyramidBarStacked:
                case Aspose.Cells.Charts.ChartType.PyramidBar100PercentStacked:
                case Aspose.Cells.Charts.ChartType.PyramidColumn3D:
                    return StringTable.GetString(0xCDC8);
            }
            return null;
        }

        /// <summary>
        /// Names the six 3D bar shapes. Unlike the throwing conversions above, an unlisted value
        /// returns null.
        /// </summary>
        internal static string Bar3DShapeToString(Aspose.Cells.Charts.Bar3DShapeType shapeType)
        {
            switch (shapeType)
            {
                case Aspose.Cells.Charts.Bar3DShapeType.Box:
                    return StringTable.GetString(0xCDDA);

                case Aspose.Cells.Charts.Bar3DShapeType.PyramidToPoint:
                    return StringTable.GetString(0xCDE4);

                case Aspose.Cells.Charts.Bar3DShapeType.PyramidToMax:
                    return StringTable.GetString(0xCDF6);

                case Aspose.Cells.Charts.Bar3DShapeType.Cylinder:
                    return StringTable.GetString(0xCE12);

                case Aspose.Cells.Charts.Bar3DShapeType.ConeToPoint:
                    return StringTable.GetString(0xCE26);

                case Aspose.Cells.Charts.Bar3DShapeType.ConeToMax:
                    return StringTable.GetString(0xCE32);
            }
            return null;
        }

        /// <summary>
        /// Never throws for unrecognised input. Null and an unmatched name both return Box, and a
        /// matched name returns its own shape.
        /// </summary>
        internal static Aspose.Cells.Charts.Bar3DShapeType ParseBar3DShape(string name)
        {
            string s = null;
            if ((s = name) == null)
            {
                return Aspose.Cells.Charts.Bar3DShapeType.Box;
            }
            // A null name has already returned above, so only a call with real text builds this
            // dictionary. It is stored in LookupCache.Bar3DShapeMap and reused afterwards.
            if (LookupCache.Bar3DShapeMap == null)
            {
                Dictionary<string, int> dictionary = new Dictionary<string, int>(6) {
                    { 
                        StringTable.GetString(0xCE48),
                        0
                    },
                    { 
                        StringTable.GetString(0xCE52),
                        1
                    },
                    { 
                        StringTable.GetString(0xCE68),
                        2
                    },
                    { 
                        StringTable.GetString(0xCE74),
                        3
                    },
                    { 
                        StringTable.GetString(0xCE88),
                        4
                    },
                    { 
                        StringTable.GetString(0xCEA4),
                        5
                    }
                };
                LookupCache.Bar3DShapeMap = dictionary;
            }
            int num;
            if (LookupCache.Bar3DShapeMap.TryGetValue(s, out num))
            {
                // The numbers follow the alphabetical order of the enum names (0 Box, 1 ConeToMax,
                // 2 ConeToPoint, and so on), which differs from the case order in
                // Bar3DShapeToString. Adding a shape means keeping the dictionary number and this
                // switch in step.
                switch (num)
                {
                    case 0:
                        return Aspose.Cells.Charts.Bar3DShapeType.Box;

                    case 1:
                        return Aspose.Cells.Charts.Bar3DShapeType.ConeToMax;

                    case 2:
                        return Aspose.Cells.Charts.Bar3DShapeType.ConeToPoint;

                    case 3:
                        return Aspose.Cells.Charts.Bar3DShapeType.Cylinder;

                    case 4:
                        return Aspose.Cells.Charts.Bar3DShapeType.PyramidToMax;

                    case 5:
                        return Aspose.Cells.Charts.Bar3DShapeType.PyramidToPoint;
                }
            }
            // Reached when the name is not in the dictionary, so unknown text becomes Box without
            // any error.
            return Aspose.Cells.Charts.Bar3DShapeType.Box;
        }
    }
}
