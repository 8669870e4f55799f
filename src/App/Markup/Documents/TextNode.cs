/*
 * Markup node that puts its content string ahead of its children. Write sets the writer's Prefix
 * to the content and then recurses into the children, while AppendText adds the content and then
 * each child's text, depth-first.
 */
using App.Markup.Rendering;

namespace App.Markup.Documents
{
    internal class TextNode : App.Markup.Core.MarkupNode
    {
        internal string Content;

        internal TextNode(string content)
        {
            Content = "";
            Content = content;
        }

        /// <summary>
        /// With no argument, the content is the fixed literal shown.
        /// </summary>
        internal TextNode()
        {
            Content = " ST=\"";
        }

        internal override void Write(App.Markup.Rendering.OutputWriter writer)
        {
            // Prefix is overwritten, not appended to, so any child that sets it replaces this
            // value.
            writer.Prefix = Content;
            foreach (App.Markup.Core.MarkupNode child in Children) child.Write(writer);
        }

        internal override void AppendText(ref string text)
        {
            text = text + Content;
            foreach (App.Markup.Core.MarkupNode child in Children) child.AppendText(ref text);
        }
    }
}
