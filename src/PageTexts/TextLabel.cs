/*
 * A diagram element for text placed in a fixed rectangle. When PathUtil reports a leading marker,
 * the constructor drops that first character from the text and records its presence in a flag.
 * Accept passes the label to the visitor's VisitTextLabel.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO.Compression;
using System.Windows.Forms;
using System.Windows.Forms.Design;


using System.Resources;
using System.Security.Cryptography;
using System.Runtime.CompilerServices;

namespace PageTexts
{
	internal class TextLabel : Elements.DiagramElement
	{
        private readonly RectangleF bounds;

        private readonly bool hasLeadingMarker;

        private string text;

		public TextLabel(RectangleF bounds, string text)
		{
			this.bounds = bounds;
            // Only one character is removed, so the stored text is one character shorter than the
            // input.
            if (PathUtil.StartsWithMarker(text))
            {
                this.hasLeadingMarker = true;
                this.text = text.Substring(1);
            }
            else
            {
                this.hasLeadingMarker = false;
                this.text = text;
            }
		}

		public RectangleF Bounds
		{
			get
			{
				return this.bounds;
			}
		}

		public bool HasLeadingMarker
		{
			get
			{
				return this.hasLeadingMarker;
			}
		}

		public string Text
		{
			get
			{
				return this.text;
			}
			// A new value is stored as given, with no marker stripping, and the marker flag keeps
			// its constructor value.
			set
			{
				this.text = value;
			}
		}

		public override void Accept(PageElementDrawing.DiagramVisitor visitor)
		{
			visitor.VisitTextLabel(this);
		}
	}
}
