namespace VC475P5WsJFyvL9lgLK
{
	/// <summary>
	/// An item of a pivot axis: the indexes of its field items and its kind.
	/// </summary>
	internal class PivotFieldItem
	{
	}
}
