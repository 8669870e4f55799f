namespace ConditionalFormatResults
{
	/// <summary>
	/// The styles that a cell gets once its conditional formats are applied.
	/// </summary>
	internal class ConditionalFormatResult
	{
		/// <summary>
		/// The style of the cell with its conditional formats applied.
		/// </summary>
		internal Aspose.Cells.Style BnoZQKGn4;

		/// <summary>
		/// The style of the conditional format that applies to the cell; null when none does.
		/// </summary>
		internal Aspose.Cells.Style O2WNIQFKr;
	}
}
