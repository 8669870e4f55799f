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
        bool IsCellReference();

        /// <summary>
        /// The literal values of the source, or null when it refers to cells.
        /// </summary>
        ArrayList GetLiterals();

        /// <summary>
        /// The source in its stored binary form: the parsed reference or formula, or the literal
        /// values.
        /// </summary>
        byte[] GetStoredData();

        /// <summary>
        /// The number of values the source gives.
        /// </summary>
        int GetValueCount();

        /// <summary>
        /// What the source holds.
        /// </summary>
        CellValueKind.ValueSourceType GetSourceType();
    }
}
