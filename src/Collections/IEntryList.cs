/*
 * Declares a counted, indexable list that cell entries can be appended to.
 */
namespace Collections
{
    internal interface IEntryList
    {
        int Count { get; }
        SeriesItemEntries.CellEntry this[int index] { get; }
        void Add(SeriesItemEntries.CellEntry pwptShape);
    }
}
