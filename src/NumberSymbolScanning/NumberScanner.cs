namespace NumberSymbolScanning
{
	/// <summary>
	/// Finds the culture's symbols in a text that is parsed as a number.
	/// </summary>
	internal interface NumberScanner
	{
		int MatchCurrencySymbol(char[] chars, int index, bool backward);

		int MatchPercentSymbol(char[] chars, int index, bool backward);

		int MatchDateSeparator(char[] chars, int index);

		int MatchTimeSeparator(char[] chars, int index);
	}
}
