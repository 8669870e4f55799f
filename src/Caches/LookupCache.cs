using System.Collections.Generic;

namespace Caches
{
    /// <summary>
    /// The lazily built name-to-index tables that the engine's lookups share. Each table is null
    /// until the lookup that owns it first builds it.
    /// </summary>
    internal static class LookupCache
    {
        internal static Dictionary<string, int> afqKyVRf03;
        internal static Dictionary<string, int> ahmIqMqRGw;
        internal static Dictionary<string, int> aph;
        internal static Dictionary<string, int> apz;
        internal static Dictionary<string, int> ArrowheadStyleIndexes;
        internal static Dictionary<string, int> BackgroundTypes;
        internal static Dictionary<string, int> Bar3DShapeMap;
        internal static Dictionary<string, int> BevelPresetIndex;
        internal static Dictionary<string, int> byCKRPhqXB;
        internal static Dictionary<string, int> CellBorderTypes;
        internal static Dictionary<string, int> CellInfoProperties;
        internal static Dictionary<string, int> CellInfoTypes;
        internal static Dictionary<string, int> ConsolidationFunctionNames;
        internal static Dictionary<string, int> ConstantCodes;
        internal static Dictionary<string, int> cWhKXQe72D;
        internal static Dictionary<string, int> DataDisplayFormatNames;
        internal static Dictionary<string, int> dbaKm490pC;
        internal static Dictionary<string, int> DkbNJaUhLh;
        internal static Dictionary<string, int> DynamicFilterTypes;
        internal static Dictionary<string, int> ElementNames;
        internal static Dictionary<string, int> ELkKxsiApY;
        internal static Dictionary<string, int> ErrorCodeIndex;
        internal static Dictionary<string, int> ERsYQGCHSC;
        internal static Dictionary<string, int> f51YiyKCaG;
        internal static Dictionary<string, int> FillPatternIndex;
        internal static Dictionary<string, int> FilterOperatorTypes;
        internal static Dictionary<string, int> FormatConditionValueTypeMap;
        internal static Dictionary<string, int> FqjKh4oBiN;
        internal static Dictionary<string, int> FunctionCodes;
        internal static Dictionary<string, int> FunctionIndex;
        internal static Dictionary<string, int> FunctionIndexes;
        internal static Dictionary<string, int> h6vKHtVtG7;
        internal static Dictionary<string, int> hdGKMHkDHy;
        internal static Dictionary<string, int> HeaderIndex;
        internal static Dictionary<string, int> hIk3pFgq2e;
        internal static Dictionary<string, int> IconSetTypeMap;
        internal static Dictionary<string, int> IKfYxGBouw;
        internal static Dictionary<string, int> Index2;
        internal static Dictionary<string, int> InfoFunctionIndex;
        internal static Dictionary<string, int> KoiKVO9qnU;
        internal static Dictionary<string, int> lF4FIJRYXJ;
        internal static Dictionary<string, int> LightRigLookup;
        internal static Dictionary<string, int> MarkerOptions;
        internal static Dictionary<string, int> MarkerTypeMap;
        internal static Dictionary<string, int> MaterialPresetIndex;
        internal static Dictionary<string, int> MvRKq3wlol;
        internal static Dictionary<string, int> Ne2KGuFn9V;
        internal static Dictionary<string, int> nPDK6ZwMTT;
        internal static Dictionary<string, int> OperatorTypes;
        internal static Dictionary<string, int> q0cKfU7QmT;
        internal static Dictionary<string, int> RectangleAlignmentTypes;
        internal static Dictionary<string, int> SchemeKindLookup;
        internal static Dictionary<string, int> SFqKE4GEx7;
        internal static Dictionary<string, int> sHlKdNwA1b;
        internal static Dictionary<string, int> SubtotalTypeNames;
        internal static Dictionary<string, int> Symbols;
        internal static Dictionary<string, int> tB8Ki5byQc;
        internal static Dictionary<string, int> TextAlignmentNames;
        internal static Dictionary<string, int> TextAlignmentTypes;
        internal static Dictionary<string, int> TimePeriodTypeMap;
        internal static Dictionary<string, int> vQBF2UIqvv;
        internal static Dictionary<string, int> Yp2FKrjxSt;
    }
}
