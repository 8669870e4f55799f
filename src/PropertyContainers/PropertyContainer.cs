namespace PropertyContainers
{
	/// <summary>
	/// The set of document properties that a property belongs to.
	/// </summary>
	internal class PropertyContainer
	{
	}
}
