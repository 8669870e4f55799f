using System.IO;
using System.Text;
using System.Xml;

namespace XmlReaderFactoryHost
{
    /// <summary>
    /// Creates the XML readers of the package readers.
    /// </summary>
    internal static class XmlReaderFactory
    {
        /// <summary>
        /// A reader over a part: no outside entities are fetched, and whitespace is kept only
        /// where it is significant, so that text kept with xml:space stays whole.
        /// </summary>
        internal static XmlTextReader CreateReader(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            reader.XmlResolver = null;
            reader.DtdProcessing = DtdProcessing.Ignore;
            reader.WhitespaceHandling = WhitespaceHandling.Significant;
            return reader;
        }

        internal static XmlTextReader Create(Stream stream)
        {
            return CreateReader(stream);
        }

        internal static XmlTextReader CreateFragmentReader(string xml, XmlNodeType type, XmlParserContext context)
        {
            XmlTextReader reader = new XmlTextReader(xml, type, context);
            reader.XmlResolver = null;
            return reader;
        }

        /// <summary>
        /// Starts a part of the given name in the package and hands back a writer of UTF-8 XML
        /// into it. The writer is flushed, not closed, so that the package stays open.
        /// </summary>
        internal static XmlTextWriter CreatePartWriter(string partName, Packaging.PackageArchive archive)
        {
            archive.kuhuTsZSe(partName);
            return new XmlTextWriter(archive, new UTF8Encoding(false));
        }
    }
}
