namespace Xcq0Sa49JTLp4tlDjVk
{
	/// <summary>
	/// Reads a value through a dotted member path.
	/// </summary>
	internal static class PropertyPath
	{
	}
}
