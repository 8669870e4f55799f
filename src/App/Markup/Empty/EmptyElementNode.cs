using System.Collections;
using App.Markup.Rendering;

namespace App.Markup.Empty
{
    /// <summary>
    /// An element with a name and attributes and no content, written as one closed tag.
    /// </summary>
    internal class EmptyElementNode : App.Markup.Core.MarkupNode
    {
        internal string Name;
        internal System.Collections.ArrayList Attributes;

        internal EmptyElementNode(string name)
        {
            Name = name;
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
            text = text + "/>";
        }
    }
}
