namespace Aspose.Cells
{
	/// <summary>
	/// The format conditions that apply to one set of cell areas.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FormatConditionCollection
	{
		internal FormatConditionCollection(ConditionalFormattingCollection formattings)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
