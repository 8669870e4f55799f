using System.Collections;
using App.Markup.Rendering;

namespace App.Markup.Element
{
    /// <summary>
    /// An element with a name, attributes, text and child nodes.
    /// </summary>
    internal class ElementNode : App.Markup.Core.MarkupNode
    {
        internal string Name;
        internal System.Collections.ArrayList Attributes;

        internal ElementNode(string name, string text)
        {
            Name = name;
            Text = text;
            Attributes = new System.Collections.ArrayList();
        }

        internal override void Write(App.Markup.Rendering.OutputWriter writer)
        {
            string text = "";
            AppendText(ref text);
            writer.WriteText(text);
        }

        internal override void AppendText(ref string text)
        {
            text = text + "<" + Name;
            foreach (App.Markup.Pairs.NamePair attribute in Attributes) text = text + " " + attribute.Key + "=\"" + attribute.Value + "\"";
            text = text + ">" + Text;
            foreach (App.Markup.Core.MarkupNode child in Children) child.AppendText(ref text);
            text = text + "</" + Name + ">";
        }
    }
}
