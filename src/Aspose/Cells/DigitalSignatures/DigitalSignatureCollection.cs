using System.Collections;

namespace Aspose.Cells.DigitalSignatures
{
	/// <summary>
	/// The digital signatures of a workbook, in the order they were added.
	/// </summary>
	public class DigitalSignatureCollection : IEnumerable
	{
		internal ArrayList drq = new ArrayList();

		public IEnumerator GetEnumerator()
		{
			return drq.GetEnumerator();
		}
	}
}
