namespace GradientShadeTypes
{
	/// <summary>
	/// The shape of a gradient's shading.
	/// </summary>
	internal enum GradientShadeType
	{
		Linear,
		Rectangular,
		Radial
	}
}
