namespace G726B6s3KINbZZlaBy8
{
	/// <summary>
	/// The settings of a defined name that the workbook part keeps beside it.
	/// </summary>
	internal class NameExtras
	{
		internal NameExtras()
		{
		}
	}
}
