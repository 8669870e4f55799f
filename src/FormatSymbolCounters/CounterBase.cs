namespace FormatSymbolCounters
{
    /// <summary>
    /// Base of the counters of a number format's symbols.
    /// </summary>
    internal class CounterBase
    {
        /// <summary>
        /// The number of digit places a number may take once its affix text (and its sign, when
        /// negative) is placed; the base counts the places that the culture gives.
        /// </summary>
        internal virtual int CountDigitPlaces(string affixText, bool negative)
        {
            return NumberFormatCultures.CultureHost.method_0().method_13();
        }
    }
}
