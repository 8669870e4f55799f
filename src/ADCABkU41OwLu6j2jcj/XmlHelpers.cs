using System;
using System.Collections;
using System.Text;
using System.Xml;

namespace ADCABkU41OwLu6j2jcj
{
	/// <summary>
	/// Attribute reading and canonicalization of XML text for signing and verifying signatures.
	/// </summary>
	/// <remarks>
	/// The canonical form is that of XML canonicalization without comments: no declaration,
	/// every element written with a start and an end tag, namespace declarations (only those not
	/// already in force) before the attributes, both in sorted order, and text and attribute
	/// values escaped the same way whatever their source form. SyncRoot holds the namespace
	/// declarations in force while an element is written (prefix to URI); it is shared, so a
	/// caller locks it and calls Reset before canonicalizing.
	/// </remarks>
	internal static class XmlHelpers
	{
		internal static readonly Hashtable SyncRoot = new Hashtable();

		internal static Hashtable jEWPNxwqi
		{
			get { return SyncRoot; }
		}

		internal static void Reset()
		{
			SyncRoot.Clear();
		}

		internal static void CQwZ5geXo()
		{
			Reset();
		}

		/// <summary>
		/// The value of the named attribute, or null when the node has no such attribute.
		/// </summary>
		internal static string GetAttribute(XmlNode node, string name)
		{
			if (node.Attributes == null)
			{
				return null;
			}
			XmlAttribute attribute = node.Attributes[name];
			return attribute == null ? null : attribute.Value;
		}

		/// <summary>
		/// The value of the named attribute, or an empty string when the node has none.
		/// </summary>
		internal static string drt(XmlNode node, string name)
		{
			return GetAttribute(node, name) ?? "";
		}

		/// <summary>
		/// Appends the canonical form of the XML text to result.
		/// </summary>
		internal static void Canonicalize(string text, ref string result)
		{
			StringBuilder builder = new StringBuilder(result);
			WriteNode(Parse(text), builder);
			result = builder.ToString();
		}

		/// <summary>
		/// Appends the canonical form of the element to result.
		/// </summary>
		internal static void pJ9uQXQ7t(XmlElement element, ref string result)
		{
			Canonicalize(element.OuterXml, ref result);
		}

		/// <summary>
		/// The canonical form of the signed info, under the lock.
		/// </summary>
		internal static string QsgSkR4uy(System.Security.Cryptography.Xml.SignedInfo signedInfo)
		{
			string result = "";
			lock (SyncRoot)
			{
				Reset();
				pJ9uQXQ7t(signedInfo.GetXml(), ref result);
			}
			return result;
		}

		/// <summary>
		/// Appends to result the canonical form of the package part that the reference text
		/// names, after the reference's transforms: where the reference lists the ids of the
		/// relationships to sign (the elements three levels below it), only the children of the
		/// part's root that carry one of those ids are kept, in the order of the ids.
		/// </summary>
		internal static void CanonicalizeManifest(string reference, ref string result, PackageArchives.PackageArchive archive)
		{
			XmlElement referenceElement = Parse(reference).DocumentElement;
			string uri = referenceElement.Attributes.Count > 0 ? referenceElement.Attributes[0].Value : "";
			int start = uri.Length > 0 && uri[0] == '/' ? 1 : 0;
			int end = uri.IndexOf('?');
			string name = uri.Substring(start, (end < 0 ? uri.Length : end) - start);
			XmlDocument part = new XmlDocument();
			part.XmlResolver = null;
			part.PreserveWhitespace = true;
			part.Load(archive.OpenEntry(archive.GetEntry(name)));
			SortedList selected = new SortedList(StringComparer.Ordinal);
			foreach (XmlNode transforms in referenceElement.ChildNodes)
			{
				foreach (XmlNode transform in transforms.ChildNodes)
				{
					foreach (XmlNode item in transform.ChildNodes)
					{
						if (item is XmlElement && item.Attributes.Count > 0)
						{
							selected[item.Attributes[0].Value] = null;
						}
					}
				}
			}
			XmlElement root = part.DocumentElement;
			if (selected.Count > 0)
			{
				XmlElement kept = (XmlElement)root.CloneNode(false);
				foreach (XmlNode child in root.ChildNodes)
				{
					if (child.Attributes == null)
					{
						continue;
					}
					foreach (XmlAttribute attribute in child.Attributes)
					{
						if (selected.ContainsKey(attribute.Value) && selected[attribute.Value] == null)
						{
							selected[attribute.Value] = child;
							break;
						}
					}
				}
				foreach (XmlNode child in selected.Values)
				{
					if (child != null)
					{
						kept.AppendChild(child.CloneNode(true));
					}
				}
				root = kept;
			}
			StringBuilder builder = new StringBuilder(result);
			WriteNode(root, builder);
			result = builder.ToString();
		}

		private static XmlDocument Parse(string text)
		{
			XmlDocument document = new XmlDocument();
			document.XmlResolver = null;
			document.PreserveWhitespace = true;
			document.LoadXml(text);
			return document;
		}

		private static void WriteNode(XmlNode node, StringBuilder builder)
		{
			switch (node.NodeType)
			{
				case XmlNodeType.Document:
				case XmlNodeType.EntityReference:
					foreach (XmlNode child in node.ChildNodes)
					{
						if (node.NodeType == XmlNodeType.EntityReference || child.NodeType == XmlNodeType.Element || child.NodeType == XmlNodeType.ProcessingInstruction)
						{
							WriteNode(child, builder);
						}
					}
					break;
				case XmlNodeType.Element:
					WriteElement((XmlElement)node, builder);
					break;
				case XmlNodeType.Text:
				case XmlNodeType.CDATA:
				case XmlNodeType.Whitespace:
				case XmlNodeType.SignificantWhitespace:
					builder.Append(Escape(node.Value, false));
					break;
				case XmlNodeType.ProcessingInstruction:
					builder.Append("<?").Append(node.Name);
					if (node.Value.Length > 0)
					{
						builder.Append(' ').Append(node.Value);
					}
					builder.Append("?>");
					break;
			}
		}

		private static void WriteElement(XmlElement element, StringBuilder builder)
		{
			SortedList declarations = new SortedList(StringComparer.Ordinal);
			SortedList attributes = new SortedList(StringComparer.Ordinal);
			foreach (XmlAttribute attribute in element.Attributes)
			{
				if (attribute.Name == "xmlns" || attribute.Prefix == "xmlns")
				{
					string prefix = attribute.Prefix == "xmlns" ? attribute.LocalName : "";
					string inForce = (string)SyncRoot[prefix];
					// An empty default namespace is declared only to undo one that is in force.
					if (inForce != attribute.Value && (attribute.Value.Length > 0 || inForce != null && inForce.Length > 0))
					{
						declarations[prefix] = attribute;
					}
				}
				else
				{
					attributes[attribute.NamespaceURI + " " + attribute.LocalName] = attribute;
				}
			}
			Hashtable previous = new Hashtable();
			builder.Append('<').Append(element.Name);
			foreach (DictionaryEntry entry in declarations)
			{
				XmlAttribute attribute = (XmlAttribute)entry.Value;
				previous[entry.Key] = SyncRoot[entry.Key];
				SyncRoot[entry.Key] = attribute.Value;
				builder.Append(' ').Append(attribute.Name).Append("=\"").Append(Escape(attribute.Value, true)).Append('"');
			}
			foreach (XmlAttribute attribute in attributes.Values)
			{
				builder.Append(' ').Append(attribute.Name).Append("=\"").Append(Escape(attribute.Value, true)).Append('"');
			}
			builder.Append('>');
			foreach (XmlNode child in element.ChildNodes)
			{
				WriteNode(child, builder);
			}
			builder.Append("</").Append(element.Name).Append('>');
			foreach (DictionaryEntry entry in previous)
			{
				if (entry.Value == null)
				{
					SyncRoot.Remove(entry.Key);
				}
				else
				{
					SyncRoot[entry.Key] = entry.Value;
				}
			}
		}

		private static string Escape(string text, bool attribute)
		{
			StringBuilder builder = new StringBuilder(text.Length);
			foreach (char c in text)
			{
				switch (c)
				{
					case '&':
						builder.Append("&amp;");
						break;
					case '<':
						builder.Append("&lt;");
						break;
					case '>':
						builder.Append(attribute ? ">" : "&gt;");
						break;
					case '"':
						builder.Append(attribute ? "&quot;" : "\"");
						break;
					case '\t':
						builder.Append(attribute ? "&#x9;" : "\t");
						break;
					case '\n':
						builder.Append(attribute ? "&#xA;" : "\n");
						break;
					case '\r':
						builder.Append("&#xD;");
						break;
					default:
						builder.Append(c);
						break;
				}
			}
			return builder.ToString();
		}
	}
}
