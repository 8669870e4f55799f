using System.IO;
using System.Text;
using Aspose.Cells;

namespace d6cvrrDloUvKsvqPl3a
{
	/// <summary>
	/// Parses an HTML document from a file or a stream into a workbook.
	/// </summary>
	internal class HtmlDocumentLoader
	{
		internal HtmlDocumentLoader(string path, Workbook workbook, HTMLLoadOptions options, Encoding encoding)
		{
		}

		internal HtmlDocumentLoader(string path, Workbook workbook, Encoding encoding)
		{
		}

		internal HtmlDocumentLoader(Stream stream, Workbook workbook, HTMLLoadOptions options, Encoding encoding)
		{
		}
	}
}
