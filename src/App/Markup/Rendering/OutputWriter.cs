/*
 * Writes strings to a package archive stream as UTF-8 bytes and flushes after every write. It also
 * carries a Prefix string that markup nodes set.
 */
using System.Text;
using Packaging;

namespace App.Markup.Rendering
{
    internal class OutputWriter
    {
        internal Packaging.PackageArchive Stream;
        internal string Prefix;

        internal OutputWriter(Packaging.PackageArchive stream)
        {
            Prefix = "";
            Stream = stream;
        }

        internal void WriteText(string text)
        {
            byte[] bytes = System.Text.Encoding.UTF8.GetBytes(text);
            Stream.Write(bytes, 0, bytes.Length);
            Stream.Flush();
        }
    }
}
