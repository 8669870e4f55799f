namespace an
{
	/// <summary>
	/// A record that carries the shape data kept from the loaded sheet.
	/// </summary>
	internal class ShapeBlockRecord : Biff2.BiffRecord
	{
	}
}
