namespace Aspose.Cells
{
	/// <summary>
	/// The direction in which cells move when a range is inserted or deleted.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public enum ShiftType
	{
		Down,
		Left,
		None,
		Right,
		Up
	}
}
