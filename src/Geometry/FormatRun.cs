namespace Geometry
{
	/// <summary>
	/// Value type, so assignment copies X and Y. default(FormatRun) is (0, 0).
	/// </summary>
	internal struct FormatRun
	{
		internal int X;

		internal int Y;
	}
}
