namespace Shapes.Properties
{
	/// <summary>
	/// One entry of a shape's property table.
	/// </summary>
	internal class zh
	{
	}
}
