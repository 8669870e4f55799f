namespace NameModels
{
	/// <summary>
	/// A name defined in an external or add-in workbook that a link points to.
	/// </summary>
	internal class Cell2
	{
		internal Cell2(LinkModel.LinkTarget link)
		{
		}
	}
}
