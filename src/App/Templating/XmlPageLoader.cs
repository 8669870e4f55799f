using System;
using System.Xml;
using App.Markup.Rendering;

namespace App.Templating
{
    /// <summary>
    /// One XML part of a package, named by its path in the package, with its content as child
    /// nodes.
    /// </summary>
    /// <remarks>
    /// A part loaded from a package holds one document node (its declaration as text) whose child
    /// is the root element; elements with content become element nodes, empty ones empty-element
    /// nodes, text becomes text nodes. A path names elements from the root down, separated by '/'.
    /// </remarks>
    internal class XmlPageLoader : App.Markup.Core.MarkupNode
    {
        internal XmlPageLoader(string path)
        {
            Text = path;
        }

        /// <summary>
        /// Starts the part's entry in the package, then writes its content into it.
        /// </summary>
        internal override void Write(App.Markup.Rendering.OutputWriter writer)
        {
            writer.Stream.kuhuTsZSe(Text).method_5(DateTime.Now);
            foreach (App.Markup.Core.MarkupNode child in Children) child.Write(writer);
        }

        internal override void AppendText(ref string text)
        {
            foreach (App.Markup.Core.MarkupNode child in Children) child.AppendText(ref text);
        }

        /// <summary>
        /// Loads the named part of the package as this part's content; a package without that
        /// part leaves the content as it is.
        /// </summary>
        internal void LoadDocument(PackageArchives.PackageArchive archive, string name)
        {
            PackageArchiveEntries.ArchiveEntry entry = archive.GetEntry(name);
            if (entry == null) return;
            XmlDocument document = new XmlDocument();
            document.XmlResolver = null;
            document.Load(archive.OpenEntry(entry));
            App.Markup.Documents.TextNode root = new App.Markup.Documents.TextNode(document.FirstChild is XmlDeclaration ? document.FirstChild.OuterXml : "");
            if (document.DocumentElement != null) root.AddChild(ToNode(document.DocumentElement, true));
            AddChild(root);
        }

        /// <summary>
        /// Adds the node to the element at the path, creating the elements that are missing.
        /// </summary>
        internal void AttachAtPath(string path, App.Markup.Core.MarkupNode node)
        {
            FindPath(path).AddChild(node);
        }

        /// <summary>
        /// Adds the node to the element at the path in place of the children of the same name
        /// whose first attribute is the node's, so that the path holds it once.
        /// </summary>
        internal void AttachUniquePath(string path, App.Markup.Core.MarkupNode node)
        {
            App.Markup.Core.MarkupNode parent = FindPath(path);
            App.Markup.Pairs.NamePair key = FirstAttribute(node);
            for (int i = parent.Children.Count - 1; i >= 0; i--)
            {
                App.Markup.Core.MarkupNode child = (App.Markup.Core.MarkupNode)parent.Children[i];
                App.Markup.Pairs.NamePair childKey = FirstAttribute(child);
                if (NameOf(child) == NameOf(node) && (key == null ? childKey == null : childKey != null && childKey.Key == key.Key && childKey.Value == key.Value))
                    parent.Children.RemoveAt(i);
            }
            parent.AddChild(node);
        }

        private App.Markup.Core.MarkupNode FindPath(string path)
        {
            App.Markup.Core.MarkupNode current = this;
            foreach (string name in path.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
            {
                App.Markup.Core.MarkupNode next = FindChild(current, name);
                if (next == null)
                {
                    next = new App.Markup.Element.ElementNode(name, "");
                    if (current == this && Children.Count > 0 && Children[0] is App.Markup.Documents.TextNode)
                        ((App.Markup.Core.MarkupNode)Children[0]).AddChild(next);
                    else
                        current.AddChild(next);
                }
                current = next;
            }
            return current;
        }

        private static App.Markup.Core.MarkupNode FindChild(App.Markup.Core.MarkupNode parent, string name)
        {
            foreach (App.Markup.Core.MarkupNode child in parent.Children)
            {
                if (child is App.Markup.Element.ElementNode && ((App.Markup.Element.ElementNode)child).Name == name) return child;
                if (child is App.Markup.Documents.TextNode)
                {
                    App.Markup.Core.MarkupNode found = FindChild(child, name);
                    if (found != null) return found;
                }
            }
            return null;
        }

        private static string NameOf(App.Markup.Core.MarkupNode node)
        {
            if (node is App.Markup.Element.ElementNode) return ((App.Markup.Element.ElementNode)node).Name;
            if (node is App.Markup.Empty.EmptyElementNode) return ((App.Markup.Empty.EmptyElementNode)node).Name;
            return null;
        }

        private static App.Markup.Pairs.NamePair FirstAttribute(App.Markup.Core.MarkupNode node)
        {
            System.Collections.ArrayList attributes = null;
            if (node is App.Markup.Element.ElementNode) attributes = ((App.Markup.Element.ElementNode)node).Attributes;
            if (node is App.Markup.Empty.EmptyElementNode) attributes = ((App.Markup.Empty.EmptyElementNode)node).Attributes;
            return attributes == null || attributes.Count == 0 ? null : (App.Markup.Pairs.NamePair)attributes[0];
        }

        /// <summary>
        /// The markup node of a loaded element; the root is always an element node so that
        /// children can be attached to it.
        /// </summary>
        private static App.Markup.Core.MarkupNode ToNode(XmlElement element, bool root)
        {
            System.Collections.ArrayList attributes;
            App.Markup.Core.MarkupNode node;
            if (!root && !element.HasChildNodes)
            {
                App.Markup.Empty.EmptyElementNode empty = new App.Markup.Empty.EmptyElementNode(element.Name);
                attributes = empty.Attributes;
                node = empty;
            }
            else
            {
                App.Markup.Element.ElementNode full = new App.Markup.Element.ElementNode(element.Name, "");
                attributes = full.Attributes;
                node = full;
            }
            foreach (XmlAttribute attribute in element.Attributes)
                attributes.Add(new App.Markup.Pairs.NamePair(attribute.Name, Escape(attribute.Value)));
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement)
                    node.AddChild(ToNode((XmlElement)child, false));
                else if (child is XmlText || child is XmlCDataSection || child is XmlSignificantWhitespace)
                    node.AddChild(new App.Markup.Documents.TextNode(Escape(child.Value)));
            }
            return node;
        }

        private static string Escape(string text)
        {
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;");
        }
    }
}
