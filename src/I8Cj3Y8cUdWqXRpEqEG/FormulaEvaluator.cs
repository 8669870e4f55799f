namespace I8Cj3Y8cUdWqXRpEqEG
{
	/// <summary>
	/// Moves and checks the cell references of stored formulas when cells are inserted, deleted or copied.
	/// </summary>
	internal static class FormulaEvaluator
	{
	}
}
