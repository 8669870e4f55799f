namespace sg6bUyCc4P9C9k8mHwt
{
	/// <summary>
	/// Finds the preset path builder of a render mode.
	/// </summary>
	internal static class eKSE7cCRsmnDIdNSRTK
	{
	}
}
