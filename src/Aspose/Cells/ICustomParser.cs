namespace Aspose.Cells
{
	/// <summary>
	/// Turns the text of an imported cell into a value, and gives the number format that the
	/// value is shown with.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface ICustomParser
	{
		object ParseObject(string value);

		string GetFormat();
	}
}
