namespace MacroSheets
{
	/// <summary>
	/// Reads the charts of a macro sheet.
	/// </summary>
	internal class MacroSheetChartReader
	{
		internal MacroSheetChartReader(UmCipL9NiXICDjpC1tn.SheetContext sheet, string path)
		{
		}
	}
}
