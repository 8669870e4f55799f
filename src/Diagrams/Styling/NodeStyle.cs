/*
 * Holds a shape's fill settings: a visibility flag, a fill color and an optional BrushProvider,
 * along with a back reference to the owning ShapeStyle.
 */
using System.Drawing;
using BrushCatalog;
using Styling4;
using ColorChannelTests;

namespace Diagrams.Styling
{
	internal class NodeStyle
	{
		private ShapeStyle owner;

		private bool hidden;

		private Color fillColor;

		private BrushProvider styleHost;

		internal NodeStyle(ShapeStyle shape)
		{
			this.fillColor = Color.Empty;
			this.owner = shape;
		}

		public bool Hidden
		{
			get
			{
				// When the fill color passes ColorUtil.O2ONKxWjY and no provider is set, the fill
				// reports hidden whatever the stored flag says.
				if (ColorUtil.O2ONKxWjY(this.fillColor) && !this.HasStyleHost)
				{
					return true;
				}
				return this.hidden;
			}
			set
			{
				this.hidden = value;
			}
		}

		public Color FillColor
		{
			get
			{
				return this.fillColor;
			}
			set
			{
				this.fillColor = value;
			}
		}

		public BrushProvider StyleHost
		{
			get
			{
				if (this.styleHost == null)
				{
					// A missing provider yields a new, unstored BrushProvider on each read, so
					// HasStyleHost stays false.
					return new BrushProvider(this);
				}
				return this.styleHost;
			}
			set
			{
				this.styleHost = value;
			}
		}

		public bool HasStyleHost
		{
			get
			{
				if (this.styleHost == null)
				{
					return false;
				}
				return true;
			}
		}
	}
}
