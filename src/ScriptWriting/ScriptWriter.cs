namespace ScriptWriting
{
	/// <summary>
	/// Writes the script of a multi-sheet HTML page that selects the active sheet.
	/// </summary>
	internal class ScriptWriter
	{
		/// <summary>
		/// Writes the script statement that names the sheet shown first (zero-based, as the tab
		/// list counts).
		/// </summary>
		internal static void Write(HtmlWriting.HtmlWriter writer, int activeSheetIndex)
		{
			writer.WriteIndented("var c_lDefaultTab=" + App.CellFormatting.EnumConverters.FormatInt(activeSheetIndex) + ";");
			writer.WriteNewLine();
		}
	}
}
