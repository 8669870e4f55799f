/*
 * Declares a callback type taking a string named chart and a Stream.
 */
using System.IO;

namespace Callbacks
{
	internal delegate void WriteHandler(string chart, Stream stream);
}
