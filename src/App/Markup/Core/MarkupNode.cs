/*
 * Abstract base for markup tree nodes: each node holds a text string and an ArrayList of child
 * nodes. Subclasses define how a node writes itself to an OutputWriter and how it adds its text to
 * a running string.
 */
using System.Collections;
using App.Markup.Rendering;

namespace App.Markup.Core
{
    internal abstract class MarkupNode
    {
        internal string Text;
        internal System.Collections.ArrayList Children;

        internal abstract void Write(App.Markup.Rendering.OutputWriter writer);

        internal abstract void AppendText(ref string text);

        internal void AddChild(MarkupNode child) => Children.Add(child);

        protected MarkupNode()
        {
            Text = "";
            Children = new System.Collections.ArrayList();
        }
    }
}
