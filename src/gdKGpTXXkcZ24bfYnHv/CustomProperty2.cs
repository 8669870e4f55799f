namespace gdKGpTXXkcZ24bfYnHv
{
	/// <summary>
	/// A custom property or named part of a workbook package.
	/// </summary>
	internal class CustomProperty2
	{
		internal CustomProperty2()
		{
		}
	}
}
