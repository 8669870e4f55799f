using App.Markup.Rendering;

namespace App.Markup.Stamp
{
    /// <summary>
    /// A named group of parts: writing it writes each of its children in turn.
    /// </summary>
    internal class TimestampNode : App.Markup.Core.MarkupNode
    {
        internal TimestampNode(string text)
        {
            Text = text;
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
