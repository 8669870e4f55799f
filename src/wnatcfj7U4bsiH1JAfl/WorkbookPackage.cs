namespace wnatcfj7U4bsiH1JAfl
{
	/// <summary>
	/// The package parts that a workbook's links are cleaned in.
	/// </summary>
	internal class WorkbookPackage
	{
	}
}
