namespace Aspose.Cells
{
	/// <summary>
	/// Options for copying shapes, formulas and formatting.
	/// </summary>
	public class CopyOptions
	{
		internal CopyOptions(bool copyFormula)
		{
		}
	}
}
