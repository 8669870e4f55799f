using System.Drawing;
using System.Runtime.CompilerServices;
using AIa3kIZzfFJDrO4G14N;
using ArrowheadSizes;
using PanelBorders;
using Styling4;
using ColorChannelTests;
using PanelAlignmentModes;
using LineCompoundTypes;
using ArrowheadLengths;

namespace StyledControls
{
	/// <summary>
	/// Style holder for one element; every getter and setter only reads or writes its own field,
	/// with no validation or change notification.
	/// </summary>
	internal class StyledPanel
	{
		internal StyledPanel(ShapeStyle shape)
		{
			this.shape = shape;
		}

		public bool IsActive
		{
			get
			{
				// Active when set explicitly, or implicitly when the fore colour counts as empty and
				// there is no border. The default fore colour is black, so a new instance is active
				// only once that colour is cleared or IsActive is set.
				return (ColorUtil.IsEmptyColor(this.foreColor) && this.Border == PanelBorderStyle.None) || this.isActive;
			}
			set
			{
				this.isActive = value;
			}
		}

		public CompoundType Padding
		{
			get
			{
				return this.padding;
			}
			set
			{
				this.padding = value;
			}
		}

		public Color ForeColor
		{
			get
			{
				return this.foreColor;
			}
			set
			{
				this.foreColor = value;
			}
		}

		public AlignmentMode Alignment
		{
			get
			{
				return this.alignment;
			}
			set
			{
				this.alignment = value;
			}
		}

		/// <summary>
		/// Border has no setter here, so it stays at the enum's default value unless assigned
		/// inside this class.
		/// </summary>
		public PanelBorderStyle Border
		{
			get
			{
				return this.border;
			}
		}

		public float Spacing
		{
			get
			{
				return this.spacing;
			}
			set
			{
				this.spacing = value;
			}
		}

		public BorderCorners Icon
		{
			get
			{
				return this.icon;
			}
			set
			{
				this.icon = value;
			}
		}

		public BadgeInfo Badge
		{
			get
			{
				return this.badge;
			}
			set
			{
				this.badge = value;
			}
		}

		public CapLength Header
		{
			get
			{
				return this.header;
			}
			set
			{
				this.header = value;
			}
		}

		public BorderCorners Footer
		{
			get
			{
				return this.footer;
			}
			set
			{
				this.footer = value;
			}
		}

		public BadgeInfo Overlay
		{
			get
			{
				return this.overlay;
			}
			set
			{
				this.overlay = value;
			}
		}

		public CapLength Caption
		{
			get
			{
				return this.caption;
			}
			set
			{
				this.caption = value;
			}
		}

		/// <summary>
		/// True when no line is drawn (IsActive).
		/// </summary>
		internal bool HasNoLine() { return this.IsActive; }

		/// <summary>
		/// The line width (Spacing).
		/// </summary>
		internal float GetLineWidth() { return this.Spacing; }

		/// <summary>
		/// The head at the start of the line (Icon).
		/// </summary>
		internal BorderCorners GetStartHead() { return this.Icon; }

		internal void SetStartHead(BorderCorners value) { this.Icon = value; }

		/// <summary>
		/// The head at the end of the line (Footer).
		/// </summary>
		internal BorderCorners GetEndHead() { return this.Footer; }

		internal void SetEndHead(BorderCorners value) { this.Footer = value; }

		private ShapeStyle shape;

		private bool isActive;

		private CompoundType padding;

		/// <summary>
		/// New panels start bottom-left aligned with black on white.
		/// </summary>
		private AlignmentMode alignment = AlignmentMode.BottomLeft;

		private Color foreColor = Color.Black;

		/// <summary>
		/// No member shown reads backColor, so changing it has no visible effect through this
		/// class.
		/// </summary>
		private Color backColor = Color.White;

		private PanelBorderStyle border;

		private float spacing;

		private BorderCorners icon;

		private BadgeInfo badge;

		private CapLength header;

		private BorderCorners footer;

		private BadgeInfo overlay;

		private CapLength caption;
	}
}
