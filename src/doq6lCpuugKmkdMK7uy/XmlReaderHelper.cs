namespace doq6lCpuugKmkdMK7uy
{
	/// <summary>
	/// Helpers that move an XML reader through a part's elements.
	/// </summary>
	internal static class XmlReaderHelper
	{
	}
}
