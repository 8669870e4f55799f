namespace hq
{
	/// <summary>
	/// Writes the script of a multi-sheet HTML page that selects the active sheet.
	/// </summary>
	internal class ScriptWriter
	{
	}
}
