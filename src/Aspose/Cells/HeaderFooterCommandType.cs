namespace Aspose.Cells
{
	/// <summary>
	/// The kind of one command of a page header or footer.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum HeaderFooterCommandType
	{
		CurrentDate,
		CurrentPage,
		CurrentTime,
		FileName,
		FilePath,
		Pagecount,
		Picture,
		SheetName,
		Text
	}
}
