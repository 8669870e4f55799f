namespace Resources
{
	/// <summary>
	/// The handle of a loaded resource.
	/// </summary>
	internal class ResourceHandle
	{
	}
}
