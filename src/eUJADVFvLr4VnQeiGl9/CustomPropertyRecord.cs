namespace eUJADVFvLr4VnQeiGl9
{
	/// <summary>
	/// The record of one custom property of a sheet.
	/// </summary>
	internal class CustomPropertyRecord : Biff2.BiffRecord
	{
		internal CustomPropertyRecord(Aspose.Cells.Properties.CustomProperty property)
		{
		}
	}
}
