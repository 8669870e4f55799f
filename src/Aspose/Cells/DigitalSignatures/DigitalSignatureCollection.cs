using System.Collections;

namespace Aspose.Cells.DigitalSignatures
{
	/// <summary>
	/// The digital signatures of a workbook.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public class DigitalSignatureCollection : CollectionBase
	{
		public DigitalSignatureCollection()
		{
			Runtime3.Bootstrap.Initialize();
		}
	}
}
