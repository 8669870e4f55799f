using System;
using System.Security.Cryptography.X509Certificates;

namespace Aspose.Cells.DigitalSignatures
{
	/// <summary>
	/// One digital signature of a workbook: the signer's certificate, the signer's comments, the
	/// time of signing and whether the signature proved valid.
	/// </summary>
	public class DigitalSignature
	{
		public DigitalSignature(X509Certificate2 certificate, string comments, DateTime signTime, bool isValid)
		{
			Certificate = certificate;
			Comments = comments;
			SignTime = signTime;
			IsValid = isValid;
		}

		public X509Certificate2 Certificate { get; set; }

		public string Comments { get; set; }

		public DateTime SignTime { get; set; }

		public bool IsValid { get; internal set; }
	}
}
