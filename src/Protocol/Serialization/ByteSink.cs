/*
 * Appends byte arrays to a ByteStream created in the constructor and forwards length queries to
 * that stream.
 */
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Web;
using System.Windows.Forms;

namespace Protocol.Serialization
{
    internal class ByteSink
    {
        private ByteStream stream;

        public void Write(byte[] data)
        {
            // Writes the whole array, from offset 0 for data.Length bytes.
            stream.Write(data, 0, data.Length);
        }

        internal long GetLength() => stream.GetLength();

        public ByteSink()
        {
            stream = new ByteStream();
        }
    }
}
