namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The preset material of a three-dimensional shape.
	/// </summary>
	public enum PresetMaterialType
	{
		WarmMatte,
		LegacyMatte,
		LegacyPlastic,
		LegacyMetal,
		LegacyWireframe,
		Matte,
		Plastic,
		Metal,
		TranslucentPowder,
		Powder,
		DarkEdge,
		SoftEdge,
		Clear,
		Flat,
		SoftMetal
	}
}
