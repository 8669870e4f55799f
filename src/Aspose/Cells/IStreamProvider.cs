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

		/// <summary>
		/// Closes a stream that GetStream gave, once its file is written or read.
		/// </summary>
		void Close(string name, Stream stream);
	}
}
