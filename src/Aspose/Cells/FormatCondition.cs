namespace Aspose.Cells
{
	/// <summary>
	/// One conditional formatting rule.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class FormatCondition
	{
		internal FormatCondition(FormatConditionCollection conditions)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
