namespace FontScriptPositions
{
	/// <summary>
	/// The script position of a font: normal, superscript or subscript.
	/// </summary>
	internal enum ScriptPosition
	{
		Default,
		Superscript,
		Subscript
	}
}
