namespace kfqPjL5uraoc7sIrSjM
{
	/// <summary>
	/// The styles that a cell gets once its conditional formats are applied.
	/// </summary>
	internal class ConditionalFormatResult
	{
	}
}
