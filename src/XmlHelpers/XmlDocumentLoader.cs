using System.IO;
using System.Xml;

namespace XmlHelpers
{
    /// <summary>
    /// Loads XML documents for the readers and writers.
    /// </summary>
    internal static class XmlDocumentLoader
    {
        private static XmlDocument Load(XmlTextReader reader)
        {
            reader.XmlResolver = null;
            reader.DtdProcessing = DtdProcessing.Ignore;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.PreserveWhitespace = true;
            document.Load(reader);
            return document;
        }

        internal static XmlDocument Load(Stream stream)
        {
            return Load(new XmlTextReader(stream));
        }

        internal static XmlDocument Load(string xml)
        {
            return Load(new XmlTextReader(new StringReader(xml)));
        }

        internal static XmlDocument LoadXml(string xml)
        {
            return Load(xml);
        }

        internal static XmlDocument LoadDocument(Stream stream)
        {
            return Load(stream);
        }

        /// <summary>
        /// A drawing part is read without namespaces, so that its elements are found by their
        /// prefixed names (such as xdr:col), whatever namespaces the prefixes stand for.
        /// </summary>
        internal static XmlDocument LoadDrawingDocument(Stream stream)
        {
            XmlTextReader reader = new XmlTextReader(stream);
            reader.Namespaces = false;
            return Load(reader);
        }

        internal static XmlElement GetRoot(XmlDocument document)
        {
            return document.DocumentElement;
        }

        /// <summary>
        /// The markup of the document's root element, without the XML declaration.
        /// </summary>
        internal static string GetRootXml(XmlDocument document)
        {
            return document.DocumentElement.OuterXml;
        }

        internal static XmlAttribute GetAttribute(XmlElement element, string localName, string namespaceUri)
        {
            return element.GetAttributeNode(localName, namespaceUri);
        }

        /// <summary>
        /// The attribute of the given (prefixed) name.
        /// </summary>
        internal static XmlAttribute GetNamedAttribute(XmlElement element, string name)
        {
            return element.Attributes[name];
        }

        internal static XmlAttribute GetAttribute(XmlElement element, string name)
        {
            return GetNamedAttribute(element, name);
        }

        internal static string GetInnerText(XmlElement element)
        {
            return element.InnerText;
        }

        /// <summary>
        /// Sets the element's text.
        /// </summary>
        internal static void SetInnerText(XmlNode element, string text)
        {
            element.InnerText = text;
        }

        /// <summary>
        /// A fill element with no child elements gives no fill.
        /// </summary>
        internal static bool IsEmptyFill(XmlElement element)
        {
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The elements of the given name below an element of a drawing read without namespaces.
        /// </summary>
        internal static XmlNodeList SelectNodes(XmlElement element, string name, string rootPath)
        {
            return element.GetElementsByTagName(name);
        }

        /// <summary>
        /// Puts a node into a parent before one of its children.
        /// </summary>
        internal static void InsertBefore(XmlNode parent, XmlNode node, XmlNode before)
        {
            parent.InsertBefore(node, before);
        }

        /// <summary>
        /// Adds markup to the end of an element's content; its prefixes are read in the element's
        /// scope.
        /// </summary>
        internal static void AppendMarkup(XmlNode element, string markup)
        {
            element.InnerXml = element.InnerXml + markup;
        }

        /// <summary>
        /// Moves the reader to the next child element, past text and comments; false at the
        /// parent's end tag or at the end of the input.
        /// </summary>
        internal static bool MoveToNextChild(XmlTextReader reader)
        {
            while (!reader.EOF)
            {
                reader.MoveToContent();
                if (reader.NodeType == XmlNodeType.Element)
                {
                    return true;
                }
                if (reader.NodeType == XmlNodeType.EndElement || reader.EOF)
                {
                    return false;
                }
                reader.Skip();
            }
            return false;
        }
    }
}
