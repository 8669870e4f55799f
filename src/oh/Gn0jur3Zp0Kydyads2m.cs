using VC475P5WsJFyvL9lgLK;

namespace oh
{
	/// <summary>
	/// The record of an axis item of the area that a calculated item's formula applies to.
	/// </summary>
	internal class Gn0jur3Zp0Kydyads2m
	{
		internal Gn0jur3Zp0Kydyads2m(PivotFieldItem item)
		{
		}
	}
}
