using App.Markup.Rendering;

namespace App.Templating
{
    /// <summary>
    /// One XML part of a package, named by its path in the package, with its content as child
    /// nodes.
    /// </summary>
    internal class XmlPageLoader : App.Markup.Core.MarkupNode
    {
        internal XmlPageLoader(string path)
        {
            Text = path;
        }

        internal override void Write(App.Markup.Rendering.OutputWriter writer)
        {
            foreach (App.Markup.Core.MarkupNode child in Children) child.Write(writer);
        }

        internal override void AppendText(ref string text)
        {
            foreach (App.Markup.Core.MarkupNode child in Children) child.AppendText(ref text);
        }
    }
}
