using System.IO;
using System.Xml;

namespace XmlReaderNavigation
{
	/// <summary>
	/// Helpers that move an XML reader through a part's elements.
	/// </summary>
	internal static class XmlReaderHelper
	{
		/// <summary>
		/// Moves to the next child element of the element being read and returns true; at the
		/// parent's end tag it reads past that tag and returns false, as it does at the end of the
		/// document. Text, whitespace and comments between the children are passed over.
		/// </summary>
		internal static bool MoveToNextElement(XmlReader reader)
		{
			while (!reader.EOF)
			{
				XmlNodeType type = reader.MoveToContent();
				if (type == XmlNodeType.Element)
					return true;
				if (type == XmlNodeType.EndElement)
				{
					reader.ReadEndElement();
					return false;
				}
				if (reader.EOF)
					return false;
				reader.Skip();
			}
			return false;
		}

		internal static bool MoveToNextChild(XmlReader reader)
		{
			return MoveToNextElement(reader);
		}

		internal static bool ReadToNextElement(XmlReader reader)
		{
			return MoveToNextElement(reader);
		}

		internal static bool MSp9pTp4w(XmlReader reader)
		{
			return MoveToNextElement(reader);
		}

		/// <summary>
		/// The node's markup, kept so that it can be written back unchanged.
		/// </summary>
		internal static string GetOuterXml(XmlNode node)
		{
			return node.OuterXml;
		}

		/// <summary>
		/// A reader over the named part of the package, or null when the package has no such part.
		/// </summary>
		internal static XmlTextReader Open(PackageArchives.PackageArchive archive, string path)
		{
			PackageArchiveEntries.ArchiveEntry entry = archive.f60nenXeL(path);
			if (entry == null)
				return null;
			Stream stream = archive.CTA6OEGO5(entry);
			return new XmlTextReader(stream);
		}

		internal static XmlTextReader GetXmlReader(PackageArchives.PackageArchive archive, string path)
		{
			return Open(archive, path);
		}

		internal static XmlTextReader C5Os8pMZf(PackageArchives.PackageArchive archive, string path)
		{
			return Open(archive, path);
		}
	}
}
