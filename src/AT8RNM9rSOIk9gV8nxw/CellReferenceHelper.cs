namespace AT8RNM9rSOIk9gV8nxw
{
	/// <summary>
	/// Reads the row and column of a cell name such as "B3".
	/// </summary>
	internal class CellReferenceHelper
	{
	}
}
