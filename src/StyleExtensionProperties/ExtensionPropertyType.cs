namespace StyleExtensionProperties
{
	/// <summary>
	/// The properties of a style's extension entries; each value is the property type stored in the
	/// workbook file.
	/// </summary>
	internal enum ExtensionPropertyType
	{
		ForegroundColor = 4,
		BackgroundColor = 5,
		GradientFill = 6,
		TopBorderColor = 7,
		BottomBorderColor = 8,
		LeftBorderColor = 9,
		RightBorderColor = 10,
		DiagonalBorderColor = 11,
		TextColor = 13,
		FontScheme = 14,
		Indent = 15,
		FontSuperSubScript
	}
}
