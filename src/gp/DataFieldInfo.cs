namespace gp
{
	/// <summary>
	/// The summary settings of a data field: its function, display format and base field and item.
	/// </summary>
	internal class DataFieldInfo
	{
	}
}
