using System.IO;

namespace Aspose.Cells
{
	/// <summary>
	/// Gives the streams of the files that an HTML export writes or an HTML import reads beside
	/// the main file. The provider may change the stream's name through the ref argument.
	/// </summary>
	[System.Runtime.InteropServices.ComVisible(true)]
	public interface IStreamProvider
	{
		Stream GetStream(ref string name, string path);
	}
}
