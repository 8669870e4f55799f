namespace Aspose.Cells.DigitalSignatures
{
	/// <summary>
	/// A digital signature of a workbook.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DigitalSignature
	{
		internal DigitalSignature(System.Security.Cryptography.X509Certificates.X509Certificate2 certificate, string comments, System.DateTime signTime, bool isValid)
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
