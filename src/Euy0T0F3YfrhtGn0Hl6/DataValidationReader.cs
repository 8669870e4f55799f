namespace Euy0T0F3YfrhtGn0Hl6
{
	/// <summary>
	/// The record of one data validation rule of a sheet.
	/// </summary>
	internal class DataValidationReader : Biff2.BiffRecord
	{
		internal DataValidationReader(Aspose.Cells.Worksheet sheet)
		{
		}
	}
}
