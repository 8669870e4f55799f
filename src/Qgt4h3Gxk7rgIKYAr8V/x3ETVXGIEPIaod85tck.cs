namespace Qgt4h3Gxk7rgIKYAr8V
{
	/// <summary>
	/// Reads lengths and font settings from the style text of an imported HTML element.
	/// </summary>
	internal class x3ETVXGIEPIaod85tck
	{
	}
}
