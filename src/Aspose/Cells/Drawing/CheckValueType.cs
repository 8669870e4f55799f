namespace Aspose.Cells.Drawing
{
	/// <summary>
	/// The state of a check box.
	/// </summary>
	public enum CheckValueType
	{
		Unchecked = 0,
		Checked = 1,
		Mixed = 2,
		UnChecked = Unchecked
	}
}
