namespace aIeRfmFlN9GT4m4GVFG
{
	/// <summary>
	/// The header and footer record of a sheet's page setup.
	/// </summary>
	internal class HeaderFooterRecord : Biff2.BiffRecord
	{
	}
}
