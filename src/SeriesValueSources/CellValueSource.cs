using System.Collections;

namespace SeriesValueSources
{
    /// <summary>
    /// The values of a series, error bar or label: a cell range, a formula or literal values.
    /// </summary>
    internal interface CellValueSource
    {
        /// <summary>
        /// The source refers to worksheet cells.
        /// </summary>
        bool imethod_0();

        /// <summary>
        /// The literal values of the source, or null when it refers to cells.
        /// </summary>
        ArrayList imethod_2();

        /// <summary>
        /// The source in its stored binary form: the parsed reference or formula, or the literal
        /// values.
        /// </summary>
        byte[] imethod_4();

        /// <summary>
        /// The number of values the source gives.
        /// </summary>
        int imethod_11();

        /// <summary>
        /// What the source holds.
        /// </summary>
        CellValueKind.ValueSourceType imethod_13();
    }
}
