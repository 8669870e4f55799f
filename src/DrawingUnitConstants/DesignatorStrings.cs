namespace DrawingUnitConstants
{
    /// <summary>
    /// Unit and designator constants of drawings.
    /// </summary>
    internal static class DesignatorStrings
    {
        /// <summary>English metric units in a point (914400 to the inch).</summary>
        internal const double EmuPerPoint = 12700.0;

        /// <summary>Drawing angles are kept in 60000ths of a degree.</summary>
        internal const int AngleUnit = 60000;

        /// <summary>Drawing percentages (scales, opacities) are kept in 1000ths of a percent.</summary>
        internal const int PercentUnit = 100000;

        /// <summary>The whole of a colour modifier's scale (100% in 1000ths of a percent).</summary>
        internal const int e67qKlbUO = 100000;

        /// <summary>A shared boxed zero for cell values read as 0.</summary>
        internal static readonly object bck = 0.0;

        /// <summary>The value of an omitted argument of a formula function: zero.</summary>
        internal static readonly object bcl = 0.0;

        /// <summary>Shared boxed booleans for cell values: false and true.</summary>
        internal static readonly object cxnL540hl = false;

        internal static readonly object g5yuDPmeE = true;

        /// <summary>
        /// The localized morning and afternoon designators of a number format ("上午/下午"), whose
        /// first characters the date format reader compares.
        /// </summary>
        internal const string ht6N2UlnT = "上午";

        internal const string DdjZACZMU = "下午";
    }
}
