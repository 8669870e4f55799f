namespace oZVXVTN9NVa07wb3k7ls
{
	/// <summary>
	/// The set of document properties that a property belongs to.
	/// </summary>
	internal class PropertyContainer
	{
	}
}
