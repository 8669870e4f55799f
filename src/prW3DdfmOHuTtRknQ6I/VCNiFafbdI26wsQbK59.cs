namespace prW3DdfmOHuTtRknQ6I
{
	/// <summary>
	/// The sizes that a binary workbook version uses.
	/// </summary>
	internal class VCNiFafbdI26wsQbK59
	{
	}
}
